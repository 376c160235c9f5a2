using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace TorvaRo
{
    static class EmbeddedAssembly
    {
        static List<Assembly> assemblies = new List<Assembly>();

        /// <summary>
        /// Loads and keeps the resource's assembly.
        /// </summary>
        public static void Load(string embeddedResource, string fileName)
        {
            var memory = new MemoryStream();
            Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResource).CopyTo(memory);
            assemblies.Add(Assembly.Load(memory.ToArray()));
        }

        /// <summary>
        /// The kept assembly of that name, or null.
        /// </summary>
        public static Assembly Get(string assemblyFullName)
        {
            return assemblies.Find(assembly => assembly.FullName == assemblyFullName);
        }
    }
}
