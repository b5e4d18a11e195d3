// Stand-in for the Unity engine: rigid bodies moved by plain steps, and sphere colliders that report touches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum RigidbodyConstraints
{
    None
}

public enum ForceMode
{
    Force,
    VelocityChange
}

public class SphereCollider : Component
{
}

public class Collision
{
}

public class Rigidbody : Component
{
    public float mass = 1;
    public float drag;
    public bool useGravity = true;
    public Vector3 velocity;
    public Vector3 angularVelocity;
    public RigidbodyConstraints constraints;
    Vector3 force;
    Vector3 torque;
    static HashSet<(GameObject, GameObject)> touching = new();

    public Vector3 position
    {
        get => transform.position;
        set => transform.position = value;
    }

    public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => force += mode == ForceMode.Force ? f : f * (mass / Time.deltaTime);
    public void AddTorque(Vector3 t) => torque += t;

    // One physics step: every body moves, then touches that began send OnCollisionEnter to both.
    internal static void Step()
    {
        foreach (Rigidbody body in FindObjectsOfType<Rigidbody>())
        {
            body.Move(Time.deltaTime);
        }
        var spheres = FindObjectsOfType<SphereCollider>()
            .Select(c => (c.gameObject, body: c.GetComponent<Rigidbody>(), at: c.transform.position, radius: Radius(c.transform.localScale)))
            .OrderBy(s => s.at.x - s.radius).ToArray();
        var now = new HashSet<(GameObject, GameObject)>();
        for (int i = 0; i < spheres.Length; i++)
        {
            var a = spheres[i];
            for (int j = i + 1; j < spheres.Length && spheres[j].at.x - spheres[j].radius <= a.at.x + a.radius; j++)
            {
                var b = spheres[j];
                float reach = a.radius + b.radius;
                if ((a.at - b.at).sqrMagnitude > reach * reach || a.body == null && b.body == null)
                {
                    continue;
                }
                var pair = a.gameObject.GetHashCode() < b.gameObject.GetHashCode() ? (a.gameObject, b.gameObject) : (b.gameObject, a.gameObject);
                if (now.Add(pair) && !touching.Contains(pair))
                {
                    // Only OnCollisionEnter is sent, with an empty Collision; unlike Unity,
                    // touching bodies are not pushed apart and no Stay or Exit messages follow.
                    Touch(a.gameObject);
                    Touch(b.gameObject);
                }
            }
        }
        touching = now;
    }

    static float Radius(Vector3 scale) => MathF.Max(scale.x, MathF.Max(scale.y, scale.z)) / 2;

    static void Touch(GameObject touched)
    {
        foreach (MonoBehaviour behaviour in touched.components.OfType<MonoBehaviour>())
        {
            behaviour.Send("OnCollisionEnter", new Collision());
        }
    }

    void Move(float dt)
    {
        Vector3 gravity = useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero;
        velocity += (force * (1 / mass) + gravity) * dt;
        velocity *= MathF.Max(0, 1 - drag * dt);
        // Torque is divided by mass here; Unity divides by the body's inertia tensor.
        angularVelocity += torque * (1 / mass * dt);
        force = Vector3.zero;
        torque = Vector3.zero;
        position += velocity * dt;
        float turn = angularVelocity.magnitude * dt;
        if (turn > 0)
        {
            transform.rotation = Quaternion.Turn(angularVelocity, turn) * transform.rotation;
        }
    }
}
