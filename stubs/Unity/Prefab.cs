/*
 * Stand-in for Unity's serialization: reads the plain-text prefab files of Resources/ and copies
 * serialized fields on Instantiate.
 *
 * Prefab text: one object a line, two spaces of indent per level of the hierarchy.
 *   Name[settings] Component Component{field=value field=value}
 * settings (optional, space separated): off, tag=T, layer=L, pos=x,y[,z], rot=z, scale=x,y[,z],
 *   include=Prefabs/Path (the object starts as a copy of that prefab).
 * values: numbers, true/false, enum names, "text", x,y[,z] vectors and r,g,b[,a] colours,
 *   &Path/In/Prefab (an object of this prefab, "&." is the root), @Prefabs/Path (another prefab),
 *   a plain name for a placeholder asset (Sprite, AudioClip ...), a;b;c for arrays and lists.
 * Lines starting with # are comments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Prefab
    {
        static readonly Dictionary<(Type, string), Object> placeholders = new Dictionary<(Type, string), Object>();

        /// <summary>Builds the objects of a prefab text; an asset never runs lifecycle messages.</summary>
        public static GameObject Parse(string text, bool asset)
        {
            var stack = new List<GameObject>();
            var fields = new List<(Component, string, string)>();
            GameObject root = null;
            Engine.building++;
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart().Length) / 2;
                List<string> tokens = Tokens(raw.Trim());
                string name = tokens[0], settings = "";
                int b = name.IndexOf('[');
                if (b >= 0) { settings = name.Substring(b + 1, name.Length - b - 2); name = name.Substring(0, b); }
                var opts = settings.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(s => s.Split('=')[0], s => s.Contains('=') ? s.Substring(s.IndexOf('=') + 1) : "");
                GameObject go;
                if (opts.TryGetValue("include", out string inc))
                {
                    var map = new Dictionary<Object, Object>();
                    go = Engine.CloneTree(Resources.Load<GameObject>(inc), map);
                    go.name = name;
                    if (asset) Engine.SetAsset(go, true);
                }
                else go = new GameObject(name, asset);
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth > 0) go.transform.SetParent(stack[depth - 1].transform, false);
                else root = go;
                stack.Add(go);
                if (opts.ContainsKey("off")) go.activeSelfValue = false;
                if (opts.TryGetValue("tag", out string tag)) go.tag = tag;
                if (opts.TryGetValue("layer", out string layer)) go.layer = LayerMask.NameToLayer(layer);
                if (opts.TryGetValue("pos", out string pos)) go.transform.localPosition = (Vector3)Value(typeof(Vector3), pos, null, null);
                if (opts.TryGetValue("rot", out string rot)) go.transform.localRotation = Quaternion.Euler(0, 0, Float(rot));
                if (opts.TryGetValue("scale", out string scale)) go.transform.localScale = (Vector3)Value(typeof(Vector3), scale, null, null);
                foreach (string token in tokens.Skip(1))
                {
                    int brace = token.IndexOf('{');
                    string typeName = brace < 0 ? token : token.Substring(0, brace);
                    Type type = FindType(typeName) ?? throw new Exception("prefab: unknown component " + typeName);
                    Component c = type == typeof(Transform) ? go.transform : go.GetComponent(type) is Component have && !AllowsMany(type) ? have : go.AddComponent(type);
                    if (brace >= 0)
                        foreach (string pair in Tokens(token.Substring(brace + 1, token.Length - brace - 2)))
                        {
                            int eq = pair.IndexOf('=');
                            fields.Add((c, pair.Substring(0, eq), pair.Substring(eq + 1)));
                        }
                }
            }
            foreach ((Component c, string field, string value) in fields) Set(c, field, value, root);
            Engine.building--;
            Engine.ActivatePending();
            return root;
        }

        static bool AllowsMany(Type t) { return typeof(Collider2D).IsAssignableFrom(t); }

        /// <summary>Splits on spaces outside braces, brackets and quotes.</summary>
        static List<string> Tokens(string s)
        {
            var list = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= s.Length; i++)
            {
                if (i == s.Length || (s[i] == ' ' && depth == 0 && !quoted))
                {
                    if (i > start) list.Add(s.Substring(start, i - start));
                    start = i + 1;
                    continue;
                }
                if (s[i] == '"') quoted = !quoted;
                else if (!quoted && (s[i] == '{' || s[i] == '[')) depth++;
                else if (!quoted && (s[i] == '}' || s[i] == ']')) depth--;
            }
            return list;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
            t = all.Select(a => a.GetType(name)).FirstOrDefault(x => x != null && typeof(Component).IsAssignableFrom(x))
                ?? all.Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
                    .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && x.Namespace != null && (x.Namespace.StartsWith("UnityEngine") || x.Namespace == "DragonBones"));
            return types[name] = t;
        }

        static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Set(Component c, string name, string value, GameObject root)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Value(f.FieldType, value, root, c)); return; }
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Value(p.PropertyType, value, root, c)); return; }
            }
            throw new Exception("prefab: " + c.GetType().Name + " has no field " + name);
        }

        static object Value(Type type, string v, GameObject root, Component owner)
        {
            if (v.StartsWith("\"")) v = v.Substring(1, v.Length - 2);
            if (type == typeof(string)) return v;
            if (type == typeof(bool)) return v == "true";
            if (type == typeof(int)) return int.Parse(v, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return Float(v);
            if (type.IsEnum) return Enum.Parse(type, v);
            float[] n() => v.Split(',').Select(Float).ToArray();
            if (type == typeof(Vector2)) { float[] a = n(); return new Vector2(a[0], a[1]); }
            if (type == typeof(Vector3)) { float[] a = n(); return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0); }
            if (type == typeof(Color)) { float[] a = n(); return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1); }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                object[] items = v.Length == 0 ? new object[0] : v.Split(';').Select(x => Value(e, x, root, owner)).ToArray();
                IList list = type.IsArray ? Array.CreateInstance(e, items.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Length; i++) { if (type.IsArray) list[i] = items[i]; else list.Add(items[i]); }
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v == "null") return null;
                GameObject go = null;
                if (v.StartsWith("&")) go = v == "&." ? root : root.transform.Find(v.Substring(1))?.gameObject;
                else if (v.StartsWith("@")) go = Resources.Load<GameObject>(v.Substring(1));
                else return Placeholder(type, v);
                if (go == null) throw new Exception("prefab: no object " + v);
                if (type == typeof(GameObject)) return go;
                return go.GetComponent(type) ?? throw new Exception("prefab: " + v + " has no " + type.Name);
            }
            throw new Exception("prefab: cannot read " + type.Name);
        }

        /// <summary>Blank art with a name, one per type and name.</summary>
        public static Object Placeholder(Type type, string name)
        {
            if (!placeholders.TryGetValue((type, name), out Object o))
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                placeholders[(type, name)] = o;
            }
            return o;
        }

        /// <summary>Copies what Unity would serialize from one component to its copy.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool stub = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, stub)) f.SetValue(to, Copy(f.GetValue(from), map));
            }
        }

        static bool Serialized(FieldInfo f, bool stub)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return Serializable(f.FieldType, stub);
        }

        static bool Serializable(Type t, bool stub)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return t.Namespace == "UnityEngine" || stub;
            if (t.IsArray) return Serializable(t.GetElementType(), stub);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], stub);
            return !stub && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object Copy(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList l)
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) r.Add(Copy(x, map));
                return r;
            }
            object copy = Activator.CreateInstance(v.GetType(), true);
            foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (Serialized(f, false)) f.SetValue(copy, Copy(f.GetValue(v), map));
            return copy;
        }
    }
}
