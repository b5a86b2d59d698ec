// Stand-in for the Unity engine, which can't be had here: only the UnityEngine and UnityEngine.UI
// members that the scripts in src/ call, and Engine, the host's part: the scene and its frames.
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Material { }

    public class Transform
    {
        public Vector3 position, localPosition, localScale;
    }

    public static class Input
    {
        // Set by the host: whether the left (0), right (1) and middle (2) mouse buttons are held.
        public static bool[] held = new bool[3];

        public static bool GetMouseButton(int button) => held[button];
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Unlike Unity, which copies the original's whole transform and applies the rotation, this
        /// stub gives the copy a new Transform with only position set. Its localPosition and
        /// localScale start at zero, the rotation is ignored, and each component is a shallow field
        /// copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name, original.components.Select(c => c.Copy()).ToArray());
            copy.transform.position = position;
            Engine.scene.Add(copy);
            return copy;
        }

        /// <summary>
        /// This removes the object at once, unlike Unity, which destroys it only after the current
        /// frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components;

        public GameObject(string name, params Component[] components)
        {
            this.name = name;
            this.components = components.ToList();
            foreach (var c in components)
                c.gameObject = this;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
    }

    public static class Engine
    {
        // The objects of the scene; a prefab is not among them.
        public static List<GameObject> scene = new List<GameObject>();
        // The object under the mouse pointer, or null.
        public static GameObject hover;

        public static void Frame()
        {
            for (int i = 0; i < scene.Count; i++)
                foreach (var script in Scripts(scene[i]).Where(s => !s.started))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            if (hover != null && scene.Contains(hover))
                foreach (var script in Scripts(hover))
                    Call(script, "OnMouseOver");
            foreach (var obj in scene.ToArray())
                foreach (var script in Scripts(obj))
                    Call(script, "Update");
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject obj) => obj.components.OfType<MonoBehaviour>();

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
