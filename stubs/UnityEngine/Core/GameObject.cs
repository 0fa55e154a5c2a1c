// Stand-in for Unity's UnityEngine.GameObject (active state, tag, layer, components, Find, messages): written from
// the callers in src and the host's needs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfFlag = true;
        internal bool isAsset;          // prefab template / placeholder: not in any scene, gets no messages
        internal int sceneHandle;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Array.Empty<Type>()) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            this.components.Add(tr);
            Engine.Register(this);
            if (components != null)
                foreach (var t in components)
                    if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            tr = new Transform { go = this };
            components.Add(tr);
            if (!asset) Engine.Register(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is stored here, while Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, with null turned into "Untagged", while
        /// Unity gives an error for a tag that is not defined in the project's tag list; CompareTag
        /// and the tag searches below likewise only compare strings here.
        /// </summary>
        public string tag { get => tagValue; set => tagValue = value ?? "Untagged"; }
        public bool CompareTag(string tag) => tagValue == tag;

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed) return false;
                for (var t = tr; t != null; t = t.parentTr)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            Engine.ChangeHierarchy(this, () => activeSelfFlag = value);
        }

        // Components
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in components) if (c is T t && !c.destroyed) results.Add(t);
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in tr.children)
            {
                var r = child.go.GetComponentInChildren<T>(includeInactive);
                if (r != null) return r;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            CollectInChildren(l, includeInactive);
            return l.ToArray();
        }
        void CollectInChildren<T>(List<T> l, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components) if (c is T t && !c.destroyed) l.Add(t);
            foreach (var child in tr.children) child.go.CollectInChildren(l, includeInactive);
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = tr; t != null; t = t.parentTr)
            {
                if (!includeInactive && !t.go.activeInHierarchy) continue;
                var r = t.go.GetComponent<T>();
                if (r != null) return r;
            }
            return default;
        }

        // Messages
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            int n = Engine.SendToObject(this, methodName, value, true);
            if (n == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finding
        public static GameObject Find(string name) => Engine.FindGameObject(name);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Engine.live) if (g.tagValue == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in Engine.live) if (g.tagValue == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }

        /// <summary>
        /// Unlike Unity, which also adds a MeshFilter holding the primitive's mesh, this stub gives
        /// the new object only a MeshRenderer and a BoxCollider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            g.AddComponent<MeshRenderer>();
            g.AddComponent<BoxCollider>(); // PrimitiveType has only Cube
            return g;
        }
    }
}
