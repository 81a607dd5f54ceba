// The engine's stand-in (not the engine): objects, components and their hierarchy, as far as the
// scripts in src/ call them. No renderer, no physics, no animation system.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Compares references only, so a destroyed object's Equals(null) is false here while ==
        /// says true; in Unity, Equals also treats a destroyed object as null.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Destroy takes effect at the end of the frame.
        public static void Destroy(Object obj) { Host.doomed.Add(obj); }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Copy(go, null, map);
            // Only public fields are carried over, so private [SerializeField] fields keep their
            // defaults, unlike Unity; public delegate fields are copied here, though Unity does
            // not copy them.
            foreach (var pair in map)
                if (pair.Key is Component c)
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        f.SetValue(pair.Value, Remap(f.GetValue(c), map));
            return (T)map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static void Copy(GameObject o, GameObject parent, Dictionary<Object, Object> map)
        {
            // The root copy keeps the original's name, where Unity appends "(Clone)".
            var c = new GameObject(o.name, false) { active = o.active, parentObject = parent };
            parent?.children.Add(c);
            map[o] = c;
            foreach (Component oc in o.components)
            {
                var cc = (Component)Activator.CreateInstance(oc.GetType());
                cc.gameObject = c;
                c.components.Add(cc);
                map[oc] = cc;
            }
            c.transform = (Transform)map[o.transform];
            foreach (GameObject child in o.children) Copy(child, c, map);
        }

        // References inside the copied hierarchy point at the copies; arrays are copied.
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return v;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal List<GameObject> children = new List<GameObject>();
        internal GameObject parentObject;
        internal bool active = true;

        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, false)
        {
            transform = AddComponent<Transform>();
        }

        internal GameObject(string name, bool unused)
        {
            this.name = name;
            Host.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (parentObject == null || parentObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable runs here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy) found.AddRange(components.OfType<T>());
            foreach (GameObject child in children) found.AddRange(child.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && transform != null && !(transform is RectTransform))
            {
                var rt = new RectTransform { localPosition = transform.localPosition, localScale = transform.localScale, rotation = transform.rotation, gameObject = this };
                components[components.IndexOf(transform)] = rt;
                return transform = rt;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(c => r.m_Type0.IsInstanceOfType(c))) AddComponent(r.m_Type0);
            // No Awake or OnEnable runs here; Unity runs them within AddComponent on an active
            // object.
            var comp = (Component)Activator.CreateInstance(type);
            comp.gameObject = this;
            // As the engine's serializer does for scene objects: no null strings or arrays.
            if (comp is MonoBehaviour)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.GetValue(comp) == null)
                    {
                        if (f.FieldType == typeof(string)) f.SetValue(comp, "");
                        else if (f.FieldType.IsArray) f.SetValue(comp, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    }
            components.Add(comp);
            return comp;
        }

        // Finds an active object by its path of names from a root, e.g. "Canvas/GUI/GUI_count".
        public static GameObject Find(string path)
        {
            // Matching starts at root objects, so a lone name finds only a root, unlike Unity,
            // where a name without '/' matches an active object at any depth.
            IEnumerable<GameObject> level = Host.scene.Where(g => g.parentObject == null);
            GameObject found = null;
            foreach (string part in path.Split('/'))
            {
                found = level.FirstOrDefault(g => g.name == part && g.activeInHierarchy);
                if (found == null) return null;
                level = found.children;
            }
            return found;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, 0); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, 1); }

        void SendMessage(string methodName, object value, int args)
        {
            if (!activeInHierarchy) return;
            // A name that no behaviour has is skipped silently, where Unity's default SendMessage
            // logs an error for a missing receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Host.Method(b.GetType(), methodName, args) ?? Host.Method(b.GetType(), methodName, 1 - args);
                if (m != null) Host.Call(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Host.Routine { owner = this, body = routine };
            if (Host.Step(r)) Host.routines.Add(r);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
        }
    }

    // World position is the parent's position plus localPosition; rotation and scale are not composed.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return gameObject.parentObject?.transform; }
            set
            {
                Vector3 world = position;
                gameObject.parentObject?.children.Remove(gameObject);
                gameObject.parentObject = value?.gameObject;
                value?.gameObject.children.Add(gameObject);
                position = world;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
