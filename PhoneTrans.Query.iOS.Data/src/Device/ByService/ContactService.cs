/*
 * Reads, inserts, deletes, modifies and clears contacts on one phone through a shared contact
 * service. IsOpeniCloud runs the work only when CheckIsIcloudOpen returns false. CheckServiceState
 * wraps each action in an open and close of the contact service. Inserts are split into batches of
 * 300, so each batch gets its own service sessions. Stop sets isSkip on the service when it is a
 * Service_Contact.
 */
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Factory;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PhoneTrans.Query.iOS.Data.Device.ByService
{
    public class ContactService : ServiceBase
    {
        /// <summary>
        /// Created lazily by IsOpeniCloud and reused; it is typed as the interface, so Stop has to
        /// cast it.
        /// </summary>
        private IServiceContact _service;
        public ContactService(string deviceNumber) : base(deviceNumber)
        {
        }
        public List<ContactEntity> QuertData()
        {
            List<ContactEntity> data = null;
            this.CheckServiceState(this._deviceNumber, () =>
            {
                data = this._service.QueryContacts();
            });
            return data;
        }
        public bool InsertData(List<ContactEntity> insertData)
        {
            // A null or empty list counts as success without touching the device, and SuccessCount
            // is left unchanged.
            if (insertData == null || insertData.Count == 0)
            {
                return true;
            }
            // Collects the entities that InsertContacts returns; their count, not the input size,
            // becomes SuccessCount and decides the result.
            List<ContactEntity> data = new List<ContactEntity>();
            this.IsOpeniCloud(this._deviceNumber, () =>
            {
                // Batches are taken by index: 650 contacts give 300, 300 and 50, and the fourth
                // Skip returns nothing, which ends the loop.
                for (int i = 0; ; i++)
                {
                    List<ContactEntity> partContacts = insertData.Skip(i * 300).Take(300).ToList();
                    if (partContacts.Count == 0)
                    {
                        break;
                    }
                    // For each batch, the outer call queries the contacts and the nested call
                    // inserts them. Each nested CheckServiceState repeats the iCloud check and
                    // does its own open and close.
                    this.CheckServiceState(this._deviceNumber, delegate
                    {
                        this._service.QueryContacts();
                        this.CheckServiceState(this._deviceNumber, delegate
                        {
                            data.AddRange(this._service.InsertContacts(partContacts));
                        });
                    });
                }
            });
            this.SuccessCount = data.Count;
            // If the iCloud check stops the insert or every open fails, data stays empty and false
            // is returned.
            return data.Count > 0;
        }
        public bool DeleteData(List<ContactEntity> data)
        {
            bool ret = false;
            this.CheckServiceState(this._deviceNumber, () =>
            {
                ret = this._service.DeleteContacts(data);
            });
            return ret;
        }
        public bool DeleteAllData()
        {
            bool ret = false;
            // ret ends with whichever action ran last, so when both run it holds the
            // DeleteAllContacts result.
            this.CheckServiceState(this._deviceNumber, () =>
            {
                ret = this._service.QueryContactKeys();
            }, () =>
            {
                ret = this._service.DeleteAllContacts();
            });
            return ret;
        }
        public bool ModifyData(string deviceNumber, List<ContactEntity> modifyData)
        {
            var ret = false;
            this.CheckServiceState(deviceNumber, () =>
            {
                ret = this._service.ModifyContacts(modifyData);
            });
            return ret;
        }
        /// <summary>
        /// Uses the same per-callback open, call and close loop as the other services. Exceptions
        /// are traced and swallowed, and a failed open raises QueryDataFailedEvent and moves on to
        /// the next callback.
        /// </summary>
        public void CheckServiceState(string deviceNumber, params Action[] callBacks)
        {
            this.IsOpeniCloud(deviceNumber, () =>
            {
                if (callBacks != null)
                {
                    for (int i = 0; i < callBacks.Length; i++)
                    {
                        if (_service.OpenContactService())
                        {
                            try
                            {
                                callBacks[i]?.Invoke();
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError("query contact by service failed: " + ex.Message);
                            }
                            _service.CloseContactService();
                        }
                        else
                        {
                            OnQueryDataFailedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Contacts);
                        }
                    }
                }
            });
        }
        public override void IsOpeniCloud(string deviceNumber, Action callBack)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceContact();
            }
            // Set again on every call, so the one service instance follows the device number
            // passed in.
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            if (!_service.CheckIsIcloudOpen())
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
            else
            {
                OniCloudOpenedEvent(deviceNumber, Enums.DeviceData.MenuItemCategory.Contacts);
            }
        }

        public override void Stop()
        {
            // Only a Service_Contact exposes isSkip; with any other implementation, Stop does
            // nothing.
            Service_Contact myService = this._service as Service_Contact;
            if (myService != null)
            {
                myService.isSkip = true;
            }
        }

        public override bool IsOpeniCloud(string deviceNumber)
        {
            if (_service == null)
            {
                _service = InformationFactory.CreateServiceContact();
            }
            _service.devicePod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            return _service.CheckIsIcloudOpen();
        }

    }
}
