// Stand-in for the Unity engine (not Unity's code): input fed by the host, scenes, resources,
// the application, logging, and the components that only keep their values (audio, animation,
// rendering, physics bodies). Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt, KeypadEnter,
        Mouse0, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> agora = new HashSet<KeyCode>(), antes = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode> nomes = new Dictionary<string, KeyCode>
        {
            ["space"] = KeyCode.Space, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow,
            ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["return"] = KeyCode.Return,
            ["escape"] = KeyCode.Escape, ["enter"] = KeyCode.KeypadEnter,
        };
        public static Vector3 mousePosition;

        /// <summary>Stand-in only: the keys (and mouse buttons, as Mouse0 and Mouse1) that the host holds down.</summary>
        public static void Segurar(IEnumerable<KeyCode> teclas)
        {
            agora.Clear();
            agora.UnionWith(teclas);
        }
        internal static void FimDoQuadro()
        {
            antes.Clear();
            antes.UnionWith(agora);
        }

        static KeyCode Codigo(string nome) =>
            nomes.TryGetValue(nome, out KeyCode k) ? k : (KeyCode)Enum.Parse(typeof(KeyCode), nome, true);
        public static bool GetKey(KeyCode k) => agora.Contains(k);
        public static bool GetKeyDown(KeyCode k) => agora.Contains(k) && !antes.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !agora.Contains(k) && antes.Contains(k);
        public static bool GetKeyDown(string k) => GetKeyDown(Codigo(k));
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);

        /// <summary>"Horizontal" from the arrow keys: -1, 0 or 1.</summary>
        public static float GetAxisRaw(string eixo) =>
            eixo == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
        /// <summary>
        /// Gives the raw -1, 0 or 1 at once, without the smoothing that Unity's GetAxis applies to
        /// keys.
        /// </summary>
        public static float GetAxis(string eixo) => GetAxisRaw(eixo);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string streamingAssetsPath
        {
            get
            {
                string pasta = Environment.GetEnvironmentVariable("STREAMING_ASSETS");
                if (string.IsNullOrEmpty(pasta)) pasta = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
                // Creates the folder when it is absent, which Unity's property does not do.
                Directory.CreateDirectory(pasta);
                return pasta;
            }
        }
        public static void Quit() => Player.Saiu = true;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> arte = new Dictionary<(Type, string), Object>();

        /// <summary>Data from Resources/name.csv beside the binaries; art and sound are blank placeholders.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string arquivo = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
                // A TextAsset is found only as a .csv file here, whereas Unity also finds .txt,
                // .json and other text files.
                return File.Exists(arquivo) ? (T)(Object)new TextAsset(File.ReadAllText(arquivo)) { name = path } : null;
            }
            // Art and sound are never null in this stub: any path gives a blank object, cached per
            // type and path, where Unity returns null for a missing asset.
            if (!arte.TryGetValue((typeof(T), path), out Object o))
                arte[(typeof(T), path)] = o = (Object)Activator.CreateInstance(typeof(T), true);
            o.name = path;
            return (T)o;
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class GUI
    {
        public static void Box(Rect position, Texture2D image) { }
        /// <summary>True in the frame that the host clicks this label.</summary>
        public static bool Button(Rect position, string text) => Player.GuiClicado == text;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public void SetBool(string nome, bool v) => parametros[nome] = v;
        public void SetFloat(string nome, float v) => parametros[nome] = v;
        public void SetTrigger(string nome) => parametros[nome] = true;
    }

    public class Camera : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>Recorded only: no physics is simulated.</summary>
        public Vector2 forca;
        /// <summary>
        /// Only sums the forces; unlike Unity, the body's velocity and position never change.
        /// </summary>
        public void AddForce(Vector2 force) => forca += force;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject outro) { gameObject = outro; }
    }

    public static class Physics2D
    {
        /// <summary>The first active box collider, on a layer of the mask, that the circle touches.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            // Only enabled box colliders are tested, with their offset and size but not the
            // transform's scale or rotation, and the first hit in scene order is returned; Unity
            // tests every 2D collider shape.
            foreach (GameObject g in Player.NaCena().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
                foreach (BoxCollider2D b in g.GetComponents<BoxCollider2D>().Where(b => b.enabled))
                {
                    Vector2 c = (Vector2)g.transform.position + b.offset;
                    float dx = Math.Max(Math.Abs(point.x - c.x) - b.size.x / 2, 0), dy = Math.Max(Math.Abs(point.y - c.y) - b.size.y / 2, 0);
                    if (dx * dx + dy * dy <= radius * radius) return b;
                }
            return null;
        }
    }

    /// <summary>Only built: nothing starts the coroutine that yields it.</summary>
    public class WaitUntil
    {
        public WaitUntil(Func<bool> predicate) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; the last call in a frame wins.</summary>
        public static void LoadScene(string sceneName) => Player.cenaPedida = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Player.cenaAtual };
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal System.Threading.Tasks.Task<string> tarefa;
        public string text => tarefa.IsCompletedSuccessfully ? tarefa.Result : null;
    }

    public class UnityWebRequest
    {
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone => downloadHandler.tarefa.IsCompleted;

        /// <summary>Starts reading the address: a file:// path from disk, anything else over HTTP.</summary>
        public static UnityWebRequest Get(string uri)
        {
            var r = new UnityWebRequest();
            var u = new Uri(uri);
            // The read starts here, whereas Unity's request starts only on SendWebRequest.
            r.downloadHandler.tarefa = u.IsFile ? File.ReadAllTextAsync(u.LocalPath) : new System.Net.Http.HttpClient().GetStringAsync(u);
            return r;
        }
    }
}
