/*
 * Reads, inserts, deletes, modifies and clears notes on one phone through one shared note service.
 * IsOpeniCloud runs the requested work only when CheckNoteValid returns false, and otherwise
 * raises the iCloud-opened event. CheckServiceState then opens the note service, runs one action
 * and closes the service again, for each action it is given.
 */
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Factory;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using System.Collections.Generic;

namespace PhoneTrans.Query.iOS.Data.Device.ByService
{
    public class NoteService : ServiceBase
    {
        /// <summary>
        /// Null until the first IsOpeniCloud call creates it from the factory.
        /// </summary>
        IServiceNote _service;
        public NoteService(string deviceNumber) : base(deviceNumber)
        {
        }
        public List<Note> QuertData()
        {
            // Remains null when the check blocks the call or the service will not open.
            List<Note> data = null;
            this.CheckServiceState(this._deviceNumber, () =>
            {
                data = this._service.QueryNotes();
            });
            return data;
        }
        public bool InsertData(List<Note> insertData)
        {
            bool ret = false;
            this.CheckServiceState(this._deviceNumber, () =>
            {
                ret = this._service.InsertNotes(insertData);
                // SuccessCount becomes the full input count only when InsertNotes succeeds.
                if (ret) { this.SuccessCount = insertData.Count; }
            });
            return ret;
        }
        public bool DeleteData(List<Note> data)
        {
            bool ret = false;
            this.CheckServiceState(this._deviceNumber, () =>
            {
                ret = this._service.DeleteNotes(data);
            });
            return ret;
        }
        public bool ModifyData(string deviceNumber, List<Note> modifyData)
        {
            var ret = false;
            // The check uses the deviceNumber argument, which also re-points the shared service to
            // that device for later calls.
            this.CheckServiceState(deviceNumber, () =>
            {
                ret = this._service.ModifyNotes(modifyData);
            });
            return ret;
        }
        public bool DeleteAllData()
        {
            bool ret = false;
            // The key query and the delete get separate service sessions; when both run, ret is
            // the DeleteAllNotes result.
            this.CheckServiceState(this._deviceNumber, () =>
            {
                ret = this._service.QueryNoteKeys();
            }, () =>
            {
                ret = this._service.DeleteAllNotes();
            });
            return ret;
        }
        /// <summary>
        /// Callback exceptions are traced and swallowed, and the service is closed regardless. A
        /// failed open raises QueryDataFailedEvent for that callback before the loop continues.
        /// </summary>
        public void CheckServiceState(string deviceNumber, params System.Action[] callBacks)
        {
            this.IsOpeniCloud(deviceNumber, () =>
            {
                if (callBacks != null)
                {
                    for (int i = 0; i < callBacks.Length; i++)
                    {
                        if (_service.OpenNoteService())
                        {
                            try
                            {
                                callBacks[i]?.Invoke();
                            }
                            catch (System.Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError("query contact by service failed: " + ex.Message);
                            }
                            _service.CloseNoteService();
                        }
                        else
                        {
                            OnQueryDataFailedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Notes);
                        }
                    }
                }
            });
        }
        public override void IsOpeniCloud(string deviceNumber, System.Action callBack)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceNote();
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            // A true result skips the callback entirely and only raises the iCloud-opened event.
            if (!_service.CheckNoteValid())
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
            else
            {
                this.OniCloudOpenedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Notes);
            }
        }

        /// <summary>
        /// Does nothing for notes; only the contact service reacts to Stop.
        /// </summary>
        public override void Stop()
        {

        }

        /// <summary>
        /// Returns the raw check result, with the same lazy creation and device binding as the
        /// callback overload, and raises no event.
        /// </summary>
        public override bool IsOpeniCloud(string deviceNumber)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceNote();
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            return _service.CheckNoteValid();
        }
    }
}
