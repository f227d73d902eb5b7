// A stand-in for Unity, not the engine: objects, components, prefabs and coroutines as the scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => (object)o != null && !o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) == Alive(b) && (!Alive(a) || ReferenceEquals(a, b));
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            // The copies are shallow. Apart from the component and coroutine lists, any list or
            // other reference field that does not point at the original or its components is
            // shared with the original. Unity gives a clone its own copy of serialized lists.
            GameObject clone = (GameObject)original.MemberwiseClone();
            copies[original] = clone;
            clone.components = new List<Component>();
            foreach (Component c in original.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.Copied();
                copies[c] = copy;
                clone.components.Add(copy);
            }
            // a field that points at the original or one of its components points at the clone's own
            foreach (object copy in copies.Values)
            {
                for (System.Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value != null && copies.TryGetValue(value, out object own))
                        {
                            f.SetValue(copy, own);
                        }
                    }
                }
            }
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.objects.Add(clone);
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Only whole GameObjects can be destroyed here; passing a component throws
            // InvalidCastException, unlike Unity, which removes just that component.
            Engine.destroying.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => active;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
            {
                Engine.EndCoroutines(this);
            }
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Copied()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }

        internal override void Copied()
        {
            started = false;
            coroutines = new List<Coroutine>();
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
        internal double resumeAt;
        internal int frame;

        internal bool Due => !done && Engine.frameCount > frame && Engine.now >= resumeAt - 1e-6;

        internal void Step()
        {
            done = !routine.MoveNext();
            resumeAt = Engine.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            frame = Engine.frameCount;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
