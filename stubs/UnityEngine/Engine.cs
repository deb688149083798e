// Plain stand-in for the Unity engine: the runtime that drives the scripts (object registry, messages by reflection,
// lifecycle, coroutines, Invoke, Destroy, Instantiate, contacts/triggers, scene loads), written from the callers in src/.
// Unity decides what Instantiate copies by the [Serializable]/[NonSerialized] marks, hence the obsolete flags below.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly object NoArg = new object();

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<GameObject> assets = new List<GameObject>();
        static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Component> pending = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static Dictionary<ulong, Contact> contacts = new Dictionary<ulong, Contact>();
        static string pendingLoad;
        static bool needCompact;
        static double fixedAccumulator;

        /// <summary>Index of the current (or last) frame; 0 before the first Step.</summary>
        internal static int frame;

        sealed class InvokeEntry
        {
            public MonoBehaviour target; public string method; public double due; public bool done;
        }

        sealed class Contact
        {
            public Collider a, b; public bool trigger;
        }

        // =====================================================================
        // registry

        internal static void RegisterGameObject(GameObject go)
        {
            scene.Add(go);
            TagList(go.m_Tag).Add(go);
        }

        static List<GameObject> TagList(string tag)
        {
            if (!byTag.TryGetValue(tag, out var l)) byTag[tag] = l = new List<GameObject>();
            return l;
        }

        internal static void RetagGameObject(GameObject go, string oldTag, string newTag)
        {
            if (!go.InScene || oldTag == newTag) return;
            TagList(oldTag).Remove(go);
            TagList(newTag).Add(go);
        }

        internal static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name);
            MakeAsset(go);
            return go;
        }

        static void MakeAsset(GameObject go)
        {
            if (go.m_IsAsset) return;
            go.m_IsAsset = true;
            scene.Remove(go);
            TagList(go.m_Tag).Remove(go);
            pending.RemoveAll(c => c.m_GameObject == go);
            assets.Add(go);
            foreach (var child in go.m_Transform.m_Children) MakeAsset(child.m_GameObject);
        }

        internal static void ParentChanged(Transform t)
        {
            if (t.m_Parent != null && t.m_Parent.m_GameObject.m_IsAsset) MakeAsset(t.m_GameObject);
        }

        static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Collider col) colliders.Add(col);
            else if (c is Rigidbody rb) bodies.Add(rb);
        }

        internal static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go) MakeAsset(go);
            Resources.registry[path] = asset;
        }

        internal static void Reset()
        {
            foreach (var go in scene.Concat(assets))
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components) c.m_Destroyed = true;
            }
            foreach (var o in Resources.registry.Values) if (!ReferenceEquals(o, null)) o.m_Destroyed = true;
            scene.Clear(); assets.Clear(); byTag.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear();
            pending.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); contacts.Clear();
            Resources.registry.Clear();
            pendingLoad = null;
            needCompact = false;
            fixedAccumulator = 0;
            frame = 0;
            Time.s_Time = 0; Time.s_TimeScale = 1f; Time.s_InFixedStep = false;
            Time.fixedDeltaTime = Time.FrameSeconds;
            Application.loadedLevelName = "";
            AudioListener.volume = 1f;
            Input.Reset();
            PlayerPrefs.Unload();
        }

        // =====================================================================
        // finding

        internal static GameObject FindByName(string name)
        {
            if (name == null) return null;
            if (name.Contains('/'))
            {
                bool rooted = name.StartsWith("/");
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var go in scene)
                {
                    if (go.m_Destroyed || go.m_Name != parts[0] || !go.activeInHierarchy) continue;
                    if (rooted && go.m_Transform.m_Parent != null) continue;
                    var t = go.m_Transform.Find(parts[1]);
                    if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                }
                return null;
            }
            foreach (var go in scene)
                if (!go.m_Destroyed && go.m_Name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal static GameObject FindWithTag(string tag)
        {
            if (tag == null) throw new NullReferenceException("tag is null");
            // An undefined tag gives null in this stub, unlike Unity, where FindWithTag throws a
            // UnityException for a tag missing from the tag manager. Here any string is accepted,
            // and a tag that no object ever carried simply has no list.
            if (!byTag.TryGetValue(tag, out var l)) return null;
            foreach (var go in l)
                if (!go.m_Destroyed && go.activeInHierarchy) return go;
            return null;
        }

        internal static GameObject[] FindAllWithTag(string tag)
        {
            if (tag == null) throw new NullReferenceException("tag is null");
            // An undefined tag likewise gives an empty array here, whereas Unity's
            // FindGameObjectsWithTag throws for a tag that is not defined.
            if (!byTag.TryGetValue(tag, out var l)) return new GameObject[0];
            return l.Where(go => !go.m_Destroyed && go.activeInHierarchy).ToArray();
        }

        internal static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        /// <summary>Live scene objects/components of that type on active objects (not prefabs or resources).</summary>
        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            foreach (var go in scene.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // =====================================================================
        // components and lifecycle

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                EngineHost.Print("[error] AddComponent: " + (type == null ? "null" : type.Name) + " is not a component type");
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            Register(c);
            if (go.m_IsAsset || go.m_Destroyed) return c;
            if (EngineHost.Loading) pending.Add(c);
            else if (go.activeInHierarchy) Wake(c);
            return c;
        }

        static void Wake(Component c)
        {
            if (c.m_Awoken || c.m_Destroyed) return;
            c.m_Awoken = true;
            if (c is MonoBehaviour mb)
            {
                Call(mb, "Awake");
                if (mb.m_Destroyed) return;
                Call(mb, "Main");
                if (!mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy) Call(mb, "OnEnable");
            }
        }

        internal static void FinishLoading()
        {
            EngineHost.Loading = false;
            var list = pending.ToArray();
            pending.Clear();
            foreach (var c in list)
                if (!c.m_Destroyed && c.m_GameObject.InScene && c.m_GameObject.activeInHierarchy) Wake(c);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.InScene || !mb.m_GameObject.activeInHierarchy) return;
            Call(mb, mb.m_Enabled ? "OnEnable" : "OnDisable");
        }

        static bool Live(Component c) =>
            !c.m_Destroyed && c.m_GameObject != null && c.m_GameObject.InScene && c.m_GameObject.activeInHierarchy;

        // =====================================================================
        // messages by reflection

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        /// <summary>Instance methods of that name, any access, most derived first, walking base classes up to MonoBehaviour.</summary>
        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methodCache.TryGetValue(type, out var byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
            if (byName.TryGetValue(name, out var ms)) return ms;
            var found = new List<MethodInfo>();
            var seen = new HashSet<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var root = m.GetBaseDefinition();
                    if (seen.Add(root)) found.Add(m);
                }
            return byName[name] = found.ToArray();
        }

        static readonly Dictionary<MethodInfo, ParameterInfo[]> paramCache = new Dictionary<MethodInfo, ParameterInfo[]>();
        static ParameterInfo[] Params(MethodInfo m)
        {
            if (!paramCache.TryGetValue(m, out var ps)) paramCache[m] = ps = m.GetParameters();
            return ps;
        }

        static bool Fits(object arg, Type p) =>
            arg == null ? (!p.IsValueType || Nullable.GetUnderlyingType(p) != null) : p.IsInstanceOfType(arg);

        static string TypeName(object arg) => arg == null ? "null" : arg.GetType().Name;

        internal static void LogException(object target, string where, Exception ex)
        {
            if (ex is TargetInvocationException tie && tie.InnerException != null) ex = tie.InnerException;
            string at = "";
            if (ex.StackTrace != null)
            {
                var first = ex.StackTrace.Split('\n').FirstOrDefault(l => l.Trim().Length > 0);
                if (first != null) at = " " + first.Trim();
            }
            EngineHost.Print("[error] " + ex.GetType().Name + ": " + ex.Message + " (in " +
                             (target == null ? "" : target.GetType().Name + ".") + where + ")" + at);
        }

        /// <summary>Runs a message that takes no argument, if the script has it. Returns what it returned.</summary>
        static object Call(MonoBehaviour mb, string name)
        {
            foreach (var m in Methods(mb.GetType(), name))
                if (Params(m).Length == 0) return Invoke(mb, m, Array.Empty<object>());
            return null;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (Exception ex) { LogException(mb, m.Name, ex); return null; }
        }

        /// <summary>Unity's rules for a message with an optional argument: a one-parameter method the argument fits,
        /// else a method without parameters. A mismatch is reported as an error line. Returns false when the script
        /// has no method of that name. A method returning IEnumerator runs as a coroutine.</summary>
        static bool Deliver(MonoBehaviour mb, string name, object arg)
        {
            var ms = Methods(mb.GetType(), name);
            if (ms.Length == 0) return false;
            bool hasArg = !ReferenceEquals(arg, NoArg);
            MethodInfo pick = null;
            object[] args = null;
            if (hasArg)
                foreach (var m in ms)
                {
                    var ps = Params(m);
                    if (ps.Length == 1 && Fits(arg, ps[0].ParameterType)) { pick = m; args = new[] { arg }; break; }
                }
            if (pick == null)
                foreach (var m in ms)
                    if (Params(m).Length == 0) { pick = m; args = Array.Empty<object>(); break; }
            if (pick == null)
            {
                var ps = Params(ms[0]);
                string need = string.Join(", ", ps.Select(p => p.ParameterType.Name));
                EngineHost.Print(hasArg
                    ? "[error] Failed to call function " + name + " of class " + mb.GetType().Name + ": argument " + TypeName(arg) + " does not fit parameter (" + need + ")"
                    : "[error] Failed to call function " + name + " of class " + mb.GetType().Name + ". Calling function " + name + " with no parameters but the function requires " + ps.Length + ".");
                return true;
            }
            var r = Invoke(mb, pick, args);
            if (r is IEnumerator e && !mb.m_Destroyed) StartCoroutine(mb, e, null);
            return true;
        }

        static void DeliverToObject(GameObject go, string name, object arg, ref bool any)
        {
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && Deliver(mb, name, arg)) any = true;
        }

        /// <summary>mode 0 = SendMessage, 1 = SendMessageUpwards. Inactive objects get nothing.</summary>
        internal static void SendMessage(GameObject go, string name, object arg, SendMessageOptions options, int mode)
        {
            if (Object.IsNull(go)) return;
            var targets = new List<GameObject>();
            if (mode == 1) for (var t = go.m_Transform; t != null; t = t.m_Parent) targets.Add(t.m_GameObject);
            else targets.Add(go);
            bool any = false;
            foreach (var t in targets)
                if (!t.m_Destroyed && t.activeInHierarchy) DeliverToObject(t, name, arg, ref any);
            if (!any && options == SendMessageOptions.RequireReceiver)
                EngineHost.Print("[error] SendMessage " + name + " has no receiver! (object " + go.m_Name + ")");
        }

        // =====================================================================
        // coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) { EngineHost.Print("[error] StartCoroutine: routine is null (in " + mb.GetType().Name + ")"); return null; }
            if (!Live(mb))
            {
                EngineHost.Print("[error] Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = mb, m_Routine = routine, m_MethodName = methodName, m_LastFrame = frame };
            co.m_Stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object arg)
        {
            bool hasArg = !ReferenceEquals(arg, NoArg);
            foreach (var m in Methods(mb.GetType(), methodName))
            {
                var ps = Params(m);
                object[] args;
                if (hasArg && ps.Length == 1 && Fits(arg, ps[0].ParameterType)) args = new[] { arg };
                else if (ps.Length == 0) args = Array.Empty<object>();
                else continue;
                var r = Invoke(mb, m, args);
                return r is IEnumerator e ? StartCoroutine(mb, e, methodName) : null;
            }
            EngineHost.Print("[error] Coroutine '" + methodName + "' couldn't be started! (in " + mb.GetType().Name +
                             (hasArg ? ", argument " + TypeName(arg) : "") + ")");
            return null;
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex)
                {
                    LogException(co.m_Owner, "coroutine " + (co.m_MethodName ?? co.m_Routine.GetType().Name), ex);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; ResumeWaiters(co); return; }
                    continue;
                }
                object y = top.Current;
                co.m_WaitFor = null;
                co.m_WaitUntil = double.NegativeInfinity;
                if (y is WaitForSeconds w) { co.m_WaitUntil = Time.s_Time + w.m_Seconds; return; }
                if (y is Coroutine c) { if (c.m_Done) continue; co.m_WaitFor = c; return; }
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                return;   // null or any other value: next frame
            }
        }

        /// <summary>As in Unity, a coroutine waiting on another one goes on as soon as that one ends.</summary>
        static void ResumeWaiters(Coroutine finished)
        {
            foreach (var co in coroutines.ToArray())
                if (ReferenceEquals(co.m_WaitFor, finished) && !co.m_Done && Live(co.m_Owner))
                {
                    co.m_WaitFor = null;
                    co.m_LastFrame = frame;
                    Advance(co);
                }
        }

        static void ResumeCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (!Live(co.m_Owner)) { co.m_Done = true; continue; }
                if (co.m_LastFrame >= frame) continue;
                if (co.m_WaitFor != null) { if (!co.m_WaitFor.m_Done) continue; co.m_WaitFor = null; }
                else if (co.m_WaitUntil > Time.s_Time + 1e-5) continue;
                co.m_LastFrame = frame;
                Advance(co);
            }
            coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines)
                if (ReferenceEquals(co.m_Owner, mb) && which(co)) co.m_Done = true;
        }

        // =====================================================================
        // Invoke

        internal static void Invoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.s_Time + time });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (var e in invokes)
                if (ReferenceEquals(e.target, mb) && (method == null || e.method == method)) e.done = true;
        }

        static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (e.done) continue;
                if (e.target.m_Destroyed) { e.done = true; continue; }
                if (e.due > Time.s_Time + 1e-5) continue;
                e.done = true;
                var m = Methods(e.target.GetType(), e.method).FirstOrDefault(x => Params(x).Length == 0);
                if (m == null) { EngineHost.Print("[error] Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called."); continue; }
                Invoke(e.target, m, Array.Empty<object>());
            }
            invokes.RemoveAll(x => x.done);
        }

        // =====================================================================
        // Destroy, scene loads

        internal static void Destroy(Object obj, float t)
        {
            if (Object.IsNull(obj)) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
        }

        static void DestroyPass()
        {
            if (destroys.Count == 0) return;
            var due = destroys.Where(d => d.Value <= Time.s_Time + 1e-5).ToList();
            destroys.RemoveAll(d => d.Value <= Time.s_Time + 1e-5);
            foreach (var d in due) DestroyNow(d.Key);
        }

        static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                EngineHost.Print("[destroy] " + go.m_Name);
                go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                DestroyTree(go);
            }
            else if (o is Transform)
                EngineHost.Print("[error] Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                bool active = c.m_GameObject.InScene && c.m_GameObject.activeInHierarchy;
                DestroyComponent(c, active);
                c.m_GameObject.m_Components.Remove(c);
            }
            else o.m_Destroyed = true;
            needCompact = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb && mb.m_Awoken)
            {
                if (active && mb.m_Enabled) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
            }
            c.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            bool active = go.InScene && go.activeInHierarchy;
            foreach (var c in go.m_Components.ToArray()) DestroyComponent(c, active);
            foreach (var child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
            go.m_Destroyed = true;
            needCompact = true;
        }

        static void Compact()
        {
            if (!needCompact) return;
            needCompact = false;
            scene.RemoveAll(g => g.m_Destroyed);
            foreach (var l in byTag.Values) l.RemoveAll(g => g.m_Destroyed);
            behaviours.RemoveAll(c => c.m_Destroyed);
            colliders.RemoveAll(c => c.m_Destroyed);
            bodies.RemoveAll(c => c.m_Destroyed);
            pending.RemoveAll(c => c.m_Destroyed);
        }

        internal static void RequestLoad(string name) { pendingLoad = name; }

        static void LoadPendingScene()
        {
            string name = pendingLoad;
            pendingLoad = null;
            foreach (var go in scene.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyTree(go);
            destroys.RemoveAll(d => d.Key.m_Destroyed);
            Compact();
            Application.loadedLevelName = name;
            EngineHost.Print("[load] " + name);
            EngineHost.SceneLoadRequested?.Invoke(name);
        }

        // =====================================================================
        // Instantiate

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null)
            {
                var copy = original.CloneAsset();
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var created = new List<GameObject>();
            var root = CloneTree(srcGo, null, map, created);
            root.m_Name = srcGo.m_Name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
            foreach (var kv in map)
                if (kv.Value is Component dc) dc.AfterClone();
            var rt = root.m_Transform;
            rt.m_LocalPosition = position; rt.m_LocalRotation = Quaternion.Normalized(rotation);
            foreach (var go in created)
            {
                RegisterGameObject(go);
                foreach (var c in go.m_Components) if (!(c is Transform)) Register(c);
            }
            foreach (var go in created)
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is Transform) continue;
                    if (EngineHost.Loading) pending.Add(c);
                    else if (!go.m_Destroyed && go.activeInHierarchy) Wake(c);
                }
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
        {
            var dst = new GameObject(src.m_Name, false) { layer = src.layer };
            dst.m_Tag = src.m_Tag;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            created.Add(dst);
            map[src] = dst;
            map[src.m_Transform] = dst.m_Transform;
            var st = src.m_Transform;
            var dt = dst.m_Transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            if (parent != null) { dt.m_Parent = parent; parent.m_Children.Add(dt); }
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = dst;
                dst.m_Components.Add(n);
                map[c] = n;
            }
            foreach (var child in st.m_Children) CloneTree(child.m_GameObject, dt, map, created);
            return dst;
        }

        /// <summary>Fields as Unity serializes them: engine components keep all their settings; scripts copy their public
        /// (or [SerializeField]) fields that are not [NonSerialized] and of a type Unity serializes; the rest keep the
        /// values the constructor gave them. References into the cloned hierarchy point into the clone.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.IsLiteral) continue;
                    if (!engine && ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType, 0))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                }
            }
        }

        static bool Serializable(Type ft, int depth)
        {
            if (ft.IsPrimitive || ft.IsEnum || ft == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(ft)) return true;
            if (ft.IsArray) return ft.GetArrayRank() == 1 && Element(ft.GetElementType(), depth);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Element(ft.GetGenericArguments()[0], depth);
            if (ft.IsValueType) return ft.Assembly == typeof(Object).Assembly || ((ft.Attributes & TypeAttributes.Serializable) != 0 && !IsSystem(ft));
            return ft.IsClass && !ft.IsAbstract && !ft.IsGenericType && (ft.Attributes & TypeAttributes.Serializable) != 0 && !IsSystem(ft) &&
                   !typeof(Delegate).IsAssignableFrom(ft) && depth < 7;
        }
        static bool Element(Type e, int depth) =>
            !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(e, depth);
        static bool IsSystem(Type t) => t.Assembly == typeof(object).Assembly || (t.Namespace ?? "").StartsWith("System");

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array arr)
            {
                var n = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) n.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) n.Add(CopyValue(x, map, depth));
                return n;
            }
            if (t.IsValueType || depth >= 7 || !Serializable(t, depth)) return v;
            // a [Serializable] class of the game: Unity stores it inline, so the clone gets its own copy
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType, depth + 1)) continue;
                    f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                }
            return copy;
        }

        // =====================================================================
        // physics: bodies, character controllers, contacts

        internal static Rigidbody BodyOf(Collider c)
        {
            for (var t = c.transform; t != null; t = t.m_Parent)
                foreach (var x in t.m_GameObject.m_Components)
                    if (x is Rigidbody rb && !rb.m_Destroyed) return rb;
            return null;
        }

        static bool LiveCollider(Collider c) => c.m_Enabled && Live(c);

        const float Skin = 1e-4f;      // penetration below this does not count as overlapping
        const float ContactSlop = 0.01f; // solid contacts count while the boxes are this close

        static bool OverlapOn(Bounds a, Bounds b, int axis, float tol) =>
            a.min[axis] < b.max[axis] - tol && b.min[axis] < a.max[axis] - tol;

        /// <summary>How far the boxes may move along one axis (wanted = d) before touching a solid collider.
        /// Solids already overlapping a box are ignored, so nothing gets stuck inside another.</summary>
        static float Sweep(List<Bounds> movers, int axis, float d, Func<Collider, bool> ignore)
        {
            float allowed = d;
            int o1 = (axis + 1) % 3, o2 = (axis + 2) % 3;
            foreach (var s in colliders)
            {
                if (s.isTrigger || !LiveCollider(s) || ignore(s)) continue;
                Bounds sb = s.WorldBounds();
                foreach (var m in movers)
                {
                    if (!OverlapOn(m, sb, o1, Skin) || !OverlapOn(m, sb, o2, Skin)) continue;
                    if (d > 0)
                    {
                        float gap = sb.min[axis] - m.max[axis];
                        if (gap >= -Skin) allowed = Math.Min(allowed, Math.Max(gap, 0f));
                    }
                    else
                    {
                        float gap = sb.max[axis] - m.min[axis];
                        if (gap <= Skin) allowed = Math.Max(allowed, Math.Min(gap, 0f));
                    }
                }
            }
            return allowed;
        }

        static Vector3 Axis(int i, float v) => i == 0 ? new Vector3(v, 0, 0) : i == 1 ? new Vector3(0, v, 0) : new Vector3(0, 0, v);

        /// <summary>
        /// Unlike Unity's CharacterController, this does not move a capsule that slides along walls
        /// and climbs by slope limit and step offset. It moves the controller's axis-aligned box
        /// one axis at a time, x then y then z, and stops each axis short of the first solid
        /// collider in the way.
        /// </summary>
        internal static CollisionFlags MoveController(CharacterController cc, Vector3 motion)
        {
            var t = cc.transform;
            if (!LiveCollider(cc))
            {
                t.position = t.position + motion;
                cc.m_Flags = CollisionFlags.None;
                return CollisionFlags.None;
            }
            var flags = CollisionFlags.None;
            var box = new List<Bounds> { cc.WorldBounds() };
            Func<Collider, bool> ignore = s => ReferenceEquals(s, cc) || s.transform.IsChildOf(t);
            Vector3 total = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float d = motion[axis];
                if (d == 0f) continue;
                float a = Sweep(box, axis, d, ignore);
                var b = box[0];
                b.center = b.center + Axis(axis, a);
                box[0] = b;
                total[axis] = a;
                if (Math.Abs(a) < Math.Abs(d) - 1e-6f)
                    flags |= axis == 1 ? (d < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
            }
            t.position = t.position + total;
            cc.m_Flags = flags;
            return flags;
        }

        /// <summary>
        /// Unlike Unity's physics engine, which uses the real collider shapes, mass, drag,
        /// rotation, friction and bounce, this does little. Bodies only gain gravity and move by
        /// velocity times dt through axis-aligned world bounds. An axis that is blocked simply has
        /// its velocity set to zero.
        /// </summary>
        static void IntegrateBodies(float dt)
        {
            foreach (var rb in bodies.ToArray())
            {
                if (rb.isKinematic || !Live(rb)) continue;
                var k = rb.constraints;
                var v = rb.velocity;
                if (rb.useGravity) v = v + Physics.gravity * dt;
                if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
                if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
                if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
                var t = rb.transform;
                var own = colliders.Where(c => !c.isTrigger && LiveCollider(c) && ReferenceEquals(BodyOf(c), rb)).ToList();
                if (own.Count == 0) { t.position = t.position + v * dt; rb.velocity = v; continue; }
                var boxes = own.Select(c => c.WorldBounds()).ToList();
                Func<Collider, bool> ignore = s => ReferenceEquals(BodyOf(s), rb) || s.transform.IsChildOf(t);
                Vector3 total = Vector3.zero;
                for (int axis = 0; axis < 3; axis++)
                {
                    float d = v[axis] * dt;
                    if (d == 0f) continue;
                    float a = Sweep(boxes, axis, d, ignore);
                    for (int i = 0; i < boxes.Count; i++) { var b = boxes[i]; b.center = b.center + Axis(axis, a); boxes[i] = b; }
                    total[axis] = a;
                    if (Math.Abs(a) < Math.Abs(d) - 1e-6f) v[axis] = 0f;
                }
                t.position = t.position + total;
                rb.velocity = v;
            }
        }

        static bool Dynamic(Collider c, Rigidbody body) => body != null || c is CharacterController;

        /// <summary>Finds overlapping pairs (sweep along x) and sends OnTrigger*/OnCollision* Enter/Stay/Exit.</summary>
        static void ContactPass()
        {
            var live = colliders.Where(LiveCollider).ToList();
            int n = live.Count;
            var bounds = new Bounds[n];
            var body = new Rigidbody[n];
            for (int i = 0; i < n; i++) { bounds[i] = live[i].WorldBounds(); body[i] = BodyOf(live[i]); }
            var order = Enumerable.Range(0, n).OrderBy(i => bounds[i].min.x).ThenBy(i => live[i].m_InstanceID).ToArray();
            var now = new SortedDictionary<ulong, Contact>();
            var open = new List<int>();
            foreach (int i in order)
            {
                float minX = bounds[i].min.x;
                open.RemoveAll(j => bounds[j].max.x + ContactSlop < minX);
                foreach (int j in open)
                {
                    Collider a = live[i], b = live[j];
                    if (ReferenceEquals(a.m_GameObject, b.m_GameObject)) continue;
                    if (body[i] != null && ReferenceEquals(body[i], body[j])) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Two cases differ from Unity. A trigger pair counts here even when neither
                    // side has a Rigidbody or CharacterController, so a trigger overlapping a
                    // plain static collider gets OnTrigger messages; Unity needs a body on at
                    // least one side. A kinematic body also counts as dynamic here, so
                    // kinematic-against-static pairs get OnCollision messages, which Unity does
                    // not send.
                    if (!trigger && !Dynamic(a, body[i]) && !Dynamic(b, body[j])) continue;
                    float tol = trigger ? 0f : -ContactSlop;
                    if (!OverlapOn(bounds[i], bounds[j], 0, tol) || !OverlapOn(bounds[i], bounds[j], 1, tol) || !OverlapOn(bounds[i], bounds[j], 2, tol)) continue;
                    if (a.m_InstanceID > b.m_InstanceID) { var x = a; a = b; b = x; }
                    now[((ulong)(uint)a.m_InstanceID << 32) | (uint)b.m_InstanceID] = new Contact { a = a, b = b, trigger = trigger };
                }
                open.Add(i);
            }
            var before = contacts;
            contacts = new Dictionary<ulong, Contact>(now);
            foreach (var kv in now)
            {
                if (!LiveCollider(kv.Value.a) || !LiveCollider(kv.Value.b)) continue;
                Fire(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
            }
            foreach (var kv in before.OrderBy(k => k.Key))
                if (!now.ContainsKey(kv.Key) && LiveCollider(kv.Value.a) && LiveCollider(kv.Value.b))
                    Fire(kv.Value, "Exit");
        }

        static void Fire(Contact c, string phase)
        {
            if (c.trigger)
            {
                SendContact(c.a, "OnTrigger" + phase, c.b);
                SendContact(c.b, "OnTrigger" + phase, c.a);
            }
            else
            {
                SendContact(c.a, "OnCollision" + phase, new Collision { m_Collider = c.b, m_Rigidbody = BodyOf(c.b) });
                SendContact(c.b, "OnCollision" + phase, new Collision { m_Collider = c.a, m_Rigidbody = BodyOf(c.a) });
            }
        }

        /// <summary>To the scripts on the collider's object and, if the Rigidbody sits on a parent, on that object too.</summary>
        static void SendContact(Collider self, string message, object arg)
        {
            if (self.m_Destroyed) return;
            bool any = false;
            var go = self.m_GameObject;
            DeliverToObject(go, message, arg, ref any);
            var rb = BodyOf(self);
            if (rb != null && !ReferenceEquals(rb.m_GameObject, go) && !rb.m_GameObject.m_Destroyed)
                DeliverToObject(rb.m_GameObject, message, arg, ref any);
        }

        // =====================================================================
        // the frame

        static void RunStarts()
        {
            for (int round = 0; round < 10; round++)
            {
                bool any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (mb.m_Started || !mb.m_Awoken || !mb.m_Enabled || !Live(mb)) continue;
                    mb.m_Started = true;
                    any = true;
                    if (Call(mb, "Start") is IEnumerator e && Live(mb)) StartCoroutine(mb, e, null);
                }
                if (!any) break;
            }
        }

        static void RunMessage(string name)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.m_Started && mb.m_Enabled && Live(mb)) Call(mb, name);
        }

        internal static void Step()
        {
            frame++;
            Input.BeginFrame();
            RunStarts();
            // fixed steps of 1/60 s game time: one a frame at timeScale 1, none while timeScale is 0
            fixedAccumulator += Time.s_TimeScale;
            int steps = 0;
            // Unity sets how many fixed steps run from elapsed frame time and fixedDeltaTime. Here
            // the count comes only from timeScale, whatever fixedDeltaTime holds. At timeScale 2
            // each frame runs two steps, and at 0.5 every other frame runs one. After ten steps in
            // one frame, the backlog is dropped.
            while (fixedAccumulator >= 1.0 - 1e-9 && steps < 10)
            {
                fixedAccumulator -= 1.0;
                steps++;
                Time.s_InFixedStep = true;
                try
                {
                    RunMessage("FixedUpdate");
                    IntegrateBodies(Time.fixedDeltaTime);
                    ContactPass();
                }
                finally { Time.s_InFixedStep = false; }
            }
            if (steps == 10) fixedAccumulator = 0;
            RunMessage("Update");
            ResumeCoroutines();
            RunInvokes();
            RunMessage("LateUpdate");
            DestroyPass();
            Compact();
            Time.s_Time += Time.FrameSeconds * Time.s_TimeScale;
            PlayerPrefs.Flush();
            if (pendingLoad != null) LoadPendingScene();
            EngineHost.s_FrameCount++;
        }
    }
}
