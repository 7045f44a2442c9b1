/*
 * Turns one call record from WhatsApp (two record shapes), LINE or Viber into a common selectable
 * call row. Each constructor copies the source's contact, phone, time, duration and name, derives
 * CallType through the matching CheckCallType overload and converts the timestamp to a DateTime.
 * Three sources use the 2001-based timestamp converter and WACall uses the 1970-based one.
 * DatetimeStr falls back to formatting CallDatetime, and FullName falls back to the phone number.
 */
using calriVio.Core.Backup.Model.AppDataModel;
using calriVio.DB.Viber.Model;
using calriVio.DB.WhatsApp.Model;
using calriVio.Utilities.TimeStamp;
using Prism.Mvvm;
using System;
using AppTrans.Interactive.Enums.SocialApp;

namespace calriVio.Interactive.Models.SocialModel
{
    public partial class SocialCallModel : SelectableBase
    {
        /// <summary>
        /// Each constructor fills exactly one of these source fields, together with p below.
        /// </summary>
        private WACallModel _whatsApp;
        private LineCallModel _line;
        private ViberCallModel _viber;

        private string contactID;
        private string phoneNumber;
        private string datetimeStr;
        private CallEnum callType;
        private string fullName;
        private WACall p;

        public SocialCallModel(WACallModel whatsApp)
        {
            _whatsApp = whatsApp;
            callType = CheckCallType(_whatsApp);
            // Written to the backing field, so no change notification fires; ContactID is the key
            // SocialDetailModel groups calls by.
            this.contactID = _whatsApp.JidString;
            this.PhoneNumber = _whatsApp.JidContact;
            this.CallDate = _whatsApp.CallDate;
            this.CallDatetime =TimeStampConverter.GetDateTimeFromTimeStamp2001(_whatsApp.CallDate);
            // Converts the same timestamp a second time and formats it with the current culture's
            // default DateTime format.
            this.DatetimeStr = TimeStampConverter.GetDateTimeFromTimeStamp2001(_whatsApp.CallDate).ToString();
            // Only this constructor sets HeadPath; the group later loads its icon bytes from the
            // first call's HeadPath.
            this.HeadPath = _whatsApp.HeadPath;
            this.Duration = _whatsApp.Duration;
            this.FullName = _whatsApp.FullName;
        }

        public SocialCallModel(LineCallModel line)
        {
            _line = line;
            callType = CheckCallType(_line);
            this.contactID = _line.ContactID;
            this.PhoneNumber = _line.PhoneNumber;
            this.CallDate = _line.CallDate;
            this.CallDatetime = TimeStampConverter.GetDateTimeFromTimeStamp2001(_line.CallDate);
            this.DatetimeStr = TimeStampConverter.GetDateTimeFromTimeStamp2001(_line.CallDate).ToString();
            this.Duration = _line.Duration;
            this.FullName = _line.FullName;
        }

        public SocialCallModel(ViberCallModel viber)
        {
            _viber = viber;
            callType = CheckCallType(_viber);
            // Viber calls use the phone number both as the grouping key and as the shown number.
            this.contactID = _viber.Phone;
            this.PhoneNumber = _viber.Phone;
            this.CallDate = _viber.Date;
            this.CallDatetime = TimeStampConverter.GetDateTimeFromTimeStamp2001(_viber.Date);
            this.DatetimeStr = TimeStampConverter.GetDateTimeFromTimeStamp2001(_viber.Date).ToString();
            this.Duration = _viber.Duration;
            this.FullName = _viber.Name;
        }

        private CallEnum CheckCallType(ViberCallModel viber)
        {
            // Stays Incoming for Uninit, Unknown and any flag value not listed in the switch.
            var callType = CallEnum.Incoming;
            switch (viber.CallingType)
            {
                case ViberCallingFlags.OutgoingVoice:
                    callType = CallEnum.Outgoing;
                    break;
                case ViberCallingFlags.OutgoingViper:
                    callType = CallEnum.Outgoing_Video;
                    break;
                case ViberCallingFlags.IncomingVoice:
                    callType = CallEnum.Incoming;
                    break;
                case ViberCallingFlags.IncomingViper:
                    callType = CallEnum.Incomi_Video;
                    break;
                case ViberCallingFlags.MissedCallsVoice:
                    callType = CallEnum.Missed;
                    break;
                case ViberCallingFlags.MissedCallsViper:
                    callType = CallEnum.Missed_Video;
                    break;
                case ViberCallingFlags.Uninit:
                    break;
                case ViberCallingFlags.Unknown:
                    break;
            }

            return callType;
        }

        /// <summary>
        /// A LINE call carries no direction or video flag, so its type stays Unknow.
        /// </summary>
        private CallEnum CheckCallType(LineCallModel line)
        {
            return CallEnum.Unknow;
        }

        public SocialCallModel(WACall p)
        {
            this.p = p;
            callType = CheckCallType(p);
            contactID = p.JidString;
            PhoneNumber = p.PhoneNumber;
            CallDate = p.CallDate;
            // This source uses the 1970-based converter, and the cast to long drops any fraction
            // of CallDate; DatetimeStr is left empty, so its getter formats CallDatetime on first
            // read.
            CallDatetime =TimeStampConverter.GetDateTimeFromTimeStamp1970((long)p.CallDate);
            Duration = (float)p.Duration;
            // The name is the phone number here, since this record shape gives no contact name.
            FullName = p.PhoneNumber;
        }

        public string ContactID
        {
            get { return contactID; }
            set { SetProperty(ref contactID, value); }
        }
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { SetProperty(ref phoneNumber, value); }
        }
        /// <summary>
        /// Plain auto-properties without change notification; they are set only during
        /// construction.
        /// </summary>
        public DateTime CallDatetime { get; set; }
        public double CallDate { get; set; }
        public string DatetimeStr
        {
            // Formats CallDatetime on first read when nothing was stored and keeps that text;
            // CallDatetime changes after that are not reflected.
            get { if (string.IsNullOrEmpty(datetimeStr))
                {
                    datetimeStr = CallDatetime.ToString();
                }
                return datetimeStr;
            }
                set { SetProperty(ref datetimeStr, value); }
        }
        public float Duration { get; private set; }
        public CallEnum CallType
        {
            get { return callType; }
            set { SetProperty(ref callType, value); }
        }

        public string FullName
        {
            get {
                // Falls back to the phoneNumber field, so the name is null only when both are null
                // or empty.
                if (string.IsNullOrEmpty(fullName))
                {
                    return phoneNumber;
                }
                else
                {
                    return fullName;
                }
            
            }
            set { SetProperty(ref fullName, value); }
        }
        public string HeadPath { get; set; }

        private CallEnum CheckCallType(WACallModel whatsApp)
        {
            // Incoming calls split into video or voice and then missed or answered; outgoing calls
            // ignore IsMissed. Example: incoming, video and missed gives Missed_Video.
            var callType = CallEnum.Outgoing;
            if (whatsApp.IsIncoming)
            {
                if (whatsApp.IsVideo)
                    callType = whatsApp.IsMissed ? CallEnum.Missed_Video : CallEnum.Incomi_Video;
                else
                    callType = whatsApp.IsMissed ? CallEnum.Missed : CallEnum.Incoming;
            }
            else
            {
                callType = whatsApp.IsVideo ? CallEnum.Outgoing_Video : CallEnum.Outgoing;
            }

            return callType;
        }

        private CallEnum CheckCallType(WACall whatsApp)
        {
            // The same decision table as for WACallModel, applied to the WACall record shape.
            var callType = CallEnum.Outgoing;
            if (whatsApp.IsIncoming)
            {
                if (whatsApp.IsVideo)
                    callType = whatsApp.IsMissed ? CallEnum.Missed_Video : CallEnum.Incomi_Video;
                else
                    callType = whatsApp.IsMissed ? CallEnum.Missed : CallEnum.Incoming;
            }
            else
            {
                callType = whatsApp.IsVideo ? CallEnum.Outgoing_Video : CallEnum.Outgoing;
            }

            return callType;
        }

    }
}
