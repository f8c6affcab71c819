// Stand-in for the Unity engine: objects, components and transforms. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Only GameObjects are destroyed in this stub; a component passed here is ignored,
            // unlike Unity, which removes that component.
            if (obj is GameObject go) Engine.doomed.Add(go);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // Each component is copied shallowly and children are not cloned, so fields in the
                // copy still point at the original's objects. Unity instead clones the child
                // hierarchy and redirects references inside it to the copies.
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                copy.awake = false;
                if (copy is Behaviour b) b.started = false;
                clone.components.Add(copy);
            }
            clone.transform.parent = parent;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Print($"{clone.name} created at {position}");
            return clone as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Print($"{name} {(value ? "shown" : "hidden")}");
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                Engine.Print($"{gameObject.name} {GetType().Name} {(value ? "on" : "off")}");
            }
        }
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Transform parent;
        public Quaternion localRotation = Quaternion.identity;
        Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void LookAt(Transform target)
        {
            var d = (target.position - position).normalized;
            rotation = Quaternion.Euler(-MathF.Asin(d.y) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }
    }
}
