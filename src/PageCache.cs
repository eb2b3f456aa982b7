using System;
using System.Collections.Concurrent;

namespace App.Controls
{
    /// <summary>
    /// Hands out one page instance per page type.
    /// </summary>
    public class PageCache
    {
        private readonly ConcurrentDictionary<Type, object> pages = new ConcurrentDictionary<Type, object>();

        public T Get<T>() where T : new()
        {
            return (T)pages.GetOrAdd(typeof(T), _ => new T());
        }
    }
}
