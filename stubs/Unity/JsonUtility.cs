/*
 * Stand-in for Unity's JsonUtility.FromJson: fills the public fields of a new T from a JSON object.
 * String fields take strings, or numbers and booleans as their text; numbers and booleans parse;
 * nested objects, arrays and lists of these are filled the same way; unknown keys are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return Read(doc.RootElement, type);
        }

        static object Read(JsonElement e, Type type)
        {
            string raw = e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText();
            if (type == typeof(string)) return raw;
            if (type == typeof(bool)) return raw == "true" || raw == "True";
            if (type.IsEnum) return int.TryParse(raw, out int n) ? Enum.ToObject(type, n) : Enum.Parse(type, raw ?? "0", true);
            if (type.IsPrimitive)
                return double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? Convert.ChangeType(d, type, CultureInfo.InvariantCulture) : Activator.CreateInstance(type);
            if (e.ValueKind == JsonValueKind.Array && (type.IsArray || typeof(IList).IsAssignableFrom(type)))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                foreach (JsonElement x in e.EnumerateArray()) items.Add(Read(x, item));
                IList list = type.IsArray ? Array.CreateInstance(item, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++) { if (type.IsArray) list[i] = items[i]; else list.Add(items[i]); }
                return list;
            }
            if (e.ValueKind != JsonValueKind.Object) return type.IsValueType ? Activator.CreateInstance(type) : null;
            object o = Activator.CreateInstance(type, true);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                if (f != null) f.SetValue(o, Read(p.Value, f.FieldType));
            }
            return o;
        }
    }
}
