// A stand-in for Unity, not Unity: the little the engine does to run the scripts, frame by frame.
// Whoever starts the game puts its scenes in Scenes, loads one and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly HashSet<GameObject> dying = new HashSet<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>A template for Instantiate: outside the scene, so it never runs.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            live.Remove(prefab);
            return prefab;
        }

        /// <summary>Sets a serialized field, private or not, as the Inspector does.</summary>
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>Runs one frame of the given step with these keys held.</summary>
        public static void Frame(float step, params string[] keys)
        {
            Time.deltaTime = step;
            Time.time += step;
            Keyboard.current.Hold(keys);
            var behaviours = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours)
                if (started.Add(behaviour)) Call(behaviour, "Start");
            foreach (var routine in routines.ToList())
                if (!live.Contains(routine.owner.gameObject)) routines.Remove(routine);
                else if ((routine.wait -= step) <= 0) { routines.Remove(routine); Resume(routine); }
            foreach (var behaviour in behaviours)
                if (live.Contains(behaviour.gameObject)) Call(behaviour, "Update");
            Physics(step);
            live.RemoveAll(dying.Contains);
            dying.Clear();
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
            routines.Add(routine);
        }

        static void Physics(float step)
        {
            // Bodies move only by their own velocity here, and gravityScale is ignored, unlike
            // Unity, where a non-kinematic body with gravityScale 1 falls.
            foreach (var body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic).ToList())
                body.transform.position += new Vector3(body.linearVelocity.x, body.linearVelocity.y, 0) * step;
            var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Contact means the two positions lie less than 1 unit apart on both x and y,
                    // with no shapes or sizes. Events also fire with no Rigidbody2D at all, while
                    // Unity needs one on at least one of the pair.
                    if (Math.Abs(p.x - q.x) >= 1 || Math.Abs(p.y - q.y) >= 1) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        bool trigger = a.isTrigger || b.isTrigger;
                        Send(a.gameObject, b, trigger);
                        Send(b.gameObject, a, trigger);
                    }
                }
        }

        static void Send(GameObject target, Collider2D other, bool trigger)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (trigger) Call(behaviour, "OnTriggerEnter2D", other);
                else Call(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] arguments) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, arguments);
    }
}
