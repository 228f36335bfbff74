// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members that
// the game, its tests and the example call. The screen and the speakers are the console: each
// thing a player would see or hear change is printed as one line. Engine.cs runs the frames.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject Copy = Engine.Copy((GameObject)original);
            Copy.transform.localPosition = position;
            return Copy;
        }

        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Remove();
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Active().SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;
        internal List<Component> Components = new List<Component>();
        internal bool Destroyed;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !Destroyed && ParentActive;

        bool ParentActive => transform.parent == null || transform.parent.gameObject.activeInHierarchy;

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                if (ParentActive)
                {
                    Engine.Print((value ? "shown " : "hidden ") + name);
                }
            }
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Components.OfType<T>().Concat(transform.Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(g => g.tag == tag);
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(g => g.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component Receiver in Components.ToArray())
            {
                Engine.Message(Receiver, methodName, value == null ? new object[0] : new[] { value });
            }
        }

        internal void Remove()
        {
            if (!Destroyed)
            {
                Engine.Print("destroyed " + name);
                RemoveTree();
                transform.SetParent(null);
            }
        }

        void RemoveTree()
        {
            foreach (Transform Child in transform.Children.ToArray())
            {
                Child.gameObject.RemoveTree();
            }
            foreach (Component Part in Components.ToArray())
            {
                Engine.Message(Part, "OnDestroy");
            }
            Destroyed = true;
            Engine.Objects.Remove(this);
            Engine.Routines.RemoveAll(r => r.Owner.gameObject == this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal List<Transform> Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform parent)
        {
            this.parent?.Children.Remove(this);
            this.parent = parent;
            parent?.Children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot;
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.Routines.RemoveAll(r => r.Owner == this);
        }
    }

    public class WaitForSeconds
    {
        public float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random Generator = new System.Random();

        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message.ToString());
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            Engine.Print("opens URL " + url);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion Euler(Vector3 euler) => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;

        public static void EndScrollView()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        string Sound => clip != null ? clip.name : gameObject.name;

        public void Play()
        {
            isPlaying = true;
            Engine.Print("plays " + Sound);
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Print("stops " + Sound);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("plays " + clip?.name);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
    }

    /// <summary>A TextMesh is drawn by its own renderer here, so GetComponent&lt;Renderer&gt; finds it.</summary>
    public class TextMesh : Renderer
    {
        string Text;

        public string text
        {
            get => Text;
            set
            {
                Text = value;
                if (gameObject.activeInHierarchy)
                {
                    Engine.Print(gameObject.name + " shows \"" + value.Replace("\n", "\\n") + "\"");
                }
            }
        }
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
    }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        Color[] Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            Pixels = new Color[width * height];
        }

        public Color[] GetPixels() => (Color[])Pixels.Clone();

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] Block = new Color[blockWidth * blockHeight];
            for (int Row = 0; Row < blockHeight; Row++)
            {
                Array.Copy(Pixels, (y + Row) * width + x, Block, Row * blockWidth, blockWidth);
            }
            return Block;
        }

        public void SetPixels(Color[] colors)
        {
            Pixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
            Engine.Print("texture " + name + " applied, colour " + Pixels[0]);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the scene that the host registered under that name in Engine.Scenes.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Print("scene loaded " + sceneName);
            Engine.Scenes[sceneName]();
        }
    }
}
