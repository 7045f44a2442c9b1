/*
 * Singleton that shows the shared popup dialog modally and returns whether the user chose OK. It
 * also keeps a list of dialog guids that were hidden through HideWindow. When a close message
 * arrives, the closed guid is dropped from the list and the most recently hidden remaining dialog
 * is shown again. Hide and show requests go out as DialogWindowPubSubEvent messages, and close
 * messages come back on the UI thread.
 */
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.PubSubEvent;
using Prism.Events;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PhoneTrans.Module.Base.Utilities
{

    public class DialogWindowTool
    {
        static object _lockInit = new object();
        static object _lockOpen = new object();

        static DialogWindowTool dialogWindow;

        IDialogService _dialogService;

        IEventAggregator _eventAggregator;

        List<string> _hidedGuid;

        /// <summary>
        /// Created lazily under a lock. The constructor resolves services from the service locator,
        /// so the container must be ready before first access.
        /// </summary>
        public static DialogWindowTool Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (dialogWindow == null)
                    {
                        dialogWindow = new DialogWindowTool();
                    }
                    return dialogWindow;
                }
            }
        }

        private DialogWindowTool()
        {
            _dialogService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IDialogService>();
            _eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();
            // Subscribed with a weak reference. The static singleton field keeps the instance, and
            // so the subscription, alive.
            _eventAggregator.GetEvent<DialogWindowPubSubEvent>().Subscribe(OnDialogWindowPubSubEvent, ThreadOption.UIThread, false);
            _hidedGuid = new List<string>();
        }

        /// <summary>
        /// Example: with A and B hidden, closing B removes it and shows A again. Closing a guid
        /// that was never hidden still re-shows the last hidden one.
        /// </summary>
        private void OnDialogWindowPubSubEvent(DialogWindowParameter obj)
        {
            if (obj != null && obj.Operation == WindowOperation.Close)
            {
                if (_hidedGuid.Contains(obj.WindowGuid))
                {
                    _hidedGuid.Remove(obj.WindowGuid);
                }
                if (_hidedGuid.Count > 0)
                {
                    ShowWindow(_hidedGuid.Last());
                }
            }
        }
        public bool ShowDialogWindow(DialogParameters pairs)
        {
            return ShowDialogWindow(null, pairs);
        }

        /// <summary>
        /// The guid, when given, is added to the caller's parameters under the DialogWindowGuid
        /// key. ShowDialog is modal, so the callback has set the result before it is returned. A
        /// null result or any button other than OK gives false.
        /// </summary>
        public bool ShowDialogWindow(string guid, DialogParameters pairs)
        {
            bool result = false;
            // Monitor locks are reentrant, so a dialog opened on the same thread from inside
            // another dialog is not blocked.
            lock (_lockOpen)
            {
                if (!string.IsNullOrEmpty(guid))
                {
                    pairs.Add(PopupWindowType.DialogWindowGuid, guid);
                }
                _dialogService.ShowDialog(PopupWindowType.PopupWindow, pairs,
                    (dialogResult) =>
                    {
                        result = dialogResult != null ? dialogResult.Result == ButtonResult.OK : false;
                    });
                return result;
            }
        }

        /// <summary>
        /// The guid is recorded only once even if it is hidden repeatedly, and then a Hide message
        /// is published. An empty guid does nothing.
        /// </summary>
        public void HideWindow(string guid)
        {
            if (!string.IsNullOrEmpty(guid))
            {
                if (!_hidedGuid.Contains(guid))
                {
                    _hidedGuid.Add(guid);
                }
                _eventAggregator.GetEvent<DialogWindowPubSubEvent>().Publish(new DialogWindowParameter { WindowGuid = guid, Operation = WindowOperation.Hide });
            }

        }

        public void ShowWindow(string guid)
        {
            if (!string.IsNullOrEmpty(guid))
            {
                _eventAggregator.GetEvent<DialogWindowPubSubEvent>().Publish(new DialogWindowParameter { WindowGuid = guid, Operation = WindowOperation.Show });
            }
        }
    }
}
