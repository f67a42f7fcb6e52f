// Stand-in for the Unity engine (UnityEngine), not Unity itself: the scene's objects and components,
// with only the members that the project's scripts call. Host.cs does the engine's part.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        /// <summary>
        /// Destruction happens at once here; Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            var component = o as Component;
            if (component != null) component.gameObject.components.Remove(component);
            var go = o as GameObject;
            if (go != null)
            {
                Host.objects.Remove(go);
                foreach (var c in go.components) Host.Stop(c);
            }
            Host.Stop(o);
        }

        /// <summary>
        /// The clone is an empty object named after the original, with no copied components; Unity
        /// copies the whole object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (active) Host.Awake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value) foreach (var c in components.ToArray()) Host.Awake(c);
        }

        public void SendMessage(string methodName, object value)
        {
            // A message that no component receives is silently dropped, while Unity's SendMessage
            // logs an error by default.
            foreach (var c in components.ToArray()) Host.Call(c, methodName, value);
        }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.active && o.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;

        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Host.Start(this, routine, null); }

        public void StartCoroutine(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, Host.AnyMethod);
            var routine = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            Host.Start(this, (IEnumerator)routine, methodName);
        }

        public void StopCoroutine(string methodName) { Host.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
    }

    public class Transform : Component { public Vector3 position; }
    public class Renderer : Component { public Material material = new Material(); }
    public class SpriteRenderer : Renderer { public Sprite sprite; public int sortingOrder; }
    public class Material : Object { public Color color = Color.white; public int renderQueue; }
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AnimationClip : Object { }
    public class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { public Vector2 size; }

    // No sound device: Play marks the source as playing until the next frame.
    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        // The level's camera: the first object in the scene that holds one.
        public static Camera main { get { return Host.objects.Where(o => o.active).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }
}
