/*
 * Fetches the signed-in account's contacts, converts them into the app's feed and entry model, and
 * attaches a cropped square JPEG thumbnail to each contact that has a photo. InitData runs
 * GetAllContact on a background task and brackets it with IsLoadComplete. GetAllContact converts
 * first and downloads second, because DownloadImage writes ImagePath and ImageByte onto the
 * converted entries. Photos are saved to a temporary cache folder and fetched through
 * SemaphoreTool with limited concurrency. After all downloads finish, they are shrunk by
 * AuthGetFileData, and the folder is then deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Core.Google.Account;
using Core.Google.AccountData.Contact;
using Core.Google.Model.AccountData.Contact;
using calriVio.Core.GoogleManage.DriveApi.ICommon;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Model.calendar;
using calriVio.Core.GoogleManage.Model.contact;
using calriVio.Core.GoogleManage.Models;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Core.GoogleManage.QueryData
{
    public class GoogleAllContact : GoogleBase
    {
        public GoogleAllContact(string GoogleID)
            : base(GoogleID)
        {
        }

        #region[load contact data]
        /// <summary>
        /// Stays as it was when no account is found, and becomes null when the query returns no
        /// contacts.
        /// </summary>
        public GoogleContactData Contact;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // The task is not awaited, so IsLoadComplete is the only sign that Contact and its
            // thumbnails are ready.
            Task.Factory.StartNew(async () =>
            {
                this.IsLoadComplete = false;
                try
                {
                    await GetAllContact();
                }
                catch (Exception ex)
                {
                    Trace.TraceError("load google contact fail:" + ex.ToString());
                }

                this.IsLoadComplete = true;
            });
        }

        public async Task GetAllContact()
        {
	        AccountAuth account = AccountContainer.Instance.GetAccount(GoogleId);
	        // With no account registered for GoogleId, nothing is queried and Contact keeps its
	        // earlier value.
	        if (account != null)
	        {
		        Contact = ConvertContact(await new ContactData(account.AccountInfo).Query());
                // The null-conditional chain passes null when conversion found no contacts, and
                // DownloadImage then returns at once.
                DownloadImage(Contact?.feed?.entry);
	        }
        }

        private GoogleContactData ConvertContact(global::Core.Google.Model.AccountData.RequestResult.Contact.ContactQueryResult data)
        {
	        // A null result, or one whose HasItem is false, yields null rather than an empty feed.
	        if (data?.HasItem != true)  return null;
	        var result = new GoogleContactData
	        {
		        feed = new Feed
		        {
			        entry = new List<EntryItem>()
		        }
	        };

	        foreach (var item in data.Contacts)
	        {
		        // Every list is created up front, so the Add calls below never meet null and
		        // consumers get empty lists for missing fields.
		        var entry = new EntryItem
		        {
			        contactEvent = new List<ContactEvent>(),
			        contactIM = new List<ContactIM>(),
			        contactRelation = new List<ContactRelation>(),
			        contactUserDefinedField = new List<ContactUserDefinedField>(),
			        email = new List<EmailItem>(),
			        link = new List<LinkItem>(),
			        organization = new List<OrganizationItem>(),
			        phoneNumber = new List<PhoneNumberItem>(),
			        postalAddress = new List<Address>(),
			        website = new List<Website>(),
			        category = new List<CategoryItem>()
		        };
		        // The entry is added before it is filled, so the order of entries always matches
		        // the order of the query's contacts.
		        result.feed.entry.Add(entry);
		        item.addresses?.ForEach(ad =>
		        {
			        var add = new Address
			        {
				        city = new WrapValue {t = ad.city},
				        country = new WrapValue {t = ad.country, code = ad.countryCode},
				        formattedAddress = new WrapValue {t = ad.formattedValue},
				        label = ad.formattedType,
				        pobox = new WrapValue {t = ad.poBox},
				        postcode = new WrapValue {t = ad.postalCode},
				        region = new WrapValue {t = ad.region},
				        rel = ad.type,
				        street = new WrapValue {t = ad.streetAddress},
				        neighborhood = new WrapValue {t = ad.extendedAddress}
			        };
			        entry.postalAddress.Add(add);
		        });
		        // Each birthday overwrites the previous one, so only the last birthday in the
		        // source list is kept.
		        item.birthdays?.ForEach(b =>
		        {
			       entry.contactBirthday =new ContactBirthday
				{
					when = (b.text)
				};
		        });
		        item.emailAddresses?.ForEach(e =>
		        {
			        var email = new EmailItem
			        {
				        address = e.value,
				        label = e.formattedType,
				        rel = e.type
			        };
			        entry.email.Add(email);
		        });
		        // The type's display form goes into rel, and the date is stored as its ToString
		        // text.
		        item.events?.ForEach(e =>
		        {
			        var ev = new ContactEvent
			        {
				        rel = e.formattedType,
				        when = new When{startTime = e.date.ToString()}
			        };
			        entry.contactEvent.Add(ev);
		        });
		        item.imClients?.ForEach(i =>
		        {
			        var im = new ContactIM
			        {
				        address = i.username,
				        protocol = i.protocol,
				        rel = i.formattedProtocol
			        };
			        entry.contactIM.Add(im);
		        });
		        // The name is a single object, so with several names only the last one survives.
		        // The first name's yomi holds the phonetic given name.
		        item.names?.ForEach(n =>
		        {
			        //name
			        entry.contactName = new ContactName
			        {
				        firstName = (new NameValue{name = n.givenName,yomi = n.phoneticGivenName}),
				        fullName = (new NameValue{name = n.displayName}),
				        lastName = (new NameValue {name = n.familyName, yomi = n.phoneticFamilyName}),
				        middleName = (new NameValue {name = n.middleName,yomi = n.phoneticMiddleName}),
				        namePrefix = (new NameValue {name = n.honorificPrefix}),
				        nameSuffix= (new NameValue {name = n.honorificSuffix}),
			        };
		        });
		        // As with names, only the last nickname is kept.
		        item.nicknames?.ForEach(n =>
		        {
			        entry.contactNickName = new ContactNickName
			        {
				        nickName = n.value
			        };
		        });
		        item.organizations?.ForEach(o =>
		        {
			        var org = new OrganizationItem
			        {
				        orgDepartment = (new OrgDepartment {orgDepartment = o.department}),
				        orgName = (new OrgName{orgName = o.name}),
				        orgTitle = (new OrgTitle {orgTitle = o.title})
			        };
			        entry.organization.Add(org);
		        });
		        item.phoneNumbers?.ForEach(p =>
		        {
			        var phone = new PhoneNumberItem
			        {
				        label = p.type,
				        phoneNumber = p.value,
				        rel = p.formattedType,
			        };
			        entry.phoneNumber.Add(phone);
		        });
		        // Photo URLs become links, and DownloadImage fetches only the first of them.
		        item.photos?.ForEach(p =>
		        {
			        var link = new LinkItem
			        {
				        href = p.url,
			        };
			        entry.link.Add(link);
		        });
		        item.relations?.ForEach(r =>
		        {
			        var rel = new ContactRelation
			        {
				        label = r.type,
				        rel = r.formattedType,
				        t = r.person
			        };
			        entry.contactRelation.Add(rel);
		        });
		        // SIP addresses are merged into the phone number list, so callers cannot tell them
		        // apart from regular numbers.
		        item.sipAddresses?.ForEach(s =>
		        {
			        var phone = new PhoneNumberItem
			        {
				        phoneNumber = s.value,
				        label = s.type,
				        rel = s.formattedType
			        };
			        entry.phoneNumber.Add(phone);
		        });
		        item.urls?.ForEach(u =>
		        {
			        var web = new Website
			        {
				        href = u.value,
				        label = u.type,
				        rel = u.formattedType
			        };
			        entry.website.Add(web);
		        });

		        item.userDefined?.ForEach(u =>
		        {
			        var cu = new ContactUserDefinedField
			        {
				        key = u.key,
				        value = u.value
			        };
			        entry.contactUserDefinedField.Add(cu);
		        });
	        }
	        return result;
        }

        /// <summary>
        /// Builds one request per entry whose first link has a href. The file index grows only for
        /// those entries, so entries A (photo), B (none), C (photo) get href0.jpg and href1.jpg.
        /// ImagePath is set before any download runs.
        /// </summary>
        private void DownloadImage(List<EntryItem> googleList)
        {
            if (googleList == null) return;
            string appDataPath = ApplicationTool.GetApplicationCachePath();
            List<DownloadRequest> downloadFiles = new List<DownloadRequest>();
            int i = 0;
            string tempImageDic = Path.Combine(appDataPath, "GoogleCloud", "ContactImage");
            // Creating a folder that already exists is not an error, so repeated loads reuse the
            // same path.
            Directory.CreateDirectory(tempImageDic);
            foreach (EntryItem googleCalendarEntity in googleList)
            {
                if (googleCalendarEntity.link != null && googleCalendarEntity.link.Count > 0 && !string.IsNullOrEmpty(googleCalendarEntity.link[0].href))
                {
                    var downloadEntity = new DownloadRequest();
                    downloadEntity.DownloadUrl = googleCalendarEntity.link[0].href;
                    downloadEntity.SavePath = Path.Combine(tempImageDic, string.Format("href{0}.jpg", i++));
                    googleCalendarEntity.ImagePath = downloadEntity.SavePath;
                    downloadFiles.Add(downloadEntity);
                }
            }
            if (downloadFiles.Count > 0)
            {
                Trace.TraceInformation("Download contact head img start.Count: " + downloadFiles.Count);
                // The tool is built with the total number of requests and a width of twice the
                // processor count. Each queued action runs one GoogleContactHeadImageDownload for
                // a single request.
                SemaphoreTool semaphoreTool = new SemaphoreTool(downloadFiles.Count, Environment.ProcessorCount * 2);
                foreach (var requestData in downloadFiles)
                {
                    semaphoreTool.InvokeByTask(par =>
                    {
                        IDownload download = new GoogleContactHeadImageDownload();
                        base.DownloadData(download, new List<DownloadRequest> { (DownloadRequest)par });
                    }, requestData);
                }
                // The thumbnails below are built only after this returns, so they read whatever
                // the downloads have written by then.
                semaphoreTool.WaitAllFinish();
                Trace.TraceInformation("Download contact head img finished.");
                foreach (EntryItem entity in googleList)
                {
                    // An entry whose download failed keeps its ImagePath but is skipped here,
                    // leaving ImageByte null.
                    if (!string.IsNullOrEmpty(entity.ImagePath) && File.Exists(entity.ImagePath))
                    {
                        entity.ImageByte = AuthGetFileData(entity.ImagePath);
                    }
                }
                Trace.TraceInformation("Download contact head img end.");
            }
            // The folder is removed whether or not anything was downloaded. After this, ImagePath
            // names a deleted file and only ImageByte holds the picture.
            FolderTool.DeleteFolder(tempImageDic);
        }

        /// <summary>
        /// Decodes the image at a width of 90 pixels, cuts the largest centred square from it, and
        /// re-encodes that square as JPEG. It returns null when an IOException is caught; any other
        /// exception propagates to the caller.
        /// </summary>
        private byte[] AuthGetFileData(string fileUrl)
        {
            byte[] bytes = null;
            byte[] imageData = null;
            System.Windows.Media.Imaging.BitmapSource bitmapSource = null;
            try
            {
                using (FileStream fileStream = new FileStream(fileUrl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = fileStream;
                    bitmapImage.DecodePixelWidth = 90;
                    bitmapImage.EndInit();
                    if (bitmapImage.PixelWidth > 90)
                    {
                        bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.StreamSource = fileStream;
                        bitmapImage.EndInit();
                    }
                    System.Windows.Int32Rect sourceRect = new System.Windows.Int32Rect();
                    // Here is how the offset works for a 90x68 image. (90-68)/2 is computed as an
                    // integer, giving 11. The rectangle is then (11,0,68,68). A 90x120 image takes
                    // the else branch and gives (0,15,90,90). Any odd difference is truncated
                    // before it becomes a double.
                    if (bitmapImage.PixelWidth > bitmapImage.PixelHeight)
                    {
                        double startXY = (bitmapImage.PixelWidth - bitmapImage.PixelHeight) / 2;
                        sourceRect.X = Convert.ToInt32(startXY);
                        sourceRect.Y = 0;
                        sourceRect.Width = Convert.ToInt32(bitmapImage.PixelHeight);
                        sourceRect.Height = Convert.ToInt32(bitmapImage.PixelHeight);
                    }
                    else
                    {
                        double startXY = (bitmapImage.PixelHeight - bitmapImage.PixelWidth) / 2;
                        sourceRect.X = 0;
                        sourceRect.Y = Convert.ToInt32(startXY);
                        sourceRect.Width = Convert.ToInt32(bitmapImage.PixelWidth);
                        sourceRect.Height = Convert.ToInt32(bitmapImage.PixelWidth);
                    }
                    // The stride is bytes per row. At 32 bits per pixel and width 90 it is 360,
                    // which makes the buffer 90*360 = 32400 bytes.
                    var convertedBitmap = new System.Windows.Media.Imaging.FormatConvertedBitmap(bitmapImage, System.Windows.Media.PixelFormats.Bgr32, null, 0);
                    int stride = (convertedBitmap.Format.BitsPerPixel * sourceRect.Width) / 8;
                    imageData = new byte[sourceRect.Height * stride];
                    convertedBitmap.CopyPixels(sourceRect, imageData, stride, 0);
                    // The copied pixels are wrapped in a new source declared as Bgr32, with zero
                    // DPI, so the encoder works on the cropped square only.
                    bitmapSource = System.Windows.Media.Imaging.BitmapSource.Create(sourceRect.Width, sourceRect.Height, 0, 0, System.Windows.Media.PixelFormats.Bgr32, null, imageData, stride);

                    var jpegBitmapEncoder =
                        new System.Windows.Media.Imaging.JpegBitmapEncoder();
                    jpegBitmapEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
                    // The JPEG is written to memory, so the caller gets the bytes without a file
                    // being created.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        jpegBitmapEncoder.Save(memoryStream);
                        bytes = memoryStream.ToArray();

                    }
                }
            }
            catch(IOException ex)
            {
                // An I/O failure is only logged, and the method returns null.
                Trace.TraceInformation("create contact head image fail+:" + ex.ToString());
            }
            return bytes;
        }
        #endregion[load contact data]

        #region ++OnThreadPaused++
        /// <summary>
        /// Pausing needs no cleanup here.
        /// </summary>
        public override void OnThreadPaused()
        {
        }
        #endregion

        #region ++OnCurrentThreadSkiped++
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {

        }
        #endregion
    }
}
