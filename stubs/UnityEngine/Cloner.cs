// Stand-in for Unity's Instantiate: copies a GameObject with its whole tree, the public and
// SerializeField fields of each component ([Serializable] records by value), and re-points
// references inside the tree to the copies.
// The copy is live: Awake and OnEnable run once the whole tree is copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Copies every public or [SerializeField] instance field by reflection, [NonSerialized] and
    /// readonly ones too, where Unity skips them. A field of a type Unity does not serialize, such
    /// as a dictionary, ends up sharing the original's object, where Unity's copy keeps what its
    /// own initialiser made. A null [Serializable] record stays null, where Unity's copy holds a
    /// new one.
    /// </summary>
    internal static class Cloner
    {
        public static Object Clone(Object original)
        {
            if (original is GameObject go)
            {
                return _CloneTree(go);
            }
            if (original is Component c)
            {
                GameObject copy = _CloneTree(c.gameObject);
                return copy.GetComponents<Component>()[c.gameObject._components.IndexOf(c)];
            }
            Object clone = (Object)Activator.CreateInstance(original.GetType());
            _CopyFields(original, clone, new Dictionary<object, object>());
            clone.name = original.name + "(Clone)";
            return clone;
        }

        private static GameObject _CloneTree(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = _CopyObject(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    _CopyFields(from, pair.Value, map);
                }
            }
            _MakeLive(copy);
            Loop.AddRoot(copy);
            Loop.Refresh(copy);
            return copy;
        }

        private static GameObject _CopyObject(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name, false);
            copy._activeSelf = original._activeSelf;
            copy.layer = original.layer;
            copy.tag = original.tag;
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (Component c in original._components)
            {
                if (c is Transform || c._destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc._gameObject = copy;
                copy._components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform._children)
            {
                _CopyObject(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void _MakeLive(GameObject go)
        {
            go._live = true;
            foreach (Transform child in go.transform._children)
            {
                _MakeLive(child.gameObject);
            }
        }

        private static void _CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        field.SetValue(to, _Map(field.GetValue(from), map));
                    }
                }
            }
        }

        /// <summary>A [Serializable] class of the game, which Unity copies by value.</summary>
        public static bool IsSerializable(Type type)
        {
            return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.FullName.StartsWith("System.");
        }

        private static object _Map(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(_Map(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (IsSerializable(value.GetType()))
            {
                object record = Activator.CreateInstance(value.GetType());
                _CopyFields(value, record, map);
                return record;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(_Map(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
