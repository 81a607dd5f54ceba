// The engine's stand-in (not the engine): the frame loop that the host side (the example, the tests)
// calls in the engine's place. Stand-in only; the engine has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }
        internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static int frameCount;

        /// <summary>Exceptions thrown by the scripts, logged as the engine logs them.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Empties the scene and resets time, input and level loading.</summary>
        public static void NewScene()
        {
            scene.Clear(); doomed.Clear(); routines.Clear(); invokes.Clear(); errors.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.mousePosition = Vector3.zero; Input.keys.Clear(); Input.buttonsDown.Clear();
            EventSystems.EventSystem.current.pointerOverGameObject = false;
            Application.loadedLevelName = null; Application.hasQuit = false;
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab that the inspector hands in.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) scene.Remove(t.gameObject);
            return go;
        }

        /// <summary>
        /// One frame of the given length: Start, Update, due Invoke calls, coroutines, then the
        /// frame's Destroy calls.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    MethodInfo start = Method(b.GetType(), "Start", 0);
                    if (start != null && Call(b, start, null) is IEnumerator routine) b.StartCoroutine(routine);
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    MethodInfo update = Method(b.GetType(), "Update", 0);
                    if (update != null) Call(b, update, null);
                }
            foreach (Invocation i in invokes.ToList())
                if (i.due <= Time.time)
                {
                    invokes.Remove(i);
                    if (!i.owner.destroyed) Call(i.owner, Method(i.owner.GetType(), i.method, 0), null);
                }
            foreach (Routine r in routines.ToList())
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frameCount && r.until <= Time.time && !Step(r)) routines.Remove(r);
            foreach (Object o in doomed.ToList())
            {
                if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
                else if (o is GameObject g)
                {
                    g.parentObject?.children.Remove(g);
                    foreach (Transform t in g.GetComponentsInChildren<Transform>(true))
                    {
                        scene.Remove(t.gameObject);
                        t.gameObject.destroyed = true;
                        t.gameObject.components.ForEach(x => x.destroyed = true);
                    }
                }
            }
            doomed.Clear();
            Input.buttonsDown.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();
        }

        // Runs a coroutine to its next yield; false once it has ended.
        internal static bool Step(Routine r)
        {
            r.frame = frameCount;
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e) { Log(e); return false; }
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                if (m != null) return m;
            }
            return null;
        }

        // An exception in one behaviour is logged and the frame goes on.
        internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); return null; }
        }

        static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
