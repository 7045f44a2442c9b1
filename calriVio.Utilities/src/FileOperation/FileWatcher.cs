using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Utilities.FileOperation
{
    /// <summary>
    /// Kind of change a FileWatcher reports.
    /// </summary>
    public enum WatchChangeType
    {
        Change,
        Create,
        Delete,
        Rename
    }

    /// <summary>
    /// Watches a folder for file changes and reports each one through EventChanged with the
    /// watcher's event arguments and the kind of change.
    /// </summary>
    public class FileWatcher
    {
        private FileSystemWatcher _watcher;

        public event Action<object, EventArgs, WatchChangeType> EventChanged;

        /// <summary>
        /// Starts watching folderPath for files matching filter (e.g. "*.itl"), replacing any
        /// earlier watch. False, and nothing watched, when the folder is missing or can't be watched.
        /// </summary>
        public bool WatchStart(string folderPath, string filter, bool enableRaisingEvents, bool includeSubdirectories, NotifyFilters notifyFilter)
        {
            WatchStop();
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                Trace.TraceError($"watch folder <{folderPath}> does not exist");
                return false;
            }
            try
            {
                var watcher = new FileSystemWatcher(folderPath, filter);
                watcher.IncludeSubdirectories = includeSubdirectories;
                watcher.NotifyFilter = notifyFilter;
                watcher.Changed += (s, e) => EventChanged?.Invoke(s, e, WatchChangeType.Change);
                watcher.Created += (s, e) => EventChanged?.Invoke(s, e, WatchChangeType.Create);
                watcher.Deleted += (s, e) => EventChanged?.Invoke(s, e, WatchChangeType.Delete);
                watcher.Renamed += (s, e) => EventChanged?.Invoke(s, e, WatchChangeType.Rename);
                watcher.EnableRaisingEvents = enableRaisingEvents;
                _watcher = watcher;
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError($"watch folder <{folderPath}> failed: {e.Message}");
                return false;
            }
        }

        public void WatchStop()
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
                _watcher.Dispose();
                _watcher = null;
            }
        }
    }
}
