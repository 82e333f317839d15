/*
 * Holds a single Assembly reference, set once in the constructor and read-only afterwards.
 */
using System.Reflection;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public class NativeAssembly
    {
        public NativeAssembly(Assembly assembly)
        {
            Assembly = assembly;
        }

        public Assembly Assembly { get; }
    }
}
