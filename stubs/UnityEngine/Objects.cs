// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only the members the game's scripts call, plus what the host needs. Plain, not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a prefab GameObject, children and components, into the scene at that pose.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and anything else throws InvalidCastException.
            // Also, no Awake or OnEnable runs on the copy, unlike Unity's Instantiate.
            var copy = ((GameObject)original).Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            // Also finds components on inactive objects, which Unity's FindObjectOfType skips.
            return Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once and sends no OnDisable or OnDestroy, and a Component
            // argument does nothing. Afterwards the reference never compares equal to null, unlike
            // Unity.
            if (obj is GameObject gameObject && gameObject.inScene)
            {
                gameObject.transform.parent = null;
                gameObject.Leave();
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            var was = activeInHierarchy;
            active = value;
            Engine.Log(name + (value ? " active" : " inactive"));
            if (was != activeInHierarchy) ActiveChanged();
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            // Components may hide their constructor, as the engine creates them itself.
            var component = (T)System.Activator.CreateInstance(typeof(T), true);
            // No Awake or OnEnable runs here when the component is added, unlike Unity.
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        void ActiveChanged()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // Deactivation stops coroutines as in Unity, but sends no OnDisable.
                if (!activeInHierarchy) behaviour.routines.Clear();
                else if (behaviour.enabled) Engine.Send(behaviour, "OnEnable");
            }
            foreach (var child in transform.children.ToList())
            {
                if (child.gameObject.active) child.gameObject.ActiveChanged();
            }
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { active = active };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Where(c => c != transform)) copy.Attach(component.Clone());
            foreach (var child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
            return copy;
        }

        /// <summary>Takes this object and its children out of the scene: no more messages or triggers.</summary>
        internal void Leave()
        {
            inScene = false;
            Engine.objects.Remove(this);
            foreach (var behaviour in components.OfType<MonoBehaviour>()) behaviour.routines.Clear();
            foreach (var child in transform.children) child.gameObject.Leave();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public AudioSource audio => GetComponent<AudioSource>();

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// A shallow copy, so fields that point at objects inside the copied prefab still point at
        /// the prefab's objects, whereas Unity's Instantiate points them at the copies.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    /// <summary>World pose kept as a pose local to the parent, so children follow when it moves or turns.</summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // The parent's scale is ignored here, unlike Unity, where a parent's localScale also
            // scales its children's positions.
            get => parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        /// <summary>Setting it keeps the world pose.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = (turn * rotation).normalized;
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Routine> routines = new List<Routine>();

        /// <summary>Runs the IEnumerator method of that name up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            var body = (IEnumerator)GetType().GetMethod(methodName, Engine.Members).Invoke(this, null);
            var routine = new Routine { name = methodName, body = body };
            routines.Add(routine);
            routine.Resume(this);
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            copy.routines = new List<Routine>();
            return copy;
        }

        internal class Routine
        {
            internal string name;
            internal IEnumerator body;
            internal double resumeAt;

            internal void Resume(MonoBehaviour owner)
            {
                if (body.MoveNext()) resumeAt = Time.now + ((body.Current as WaitForSeconds)?.seconds ?? 0);
                else owner.routines.Remove(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
