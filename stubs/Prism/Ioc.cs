/*
 * Stands in for Prism's container abstraction (Prism.Ioc, Prism.Unity), which the package registry
 * does not serve. The container behind it is the served Unity package; ServiceLocator (the served
 * CommonServiceLocator) reads from the same container.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Unity;
using Unity.Lifetime;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        /// <summary>The type registered under the name, for navigation or a dialog.</summary>
        object Resolve(Type type, string name);

        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        void Register<TFrom, TTo>() where TTo : TFrom;

        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        void RegisterInstance<TInterface>(TInterface instance);

        /// <summary>Registers the view for navigation under the name (by default its type name).</summary>
        void RegisterForNavigation<TView>(string name = null);

        void RegisterForNavigation<TView, TViewModel>(string name = null);

        void RegisterDialog<TView, TViewModel>(string name = null);

        /// <summary>The window that hosts every dialog.</summary>
        void RegisterDialogWindow<TWindow>() where TWindow : IDialogWindow;
    }
}

namespace Prism.Unity
{
    using Prism.Ioc;

    internal sealed class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly Dictionary<string, Type> _navigationTargets = new Dictionary<string, Type>();

        public UnityContainerExtension()
        {
            RegisterInstance<IContainerProvider>(this);
            RegisterInstance<IContainerRegistry>(this);
            var locator = new UnityServiceLocator(_container);
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        public object Resolve(Type type) => _container.Resolve(type);

        public object Resolve(Type type, string name) => _container.Resolve(type, name);

        public T Resolve<T>() => _container.Resolve<T>();

        public void Register<TFrom, TTo>() where TTo : TFrom => _container.RegisterType<TFrom, TTo>();

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _container.RegisterSingleton<TFrom, TTo>();

        public void RegisterInstance<TInterface>(TInterface instance) => _container.RegisterInstance(instance);

        public void RegisterForNavigation<TView>(string name = null)
        {
            name = name ?? typeof(TView).Name;
            _container.RegisterType(typeof(object), typeof(TView), name);
            lock (_navigationTargets)
                _navigationTargets[name] = typeof(TView);
        }

        public void RegisterForNavigation<TView, TViewModel>(string name = null)
        {
            ViewModelLocationProvider.Register(typeof(TView).ToString(), typeof(TViewModel));
            RegisterForNavigation<TView>(name);
        }

        public void RegisterDialog<TView, TViewModel>(string name = null)
        {
            ViewModelLocationProvider.Register(typeof(TView).ToString(), typeof(TViewModel));
            _container.RegisterType(typeof(object), typeof(TView), name ?? typeof(TView).Name);
        }

        public void RegisterDialogWindow<TWindow>() where TWindow : IDialogWindow => _container.RegisterType<IDialogWindow, TWindow>();

        /// <summary>The view type registered for navigation under the name, or null.</summary>
        internal Type GetNavigationTarget(string name)
        {
            lock (_navigationTargets)
                return _navigationTargets.TryGetValue(name, out var type) ? type : null;
        }

        private sealed class UnityServiceLocator : ServiceLocatorImplBase
        {
            private readonly IUnityContainer _container;

            public UnityServiceLocator(IUnityContainer container)
            {
                _container = container;
            }

            protected override object DoGetInstance(Type serviceType, string key) => _container.Resolve(serviceType, key);

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => _container.ResolveAll(serviceType);
        }
    }
}
