// Plain stand-in for the Unity engine (Object, GameObject, Component, Behaviour), written from the callers in src/.
// Object keeps Unity's "fake null": a destroyed object compares equal to null and converts to false.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity also defines SendMessageOptions.DontRequireReceiver, but this stub defines only
    /// RequireReceiver, so no call here can ask for a message that may go unanswered.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0 }

    public class Object
    {
        static int nextId;
        internal int m_InstanceID = ++nextId;
        internal string m_Name = "";
        internal bool m_Destroyed;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string v) { m_Name = v; }

        /// <summary>Copy of a non-scene asset (Material, AudioClip, ...) for Instantiate.</summary>
        internal virtual Object CloneAsset()
        {
            var o = (Object)MemberwiseClone();
            o.m_InstanceID = ++nextId;
            o.m_Destroyed = false;
            return o;
        }

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && m_Destroyed);
        public override int GetHashCode() => m_InstanceID;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Engine.Instantiate(original, position, rotation);

        public static Object FindObjectOfType(Type type) => Engine.FindObjectOfType(type);
        public static T FindObjectOfType<T>() where T : Object => (T)Engine.FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type) => Engine.FindObjectsOfType(type).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal string m_Tag = "Untagged";
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;          // prefab / resource: not in the scene, gets no messages

        /// <summary>
        /// Here layer is a plain field, so any int is kept as set. Unity's GameObject.layer only
        /// takes values from 0 to 31 and reports an error for any other value.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            m_Name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.RegisterGameObject(this);
        }
        // used by Instantiate: no registration until the clone is complete
        internal GameObject(string name, bool register)
        {
            m_Name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (register) Engine.RegisterGameObject(this);
        }

        public Transform transform => m_Transform;

        public string tag
        {
            get => m_Tag;
            // This stub accepts any string and turns null into "Untagged". Unity throws for a tag
            // that is not defined in the Tag Manager.
            set { Engine.RetagGameObject(this, m_Tag, value ?? "Untagged"); m_Tag = value ?? "Untagged"; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        internal bool InScene => !m_IsAsset && !m_Destroyed;

        // ---- components
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            foreach (var c in m_Components)
                if (!c.m_Destroyed && c is T t) r.Add(t);
            return r.ToArray();
        }

        /// <summary>Self first, then the children depth first; only active objects (as Unity without includeInactive).</summary>
        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            return FindInChildren(this, type);
        }
        static Component FindInChildren(GameObject go, Type type)
        {
            if (!go.m_ActiveSelf) return null;
            var c = go.GetComponent(type);
            if (c != null) return c;
            foreach (var child in go.m_Transform.m_Children.ToArray())
            {
                var r = FindInChildren(child.m_GameObject, type);
                if (r != null) return r;
            }
            return null;
        }
        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));

        // ---- messages
        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, Engine.NoArg, SendMessageOptions.RequireReceiver, 0);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver, 0);
        public void SendMessage(string methodName, SendMessageOptions options) => Engine.SendMessage(this, methodName, Engine.NoArg, options, 0);
        public void SendMessageUpwards(string methodName) => Engine.SendMessage(this, methodName, Engine.NoArg, SendMessageOptions.RequireReceiver, 1);
        public void SendMessageUpwards(string methodName, object value) => Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver, 1);

        // ---- finding
        public static GameObject Find(string name) => Engine.FindByName(name);
        public static GameObject FindWithTag(string tag) => Engine.FindWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindAllWithTag(tag);
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;     // Awake (and Main, OnEnable) has run
        internal bool m_Started;    // Start has run

        internal override string GetName() => m_GameObject != null ? m_GameObject.m_Name : m_Name;
        internal override void SetName(string v) { if (m_GameObject != null) m_GameObject.m_Name = v; else m_Name = v; }

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.m_Transform;
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponentInChildren(Type t) => m_GameObject.GetComponentInChildren(t);
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();

        public void SendMessageUpwards(string methodName) => m_GameObject.SendMessageUpwards(methodName);
        public void SendMessageUpwards(string methodName, object value) => m_GameObject.SendMessageUpwards(methodName, value);

        /// <summary>Called on the copy after Instantiate copied the fields.</summary>
        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled != value) { m_Enabled = value; Engine.EnabledChanged(this); } }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped in this stub. Unity keeps it and exposes it as componentMenu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
