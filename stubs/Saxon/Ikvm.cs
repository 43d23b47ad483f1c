// Stand-in for ikvm.runtime.Startup of the IKVM runtime under Saxon-HE .NET.
using System.Reflection;

namespace ikvm.runtime
{
    public static class Startup
    {
        /// <summary>Adds the assembly's classes to the boot class path. Saxon runs here in its own java,
        /// whose class path the jar's manifest sets, so there is nothing to add.</summary>
        public static void addBootClassPathAssembly(Assembly assembly) { }
    }
}
