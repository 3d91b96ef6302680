// Stand-in of the Unity engine (not Unity): Instantiate copies a GameObject tree with its components, and points the
// copies' references to objects of the original tree at their copies, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static Object Clone(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = (original is GameObject go) ? go : ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CopyTree(source, map, made);
            copy.name = source.name + "(Clone)";
            foreach (GameObject g in made)
            {
                foreach (Component c in g.components)
                {
                    if (!(c is Transform))
                    {
                        Remap(c, c.GetType(), map);
                    }
                }
            }
            copy.transform.SetParent(parent);
            foreach (GameObject g in made)
            {
                Runner.RegisterObject(g);
                foreach (Component c in g.components.ToArray())
                {
                    Runner.Register(c);
                }
            }
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.inScene = true;
            copy.activeSelfFlag = source.activeSelfFlag;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            made.Add(copy);
            Transform from = source.transform;
            Transform to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                // Every field is copied as it stands, private unmarked ones too, whereas Unity's
                // Instantiate copies only serialized fields and leaves the others at what their
                // field initializers give.
                Component clone = (Component)memberwiseClone.Invoke(c, null);
                clone.owner = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in from)
            {
                CopyTree(child.gameObject, map, made).transform.SetParent(to);
            }
            return copy;
        }

        private static void Remap(object target, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Struct fields are left as copied, so references into the tree held inside a
                    // serializable struct keep pointing at the originals, whereas Unity remaps
                    // them.
                    if (!f.FieldType.IsValueType && !f.IsInitOnly)
                    {
                        f.SetValue(target, Copy(f.GetValue(target), map));
                    }
                }
            }
        }

        // Objects of the copied tree become their copies; arrays, lists and serializable plain objects are copied too.
        private static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value is Delegate)
            {
                return value;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                map[value] = copy;
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (object item in (IList)value)
                {
                    copy.Add(Copy(item, map));
                }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsValueType && type.Assembly != typeof(object).Assembly)
            {
                object copy = memberwiseClone.Invoke(value, null);
                map[value] = copy;
                Remap(copy, type, map);
                return copy;
            }
            // Any other object, a dictionary for one, stays shared by original and copy; Unity
            // does not copy such a field, so its copy gets its own from the initializer.
            return value;
        }
    }
}
