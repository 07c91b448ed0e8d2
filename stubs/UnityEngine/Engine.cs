// Stand-in for the Unity engine (UnityEngine): the player loop that a host drives frame by frame,
// the life cycle messages of the behaviours, triggers, Invoke and coroutines; also Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
            public int frame;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour owner, float at, string method)> invokes = new List<(MonoBehaviour, float, string)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static Transform limbo;
        internal static int frameCount;

        /// <summary>An inactive place outside the scene where clones are put together.</summary>
        internal static Transform Limbo
        {
            get
            {
                if (limbo == null)
                {
                    GameObject holder = new GameObject("Limbo");
                    holder.SetActive(false);
                    holder.transform.Detach();
                    limbo = holder.transform;
                }
                return limbo;
            }
        }

        /// <summary>Unloads the scene: every object is destroyed and the clock goes back to 0.</summary>
        public static void Reset()
        {
            foreach (Transform root in roots) root.gameObject.MarkDestroyed();
            roots.Clear();
            components.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            DG.Tweening.DOTween.KillAll();
            frameCount = 0;
        }

        /// <summary>One frame of Time.deltaTime: Start, FixedUpdate, triggers, Update, Invoke and coroutines, tweens, LateUpdate.</summary>
        public static void Frame()
        {
            components.RemoveAll(c => c.destroyed);
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
            Each("FixedUpdate");
            foreach (Component c in components)
                if (c is Rigidbody2D body && body.gameObject.activeInHierarchy)
                    body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            Triggers();
            Each("Update");
            foreach (var call in invokes.ToArray())
            {
                if (call.at > Time.time) continue;
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            // A routine resumes in a later frame than its last yield, once its wait is over; any
            // yield but WaitForSeconds, a yielded IEnumerator too, waits one frame only, whereas
            // Unity waits for that IEnumerator to finish.
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && r.at <= Time.time && routines.Remove(r)) Resume(r);
            DG.Tweening.DOTween.Update(Time.deltaTime);
            Each("LateUpdate");
            frameCount++;
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.isActiveAndEnabled) Send(b, "OnApplicationPause", paused);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (Component c in components)
                if (c is MonoBehaviour b) behaviours.Add(b);
            return behaviours;
        }

        /// <summary>Sends the message to each started behaviour that is still active and enabled when its turn comes.</summary>
        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Send(b, message);
        }

        /// <summary>Every object of the scene, depth first in the hierarchy's order.</summary>
        internal static IEnumerable<GameObject> Hierarchy()
        {
            Stack<Transform> pending = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) pending.Push(roots[i]);
            while (pending.Count > 0)
            {
                Transform t = pending.Pop();
                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--) pending.Push(t.GetChild(i));
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows out of Frame and stops the rest of the frame, whereas Unity logs an
                // exception from a message and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Tells the behaviours of the object and its children that they became active or inactive.</summary>
        internal static void Refresh(GameObject go)
        {
            bool active = go.activeInHierarchy;
            if (active != go.live)
            {
                go.live = active;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour b)) continue;
                    if (active) Wake(b);
                    else if (b.enabled) Switch(b, false);
                }
            }
            for (int i = 0; i < go.transform.childCount; i++) Refresh(go.transform.GetChild(i).gameObject);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.live) Send(behaviour, "OnEnable");
        }

        internal static void Switch(MonoBehaviour behaviour, bool on)
        {
            if (on) Wake(behaviour);
            else
            {
                // Disabling only the behaviour also drops its coroutines here, and with the check
                // in Resume none start while it is disabled; in Unity only deactivating or
                // destroying the object stops them.
                routines.RemoveAll(r => r.owner == behaviour);
                Send(behaviour, "OnDisable");
            }
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.owner.isActiveAndEnabled || !routine.steps.MoveNext()) return;
            routine.at = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f);
            routine.frame = frameCount;
            routines.Add(routine);
        }

        /// <summary>Sends OnTriggerEnter2D (or OnTriggerEnter) to both objects when two active colliders come to touch and one is a trigger.</summary>
        static void Triggers()
        {
            // Only the enter message is sent, never Stay or Exit, and neither object needs a
            // Rigidbody, whereas Unity sends all three and needs one on at least one object.
            List<Behaviour> colliders = new List<Behaviour>();
            foreach (Component c in components)
                if ((c is Collider2D || c is Collider) && ((Behaviour)c).isActiveAndEnabled) colliders.Add((Behaviour)c);
            HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Behaviour a = colliders[i], b = colliders[j];
                    if (a.GetType() != b.GetType() || !Touch(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    string message = a is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
                    if (a && b) a.gameObject.SendMessage(message, b);
                    if (a && b) b.gameObject.SendMessage(message, a);
                }
            touching = now;
        }

        static bool Touch(Behaviour a, Behaviour b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            if (a is Collider2D a2 && b is Collider2D b2)
                return (a2.isTrigger || b2.isTrigger) && ((Vector2)d).magnitude < a2.radius + b2.radius;
            Collider a3 = (Collider)a, b3 = (Collider)b;
            return (a3.isTrigger || b3.isTrigger) && d.magnitude < a3.radius + b3.radius;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed, not the measured frame time, so each frame adds 0.02 s to Time.time and 50 frames
        /// make 1 s.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => Engine.frameCount * deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
