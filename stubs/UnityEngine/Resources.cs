// Stand-in for the engine's asset loading (UnityEngine.Resources): assets are JSON files under
// Resources/ in the program's folder. A file holds one asset or an array of them; a new instance gets
// its serialized fields set by name, and a string in a field of an asset type is that asset's path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> files = new Dictionary<string, List<Object>>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).OfType<T>().ToArray();

        static IEnumerable<Object> LoadAll(string path, Type type)
        {
            string folder = Path.Combine(Root, path);
            IEnumerable<string> found = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
            if (System.IO.File.Exists(folder + ".json"))
            {
                found = found.Prepend(folder + ".json");
            }
            return found.SelectMany(f => File(f, type));
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        // A path names a file, or an asset by its name inside the file or folder above it.
        internal static Object Load(string path, Type type)
        {
            string file = Path.Combine(Root, path) + ".json";
            if (System.IO.File.Exists(file))
            {
                return File(file, type).FirstOrDefault();
            }
            int slash = path.LastIndexOf('/');
            string folder = slash < 0 ? string.Empty : path.Substring(0, slash);
            string name = path.Substring(slash + 1);
            return LoadAll(folder, type).FirstOrDefault(o => o.name == name);
        }

        static List<Object> File(string file, Type type)
        {
            if (!files.TryGetValue(file, out List<Object> assets))
            {
                assets = new List<Object>();
                files[file] = assets;
                using JsonDocument document = JsonDocument.Parse(System.IO.File.ReadAllText(file));
                JsonElement root = document.RootElement;
                List<JsonElement> items = root.ValueKind == JsonValueKind.Array ? root.EnumerateArray().ToList() : new List<JsonElement> { root };
                List<Object> created = items.Select(_ => (Object)Serializer.Create(type)).ToList();
                assets.AddRange(created);
                for (int i = 0; i < items.Count; i++)
                {
                    created[i].name = items[i].ValueKind == JsonValueKind.Object && items[i].TryGetProperty("name", out JsonElement name) ? name.GetString() : Path.GetFileNameWithoutExtension(file);
                }
                for (int i = 0; i < items.Count; i++)
                {
                    Serializer.Populate(created[i], items[i], 0);
                }
            }
            return assets.Where(type.IsInstanceOfType).ToList();
        }
    }

    // The engine's serialization rules: which fields are kept, and how a value is read from JSON.
    internal static class Serializer
    {
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public or [SerializeField] field whose class type lacks [Serializable] is
                    // kept here and read whenever the JSON names it, whereas Unity does not
                    // serialize such a field.
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        internal static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static object Create(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
        }

        // As in the engine, serialized fields of nested classes, arrays and lists are never null.
        internal static void Populate(object target, JsonElement json, int depth)
        {
            foreach (FieldInfo field in Fields(target.GetType()))
            {
                if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty(field.Name, out JsonElement value))
                {
                    field.SetValue(target, Read(value, field.FieldType, depth));
                }
                else if (field.GetValue(target) == null && depth < 7 && (IsSerializableClass(field.FieldType) || field.FieldType.IsArray || IsList(field.FieldType)))
                {
                    field.SetValue(target, Read(default, field.FieldType, depth));
                }
            }
        }

        static bool IsList(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);

        static object Read(JsonElement json, Type type, int depth)
        {
            bool missing = json.ValueKind == JsonValueKind.Undefined || json.ValueKind == JsonValueKind.Null;
            if (type.IsArray || IsList(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = missing ? new List<object>() : json.EnumerateArray().Select(e => Read(e, element, depth + 1)).ToList();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        array.SetValue(items[i], i);
                    }
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                items.ForEach(i => list.Add(i));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return missing ? null : Resources.Load(json.GetString(), type);
            }
            if (missing)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : IsSerializableClass(type) ? Fill(Create(type), json, depth) : null;
            }
            if (type.IsEnum)
            {
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            }
            if (type == typeof(string))
            {
                return json.GetString();
            }
            if (type.IsPrimitive)
            {
                return type == typeof(bool) ? json.GetBoolean() : Convert.ChangeType(json.GetDecimal(), type);
            }
            return Fill(Create(type), json, depth);
        }

        static object Fill(object target, JsonElement json, int depth)
        {
            Populate(target, json, depth + 1);
            return target;
        }
    }
}
