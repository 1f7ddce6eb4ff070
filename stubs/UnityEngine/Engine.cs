// Stands in for the Unity engine, which can't run here: its loop, its scenes and the contacts between objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /** The engine's own loop, which the host drives: scene loads, frames and contacts. */
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(); // scene builders by name
        public static Action<string> loaded; // told the name of each scene loaded
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static string scene, next;

        /** Replaces every object of the scene by those the named scene's builder makes. */
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            scene = name;
            next = null;
            scenes[name]();
            loaded?.Invoke(name);
        }

        /** Runs one frame of 0.02 s with these buttons held and this Horizontal value. */
        public static void Frame(float horizontal, params string[] buttons)
        {
            Input.before = Input.held;
            Input.held = new HashSet<string>(buttons);
            Input.horizontal = horizontal;
            Starts();
            if (Time.timeScale != 0)
            {
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            foreach ((MonoBehaviour m, IEnumerator e) r in routines.ToArray())
            {
                if (r.m.gameObject.activeInHierarchy && !r.e.MoveNext())
                {
                    routines.Remove(r);
                }
            }
            Finish();
        }

        /** A contact between two active objects begins. */
        public static void Touch(GameObject a, GameObject b)
        {
            Contact(a, b, "OnTriggerEnter2D", true);
        }

        /** A contact between two active objects ends. */
        public static void Leave(GameObject a, GameObject b)
        {
            Contact(a, b, "OnTriggerExit2D", false);
        }

        // for each pair of colliders: a trigger on either side makes a trigger message, else a collision
        static void Contact(GameObject a, GameObject b, string trigger, bool enter)
        {
            Starts();
            foreach (Collider2D x in a.components.OfType<Collider2D>().ToArray())
            {
                foreach (Collider2D y in b.components.OfType<Collider2D>().ToArray())
                {
                    // Unlike Unity, neither side needs a Rigidbody2D for these messages.
                    if (x.isTrigger || y.isTrigger)
                    {
                        Send(a, trigger, y);
                        Send(b, trigger, x);
                    }
                    else if (enter)
                    {
                        Send(a, "OnCollisionEnter2D", new Collision2D { collider = y });
                        Send(b, "OnCollisionEnter2D", new Collision2D { collider = x });
                    }
                }
            }
            Finish();
        }

        static void Starts()
        {
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>())
            {
                Begin(m);
            }
        }

        static void Begin(MonoBehaviour m)
        {
            if (!m.started)
            {
                m.started = true;
                Invoke(m, "Start", null);
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject g in objects.ToArray())
            {
                Send(g, message, null);
            }
        }

        // a message reaches every behaviour of an active object that declares it, after its Start
        static void Send(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (g.activeInHierarchy)
                {
                    Begin(m);
                    Invoke(m, message, arg);
                }
            }
        }

        static void Invoke(MonoBehaviour m, string message, object arg)
        {
            MethodInfo f = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            f?.Invoke(m, f.GetParameters().Length == 0 ? null : new[] { arg });
        }

        static void Finish()
        {
            if (next != null)
            {
                Load(next);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // the load happens at the end of the frame
        public static void LoadScene(string name)
        {
            Engine.next = name;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }
    }
}
