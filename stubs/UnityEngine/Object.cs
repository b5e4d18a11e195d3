// Stand-in for the Unity engine: game objects, components, messages and transforms. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum PrimitiveType
{
    Sphere
}

public enum KeyCode
{
    Space
}

public class SerializeField : Attribute
{
}

public class Object
{
    // Copies the object's name, tag, layer, scale and each component's fields.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.transform.localScale = original.transform.localScale;
        // Children are not copied here, unlike Unity, which copies the whole hierarchy.
        foreach (Component component in original.components.Skip(1))
        {
            copy.Add((Component)component.MemberwiseClone());
        }
        return copy;
    }

    public static T[] FindObjectsOfType<T>()
    {
        return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }
}

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public int layer;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Add(new Transform());
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        GameObject primitive = new GameObject(type.ToString());
        primitive.AddComponent<Renderer>().material = new Material();
        primitive.AddComponent<SphereCollider>();
        return primitive;
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        // An unknown tag gives an empty array here, unlike Unity, which throws.
        return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    /// <summary>
    /// Only sets the flag; Unity also sends OnDisable or OnEnable to the components.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        (component as MonoBehaviour)?.Wake();
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    /// <summary>
    /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property.
    /// </summary>
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message) => Console.Error.WriteLine(message);

    public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);

    internal void Wake()
    {
        started = false;
        if (Engine.waking != null)
        {
            Engine.waking.Add(this);
            return;
        }
        Send("Awake");
        Send("OnEnable");
    }

    // Messages are called by name, private ones too.
    internal void Send(string message, params object[] args)
    {
        MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
    }
}

public class Transform : Component
{
    /// <summary>
    /// Setting rotation neither turns nor moves children here, unlike Unity.
    /// </summary>
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    Vector3 worldPosition;
    readonly List<Transform> children = new();

    // Moving a transform moves its children by the same offset.
    public Vector3 position
    {
        get => worldPosition;
        set
        {
            Vector3 offset = value - worldPosition;
            worldPosition = value;
            foreach (Transform child in children)
            {
                child.position += offset;
            }
        }
    }

    public Transform parent
    {
        get;
        set
        {
            field?.children.Remove(this);
            field = value;
            value?.children.Add(this);
        }
    }

    public Vector3 up => rotation * Vector3.up;
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 forward => rotation * Vector3.forward;

    public void SetParent(Transform newParent) => parent = newParent;

    public void LookAt(Transform target, Vector3 worldUp)
    {
        rotation = Quaternion.LookRotation(target.position - position, worldUp);
    }
}
