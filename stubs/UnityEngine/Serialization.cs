// Stand-in for the Unity engine: serialized fields as Unity sees them, Instantiate's deep copy and
// JsonUtility, which hands on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    internal static class Serialization
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                list.InsertRange(0, t.GetFields(Declared).Where(IsSerialized));
            }
            return list;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (IsList(t)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
            return IsPlainSerializable(t);
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && t != typeof(string) && !t.IsAbstract && !t.IsGenericType && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);
        }

        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
        }

        // A serialized list, array or plain serializable class is never null on a component or asset.
        internal static void FillNulls(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in Fields(target.GetType()))
            {
                var value = f.GetValue(target);
                var t = f.FieldType;
                if (value == null)
                {
                    if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (IsList(t)) value = Activator.CreateInstance(t);
                    else if (IsPlainSerializable(t)) value = New(t);
                    if (value != null) f.SetValue(target, value);
                }
                if (value != null && IsPlainSerializable(t)) FillNulls(value, depth + 1);
            }
        }

        internal static Object Clone(Object original)
        {
            if (original is GameObject go) return CloneHierarchy(go, go);
            if (original is Component c) return CloneHierarchy(c.gameObject, c);
            var copy = (Object)New(original.GetType());
            Copy(original, copy, new Dictionary<object, object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static Object CloneHierarchy(GameObject go, Object wanted)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Engine.Defer();
            try
            {
                var root = CloneNode(go, map);
                root.name = go.name + "(Clone)";
                root.transform.position = go.transform.position;
                root.transform.rotation = go.transform.rotation;
                root.transform.localScale = go.transform.lossyScale;
                foreach (var pair in map.ToArray())
                {
                    if (pair.Key is Component from && !(from is Transform)) Copy(from, pair.Value, map);
                }
                return (Object)map[wanted];
            }
            finally
            {
                Engine.Flush();
            }
        }

        static GameObject CloneNode(GameObject go, Dictionary<object, object> map)
        {
            bool asset = Engine.BuildingAsset;
            Engine.BuildingAsset = false;
            var clone = go.transform is RectTransform ? new GameObject(go.name, typeof(RectTransform)) : new GameObject(go.name);
            Engine.BuildingAsset = asset;
            clone.active = go.active;
            clone.tag = go.tag;
            clone.transform.localPosition = go.transform.localPosition;
            clone.transform.localRotation = go.transform.localRotation;
            clone.transform.localScale = go.transform.localScale;
            map[go] = clone;
            map[go.transform] = clone.transform;
            foreach (var c in go.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = clone;
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                clone.components.Add(copy);
                map[c] = copy;
                Engine.Added(copy);
            }
            foreach (Transform child in go.transform)
            {
                var childClone = CloneNode(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
            }
            return clone;
        }

        static void Copy(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list when IsList(value.GetType()):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(CopyValue(item, map));
                    return newList;
            }
            if (!IsPlainSerializable(value.GetType())) return value;
            var copy = New(value.GetType());
            Copy(value, copy, map);
            return copy;
        }

        sealed class Resolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                // Fields that hold UnityEngine.Object references are left out of the JSON here,
                // whereas Unity's JsonUtility writes such references as instance IDs.
                return Fields(objectType).Where(f => !typeof(Object).IsAssignableFrom(f.FieldType)).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                contract.OverrideCreator = null;
                contract.CreatorParameters.Clear();
                contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                return contract;
            }
        }

        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new Resolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return string.Empty;
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Serialization.Settings);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonConvert.DeserializeObject(json, type, Serialization.Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Serialization.Settings);
        }
    }
}
