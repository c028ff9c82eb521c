// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and behaviours,
// with only the members the game's scripts and the example's host part call. Engine runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj)
        {
            if (Alive(obj)) Engine.destroys.Add(obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Instantiate(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object
            => Engine.All().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        /// <summary>A UI object gets a RectTransform, as on a canvas.</summary>
        public GameObject(string name, bool ui = false)
        {
            this.name = name;
            transform = ui ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!Engine.Live(this)) return;
            if (value) Engine.Wake(this);
            else Engine.routines.ForEach(r => r.done |= !r.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (Engine.Live(this) && activeInHierarchy) Engine.WakeComponent(c);
            return c;
        }

        public bool CompareTag(string value) => tag == value;

        /// <summary>
        /// A tag that no object carries gives null here; Unity throws instead when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.All().Where(g => g.tag == tag).ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value)) Engine.Print("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        /// <summary>Called on the copy when Instantiate has copied this component.</summary>
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>
        /// Unity's StopCoroutine(string) stops only coroutines started with StartCoroutine(string);
        /// here a routine started from an IEnumerator made by the named method is stopped.
        /// </summary>
        public void StopCoroutine(string methodName)
            => Engine.routines.ForEach(r => r.done |= r.owner == this && r.routine.GetType().Name.StartsWith("<" + methodName + ">"));

        internal override void Cloned() => awoken = started = false;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position and rotation by changing the local
            // ones; this one leaves localPosition and localRotation unchanged, so the object jumps
            // with its new parent.
            set
            {
                if (parentTransform is null) Engine.roots.Remove(gameObject);
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null) Engine.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        internal void Adopt(Transform child)
        {
            child.parentTransform = this;
            children.Add(child);
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root => parent is null ? this : parent.root;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler(-Mathf.Atan2(d.y, new Vector3(d.x, 0, d.z).magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        internal override void Cloned()
        {
            parentTransform = null;
            children = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
    }
}
