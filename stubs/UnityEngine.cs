// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: the members the game's scripts
// call, plus the few a host (example/, tests/) needs to build a scene's objects, send them the engine's
// messages and run frames. Nothing is rendered and no physics is simulated: a Rigidbody keeps a velocity,
// a physics step only sends FixedUpdate and the contacts the host keeps, GUI keeps what it drew, and Input
// and Screen are what the host sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) =>
            vector.magnitude > maxLength ? vector * (maxLength / vector.magnitude) : vector;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    /// <summary>A rectangle in GUI coordinates: origin top left, y downwards.</summary>
    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public enum KeyCode { Space, Escape }

    public class GameObject
    {
        /// <summary>The objects of the current scene; a level load ends them.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => activeInHierarchy && scene.Contains(this);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (var child in scene.Where(o => o.transform.parent == transform).ToList())
                child.SetActiveRecursively(state);
        }

        /// <summary>An active object by name, or by a path from a root object such as "/Mine/Gameover".</summary>
        public static GameObject Find(string name)
        {
            if (!name.StartsWith("/"))
                return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
            GameObject found = null;
            foreach (var part in name.Substring(1).Split('/'))
            {
                var parent = found?.transform;
                found = scene.FirstOrDefault(o => o.name == part && o.transform.parent == parent && o.activeInHierarchy);
                if (found == null) return null;
            }
            return found;
        }

        /// <summary>Calls the method of that name, private ones too, on each script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        /// <summary>The rotation, kept as the angles Rotate has added up.</summary>
        public Vector3 eulerAngles;
        public Transform parent;
        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>The force acts for one physics step on a body of mass 1.</summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip { }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>The clips PlayOneShot was given, in order.</summary>
        public readonly List<AudioClip> playedClips = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => playedClips.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class GUISkin { }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => Engine.frameLength * timeScale;
    }

    /// <summary>The device: the host holds keys by name ("right", "left", "escape", "space"), tilts it and taps.</summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static readonly HashSet<string> heldKeys = new HashSet<string>();
        /// <summary>A tap in GUI coordinates; it lasts until the end of the next frame.</summary>
        public static Vector3? tap;
        public static bool GetKey(string name) => heldKeys.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
        public static bool GetMouseButtonDown(int button) => button == 0 && tap.HasValue;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>What the last OnGUI pass drew, in order.</summary>
        public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
        public static void Box(Rect position, string text) => drawn.Add(("Box", position, text));
        public static void Label(Rect position, string text) => drawn.Add(("Label", position, text));
        public static bool Button(Rect position, string text)
        {
            drawn.Add(("Button", position, text));
            return Input.tap.HasValue && position.Contains(Input.tap.Value);
        }
    }

    public static class Application
    {
        /// <summary>The scenes in the order of their first load; a scene's index is its place here.</summary>
        static readonly List<string> scenes = new List<string>();
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel => scenes.IndexOf(loadedLevelName);
        public static bool quitCalled;
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            if (!scenes.Contains(name)) scenes.Add(name);
            loadedLevelName = name;
            GameObject.scene.Clear();
            Engine.touching.Clear();
        }
        public static void LoadLevel(int index) => LoadLevel(scenes[index]);
        public static void Quit() => quitCalled = true;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Active.ReportProgress(achievementID, progress, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }

    /// <summary>Not part of Unity: the host's side of the engine, which runs the frames.</summary>
    public static class Engine
    {
        public static float frameLength = 0.02f;
        /// <summary>Scaled time that physics has not stepped through yet.</summary>
        public static float physicsTime;
        /// <summary>Pairs that stay in contact: each physics step reports OnCollisionStay to both.</summary>
        public static readonly List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();

        /// <summary>One frame: Start for each script not started yet, then the physics steps that the
        /// frame's scaled time holds (FixedUpdate, then the lasting contacts), then Update and OnGUI on each
        /// active object of the scene. A tap ends with the frame.</summary>
        public static void Frame()
        {
            var objects = GameObject.scene.ToList();
            foreach (var script in Scripts(objects).Where(s => s.gameObject.live && !s.started))
            {
                script.started = true;
                Call(script, "Start", null);
            }
            for (physicsTime += Time.deltaTime; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            {
                Each(objects, "FixedUpdate");
                foreach (var (a, b) in touching.ToList().Where(pair => pair.a.live && pair.b.live))
                    Contact("OnCollisionStay", a, b);
            }
            Each(objects, "Update");
            GUI.drawn.Clear();
            Each(objects, "OnGUI");
            Input.tap = null;
        }

        /// <summary>Sends a contact message to both objects, as physics does: a Collision for OnCollision*
        /// messages, the other's Collider for OnTrigger* ones.</summary>
        public static void Contact(string message, GameObject a, GameObject b)
        {
            var trigger = message.StartsWith("OnTrigger");
            a.SendMessage(message, trigger ? b.GetComponent<Collider>() : new Collision(b));
            b.SendMessage(message, trigger ? a.GetComponent<Collider>() : new Collision(a));
        }

        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> objects) =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static void Each(List<GameObject> objects, string message)
        {
            foreach (var script in Scripts(objects))
                if (script.gameObject.live) Call(script, message, null);
        }

        internal static void Call(MonoBehaviour script, string name, object value)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }
}
