// Stand-in for the Unity engine (not Unity): physics fields without simulation, the animator's states, rendering that draws nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public bool simulated = true;
        public float mass = 1f;

        public Vector2 position { get { return transform.position; } }
        public float rotation { get { return transform.eulerAngles.z; } }

        public void AddForce(Vector2 force)
        {
            if (bodyType == RigidbodyType2D.Dynamic) velocity += force * Time.fixedDeltaTime / mass;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class HingeJoint2D : Joint2D
    {
        public bool useMotor;
        public bool useLimits;
        public JointMotor2D motor;
    }

    public class WheelJoint2D : Joint2D
    {
        public bool useMotor;
        public JointMotor2D motor;
    }

    public class SpringJoint2D : Joint2D
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        /// <summary>What physics would report: the other object and the speed of the hit (built by the host).</summary>
        public Collision2D(GameObject other, Vector2 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint2D { point = other.transform.position } };
        }

        public GameObject gameObject { get; }
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
        public Collider2D collider { get { return gameObject.GetComponent<Collider2D>(); } }
    }

    /// <summary>
    /// Unity's RaycastHit2D converts to bool for "if (hit)"; this one has no such conversion, so
    /// callers must test collider for null.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    /// <summary>No simulation: it keeps the ignored pairs, and a ray meets each collider as a box of its object's world scale.</summary>
    public static class Physics2D
    {
        private static readonly List<(Collider2D, Collider2D)> ignored = new List<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { ignored.Add((collider1, collider2)); }

        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            return collider1 != null && collider2 != null && ignored.Any(pair => ReferenceEquals(pair.Item1, collider1) && ReferenceEquals(pair.Item2, collider2)
                || ReferenceEquals(pair.Item1, collider2) && ReferenceEquals(pair.Item2, collider1));
        }

        /// <summary>The nearest collider on the mask's layers that the ray meets within the distance, and where; no collider if none.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = new RaycastHit2D();
            Vector2 ray = direction.normalized;
            // Every collider is taken as an axis-aligned box the size of its object's world scale,
            // whatever its shape or rotation; Unity uses the collider's real shape.
            foreach (Collider2D collider in Engine.Live().Where(go => (layerMask & (1 << go.layer)) != 0).SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled))
            {
                Vector3 center = collider.transform.position;
                Vector3 size = collider.transform.lossyScale;
                float enter = 0, exit = distance;
                if (Slab(origin.x, ray.x, center.x, Mathf.Abs(size.x) / 2, ref enter, ref exit) && Slab(origin.y, ray.y, center.y, Mathf.Abs(size.y) / 2, ref enter, ref exit))
                {
                    distance = enter;
                    nearest = new RaycastHit2D { collider = collider, point = origin + ray * enter };
                }
            }
            return nearest;
        }

        private static bool Slab(float origin, float ray, float center, float half, ref float enter, ref float exit)
        {
            if (Mathf.Abs(ray) < 1e-6f) return Mathf.Abs(origin - center) <= half;
            float near = (center - half - origin) / ray, far = (center + half - origin) / ray;
            if (near > far) (near, far) = (far, near);
            if (near > enter) enter = near;
            if (far < exit) exit = far;
            return enter <= exit;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
        private string state = string.Empty;

        /// <summary>What the controller asset holds: a true bool parameter leads to that state (set by the host).</summary>
        public void AddTransition(string boolParameter, string toState) { transitions[boolParameter] = toState; }

        public void Play(string stateName) { state = stateName; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

        internal void Evaluate()
        {
            if (!enabled) return;
            foreach (KeyValuePair<string, string> transition in transitions)
                if (GetBool(transition.Key)) state = transition.Value;
        }
    }

    public class Animation : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once Play is called, since nothing here stops it; in Unity it turns
        /// false when a non-looping system finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, where Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; name = shader.name; }
        /// <summary>
        /// Copies only the shader and name; the floats set on the source are not carried over,
        /// unlike Unity, which copies all properties.
        /// </summary>
        public Material(Material source) { shader = source.shader; name = source.name; }

        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Renderer : Component
    {
        private Material ownMaterial;
        /// <summary>
        /// On first read this makes a fresh Sprites/Default material. Unity instead instantiates
        /// the renderer's shared material and adds " (Instance)" to its name.
        /// </summary>
        public Material material { get { return ownMaterial ?? (ownMaterial = new Material(Shader.Find("Sprites/Default"))); } set { ownMaterial = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public enum TextureFormat
    {
        ARGB32
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        internal byte[] pixels;
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active RenderTexture this copies nothing, where Unity would read from the
            // screen.
            if (RenderTexture.active == null) return;
            for (int row = 0; row < (int)source.height; row++)
                System.Array.Copy(RenderTexture.active.pixels, (((int)source.y + row) * RenderTexture.active.width + (int)source.x) * 4,
                    pixels, ((destY + row) * width + destX) * 4, (int)source.width * 4);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main { get { return Engine.Live().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>Nothing is drawn here: the target stays blank.</summary>
        public void Render() { }
    }
}
