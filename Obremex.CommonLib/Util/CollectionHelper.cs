using System.Collections.Generic;

namespace Obremex.CommonLib.Util
{
    public static class CollectionHelper
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// A shuffled copy of list; the list itself is left as it is.
        /// </summary>
        public static List<T> Random<T>(List<T> list)
        {
            List<T> result = new List<T>(list);
            lock (_random)
            {
                for (int i = result.Count - 1; i > 0; i--)
                {
                    int j = _random.Next(i + 1);
                    T temp = result[i];
                    result[i] = result[j];
                    result[j] = temp;
                }
            }
            return result;
        }
    }
}
