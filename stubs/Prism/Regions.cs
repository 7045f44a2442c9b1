/*
 * Stands in for Prism's regions and navigation (Prism.Regions), which the package registry does
 * not serve. A ContentControl marked with RegionManager.RegionName is a region. RequestNavigate
 * finds the view registered for navigation under the name (an existing one of the region whose
 * INavigationAware view model agrees, else a new one from the container, with its view model),
 * tells the leaving view model, shows the view in the region, records the journal and hands the
 * parameters to the view model's OnNavigatedTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Unity;

namespace Prism.Regions
{
    public class NavigationParameters : KeyedParameters
    {
    }

    public interface INavigateAsync
    {
        void RequestNavigate(string target, NavigationParameters navigationParameters);
    }

    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri, NavigationParameters parameters)
        {
            NavigationService = navigationService;
            Uri = uri;
            Parameters = parameters;
        }

        public IRegionNavigationService NavigationService { get; }

        public Uri Uri { get; }

        public NavigationParameters Parameters { get; }
    }

    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; }

        NavigationParameters Parameters { get; }
    }

    internal sealed class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
        public RegionNavigationJournalEntry(Uri uri, NavigationParameters parameters)
        {
            Uri = uri;
            Parameters = parameters;
        }

        public Uri Uri { get; }

        public NavigationParameters Parameters { get; }
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        bool CanGoForward { get; }

        IRegionNavigationJournalEntry CurrentEntry { get; }

        INavigateAsync NavigationTarget { get; set; }

        void GoBack();
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        // ModuleBase (AppTrans.Module.Base) reads "backStack" by reflection: the pages before the current one, latest on top.
        private readonly Stack<IRegionNavigationJournalEntry> backStack = new Stack<IRegionNavigationJournalEntry>();
        private readonly Stack<IRegionNavigationJournalEntry> forwardStack = new Stack<IRegionNavigationJournalEntry>();
        private bool _goingBack;

        public bool CanGoBack => backStack.Count > 0;

        public bool CanGoForward => forwardStack.Count > 0;

        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        public INavigateAsync NavigationTarget { get; set; }

        public void GoBack()
        {
            if (!CanGoBack)
                return;
            var entry = backStack.Pop();
            forwardStack.Push(CurrentEntry);
            CurrentEntry = entry;
            _goingBack = true;
            try
            {
                NavigationTarget.RequestNavigate(entry.Uri.OriginalString, entry.Parameters);
            }
            finally
            {
                _goingBack = false;
            }
        }

        internal void RecordNavigation(IRegionNavigationJournalEntry entry)
        {
            if (_goingBack)
                return;
            if (CurrentEntry != null)
                backStack.Push(CurrentEntry);
            forwardStack.Clear();
            CurrentEntry = entry;
        }
    }

    public interface IRegionNavigationService : INavigateAsync
    {
        IRegion Region { get; }

        IRegionNavigationJournal Journal { get; }
    }

    internal sealed class RegionNavigationService : IRegionNavigationService
    {
        private readonly RegionNavigationJournal _journal = new RegionNavigationJournal();

        public RegionNavigationService(Region region)
        {
            Region = region;
            _journal.NavigationTarget = this;
        }

        public IRegion Region { get; }

        public IRegionNavigationJournal Journal => _journal;

        public void RequestNavigate(string target, NavigationParameters navigationParameters)
        {
            try
            {
                var region = (Region)Region;
                var container = ServiceLocator.Current.GetInstance<IContainerProvider>();
                var context = new NavigationContext(this, new Uri(target, UriKind.RelativeOrAbsolute), navigationParameters ?? new NavigationParameters());
                var viewType = (container as UnityContainerExtension)?.GetNavigationTarget(target);
                var view = region.Views.FirstOrDefault(v => v.GetType() == viewType
                    && NavigationAware(v).All(n => n.IsNavigationTarget(context)));
                if (view == null)
                {
                    view = container.Resolve(typeof(object), target);
                    ViewModelLocationProvider.AutoWire(view);
                    region.Views.Add(view);
                }
                foreach (var active in region.ActiveViews.Where(v => !ReferenceEquals(v, view)).ToList())
                    foreach (var aware in NavigationAware(active))
                        aware.OnNavigatedFrom(context);
                region.Host.Content = view;
                _journal.RecordNavigation(new RegionNavigationJournalEntry(context.Uri, context.Parameters));
                foreach (var aware in NavigationAware(view))
                    aware.OnNavigatedTo(context);
            }
            catch (Exception e)
            {
                Trace.TraceError("Navigation of region " + Region.Name + " to " + target + " failed: " + e);
            }
        }

        /// <summary>The view and its view model, where they take part in navigation.</summary>
        private static IEnumerable<INavigationAware> NavigationAware(object view)
        {
            if (view is INavigationAware aware)
                yield return aware;
            if ((view as FrameworkElement)?.DataContext is INavigationAware viewModel && !ReferenceEquals(viewModel, view))
                yield return viewModel;
        }
    }

    public interface IRegion : INavigateAsync
    {
        string Name { get; }

        IEnumerable<object> ActiveViews { get; }

        IRegionNavigationService NavigationService { get; }
    }

    internal sealed class Region : IRegion
    {
        public Region(string name, ContentControl host)
        {
            Name = name;
            Host = host;
            NavigationService = new RegionNavigationService(this);
        }

        public string Name { get; }

        public ContentControl Host { get; }

        public List<object> Views { get; } = new List<object>();

        public IEnumerable<object> ActiveViews => Host.Content == null ? new object[0] : new[] { Host.Content };

        public IRegionNavigationService NavigationService { get; }

        public void RequestNavigate(string target, NavigationParameters navigationParameters) => NavigationService.RequestNavigate(target, navigationParameters);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters = null);
    }

    /// <summary>The regions of the application; a window declares one with RegionManager.RegionName.</summary>
    public class RegionManager : IRegionManager
    {
        private static readonly RegionCollection _regions = new RegionCollection();

        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager),
                new PropertyMetadata(null, (d, e) =>
                {
                    if (d is ContentControl host && e.NewValue is string name)
                        _regions.Add(new Region(name, host));
                    else
                        Trace.TraceError("RegionManager.RegionName is supported on a ContentControl only: " + d);
                }));

        public static string GetRegionName(DependencyObject obj) => (string)obj.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject obj, string value) => obj.SetValue(RegionNameProperty, value);

        public IRegionCollection Regions => _regions;

        public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters = null)
        {
            var region = _regions.FirstOrDefault(r => r.Name == regionName);
            if (region == null)
                Trace.TraceError("Navigation to " + source + " failed: no region named " + regionName);
            else
                region.RequestNavigate(source, navigationParameters);
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly List<IRegion> _items = new List<IRegion>();

            public IRegion this[string regionName]
            {
                get
                {
                    lock (_items)
                        return _items.FirstOrDefault(r => r.Name == regionName)
                            ?? throw new KeyNotFoundException("No region named " + regionName);
                }
            }

            public void Add(IRegion region)
            {
                lock (_items)
                {
                    _items.RemoveAll(r => r.Name == region.Name);
                    _items.Add(region);
                }
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                lock (_items)
                    return _items.ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
