/*
 * Locates values in Newtonsoft JSON.NET token trees, either by predicate search or by
 * dot-separated property paths. The Read methods go through ReadJobjectToken, which throws when a
 * path step is missing, and then convert the found token to a value, a sequence of values or typed
 * objects. HasJobjectToken and TryReadJobjectValue go through TryReadJobjectToken, which returns
 * null instead.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace X.CommLib.Net.Miscellaneous
{
    /// <summary>
    /// JToken 读取类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 查找JToken节点，执行找到的第一个节点
        /// </summary>
        /// <param name="token">JToken节点</param>
        /// <param name="findFunc">查找条件，查到后终止后续</param>
        /// <returns></returns>
        public static JToken FindJToken(JToken token, Func<JToken, bool> findFunc)
        {
            // Depth-first pre-order: the token itself is tested before its children and the search
            // stops at the first match, so a predicate true for every token returns the starting
            // token; null when nothing matches.
            if (findFunc(token)) return token;
            foreach (JToken child in token.Children())
            {
                JToken find = FindJToken(child, findFunc);
                if (find != null) return find;
            }
            return null;
        }
        /// <summary>
        /// 查找JToken节点，执行找到的全部节点
        /// </summary>
        /// <param name="token">JToken节点</param>
        /// <param name="findFunc">查找条件</param>
        /// <returns></returns>
        public static JToken[] FindJTokens(JToken token, Func<JToken, bool> findFunc)
        {
            List<JToken> ret = new List<JToken>();
            // Same pre-order walk as FindJToken but it never stops early, so matches come out
            // parent before descendant, in document order.
            if (findFunc(token)) ret.Add(token);
            foreach (JToken child in token.Children())
            {
                JToken[] finds = FindJTokens(child, findFunc);
                ret.AddRange(finds);
            }
            return ret.ToArray();
        }
        /// <summary>
        /// 读取指定属性
        /// </summary>
        /// <param name="jtoken"></param>
        /// <param name="path">以'.'分隔</param>
        /// <returns></returns>
        public static JToken ReadJobjectToken(JToken jtoken, string path)
        {
            List<string> walkedKeys = new List<string>();
            // Each segment is one property name looked up with the indexer, so a name that itself
            // contains '.' can't be reached.
            string[] ps = path.Split('.');

            foreach (var key in ps)
            {
                walkedKeys.Add(key);
                jtoken = jtoken[key];
                // For path "a.b.c" with no "b" under "a", the message gets "a.b", the walked part
                // up to and including the missing key.
                if (jtoken == null)
                {
                    throw new KeyNotFoundException(string.Format(Properties.Resources.JsonHelper_ReadJobjectToken_PropertyNotFound, string.Join(".", walkedKeys)));
                }
            }
            return jtoken;
        }

        /// <summary>
        /// 读取指定属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="path">以'.'分隔</param>
        public static T ReadJobjectValue<T>(string json, string path)
        {
            // JObject.Parse needs an object at the top level of the text, so a JSON array or bare
            // value fails here before any path lookup.
            JObject jObject = JObject.Parse(json);
            return ReadJobjectValue<T>(jObject, path);
        }
        /// <summary>
        /// 读取指定属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jtoken"></param>
        /// <param name="path">以'.'分隔</param>
        public static T ReadJobjectValue<T>(JToken jtoken, string path)
        {
            jtoken = ReadJobjectToken(jtoken, path);
            return jtoken.Value<T>();
        }

        /// <summary>
        /// 读取数组属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="path">以'.'分隔</param>
        public static IEnumerable<T> ReadJobjectValues<T>(string json, string path)
        {
            JObject jObject = JObject.Parse(json);
            return ReadJobjectValues<T>(jObject, path);
        }
        /// <summary>
        /// 读取数组属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jtoken"></param>
        /// <param name="path">以'.'分隔</param>
        public static IEnumerable<T> ReadJobjectValues<T>(JToken jtoken, string path)
        {
            jtoken = ReadJobjectToken(jtoken, path);
            // Values<T> converts each child of the found token, so for {"ids":[1,2]} and path
            // "ids" the result yields 1 and 2.
            return jtoken.Values<T>();
        }

        /// <summary>
        /// 读取JToken对象,转换为JObject
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jToken"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IEnumerable<T> ReadJobjectObjects<T>(JToken jToken, string path)
        {
            var values = ReadJobjectObjects(jToken, path);
            // Select is deferred, so each ToObject<T> conversion, and any error it raises, happens
            // only as the caller enumerates.
            return values.Select(jtoken => jtoken.ToObject<T>());
        }
        /// <summary>
        /// 读取JToken对象为IEnumerable
        /// </summary>
        /// <param name="jToken"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IEnumerable<JToken> ReadJobjectObjects(JToken jToken, string path)
        {
            JToken jo = ReadJobjectToken(jToken, path);
            if (jo == null)
            {
                throw new System.IO.FileNotFoundException(string.Format("路径不存在:{0}", path), path);
            }
            // A found token that isn't a JSON array, such as an object or a number, raises
            // InvalidOperationException naming the path.
            if (jo.Type != JTokenType.Array)
            {
                throw new InvalidOperationException(string.Format("非数组对象：{0}", path));
            }
            return (JArray)jo;
        }
        /// <summary>
        /// 判断是否包含指定属性
        /// </summary>
        /// <param name="jtoken"></param>
        /// <param name="path">以'.'分隔</param>
        /// <returns></returns>
        public static bool HasJobjectToken(JToken jtoken, string path)
        {
            // A property holding JSON null still counts as present, since it is a token of type
            // Null rather than a missing one.
            return TryReadJobjectToken(jtoken, path) != null;
        }

        /// <summary>
        /// 读取指定属性
        /// </summary>
        /// <param name="jtoken"></param>
        /// <param name="path">以'.'分隔</param>
        /// <returns></returns>
        public static JToken TryReadJobjectToken(JToken jtoken, string path)
        {
            string[] ps = path.Split('.');

            foreach (var key in ps)
            {
                // Unlike ReadJobjectToken, each segment goes through SelectToken as a JSONPath
                // expression: "items[0]" selects the first array element, and a segment with no
                // match gives null instead of an exception.
                jtoken = jtoken.SelectToken(key);
                if (jtoken == null)
                {
                    return null;
                }
            }
            return jtoken;
        }
        /// <summary>
        /// 读取属性值,不存在时返回null或defaultValue
        /// </summary>
        /// <param name="jtoken"></param>
        /// <param name="path"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T TryReadJobjectValue<T>(JToken jtoken, string path, T defaultValue = default(T))
        {
            jtoken = TryReadJobjectToken(jtoken, path);
            if (jtoken != null)
            {
                return jtoken.Value<T>();
            }
            // A missing path gives defaultValue, which is default(T) when omitted, e.g. 0 for int
            // or null for a reference type.
            return defaultValue;
        }
    }
}
