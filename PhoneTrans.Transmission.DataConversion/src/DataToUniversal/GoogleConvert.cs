/*
 * Converts online contact feeds and calendar event lists into universal contact and calendar
 * records. Each input element is one fetched batch: every entry in a contact batch's feed becomes
 * one UniversalContact, and every item in a calendar batch's event list becomes one
 * UniversalCalendar. The two conversions handle bad input differently: contacts return null when
 * data is not a List<GoogleContactData>, while calendar failures are caught and traced and the
 * events converted before the error are still returned. No state is kept between calls.
 */
using calriVio.Core.GoogleManage.Model.calendar;
using calriVio.Core.GoogleManage.Model.contact;
using calriVio.Core.iTunes.Entity;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    public class GoogleConvert : IConvert
    {
        #region contact

        public List<UniversalContact> ConvertContact<T>(T data)
        {
            List<UniversalContact> lstTUContact = new List<UniversalContact>();
            if (!(data is List<GoogleContactData> lstGContact))
            {
                return null;
            }

            foreach (var googleContactData in lstGContact)
            {
                // Null batches are skipped; a non-null batch must carry a feed with an entry list,
                // because both are dereferenced without checks.
                if (googleContactData is null)
                {
                    continue;
                }

                foreach (var entryItem in googleContactData.feed.entry)
                {
                    UniversalContact uContact = new UniversalContact();
                    // Every contact from this source gets the same Key, int.MaxValue, so Key does
                    // not tell the returned contacts apart.
                    uContact.Key = int.MaxValue;
                    // Name parts are read through ?. so an entry without contactName, or without a
                    // given part, leaves that field null.
                    uContact.FirstName = entryItem.contactName?.firstName?.name;
                    uContact.FamilyName = entryItem.contactName?.lastName?.name;
                    uContact.FirstNameYomi = entryItem.contactName?.firstName?.yomi;
                    uContact.FullName = entryItem.contactName?.fullName?.name;
                    uContact.LastNameYomi = entryItem.contactName?.lastName?.yomi;
                    uContact.MiddleName = entryItem.contactName?.middleName?.name;
                    uContact.MiddleNameYomi = entryItem.contactName?.middleName?.yomi;
                    uContact.Suffix = entryItem.contactName?.nameSuffix?.name;
                    uContact.Prefix = entryItem.contactName?.namePrefix?.name;
                    uContact.CompanyName = null;
                    uContact.PictureData = entryItem.ImageByte;
                    // Job title and company come from the first organization only; others are
                    // ignored, and with no organization both stay null, which also overrides the
                    // earlier CompanyName assignment.
                    uContact.JobTitle = entryItem.organization?.FirstOrDefault()?.orgTitle?.orgTitle;
                    uContact.CompanyName = entryItem.organization?.FirstOrDefault()?.orgName?.orgName;
                    uContact.Department = "";
                    uContact.Birthday = entryItem.contactBirthday?.when;

                    uContact.NickName = entryItem.contactNickName?.nickName;
                    uContact.Notes = entryItem.content?.remark;
                    uContact.Title = entryItem.title?.title;

                    uContact.RecordEntityName = "com.apple.contacts.Contact";
                    // Each collection is created empty before the optional source list is copied,
                    // so a contact with no phone numbers, emails or other items still has
                    // non-null, empty lists.
                    uContact.PhoneNumbers = new List<PhoneNumber>();
                    entryItem.phoneNumber?.ForEach(i => uContact.PhoneNumbers.Add(new PhoneNumber
                    { Label = i.rel, Value = i.phoneNumber }));
                    uContact.Emails = new List<Email>();
                    entryItem.email?.ForEach(i => uContact.Emails.Add(new Email { Label = i.rel, Value = i.address }));

                    uContact.Addresses = new List<Addresses>();
                    entryItem.postalAddress?.ForEach(i => uContact.Addresses.Add(new Addresses
                    {
                        Country = i.country?.t,
                        Province = i.region?.t,
                        City = i.city?.t,
                        Street = i.street?.t,
                        PostalCode = i.postcode?.t,
                        Address = i.formattedAddress?.t,
                        Label = i.rel
                    }));
                    uContact.RelatedNameList = new List<URelatedNames>();
                    entryItem.contactRelation?.ForEach(i => uContact.RelatedNameList.Add(new URelatedNames { Value = i.t, Label = i.rel }));
                    uContact.SocialProfiles = new List<SocialProfiles>();
                    // The IM address becomes Username, and the source rel fills both Value and
                    // Label.
                    entryItem.contactIM?.ForEach(i => uContact.SocialProfiles.Add(new SocialProfiles { Username = i.address, Value = i.rel, Label = i.rel }));
                    uContact.Dates = new List<Dates>();
                    // Each contact event contributes only its when.startTime, labelled with its
                    // rel.
                    entryItem.contactEvent?.ForEach(i => uContact.Dates.Add(new Dates { Value = i.when?.startTime, Label = i.rel }));
                    uContact.WebSites = new List<Website>();
                    entryItem.website?.ForEach(i => uContact.WebSites.Add(new Website { Value = i.href, Label = i.rel }));
                    
                    lstTUContact.Add(uContact);
                }
            }

            return lstTUContact;
        }

        #endregion

        #region calendar

        public List<UniversalCalendar> ConvertCalendar<T>(T data)
        {
            // Created before the try, so the method returns a non-null list even when conversion
            // fails partway.
            List<UniversalCalendar> lstUTCalendar = new List<UniversalCalendar>();
            try
            {
                // as yields null for any other input type, and the foreach then throws
                // NullReferenceException, which the catch below logs, so wrong input gives an
                // empty list.
                foreach (var googleCalendarEntity in data as List<GoogleCalendarEntity>)
                {
                    foreach (var eventItemsItem in googleCalendarEntity.GoogleCalendarEvent.items)
                    {
                        // AccountName is the organizer's email and AccountType is the fixed string
                        // Google, with Url and DomainKey set to empty strings. Start and end are
                        // parsed with DateTime.Parse and passed to
                        // TimeStampConverter.Get2001TimeStampFromDate; an all-day event has only a
                        // date, which gives local midnight. A start or end with neither makes Parse
                        // throw ArgumentNullException, which ends both loops, so later events are
                        // dropped while earlier ones stay in the result.
                        UniversalCalendar calendar = new UniversalCalendar()
                        {
                            AccountName = eventItemsItem.organizer?.email,
                            AccountType = "Google",
                            Title = eventItemsItem.summary,
                            Url = "",
                            Description = eventItemsItem.description,
                            Location = eventItemsItem.location,
                            StartTime = TimeStampConverter.Get2001TimeStampFromDate(DateTime.Parse(eventItemsItem.start?.dateTime ?? eventItemsItem.start?.date)),
                            EndTime = TimeStampConverter.Get2001TimeStampFromDate(DateTime.Parse(eventItemsItem.end?.dateTime ?? eventItemsItem.end?.date)),
                            DomainKey = ""
                        };
                        lstUTCalendar.Add(calendar);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is traced and the exception is not rethrown, so the caller
                // receives the events added before the failure.
                Trace.TraceError("GoogleCloud transdata calender failed:" + e.Message);
            }

            return lstUTCalendar;
        }

        #endregion

        public List<UniversalCallHistory> ConvertCallHistory<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversaliBook> ConvertiBook<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalMessage> ConvertMessage<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalBookmark> ConvertBookmark<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalMusic> ConvertMusic<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhoto> ConvertPhoto<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalCalendar> ConvertReminder<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalSafariHistory> ConvertSafariHistory<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMail> ConvertVoiceMail<T>(T data)
        {
            throw new NotImplementedException();
        }
    }
}
