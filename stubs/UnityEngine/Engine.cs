// A stand-in for the Unity engine's frame loop, which the engine owns: one call to Frame plays one
// frame with the keys held in it. The messages are the behaviours' own methods, found by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Empties the scene, for a new one.
        public static void Reset()
        {
            GameObject.all.Clear();
            started.Clear();
            touching.Clear();
            Input.held = new HashSet<KeyCode>();
            Input.heldBefore = new HashSet<KeyCode>();
        }

        // Gives Start to each behaviour of an active object that has not had it yet.
        public static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
        }

        public static void Frame(IEnumerable<KeyCode> keys)
        {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            StartPending();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "FixedUpdate");
            }
            Triggers();
            foreach (MonoBehaviour behaviour in Behaviours().Where(started.Contains))
            {
                Send(behaviour, "Update");
            }
        }

        // OnTriggerEnter2D for each two active colliders that begin to overlap.
        static void Triggers()
        {
            List<Collider2D> colliders = GameObject.all.Where(o => o.activeSelf)
                .Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Bounds a = colliders[i].bounds;
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Bounds b = colliders[j].bounds;
                    if (Mathf.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2
                        && Mathf.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching = now;
        }

        static void Enter(Collider2D to, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>())
            {
                Send(behaviour, "OnTriggerEnter2D", other);
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Inactive objects get nothing, also when they were hidden earlier in this frame.
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeSelf)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
