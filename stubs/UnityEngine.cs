// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: only the members that the
// scripts of 001_part and 002_part call. It has no physics, renderer or sound; what physics would
// give (a body's speed, a wheel's rpm or slip) the host sets. Engine, at the bottom, is the engine's
// own running part that the host calls: one frame step, and handing a LoadLevel on to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object) obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, t));
        }

        /// <summary>
        /// Copies a GameObject with copies of its components into the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject) original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component) component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        /// <summary>
        /// Calls the method on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value == null ? new object[0] : new[] { value });
        }

        /// <summary>
        /// The first active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool active
        {
            get { return gameObject.active; }
            set { gameObject.active = value; }
        }

        public GUITexture guiTexture
        {
            get { return gameObject.GetComponent<GUITexture>(); }
        }

        public AudioSource audio
        {
            get { return gameObject.GetComponent<AudioSource>(); }
        }

        public Renderer renderer
        {
            get { return gameObject.GetComponent<Renderer>(); }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.GetComponent<Rigidbody>(); }
        }

        public Animation animation
        {
            get { return gameObject.GetComponent<Animation>(); }
        }

        public Collider collider
        {
            get { return gameObject.GetComponent<Collider>(); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield now, and on from there in later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine running = new Engine.Routine { owner = this, body = routine };
            if (running.Advance())
                Engine.routines.Add(running);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 up
        {
            get { return rotation * new Vector3(0, 1, 0); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }
    }

    public enum Space
    {
        World,
        Self,
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return (float) Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>
    /// Euler angles in degrees, applied as Unity does: z first, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float) Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float) Math.Cos(half));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Max(-1, Math.Min(1, -2 * (y * z - w * x))));
                double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
            set { this = Euler(value.x, value.y, value.z); }
        }

        static float Degrees(double radians)
        {
            return (float) ((Math.Round(radians * 180 / Math.PI, 4) % 360 + 360) % 360);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = Cross(q, v) * 2;
            return v + t * q.w + Cross(q, t);
        }

        static Vector3 Cross(Quaternion q, Vector3 v)
        {
            return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int FloorToInt(float f)
        {
            return (int) Math.Floor(f);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Like a plain lerp, but goes the short way round when the angles wrap at 360 degrees.
        /// </summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180)
                delta -= 360;
            return a + delta * Math.Max(0, Math.Min(1, t));
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// From min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// The host runs every frame at the fixed step, so a frame lasts fixedDeltaTime, scaled.
        /// </summary>
        public static float deltaTime
        {
            get { return fixedDeltaTime * timeScale; }
        }
    }

    /// <summary>
    /// The host sets this state; keys and touches last one frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Screen
    {
        public static int width = 800;
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

        /// <summary>
        /// The scene is handed on to the host at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index.ToString();
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static bool HasKey(string key)
        {
            return saved.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class GUIText : Component
    {
        public string text = string.Empty;
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>
        /// Whether a screen point lies on the picture, placed by its pixelInset.
        /// </summary>
        public bool HitTest(Vector3 screenPosition)
        {
            return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
                && screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing: it only keeps whether it plays, its pitch and the last clip played once.
    /// </summary>
    public class AudioSource : Component
    {
        public bool isPlaying;
        public float pitch = 1;
        public AudioClip oneShot;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShot = clip;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return textures.TryGetValue(propertyName, out texture) ? texture : null;
        }
    }

    /// <summary>
    /// Holds no clips, so a clip is over as soon as it is played.
    /// </summary>
    public class Animation : Component
    {
        public void Play(string animation)
        {
        }

        public bool IsPlaying(string name)
        {
            return false;
        }
    }

    /// <summary>
    /// Moves nothing: the host sets its velocity, and the forces added are summed up in force.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public float drag;
        public Vector3 force;

        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;
        public float motorTorque;
        public float steerAngle;
        public float rpm;
        public float sidewaysSlip;

        /// <summary>
        /// Touches the ground within suspension travel plus radius, slipping sideways as the host
        /// set it.
        /// </summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            RaycastHit ground;
            hit = new WheelHit();
            if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius))
                return false;
            hit.point = ground.point;
            hit.sidewaysSlip = sidewaysSlip;
            return true;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// Each active solid collider, but for wheels, is flat ground at the height of its object.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider ground in Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()))
            {
                float along = direction.y == 0 ? -1 : (ground.transform.position.y - origin.y) / direction.y;
                if (ground.isTrigger || ground is WheelCollider || along < 0 || along > distance || along >= nearest)
                    continue;
                nearest = along;
                hitInfo.point = origin + direction * along;
            }
            return nearest != float.MaxValue;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's own running part, for the host: the scene's objects, one frame step, and
    /// handing a loaded level on to the host, which builds it.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Action<string> OnLoadLevel;
        internal static string levelToLoad;
        public static bool quit;
        internal static List<Routine> routines = new List<Routine>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;

            /// <summary>
            /// Runs on to the next yield; false once the routine has ended.
            /// </summary>
            public bool Advance()
            {
                if (!body.MoveNext())
                    return false;
                WaitForSeconds delay = body.Current as WaitForSeconds;
                wait = delay == null ? 0 : delay.seconds;
                return true;
            }
        }

        /// <summary>
        /// Empties the scene, hands the level on to the host to build, and starts its scripts.
        /// </summary>
        public static void Load(string level)
        {
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            OnLoadLevel(level);
            Begin();
        }

        /// <summary>
        /// One frame: scripts not yet started begin, FixedUpdate runs unless time stands still, then
        /// Update, coroutines and delayed destroys; the frame's keys and touches are then gone, and a
        /// level asked for is loaded.
        /// </summary>
        public static void Step()
        {
            Begin();
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                    Call(behaviour, "FixedUpdate");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                Call(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
            {
                routine.wait -= Time.deltaTime;
                if (!routine.owner || routine.wait <= 0 && !routine.Advance())
                    routines.Remove(routine);
            }
            foreach (KeyValuePair<Object, float> destroy in destroys.ToList())
            {
                destroys.Remove(destroy);
                if (destroy.Value - Time.deltaTime > 0)
                    destroys.Add(new KeyValuePair<Object, float>(destroy.Key, destroy.Value - Time.deltaTime));
                else
                    Remove(destroy.Key);
            }
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                Load(level);
            }
        }

        /// <summary>
        /// Awake and then Start for the scripts not yet started, in the order their objects were made.
        /// </summary>
        static void Begin()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                IEnumerator routine = Call(behaviour, "Start") as IEnumerator;
                if (routine != null)
                    behaviour.StartCoroutine(routine);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b).ToList();
        }

        static void Remove(Object obj)
        {
            if (!obj)
                return;
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            else
                ((Component) obj).gameObject.components.Remove((Component) obj);
        }

        /// <summary>
        /// Calls a script's method by name, if it has one taking that many arguments.
        /// </summary>
        internal static object Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            return method == null ? null : method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
