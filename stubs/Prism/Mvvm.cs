/*
 * Stands in for Prism's MVVM helpers (Prism.Mvvm), which the package registry does not serve.
 * BindableBase raises PropertyChanged when a value changes. ViewModelLocationProvider finds a
 * view's view model: the pair registered for the view type, else the naming convention
 * (Views.XView -> ViewModels.XViewModel in the view's assembly); the container makes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!SetProperty(ref storage, value, propertyName))
                return false;
            onChanged?.Invoke();
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class ViewModelLocationProvider
    {
        private static readonly Dictionary<string, Type> _viewModels = new Dictionary<string, Type>();
        private static Func<Type, object> _factory = Activator.CreateInstance;

        public static void Register<TView, TViewModel>()
        {
            Register(typeof(TView).ToString(), typeof(TViewModel));
        }

        internal static void Register(string viewTypeName, Type viewModelType)
        {
            lock (_viewModels)
                _viewModels[viewTypeName] = viewModelType;
        }

        internal static void SetDefaultViewModelFactory(Func<Type, object> factory)
        {
            _factory = factory;
        }

        /// <summary>The view model of a view of this type, or null when none is registered or named by convention.</summary>
        internal static object CreateViewModel(Type viewType)
        {
            Type viewModelType;
            lock (_viewModels)
                _viewModels.TryGetValue(viewType.ToString(), out viewModelType);
            if (viewModelType == null)
            {
                var name = viewType.FullName.Replace(".Views.", ".ViewModels.");
                name += name.EndsWith("View") ? "Model" : "ViewModel";
                viewModelType = viewType.Assembly.GetType(name);
            }
            return viewModelType == null ? null : _factory(viewModelType);
        }

        /// <summary>Gives a view that sets no DataContext of its own its view model.</summary>
        internal static void AutoWire(object view)
        {
            if (view is FrameworkElement element && element.ReadLocalValue(FrameworkElement.DataContextProperty) == DependencyProperty.UnsetValue)
            {
                var viewModel = CreateViewModel(view.GetType());
                if (viewModel != null)
                    element.DataContext = viewModel;
            }
        }
    }

    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty =
            DependencyProperty.RegisterAttached("AutoWireViewModel", typeof(bool), typeof(ViewModelLocator),
                new PropertyMetadata(false, (d, e) =>
                {
                    if ((bool)e.NewValue)
                        ViewModelLocationProvider.AutoWire(d);
                }));

        public static bool GetAutoWireViewModel(DependencyObject obj) => (bool)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool value) => obj.SetValue(AutoWireViewModelProperty, value);
    }
}
