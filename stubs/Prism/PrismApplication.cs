/*
 * Stands in for Prism's application class (Prism.Unity.PrismApplication), which the package
 * registry does not serve. At start-up it builds the Unity container with the event aggregator,
 * region manager, dialog service and module catalog, sets ServiceLocator, lets the application
 * register its types, creates the shell, loads the catalog's modules and shows the shell.
 */
using System.Windows;
using System.Windows.Markup;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var container = new UnityContainerExtension();
            Container = container;
            ConfigureViewModelLocator();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDialogService, DialogService>();
            var moduleCatalog = CreateModuleCatalog();
            container.RegisterInstance(moduleCatalog);
            RegisterTypes(container);

            var shell = CreateShell();
            if (shell != null)
                MainWindow = shell;
            moduleCatalog.Initialize();
            foreach (ModuleInfo info in moduleCatalog.Modules)
            {
                var module = (IModule)container.Resolve(info.ModuleType);
                module.RegisterTypes(container);
                module.OnInitialized(container);
            }
            shell?.Show();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract IModuleCatalog CreateModuleCatalog();

        /// <summary>View models are made by the container.</summary>
        protected virtual void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory(type => Container.Resolve(type));
        }
    }
}
