/*
 * Stands in for Prism's dialog service (Prism.Services.Dialogs), which the package registry does
 * not serve. ShowDialog / Show put the view registered under the name, with its view model, into
 * the registered dialog window, hand the parameters to the view model when the window has loaded
 * (null when the dialog is shown without any: the view models read that as "nothing given"),
 * close the window when the view model asks, and hand the result to the callback once it closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;

namespace Prism.Services.Dialogs
{
    public enum ButtonResult
    {
        None = 0,
        OK = 1,
        Cancel = 2
    }

    public interface IDialogParameters
    {
        IEnumerable<string> Keys { get; }

        void Add(string key, object value);

        bool ContainsKey(string key);

        T GetValue<T>(string key);
    }

    public class DialogParameters : KeyedParameters, IDialogParameters
    {
    }

    public interface IDialogResult
    {
        ButtonResult Result { get; }

        IDialogParameters Parameters { get; }
    }

    public class DialogResult : IDialogResult
    {
        public DialogResult(ButtonResult result = ButtonResult.None, IDialogParameters parameters = null)
        {
            Result = result;
            Parameters = parameters ?? new DialogParameters();
        }

        public ButtonResult Result { get; }

        public IDialogParameters Parameters { get; }
    }

    /// <summary>The view model of a dialog view.</summary>
    public interface IDialogAware
    {
        /// <summary>Asked before the window closes; false keeps it open.</summary>
        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);

        /// <summary>Raised by the view model to close its window with this result.</summary>
        event Action<IDialogResult> RequestClose;
    }

    /// <summary>The window that hosts a dialog view; a WPF Window that adds Result implements it.</summary>
    public interface IDialogWindow
    {
        object Content { get; set; }

        object DataContext { get; set; }

        Window Owner { get; set; }

        IDialogResult Result { get; set; }

        event RoutedEventHandler Loaded;

        event CancelEventHandler Closing;

        event EventHandler Closed;

        void Show();

        bool? ShowDialog();

        void Close();
    }

    public interface IDialogService
    {
        /// <summary>Shows the dialog and returns at once; the callback gets the result when it closes.</summary>
        void Show(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null);

        /// <summary>Shows the dialog modally; the callback has the result before this returns.</summary>
        void ShowDialog(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null);
    }

    public class DialogService : IDialogService
    {
        private readonly IContainerProvider _container;

        public DialogService(IContainerProvider container)
        {
            _container = container;
        }

        public void Show(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null)
        {
            ShowWindow(name, parameters, callback, false);
        }

        public void ShowDialog(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null)
        {
            ShowWindow(name, parameters, callback, true);
        }

        private void ShowWindow(string name, IDialogParameters parameters, Action<IDialogResult> callback, bool modal)
        {
            var window = (IDialogWindow)_container.Resolve(typeof(IDialogWindow));
            var view = _container.Resolve(typeof(object), name);
            ViewModelLocationProvider.AutoWire(view);
            var viewModel = (view as FrameworkElement)?.DataContext as IDialogAware
                ?? throw new InvalidOperationException("The view model of dialog " + name + " must implement IDialogAware.");

            Action<IDialogResult> requestClose = result =>
            {
                window.Result = result;
                window.Close();
            };
            RoutedEventHandler loaded = null;
            loaded = (s, e) =>
            {
                window.Loaded -= loaded;
                viewModel.OnDialogOpened(parameters);
            };
            CancelEventHandler closing = (s, e) => e.Cancel = !viewModel.CanCloseDialog();
            EventHandler closed = null;
            closed = (s, e) =>
            {
                window.Closing -= closing;
                window.Closed -= closed;
                viewModel.RequestClose -= requestClose;
                viewModel.OnDialogClosed();
                callback?.Invoke(window.Result ?? new DialogResult());
                window.DataContext = null;
                window.Content = null;
            };
            viewModel.RequestClose += requestClose;
            window.Loaded += loaded;
            window.Closing += closing;
            window.Closed += closed;
            window.Content = view;
            window.DataContext = viewModel;
            if (window.Owner == null)
            {
                var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current?.MainWindow;
                if (owner != null && !ReferenceEquals(owner, window) && owner.IsLoaded)
                    window.Owner = owner;
            }
            if (modal)
                window.ShowDialog();
            else
                window.Show();
        }
    }
}
