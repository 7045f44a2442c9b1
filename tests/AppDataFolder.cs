using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's marker for a module initializer (not in .NET Framework 4.8).</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests
{
    /// <summary>
    /// The application-data folder (Mono reads it from XDG_CONFIG_HOME) is one setting for the whole
    /// process: it points at one temporary folder from the moment the tests load, and the classes
    /// that change or depend on it run in this collection, apart from the others.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppDataFolder
    {
        public const string Name = "AppData";

        [ModuleInitializer]
        internal static void Init()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public static void Use()
        {
        }
    }
}
