using System;
using System.Collections.Generic;

namespace Obremex.LuckyDraw.ResourceCache
{
    /// <summary>
    /// Process-wide cache of drawing resources (bitmaps, brushes, fonts, text layouts) by key.
    /// Safe to use from the paint thread and the worker at once.
    /// </summary>
    public static class Manager
    {
        private static readonly Dictionary<string, object> cache = new Dictionary<string, object>();
        private static readonly object locker = new object();

        /// <summary>
        /// The cached value, or default (null for resources) when the key is missing or holds
        /// another type.
        /// </summary>
        public static T GetValue<T>(string key)
        {
            lock (locker)
            {
                object value;
                if (cache.TryGetValue(key, out value) && value is T)
                {
                    return (T)value;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Stores value under key, replacing (but not disposing) any value already there.
        /// </summary>
        public static void SetValue(string key, object value)
        {
            lock (locker)
            {
                cache[key] = value;
            }
        }

        /// <summary>
        /// Drops the key and disposes its value when it is IDisposable.
        /// </summary>
        public static void Remove(string key)
        {
            object value;
            lock (locker)
            {
                if (!cache.TryGetValue(key, out value))
                {
                    return;
                }
                cache.Remove(key);
            }
            (value as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Drops every key and disposes the values that are IDisposable.
        /// </summary>
        public static void Clear()
        {
            List<object> values;
            lock (locker)
            {
                values = new List<object>(cache.Values);
                cache.Clear();
            }
            foreach (object value in values)
            {
                (value as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Key of a resource: "category.name".
        /// </summary>
        public static string combine_key(string category, string name)
        {
            return string.Format("{0}.{1}", category, name);
        }
    }
}
