using System.Collections.Generic;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// A list shared between threads: Add, Remove and Clear take a lock.
    /// </summary>
    public class SmartList<T> : List<T>
    {
        private readonly object _lock = new object();

        public SmartList()
        {
        }

        public new void Add(T item)
        {
            lock (_lock)
            {
                base.Add(item);
            }
        }

        public new bool Remove(T item)
        {
            lock (_lock)
            {
                return base.Remove(item);
            }
        }

        public new void Clear()
        {
            lock (_lock)
            {
                base.Clear();
            }
        }
    }
}
