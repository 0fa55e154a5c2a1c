// Stand-in for Unity's UnityEngine.GameObject (active state, tag, layer, components, Find, messages): written from
// the callers in src and the host's needs.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfFlag = true;
        internal bool isAsset;          // prefab template / placeholder: not in any scene, gets no messages
        internal int sceneHandle;
        internal bool dontDestroy;
        internal bool pendingDestroy;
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
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public string tag { get => tagValue; set => tagValue = value ?? "Untagged"; }
        public bool CompareTag(string tag) => tagValue == tag;
        public Scene scene => new Scene(isAsset ? -1 : sceneHandle);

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
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in components) if (c is T t && !c.destroyed) results.Add(t);
        }
        public Component[] GetComponents(Type type)
        {
            var l = new List<Component>();
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) l.Add(c);
            return l.ToArray();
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
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var l = new List<T>();
            for (var t = tr; t != null; t = t.parentTr)
            {
                if (!includeInactive && !t.go.activeInHierarchy) continue;
                foreach (var c in t.go.components) if (c is T x && !c.destroyed) l.Add(x);
            }
            return l.ToArray();
        }

        // Messages
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            int n = Engine.SendToObject(this, methodName, value, true);
            if (n == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            int n = 0;
            foreach (var g in Engine.Subtree(this))
                if (g.activeInHierarchy) n += Engine.SendToObject(g, methodName, parameter, true);
            if (n == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // Finding
        public static GameObject Find(string name) => Engine.FindGameObject(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Engine.LiveObjects()) if (g.tagValue == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in Engine.LiveObjects()) if (g.tagValue == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            string kind = type.ToString();
            string collider = kind == "Sphere" ? "SphereCollider" : kind == "Capsule" ? "CapsuleCollider" : kind == "Cube" ? "BoxCollider" : "MeshCollider";
            foreach (var n in new[] { "MeshFilter", "MeshRenderer", collider })
            {
                var t = typeof(GameObject).Assembly.GetType("UnityEngine." + n);
                if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) g.AddComponent(t);
            }
            return g;
        }
    }
}
