/*
 * Client of the device's sync service (com.apple.mobilesync, a DeviceLink service): messages are
 * property lists, each sent and received with a four-byte big-endian length. A data class
 * (contacts, calendars, bookmarks, notes) is synced in a session: the host asks to sync the class,
 * the device sends its records in one or more change messages, which the host acknowledges until
 * the device is ready to receive changes, and the session is finished on the device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Parsers.Information.Service
{
    public class MobieSyncBase
    {
        public const string ServiceName = "com.apple.mobilesync";
        const string EmptyParameter = "___EmptyParameterString___";
        const long ProtocolVersion = 106;

        /// <summary>The device the service is started on.</summary>
        public IPod ipod;

        /// <summary>State of the open service connection.</summary>
        public MobileSyncConnection mobieSync = new MobileSyncConnection();

        /// <summary>
        /// Starts the sync service and exchanges versions with it. False when the service cannot be
        /// started or does not answer as a sync service.
        /// </summary>
        public bool OpenMobileSync(ServiceType type)
        {
            CloseMobileSync();
            IPhone phone = ipod?.iPhoneObject;
            if (phone == null)
                return false;
            long connection = 0;
            int result = AppleMobileDeviceAPI.AMDeviceSecureStartService(phone.DeviceHandle, ServiceName, IntPtr.Zero, ref connection);
            if (result != 0 || connection == 0)
            {
                Trace.TraceError(string.Format("Start {0} for {1} failed: {2}", ServiceName, type, result));
                return false;
            }
            mobieSync.Connection = connection;
            // The device opens with ["DLMessageVersionExchange", major, minor]; the host agrees and
            // the device reports it is ready.
            List<object> hello = ReceiveMessage();
            if (hello == null || hello.Count < 2 || hello[0].ToString() != "DLMessageVersionExchange")
            {
                CloseMobileSync();
                return false;
            }
            List<object> ready = SendMessageGetReply(PListReadWrite.writeXml(new List<object> { "DLMessageVersionExchange", "DLVersionsOk", hello[1] }), true);
            if (ready == null || ready.Count == 0 || ready[0].ToString() != "DLMessageDeviceReady")
            {
                CloseMobileSync();
                return false;
            }
            return true;
        }

        public void CloseMobileSync()
        {
            if (mobieSync.Connection == 0)
                return;
            try
            {
                SendMessage(PListReadWrite.writeXml(new List<object> { "DLMessageDisconnect", EmptyParameter }));
                AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(mobieSync.Connection);
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Close mobile sync: " + ex.Message);
            }
            mobieSync.Connection = 0;
            mobieSync.MobileSyncStatus = false;
        }

        /// <summary>
        /// True when the device refuses to sync the data class with the computer, as it does while
        /// the class is synced with iCloud.
        /// </summary>
        public bool IsICloudOpen(ServiceType type)
        {
            if (mobieSync.Connection == 0 && !OpenMobileSync(type))
                return false;
            List<object> reply = StartSession(ServiceParameter.DomainOf(type), ServiceParameter.AnchorOf(type));
            bool refused = reply != null && reply.Count > 0 && reply[0].ToString() == "SDMessageRefuseToSyncDataClassWithComputer";
            if (mobieSync.MobileSyncStatus)
                EndSession(ServiceParameter.DomainOf(type));
            return refused;
        }

        /// <summary>
        /// Starts a session and asks for all records of the domain; returns the device's first
        /// change message, or null when the session could not start.
        /// </summary>
        public List<object> StartQuerySession(string domain)
        {
            List<object> reply = StartSession(domain, ServiceParameter.AnchorOf(domain));
            if (!mobieSync.MobileSyncStatus)
                return null;
            mobieSync.SendMsg = PListReadWrite.writeXml(new List<object> { "SDMessageAcknowledgeChangesFromDevice", domain });
            return SendMessageGetReply(PListReadWrite.writeXml(new List<object> { "SDMessageGetAllRecordsFromDevice", domain }), true);
        }

        /// <summary>Starts a session to send new records of the domain.</summary>
        public void InsertSession(string domain, string anchor)
        {
            StartChangeSession(domain, anchor);
        }

        /// <summary>Starts a session to send changed records of the domain.</summary>
        public void ModifySession(string domain, string anchor)
        {
            StartChangeSession(domain, anchor);
        }

        /// <summary>Starts a session to send deletions of records of the domain.</summary>
        public void DeleteSession(string domain, string anchor)
        {
            StartChangeSession(domain, anchor);
        }

        /// <summary>Finishes the session on the device.</summary>
        public void EndSession(string domain)
        {
            SendMessageGetReply(PListReadWrite.writeXml(new List<object> { "SDMessageFinishSessionOnDevice", domain }), true);
            mobieSync.MobileSyncStatus = false;
        }

        /// <summary>Sends a message (XML property list); with wait, returns the device's answer.</summary>
        public List<object> SendMessageGetReply(string message, bool wait)
        {
            if (!SendMessage(message))
                return null;
            return wait ? ReceiveMessage() : null;
        }

        /// <summary>The record dictionary of a change message ([name, domain, records, ...]).</summary>
        public Dictionary<string, object> GetDictionaryFromReply(List<object> reply)
        {
            if (reply == null || reply.Count < 3)
                return null;
            return reply[2] as Dictionary<string, object>;
        }

        List<object> StartSession(string domain, string anchor)
        {
            mobieSync.MobileSyncStatus = false;
            List<object> reply = SendMessageGetReply(PListReadWrite.writeXml(new List<object>
            {
                "SDMessageSyncDataClassWithDevice", domain, "---", anchor, ProtocolVersion, EmptyParameter
            }), true);
            mobieSync.MobileSyncStatus = reply != null && reply.Count > 0 && reply[0].ToString() == "SDMessageSyncDataClassWithComputer";
            return reply;
        }

        void StartChangeSession(string domain, string anchor)
        {
            StartSession(domain, anchor);
            if (!mobieSync.MobileSyncStatus)
                return;
            // The device sends its changes first; they are acknowledged until it is ready to
            // receive the host's.
            List<object> reply = SendMessageGetReply(PListReadWrite.writeXml(new List<object> { "SDMessageGetChangesFromDevice", domain }), true);
            string ack = PListReadWrite.writeXml(new List<object> { "SDMessageAcknowledgeChangesFromDevice", domain });
            while (reply != null && reply.Count > 0 && reply[0].ToString() == "SDMessageProcessChanges")
            {
                reply = SendMessageGetReply(ack, true);
            }
        }

        bool SendMessage(string message)
        {
            long connection = mobieSync.Connection;
            if (connection == 0 || message == null)
                return false;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(message);
            byte[] length = BitConverter.GetBytes(data.Length);
            Array.Reverse(length);
            return AppleMobileDeviceAPI.AMDServiceConnectionSend(connection, length, 4) == 4
                && AppleMobileDeviceAPI.AMDServiceConnectionSend(connection, data, data.Length) == data.Length;
        }

        List<object> ReceiveMessage()
        {
            long connection = mobieSync.Connection;
            if (connection == 0)
                return null;
            byte[] header = ReceiveExactly(connection, 4);
            if (header == null)
                return null;
            Array.Reverse(header);
            int length = BitConverter.ToInt32(header, 0);
            byte[] data = length > 0 ? ReceiveExactly(connection, length) : null;
            if (data == null)
                return null;
            try
            {
                return PListReadWrite.readPlist(data) as List<object>;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Read mobile sync message failed: " + ex.Message);
                return null;
            }
        }

        static byte[] ReceiveExactly(long connection, int length)
        {
            byte[] data = new byte[length];
            int read = 0;
            while (read < length)
            {
                byte[] chunk = new byte[length - read];
                int got = AppleMobileDeviceAPI.AMDServiceConnectionReceive(connection, chunk, chunk.Length);
                if (got <= 0)
                    return null;
                Array.Copy(chunk, 0, data, read, got);
                read += got;
            }
            return data;
        }
    }

    /// <summary>The open connection of a sync service and the state of its session.</summary>
    public class MobileSyncConnection
    {
        public long Connection { get; set; }

        /// <summary>True while a sync session of a data class runs.</summary>
        public bool MobileSyncStatus { get; set; }

        /// <summary>The message that asks the device for its next change message.</summary>
        public string SendMsg { get; set; }
    }

    /// <summary>Data class names and host anchors of the sync sessions.</summary>
    public static class ServiceParameter
    {
        public const string ContactDomain = "com.apple.Contacts";
        public const string CalendarsDomain = "com.apple.Calendars";
        public const string BookmarkDomain = "com.apple.Bookmarks";
        public const string NoteDomain = "com.apple.Notes";

        public const string ContactAnchor = "calriVio-Contacts";
        public const string CalendarsAnchor = "calriVio-Calendars";
        public const string BookmarkAnchor = "calriVio-Bookmarks";
        public const string NoteAnchor = "calriVio-Notes";

        public static string DomainOf(ServiceType type)
        {
            switch (type)
            {
                case ServiceType.Contacts: return ContactDomain;
                case ServiceType.Calendars: return CalendarsDomain;
                case ServiceType.Notes: return NoteDomain;
                default: return BookmarkDomain;
            }
        }

        public static string AnchorOf(ServiceType type)
        {
            return AnchorOf(DomainOf(type));
        }

        public static string AnchorOf(string domain)
        {
            switch (domain)
            {
                case ContactDomain: return ContactAnchor;
                case CalendarsDomain: return CalendarsAnchor;
                case NoteDomain: return NoteAnchor;
                default: return BookmarkAnchor;
            }
        }
    }
}
