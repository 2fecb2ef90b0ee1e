// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): a plain headless scene that lets the game's scripts run; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyedFlag;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool destroyed { get { return destroyedFlag; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>A deep copy of a prefab with its children and components, live in the scene.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            // Only a GameObject can be instantiated in this stub: a Component or any other Object
            // throws as if it were null, unlike Unity, which clones a component's whole object and
            // returns the copied component.
            if (go == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>();
            var copies = new List<Component>();
            GameObject clone = Clone(go, null, map, copies);
            clone.name = go.name + "(Clone)";
            foreach (Component c in copies) Remap(c, map);
            return clone;
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> copies)
        {
            var go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.Attach(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and non-serialized ones too, and a
                // list field stays shared by the original and the copy, unlike Unity's
                // Instantiate, which copies only serialized fields and gives the copy its own
                // lists.
                var copy = (Component)c.MemberwiseClone();
                copy.owner = go;
                if (copy is MonoBehaviour mb) mb.started = false;
                go.components.Add(copy);
                map[c] = copy;
                copies.Add(copy);
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform, map, copies);
            return go;
        }

        // References inside the copied hierarchy point at the copies; assets and prefabs stay shared.
        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Array arr && !f.FieldType.GetElementType().IsValueType)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            object e = copy.GetValue(i);
                            if (e != null && map.TryGetValue(e, out object m)) copy.SetValue(m, i);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (v is Array valueArr) f.SetValue(c, valueArr.Clone());
                    else if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                }
            }
        }

        /// <summary>Destroyed at the end of the frame, children with it.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component here removes its whole GameObject, unlike Unity, which
            // removes only that component.
            if (obj is Component c) obj = c.gameObject;
            if (obj is GameObject go && !go.destroyed) Engine.pendingDestroy.Add(go);
        }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { owner = this });
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool active { get { return activeSelf; } set { activeSelf = value; } }
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            // Neither Awake nor OnEnable is called here as the component is added, unlike Unity; a
            // new behaviour first runs Start in the next frame.
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false, true); }
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true, true); }

        /// <summary>An active object by name.</summary>
        public static GameObject Find(string name)
        {
            // Only the object's own name is matched here, unlike Unity's Find, which also takes a
            // slash-separated path through the hierarchy.
            return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just gives an empty array in this stub, unlike Unity,
            // which throws.
            return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal override bool destroyed { get { return owner == null || owner.destroyedFlag; } }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool active { get { return owner.active; } set { owner.active = value; } }
        public Renderer renderer { get { return owner.renderer; } }
        public GUIText guiText { get { return owner.guiText; } }
        public Animation animation { get { return owner.animation; } }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void Attach(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                Attach(value);
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
            }
        }

        /// <summary>Assigned values are normalised, as the scripts write single fields of it.</summary>
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set
            {
                Quaternion q = value.Normalized();
                localRotation = parentTransform == null ? q : (Quaternion.Inverse(parentTransform.rotation) * q).Normalized();
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value, Vector3.up); }
        }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform FindChild(string name)
        {
            // A slash-separated path is compared as one literal name here, unlike Unity, which
            // follows it down to a deeper child.
            return children.Find(c => c.name == name && !c.destroyed);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }
}
