// Stand-in of the Unity engine (not Unity): a prefab is built from its view file, a plain JSON file under the
// Resources root that names the objects, their components, the fields set on them and the references between them.
//   { "name": "Row", "position": [0, 0, 0], "scale": [1, 1, 1], "active": true,
//     "components": [ { "type": "BoxCollider", "size": [600, 90, 1] }, { "type": "MyRow", "target": "@NAME:UILabel" } ],
//     "children": [ { "name": "NAME", ... } ] }
// A string "@path" refers to the object at that path under the root ("@" is the root), "@path:Type" to its component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class View
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static GameObject Build(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Make(doc.RootElement, null, pending);
                foreach (KeyValuePair<Component, JsonElement> p in pending)
                {
                    foreach (JsonProperty field in p.Value.EnumerateObject().Where(f => f.Name != "type"))
                    {
                        SetMember(p.Key, field.Name, field.Value, root);
                    }
                }
                return root;
            }
        }

        private static GameObject Make(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> pending)
        {
            GameObject go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", false);
            go.transform.SetParent(parent);
            if (e.TryGetProperty("position", out JsonElement p))
            {
                go.transform.localPosition = (Vector3)Convert(p, typeof(Vector3), null);
            }
            if (e.TryGetProperty("scale", out JsonElement s))
            {
                go.transform.localScale = (Vector3)Convert(s, typeof(Vector3), null);
            }
            if (e.TryGetProperty("active", out JsonElement a))
            {
                go.activeSelfFlag = a.GetBoolean();
            }
            if (e.TryGetProperty("components", out JsonElement cs))
            {
                foreach (JsonElement c in cs.EnumerateArray())
                {
                    Component component = go.AddComponent(FindType(c.GetProperty("type").GetString()));
                    pending.Add(new KeyValuePair<Component, JsonElement>(component, c));
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Make(child, go.transform, pending);
                }
            }
            return go;
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found))
            {
                return found;
            }
            for (int pass = 0; pass < 2 && found == null; pass++)
            {
                Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();
                found = loaded.Select(asm => asm.GetType(name, false) ?? asm.GetType("UnityEngine." + name, false)).FirstOrDefault(t => t != null);
                if (found == null && pass == 0)
                {
                    foreach (AssemblyName reference in loaded.SelectMany(asm => asm.GetReferencedAssemblies()).ToArray())
                    {
                        try
                        {
                            Assembly.Load(reference);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            types[name] = found ?? throw new TypeLoadException("view: no type " + name);
            return found;
        }

        private static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(name, flags);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType, root));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, root));
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        private static object Convert(JsonElement value, Type type, GameObject root)
        {
            if (value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (value.ValueKind == JsonValueKind.String && value.GetString().StartsWith("@"))
            {
                return Resolve(value.GetString().Substring(1), type, root);
            }
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color) || type == typeof(Rect))
            {
                float[] v = value.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                if (type == typeof(Vector2))
                {
                    return new Vector2(v[0], v[1]);
                }
                if (type == typeof(Vector3))
                {
                    return new Vector3(v[0], v[1], (v.Length > 2) ? v[2] : 0);
                }
                return (type == typeof(Color)) ? (object)new Color(v[0], v[1], v[2], (v.Length > 3) ? v[3] : 1) : new Rect(v[0], v[1], v[2], v[3]);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                object[] items = value.EnumerateArray().Select(x => Convert(x, item, root)).ToArray();
                Array array = Array.CreateInstance(item, items.Length);
                Array.Copy(items, array, items.Length);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value.ToString());
            }
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType((value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False) ? value.GetBoolean() : (object)value.GetDouble(), type);
            }
            // A plain serialized object: its fields from a JSON object.
            object plain = Activator.CreateInstance(type);
            foreach (JsonProperty field in value.EnumerateObject())
            {
                SetMember(plain, field.Name, field.Value, root);
            }
            return plain;
        }

        private static object Resolve(string path, Type type, GameObject root)
        {
            string[] parts = path.Split(':');
            Transform t = (parts[0].Length == 0) ? root.transform : root.transform.Find(parts[0]);
            if (t == null)
            {
                throw new ArgumentException("view: no object " + path);
            }
            if (parts.Length > 1)
            {
                return t.gameObject.GetComponent(FindType(parts[1]));
            }
            if (type == typeof(GameObject))
            {
                return t.gameObject;
            }
            return typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) ? t.GetComponent(type) : (object)t;
        }
    }
}
