// Stand-in for the engine's rendering, particles, gizmos and editor GUI (UnityEngine): nothing is drawn;
// what is set is kept and what is played, emitted, rendered or blended is counted, so a result can be read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Mesh : Object
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Light : Behaviour
    {
    }

    public class Renderer : Component
    {
        readonly MaterialPropertyBlock block = new MaterialPropertyBlock();

        public Material[] sharedMaterials { get; set; } = new Material[0];

        public void GetPropertyBlock(MaterialPropertyBlock properties) => properties.CopyFrom(block);
        public void SetPropertyBlock(MaterialPropertyBlock properties) => block.CopyFrom(properties);
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 value) ? value : default;

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            vectors.Clear();
            foreach (KeyValuePair<string, Vector4> pair in other.vectors)
            {
                vectors[pair.Key] = pair.Value;
            }
        }
    }

    public class Texture : Object
    {
        // The probe render this texture holds, and for a blend the render it blends from and how far.
        public int contents;
        public int blendedFrom;
        public float blend = 1f;
    }

    public enum RenderTextureFormat
    {
        ARGB32
    }

    public enum RenderTextureReadWrite
    {
        Default
    }

    public enum TextureWrapMode
    {
        Clamp
    }

    public enum FilterMode
    {
        Bilinear
    }

    public enum TextureFormat
    {
        RGBA32
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth, format and readWrite arguments are ignored and no pixels are held; Unity
        /// creates the texture with that depth buffer and format.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }
        public TextureDimension dimension { get; set; }
        public int antiAliasing { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; }
        public bool useDynamicScale { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public class Cubemap : Texture
    {
        /// <summary>
        /// The format and mipmap arguments are ignored here, unlike Unity, which creates the
        /// cubemap with them.
        /// </summary>
        public Cubemap(int width, TextureFormat format, bool mipmap)
        {
            this.width = width;
        }

        public int width { get; }
    }

    public static class Graphics
    {
        public static void CopyTexture(Texture src, Texture dst)
        {
            dst.contents = src.contents;
            dst.blendedFrom = src.blendedFrom;
            dst.blend = src.blend;
        }
    }

    public static class RenderSettings
    {
        public static Texture customReflection { get; set; }
    }

    // A render finishes on the frame after it was started.
    public class ReflectionProbe : Behaviour
    {
        int renders;
        readonly Dictionary<int, int> startFrames = new Dictionary<int, int>();

        public int resolution { get; set; } = 128;
        public ReflectionProbeClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }

        public int RenderProbe(RenderTexture targetTexture)
        {
            // A null target throws here, while Unity renders into the probe's own texture when
            // targetTexture is null.
            int id = ++renders;
            startFrames[id] = Time.frameCount;
            targetTexture.contents = id;
            return id;
        }

        public bool IsFinishedRendering(int renderId) => !startFrames.TryGetValue(renderId, out int frame) || Time.frameCount > frame;

        public static bool BlendCubemap(Texture src, Texture dst, float blend, RenderTexture target)
        {
            target.contents = dst.contents;
            target.blendedFrom = src.contents;
            target.blend = blend;
            return true;
        }
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent;
        public Vector3 intersection;
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public MinMaxCurve startLifetime
            {
                get { return system.startLifetime; }
                set { system.startLifetime = value; }
            }
        }

        MinMaxCurve startLifetime = 5f;

        // The host puts a collision's points here before it sends OnParticleCollision.
        public readonly List<ParticleCollisionEvent> collisionEvents = new List<ParticleCollisionEvent>();
        public int emitted;
        public int playCount;

        public MainModule main => new MainModule { system = this };

        public void Emit(int count) => emitted += count;
        public void Play(bool withChildren = true) => playCount++;

        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            // The matching events are appended and the list's whole count is returned, so earlier
            // items stay; Unity fills the list with just this call's events and returns their
            // number.
            collisionEvents.AddRange(this.collisionEvents.Where(e => e.colliderComponent == null || e.colliderComponent.gameObject == go));
            return collisionEvents.Count;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options)
        {
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum TextureDimension
    {
        Tex2D,
        Cube
    }

    public enum ReflectionProbeClearFlags
    {
        Skybox,
        SolidColor
    }
}
