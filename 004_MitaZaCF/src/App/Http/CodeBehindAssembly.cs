using System;
using System.Linq;
using System.Reflection;

namespace App.Http
{
    /// <summary>
    /// A code-behind assembly file; it is loaded when its types are first asked for.
    /// </summary>
    internal sealed class CodeBehindAssembly
    {
        private readonly string _path;

        private CodeBehindAssembly(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Gives the code-behind assembly of the file at path.
        /// </summary>
        internal static CodeBehindAssembly LoadFrom(string path)
        {
            return new CodeBehindAssembly(path);
        }

        /// <summary>
        /// Gives the assembly's types that derive from baseType, or null when the file is no .NET assembly.
        /// </summary>
        internal Type[] GetTypesFromBaseType(Type baseType)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(_path);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
            return assembly.GetTypes().Where(t => t.IsSubclassOf(baseType)).ToArray();
        }
    }
}
