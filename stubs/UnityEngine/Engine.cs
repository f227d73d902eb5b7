// A stand-in for Unity, not the engine: the frame loop that a host drives, time, input, scenes and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static double now;
        internal static int frameCount;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // An object kept out of the scene, for Instantiate to clone.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Each call is one frame of exactly 0.02 s times timeScale, with one FixedUpdate and one
        /// physics step. In Unity, frame time follows the real clock and the number of fixed steps
        /// per frame varies.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            double step = 0.02 * Time.timeScale;
            Time.deltaTime = (float)step;
            now += step;
            Time.time = (float)now;
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour m in Scripts(objects[i]).Where(m => m.enabled && !m.started))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");
            foreach (MonoBehaviour m in objects.ToArray().SelectMany(Scripts))
            {
                foreach (Coroutine c in m.coroutines.ToArray().Where(c => c.Due))
                {
                    try
                    {
                        c.Step();
                    }
                    catch (Exception e)
                    {
                        c.done = true;
                        Error(e, m, "coroutine");
                    }
                }
                m.coroutines.RemoveAll(c => c.done);
            }
            Each("LateUpdate");
            foreach (GameObject go in destroying)
            {
                Kill(go);
            }
            destroying.Clear();
            if (SceneManager.loading >= 0)
            {
                int scene = SceneManager.loading;
                SceneManager.loading = -1;
                objects.ToList().ForEach(Kill);
                touching.Clear();
                SceneManager.scenes[scene]();
            }
        }

        internal static void EndCoroutines(GameObject go)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>())
            {
                m.coroutines.ForEach(c => c.done = true);
            }
        }

        internal static List<Collider2D> Colliders() => objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        internal static bool Overlap(Vector2 centre, float radius, Collider2D c)
        {
            float dx = centre.x - c.transform.position.x;
            float dy = centre.y - c.transform.position.y;
            float reach = radius + c.Reach;
            return dx * dx + dy * dy < reach * reach;
        }

        static void Kill(GameObject go)
        {
            EndCoroutines(go);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        static MonoBehaviour[] Scripts(GameObject go) => go.active ? go.components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0];

        static void Each(string message)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour m in Scripts(go).Where(m => m.started && m.enabled))
                {
                    Call(m, message);
                }
            }
        }

        /// <summary>
        /// Colliders never block or push each other. Every overlap, tested as circles of Reach
        /// around transform positions, only sends OnTrigger messages, unlike Unity, where
        /// non-trigger colliders collide physically.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody2D rb in objects.Where(o => o.active).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                rb.velocity += new Vector2(0, -9.81f) * rb.gravityScale * FixedStep;
                rb.position += rb.velocity * FixedStep;
                rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity * FixedStep, Vector3.forward) * rb.transform.rotation;
            }
            List<Collider2D> all = Colliders();
            HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i].transform.position, all[i].Reach, all[j]))
                    {
                        pairs.Add((all[i], all[j]));
                    }
                }
            }
            (Collider2D, Collider2D)[] ended = touching.Where(p => !pairs.Contains(p)).ToArray();
            (Collider2D, Collider2D)[] lasting = pairs.Where(touching.Contains).ToArray();
            (Collider2D, Collider2D)[] started = pairs.Where(p => !touching.Contains(p)).ToArray();
            touching = pairs;
            Trigger("OnTriggerExit2D", ended);
            Trigger("OnTriggerEnter2D", started);
            Trigger("OnTriggerStay2D", lasting);
        }

        static void Trigger(string message, (Collider2D a, Collider2D b)[] pairs)
        {
            foreach ((Collider2D a, Collider2D b) in pairs)
            {
                Send(a, message, b);
                Send(b, message, a);
            }
        }

        static void Send(Collider2D to, string message, Collider2D other)
        {
            foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>())
            {
                Call(m, message, other);
            }
        }

        // Unity calls a script's messages by name, private ones too.
        static void Call(MonoBehaviour m, string message, params object[] args)
        {
            if (!methods.TryGetValue((m.GetType(), message), out MethodInfo method))
            {
                method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(m.GetType(), message)] = method;
            }
            try
            {
                method?.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException, m, message);
            }
        }

        static void Error(Exception e, MonoBehaviour m, string message)
        {
            Console.WriteLine($"Error in {m.GetType().Name}.{message}: {e.GetType().Name}: {e.Message}");
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        A,
        D,
        E,
        S,
        W
    }

    public static class Input
    {
        // what the host holds down and where its mouse is, in screen pixels
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// Only W, A, S and D drive the axes, and any name other than Horizontal reads as vertical.
        /// Unity also maps the arrow keys and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets the flag that the host loop checks, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the host's builders, by build index
        public static List<Action> scenes = new List<Action>();
        internal static int loading = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            loading = sceneBuildIndex;
        }
    }
}
