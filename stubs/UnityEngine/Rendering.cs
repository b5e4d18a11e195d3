// Stand-in for the Unity engine: renderers, materials, particle systems and cameras hold their data; nothing is drawn.
namespace UnityEngine;

/// <summary>
/// Here Material can be built without arguments; Unity's needs a shader or material.
/// </summary>
public class Material
{
    public Color color = new Color(1, 1, 1, 1);
}

public class Renderer : Component
{
    public Material material;
}

public class TrailRenderer : Component
{
}

public class Camera : Behaviour
{
}

public class ParticleSystem : Component
{
    float lifetime = 5;

    public bool isPlaying { get; private set; }
    public MainModule main => new MainModule(this);

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;

    public struct MainModule
    {
        readonly ParticleSystem system;

        internal MainModule(ParticleSystem system)
        {
            this.system = system;
        }

        public float startLifetime
        {
            get => system.lifetime;
            set => system.lifetime = value;
        }
    }
}
