// Stand-in for the Unity engine (UnityEngine.Object): names, instance ids, Destroy, Instantiate and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public int GetInstanceID() { return id; }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return id; }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return Alive(o); }

        /// <summary>
        /// Destroys at once, unlike Unity, which waits until the end of the current frame. A
        /// Transform is just marked destroyed here, while Unity refuses to destroy one.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform)) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var source = original is Component c ? c.gameObject : original as GameObject;
            // Assets such as a ScriptableObject throw here, unlike Unity, which clones them too.
            if (source == null) throw new ArgumentException("Only scene objects and prefabs are instantiated here");
            var map = new Dictionary<object, object>();
            var clone = source.CloneTree(map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToList()) if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            foreach (var copy in map.Values.OfType<GameObject>()) copy.activeSelf = copy.activeAfterCloning;
            // The clone's root is always active here, unlike Unity, where a clone of an inactive
            // object stays inactive.
            clone.activeSelf = true;
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            clone.AwakeIfActive();
            return (T)map[original];
        }

        // As the engine does: serialized fields are copied (public ones of serializable types), lists and
        // serializable classes by value, references into the cloned hierarchy pointed at the clone's parts.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var type = from.GetType(); type != null && type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                // Only public fields are copied, unlike Unity, which also copies private fields
                // marked SerializeField.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.IsNotSerialized || field.IsInitOnly || !Serializable(field.FieldType)) continue;
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract && !typeof(Object).IsAssignableFrom(t)) return false;
            if (t.IsGenericType || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.Attributes & TypeAttributes.Serializable) != 0 || t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsValueType) return value;
            var instance = Activator.CreateInstance(type, true);
            CopyFields(value, instance, map);
            return instance;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return FindObjectsOfType(type, false);
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var found = GameObject.live.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).Cast<Object>())
                .ToList();
            var result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
