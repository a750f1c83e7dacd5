// Stand-in for Unity's GameObject: components, active state, tags, layers, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeFlag = true;
        /// <summary>Root of a prefab registered with Resources.NewPrefab: it and its children are assets.</summary>
        internal bool assetRoot;
        /// <summary>Kept across scene loads (DontDestroyOnLoad on the root).</summary>
        internal bool keepOnLoad;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            tr = rect ? new RectTransform() : new Transform();
            tr.owner = this;
            this.components.Add(tr);
            Engine.Register(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeFlag && (tr.parentT == null || tr.parentT.owner.activeInHierarchy); } }
        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity rejects a tag that is not
        /// defined in the project's tag list with an error.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer here, while Unity only allows layers 0 to 31 and reports
        /// an error for others.
        /// </summary>
        public int layer { get; set; }

        /// <summary>Prefab asset (registered root or anything under it): no messages, not found.</summary>
        internal bool IsAsset { get { return tr.root.owner.assetRoot; } }

        public void SetActive(bool value)
        {
            if (activeFlag == value)
            {
                return;
            }
            bool was = Engine.Live(this);
            activeFlag = value;
            Engine.LiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return tr;
            }
            if (type == typeof(RectTransform))
            {
                return MakeRect();
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            Component c = Engine.CreateComponent(this, type);
            Engine.ComponentAdded(c);
            return c;
        }

        /// <summary>Swaps the plain Transform for a RectTransform, as adding one does in Unity.</summary>
        private RectTransform MakeRect()
        {
            var old = tr;
            if (old is RectTransform)
            {
                return (RectTransform)old;
            }
            var rt = new RectTransform();
            rt.owner = this;
            rt.localPos = old.localPos;
            rt.localRot = old.localRot;
            rt.localScl = old.localScl;
            rt.parentT = old.parentT;
            if (old.parentT != null)
            {
                old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            }
            foreach (Transform child in old.children)
            {
                child.parentT = rt;
                rt.children.Add(child);
            }
            components[components.IndexOf(old)] = rt;
            tr = rt;
            old.destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type || c.GetType().FullName == type)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() { return Cast<T>(Gather(typeof(T), false, true, true)); }
        public Component[] GetComponents(Type type) { return Gather(type, false, true, true).ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return First<T>(Gather(typeof(T), true, includeInactive, false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Cast<T>(Gather(typeof(T), true, includeInactive, true)); }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        /// <summary>The first component of the type on this object or an ancestor (active ones).</summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = tr; t != null; t = t.parentT)
            {
                Component c = t.owner.activeInHierarchy ? t.owner.GetComponent(type) : null;
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        private List<Component> Gather(Type type, bool children, bool includeInactive, bool all)
        {
            var found = new List<Component>();
            GatherInto(this, type, children, includeInactive, all, found);
            return found;
        }

        /// <summary>Depth first: this object, then its children (active ones unless includeInactive).</summary>
        private static void GatherInto(GameObject go, Type type, bool children, bool includeInactive, bool all, List<Component> found)
        {
            if (children && !includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (type.IsInstanceOfType(c))
                {
                    found.Add(c);
                    if (!all)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in go.tr.children)
            {
                if (!children || !all && found.Count > 0)
                {
                    return;
                }
                GatherInto(child.owner, type, true, includeInactive, all, found);
            }
        }

        private static T[] Cast<T>(List<Component> list)
        {
            var result = new T[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = (T)(object)list[i];
            }
            return result;
        }

        private static T First<T>(List<Component> list) { return list.Count > 0 ? (T)(object)list[0] : default(T); }

        /// <summary>Calls the named method on every MonoBehaviour of this active object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Live(this))
            {
                return;
            }
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                {
                    found |= Engine.Call(mb, methodName, value, value != null);
                }
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Each level calls SendMessage with DontRequireReceiver, so in this stub no "has no
        /// receiver" error is ever logged, even with RequireReceiver; Unity logs one when no object
        /// in the hierarchy has the method.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in tr.children.ToArray())
            {
                child.owner.BroadcastMessage(methodName, parameter, options);
            }
        }

        /// <summary>An active scene object by name, or by path "A/B" ("/A/B" from a root).</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (Engine.MatchesPath(go, name))
                {
                    return go;
                }
            }
            return null;
        }

    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
