// Stand-in for the rest of the engine (UnityEngine) that the scripts call: time, mouse input, an orthographic camera,
// 2D bodies that keep a velocity, colliders as flags, renderers, sounds as printed lines, level loads as requests
// that the host follows, the save folder, the log and the random numbers. No physics and no drawing.
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad;
        public static float realtimeSinceStartup;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// The mouse as the host sets it for each frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down;
        internal static bool held;
        internal static bool up;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        /// <summary>
        /// There is no 3D physics here, so a ray hits nothing.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    /// <summary>
    /// An orthographic camera; main is the one tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (p.x / Screen.width * 2 - 1) * halfWidth, at.y + (p.y / Screen.height * 2 - 1) * orthographicSize, at.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray { origin = ScreenToWorldPoint(p), direction = Vector3.forward };
        }
    }

    /// <summary>
    /// A 2D body: AddForce adds force times the fixed step over the mass to the velocity; a body that is not
    /// kinematic moves by its velocity each frame. No gravity and no collisions.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("[sound] " + clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine("[log] " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder: the folder named by GAME_SAVE_DIR, else "saves" in the working directory.
        /// </summary>
        public static string persistentDataPath
        {
            get { return System.Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "saves"); }
        }

        /// <summary>
        /// Records the level; the host loads it at the frame's end.
        /// </summary>
        public static void LoadLevel(string name)
        {
            System.Console.WriteLine("[level] " + name);
            Engine.levelRequest = name;
        }

        public static void LoadLevelAsync(string name)
        {
            LoadLevel(name);
        }

        public static void OpenURL(string url)
        {
            System.Console.WriteLine("[url] " + url);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }
    }
}
