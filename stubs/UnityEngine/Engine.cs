// Stand-in for the Unity engine, not Unity itself: keyboard input, scene loading and the frame loop the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, F, G, Alpha1, Alpha2 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only on the frame the key goes down.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && heldBefore.Contains(key) == false;

        // "Horizontal" is A/D, "Vertical" is S/W, each -1, 0 or 1.
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        /// <summary>
        /// Values jump straight to their ends with no smoothing, unlike Unity's GetAxis, which
        /// eases toward them; any name but Horizontal reads W and S here, where Unity throws for an
        /// axis that is not set up.
        /// </summary>
        private static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1f : 0f) - (GetKey(minus) ? 1f : 0f);
    }

    // The host's side: scene builders by name, the live objects and one frame in Unity's order.
    public static class Engine
    {
        public const float fixedDeltaTime = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static string pendingScene;
        private static readonly List<GameObject> destroyed = new List<GameObject>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static IReadOnlyList<GameObject> objects => live;

        // Runs one frame with these keys held; click, if given, runs where Unity sends OnMouseDown.
        public static void Frame(IEnumerable<KeyCode> keys, Action click = null)
        {
            foreach (var script in Scripts().Where(s => s.started == false))
            {
                script.started = true;
                Call(script, "Start");
            }
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (var script in Scripts())
            {
                Call(script, "FixedUpdate");
            }
            Physics();
            click?.Invoke();
            foreach (var script in Scripts())
            {
                Call(script, "Update");
            }
            foreach (var obj in destroyed)
            {
                obj.SendMessage("OnDestroy");
                live.Remove(obj);
            }
            destroyed.Clear();
            if (pendingScene != null)
            {
                live.Clear();
                touching.Clear();
                scene = pendingScene;
                pendingScene = null;
                scenes[scene]();
            }
        }

        internal static void Destroy(GameObject obj)
        {
            if (destroyed.Contains(obj) == false)
            {
                destroyed.Add(obj);
            }
        }

        internal static void Call(MonoBehaviour script, string message, object value = null)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        private static List<MonoBehaviour> Scripts() => live.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        // One fixed step: bodies move by their velocity, then overlapping boxes get their messages.
        private static void Physics()
        {
            // Bodies pass straight through one another here, since the stub applies no collision
            // response, unlike Unity, where solid colliders stop rigidbodies.
            foreach (var body in live.SelectMany(o => o.GetComponents<Rigidbody2D>()))
            {
                body.transform.position += (Vector3)(body.velocity * fixedDeltaTime);
            }
            var colliders = live.SelectMany(o => o.GetComponents<Collider2D>()).ToList();
            // Any two overlapping boxes get messages here, even with no Rigidbody2D on either,
            // unlike Unity, which needs one on at least one side.
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (Overlap(a, b) == false)
                    {
                        touching.Remove((a, b));
                    }
                    else if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerStay2D", b);
                        b.gameObject.SendMessage("OnTriggerStay2D", a);
                    }
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(b.gameObject));
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene replaces the current one at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
