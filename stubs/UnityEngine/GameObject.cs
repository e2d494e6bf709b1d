// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour, with the engine's Awake on activation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeAfterCloning;

        // As a scene file holds it: the example builds objects inactive, then activates them.
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            activeSelf = true;
            var transformType = componentTypes.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform);
            Attach((Component)Activator.CreateInstance(transformType));
            foreach (var type in componentTypes.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
            live.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public int layer { get; set; }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only Awake is sent here. Unity also sends OnEnable and OnDisable on these changes, and
        /// Start before the first frame update, none of which this stub calls.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            AwakeIfActive();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            AwakeIfActive();
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        internal void RemoveComponent(Component component)
        {
            component.destroyed = true;
            components.Remove(component);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
            transform.SetParent(null, true);
            // No OnDestroy is called, unlike Unity, which sends it to destroyed MonoBehaviours
            // that had been active.
            foreach (var component in components) component.destroyed = true;
            destroyed = true;
            live.Remove(this);
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var clone = new GameObject(name) { activeSelf = false, layer = layer, activeAfterCloning = activeSelf };
            map[this] = clone;
            clone.components.Clear();
            foreach (var component in components)
            {
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
            }
            // Only local position, scale and size delta are carried over, unlike Unity, which
            // clones all of the transform's serialized state, rotation included.
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            if (transform is RectTransform rect) ((RectTransform)clone.transform).sizeDelta = rect.sizeDelta;
            foreach (Transform child in transform.children)
            {
                child.gameObject.CloneTree(map).transform.SetParent(clone.transform, false);
            }
            return clone;
        }

        // Awake runs once for each component of an object that is (or becomes) active in the hierarchy.
        internal void AwakeIfActive()
        {
            if (!activeInHierarchy) return;
            foreach (var component in components.ToList())
            {
                if (component.awoken || !(component is MonoBehaviour)) continue;
                component.awoken = true;
                Invoke(component, "Awake");
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.AwakeIfActive();
        }

        internal static void Invoke(object target, string message)
        {
            for (var type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try { method.Invoke(target, null); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
