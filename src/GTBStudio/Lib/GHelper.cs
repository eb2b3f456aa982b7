using System;
using System.Threading;

namespace GTBStudio.Lib
{
    /// <summary>
    /// One shared instance per type, created on first use (non-public constructors included).
    /// </summary>
    public class GHelper<T>
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true), LazyThreadSafetyMode.ExecutionAndPublication);

        public static T Instance => instance.Value;
    }
}
