using System.Collections.Generic;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Thread-safe keyed queue: values come out in the order their keys first went in. Enqueueing
    /// a key already held replaces its value and keeps its place.
    /// </summary>
    public class SmartCache<T>
    {
        private readonly object _lock = new object();
        private readonly List<string> _keys = new List<string>();
        private readonly Dictionary<string, T> _values = new Dictionary<string, T>();

        public SmartCache()
        {
        }

        public void Enqueue(string key, T value)
        {
            lock (_lock)
            {
                if (!_values.ContainsKey(key))
                {
                    _keys.Add(key);
                }
                _values[key] = value;
            }
        }

        /// <summary>
        /// Takes out up to count values, oldest first.
        /// </summary>
        public List<T> Dequeue(int count)
        {
            List<T> result = new List<T>();
            lock (_lock)
            {
                int n = count < _keys.Count ? count : _keys.Count;
                for (int i = 0; i < n; i++)
                {
                    result.Add(_values[_keys[i]]);
                    _values.Remove(_keys[i]);
                }
                _keys.RemoveRange(0, n);
            }
            return result;
        }

        public bool IsInCache(string key)
        {
            lock (_lock)
            {
                return _values.ContainsKey(key);
            }
        }

        /// <summary>
        /// The value held for key, or the default of T when there is none.
        /// </summary>
        public T GetValue(string key)
        {
            lock (_lock)
            {
                T value;
                _values.TryGetValue(key, out value);
                return value;
            }
        }
    }
}
