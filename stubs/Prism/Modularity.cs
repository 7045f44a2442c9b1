/*
 * Stands in for Prism's modules (Prism.Modularity), which the package registry does not serve.
 * DirectoryModuleCatalog loads the assemblies of its folder and lists their IModule classes
 * with the name of their [Module] attribute; the application makes each module and lets it
 * register its types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Prism.Ioc;

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }

    public interface IModuleInfo
    {
        string ModuleName { get; }
    }

    internal sealed class ModuleInfo : IModuleInfo
    {
        public ModuleInfo(Type moduleType)
        {
            ModuleType = moduleType;
            ModuleName = moduleType.GetCustomAttribute<ModuleAttribute>()?.ModuleName ?? moduleType.Name;
        }

        public string ModuleName { get; }

        public Type ModuleType { get; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<IModuleInfo> Modules { get; }

        /// <summary>Finds the modules; later calls keep what the first found.</summary>
        void Initialize();
    }

    public class DirectoryModuleCatalog : IModuleCatalog
    {
        private readonly List<IModuleInfo> _modules = new List<IModuleInfo>();
        private bool _initialized;

        public string ModulePath { get; set; }

        public IEnumerable<IModuleInfo> Modules => _modules;

        public void Initialize()
        {
            if (_initialized)
                return;
            if (!Directory.Exists(ModulePath))
                throw new InvalidOperationException("The module folder " + ModulePath + " does not exist.");
            var prism = typeof(IModule).Assembly.GetName().Name;
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            foreach (var file in Directory.GetFiles(ModulePath, "*.dll"))
            {
                AssemblyName name;
                try
                {
                    name = AssemblyName.GetAssemblyName(file);
                }
                catch (BadImageFormatException)
                {
                    continue; // a native library
                }
                var assembly = loaded.FirstOrDefault(a => a.GetName().Name == name.Name) ?? Assembly.LoadFrom(file);
                if (!assembly.GetReferencedAssemblies().Any(r => r.Name == prism))
                    continue; // only an assembly built on these types holds modules
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                _modules.AddRange(types.Where(t => IsModule(t)).Select(t => new ModuleInfo(t)));
            }
            _initialized = true;
        }

        private static bool IsModule(Type type)
        {
            try
            {
                return typeof(IModule).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false; // a type whose base or fields need an assembly that is not here
            }
        }
    }
}
