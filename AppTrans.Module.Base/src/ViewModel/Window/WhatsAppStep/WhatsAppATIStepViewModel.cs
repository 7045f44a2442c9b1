/*
 * Drives a multi-step on-screen guide that prepares WhatsApp on one or two connected Android
 * devices before a transfer. On navigation, InitionPanel picks localized step images, creates a
 * BuildAndroid helper for each Android side of ST_Type and shows step 1. Each press of Next runs
 * OnNext on a worker thread, which picks the device being guided and re-runs the chained checks
 * Backup, InstallEnhanced, OpenPermission and CheckRestore up to the stage held in whatsAppStep.
 * Each check writes the stage to resume from into whatsAppStep and opens a dialog on the main
 * thread when the user must act on the phone. When the last device passes the restore check,
 * GuiderResultEvent is raised with true on the main thread.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Base.Enums;
using AppTrans.Theme.Default;
using AppTrans.Theme.Default.Controls;
using CommonServiceLocator;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.WhatsAppTransfer.BuildData;
using calriVio.Utilities.Config;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using ThreadInvoke = calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ResourcesContorler;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace AppTrans.Module.Base.ViewModel.Window.WhatsAppStep
{
	public class WhatsAppATIStepViewModel : StepModuleBase
	{
		/// <summary>
		/// Stage that the next OnNext call resumes from. It is reset to BACKUP on navigation and
		/// rewritten by each check helper as it passes or fails.
		/// </summary>
		public WhatsAppStepMode whatsAppStep;

		/// <summary>
		/// Helpers for the source and target Android devices, built from each phone's IP in
		/// InitionPanel. Only the sides that are Android for ST_Type are created.
		/// </summary>
		private BuildAndroid SourcebuildAndroid;

		private BuildAndroid TargetbuildAndroid;

		private bool IsTatgetDeviceInstallOffcialWhatsApp;

		protected string SourceDevieID;

		protected string TargetDevieID;

		protected string SourceDeviceName;

		protected string CurrentDeviceName;

		protected string TargetDeviceName;

		protected string TargetDeviceType;

		/// <summary>
		/// False while the source device is guided and true once the target is. It decides which
		/// device OnNext picks in AndroidToAndroid and which role name the dialogs show.
		/// </summary>
		protected bool ChecktargetWhatsapp;

		protected bool checkfinish;

		private IAndroidDeviceMonitor androidDevice;

		/// <summary>
		/// Transfer direction, read by InitionPanel and OnNext, so it must already hold its value
		/// when navigation reaches this view.
		/// </summary>
		protected SourceToTargerType ST_Type;

		/// <summary>
		/// Set by the back-and-reinstall command and consumed by the next failed CheckRestore,
		/// which then sends the guide back to BACKUP and clears it.
		/// </summary>
		private bool clickBackAndReInstall;

		private bool installWhatsapp;

		private string title;

		private string _nextTip;

		private string description;

		private string warning;

		private bool warningVisibility;

		/// <summary>
		/// Re-entry guard used by the IsShowStepImage getters while they clear each other.
		/// </summary>
		private bool isClearingStepImages;

		private bool isShowStepImage1;

		private bool isShowStepImage2;

		private bool isShowStepImage3;

		private bool isShowStepImage4;

		private bool isShowStepImage5;

		private ImageSource _StepImage1;

		private ImageSource _StepImage2;

		private ImageSource _StepImage3;

		private ImageSource _StepImage4;

		private ImageSource _StepImage5;

		private bool _IsChecking;

		/// <summary>
		/// Step number used in the next title. It is post-incremented whenever a title is built, so
		/// it always points one past the step on screen.
		/// </summary>
		private int CurrentGuiderStep = 1;

		/// <summary>
		/// Total shown in titles: 4 when one Android device is guided, 8 when both are.
		/// </summary>
		private int AllGuiderStep = 1;

		public DelegateCommand NextWStepCommand
		{
			get;
		}

		public DelegateCommand HelpCommand
		{
			get;
		}

		public DelegateCommand<BuildAndroid> BackAndReInstallCommand
		{
			get;
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				SetProperty(ref title, value, "Title");
			}
		}

		public string NextTip
		{
			get
			{
				return _nextTip;
			}
			set
			{
				SetProperty(ref _nextTip, value, "NextTip");
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				SetProperty(ref description, value, "Description");
			}
		}

		public string Warning
		{
			get
			{
				return warning;
			}
			set
			{
				SetProperty(ref warning, value, "Warning");
				// A null or empty warning hides the warning area, so assigning an empty string is
				// how a step clears it.
				WarningVisibility = !string.IsNullOrEmpty(value);
			}
		}

		public bool WarningVisibility
		{
			get
			{
				return warningVisibility;
			}
			set
			{
				SetProperty(ref warningVisibility, value, "WarningVisibility");
			}
		}

		public bool IsShowStepImage1
		{
			get
			{
				// The five image flags are mutually exclusive. Reading a flag that is true clears
				// the other four. The isClearingStepImages field guards against re-entry: clearing a sibling
				// raises PropertyChanged, bindings then re-read the siblings' getters, and those
				// getters must not start their own clearing pass.
				if (isShowStepImage1 && !isClearingStepImages)
				{
					isClearingStepImages = true;
					IsShowStepImage2 = false;
					IsShowStepImage3 = false;
					IsShowStepImage4 = false;
					IsShowStepImage5 = false;
					isClearingStepImages = false;
				}
				return isShowStepImage1;
			}
			set
			{
				SetProperty(ref isShowStepImage1, value, "IsShowStepImage1");
			}
		}

		public bool IsShowStepImage2
		{
			get
			{
				if (isShowStepImage2 && !isClearingStepImages)
				{
					isClearingStepImages = true;
					IsShowStepImage1 = false;
					IsShowStepImage3 = false;
					IsShowStepImage4 = false;
					IsShowStepImage5 = false;
					isClearingStepImages = false;
				}
				return isShowStepImage2;
			}
			set
			{
				SetProperty(ref isShowStepImage2, value, "IsShowStepImage2");
			}
		}

		public bool IsShowStepImage3
		{
			get
			{
				if (isShowStepImage3 && !isClearingStepImages)
				{
					isClearingStepImages = true;
					IsShowStepImage1 = false;
					IsShowStepImage2 = false;
					IsShowStepImage4 = false;
					IsShowStepImage5 = false;
					isClearingStepImages = false;
				}
				return isShowStepImage3;
			}
			set
			{
				SetProperty(ref isShowStepImage3, value, "IsShowStepImage3");
			}
		}

		public bool IsShowStepImage4
		{
			get
			{
				if (isShowStepImage4 && !isClearingStepImages)
				{
					isClearingStepImages = true;
					IsShowStepImage1 = false;
					IsShowStepImage2 = false;
					IsShowStepImage3 = false;
					IsShowStepImage5 = false;
					isClearingStepImages = false;
				}
				return isShowStepImage4;
			}
			set
			{
				SetProperty(ref isShowStepImage4, value, "IsShowStepImage4");
			}
		}

		public bool IsShowStepImage5
		{
			get
			{
				if (isShowStepImage5 && !isClearingStepImages)
				{
					isClearingStepImages = true;
					IsShowStepImage1 = false;
					IsShowStepImage2 = false;
					IsShowStepImage3 = false;
					IsShowStepImage4 = false;
					isClearingStepImages = false;
				}
				return isShowStepImage5;
			}
			set
			{
				SetProperty(ref isShowStepImage5, value, "IsShowStepImage5");
			}
		}

		public ImageSource StepImage1
		{
			get
			{
				return _StepImage1;
			}
			set
			{
				SetProperty(ref _StepImage1, value, "StepImage1");
			}
		}

		public ImageSource StepImage2
		{
			get
			{
				return _StepImage2;
			}
			set
			{
				SetProperty(ref _StepImage2, value, "StepImage2");
			}
		}

		public ImageSource StepImage3
		{
			get
			{
				return _StepImage3;
			}
			set
			{
				SetProperty(ref _StepImage3, value, "StepImage3");
			}
		}

		public ImageSource StepImage4
		{
			get
			{
				return _StepImage4;
			}
			set
			{
				SetProperty(ref _StepImage4, value, "StepImage4");
			}
		}

		public ImageSource StepImage5
		{
			get
			{
				return _StepImage5;
			}
			set
			{
				SetProperty(ref _StepImage5, value, "StepImage5");
			}
		}

		public bool IsChecking
		{
			get
			{
				return _IsChecking;
			}
			set
			{
				SetProperty(ref _IsChecking, value, "IsChecking");
			}
		}

		public override string HomeTitle
		{
			get;
			set;
		}

		public override Step CurrentStep => Step.Transfer;

		/// <summary>
		/// Starts with an empty handler so raising it needs no subscriber. It receives true when
		/// the whole guide is finished.
		/// </summary>
		public event Action<bool> GuiderResultEvent = delegate
		{
		};

		public WhatsAppATIStepViewModel()
		{
			NextWStepCommand = new DelegateCommand(OnNext);
			HelpCommand = new DelegateCommand(OnHelp);
			BackAndReInstallCommand = new DelegateCommand<BuildAndroid>(OnBackAndReInstall);
		}

		private void OnHelp()
		{
			WebTool.OpenWebPage(ResourcesContorler.ResourceManager.GetResourceValue("URL_Whatsapp"));
		}

		/// <summary>
		/// Advances the guide by one stage. The work runs through InvokeByThread, while dialogs and
		/// the final event are sent back through InvokeByMainThread. IsChecking stays true until
		/// the chosen case has run, so the view can show a busy state.
		/// </summary>
		public virtual void OnNext()
		{
			try
			{
				IsChecking = true;
				ThreadInvoke.FunctionInvoke.InvokeByThread(delegate
				{
					BuildAndroid currentBAD = null;
					string targetTitle = "";
					// Chooses the device being guided: the Android target for iOS to Android, and
					// the Android source for Android to iOS. For Android to Android it is the
					// source first and then the target once ChecktargetWhatsapp is set.
					// TargetDeviceType gets the brand of that chosen device, not always of the
					// target.
					switch (ST_Type)
					{
					case SourceToTargerType.IOSToAndroid:
						currentBAD = TargetbuildAndroid;
						CurrentDeviceName = TargetDeviceName;
						targetTitle = GetResourceValue("Connect_Target_Title");
						TargetDeviceType = androidDevice.GetDeviceInfo(TargetDevieID)["ProductBrand"].ToString();
						break;
					case SourceToTargerType.AndroidToIOS:
						currentBAD = SourcebuildAndroid;
						CurrentDeviceName = SourceDeviceName;
						targetTitle = GetResourceValue("Connect_Source_Title");
						TargetDeviceType = androidDevice.GetDeviceInfo(SourceDevieID)["ProductBrand"].ToString();
						break;
					case SourceToTargerType.AndroidToAndroid:
						if (ChecktargetWhatsapp)
						{
							// Entering the target phase clears the warning left by the source
							// phase.
							Warning = "";
							currentBAD = TargetbuildAndroid;
							CurrentDeviceName = TargetDeviceName;
							targetTitle = GetResourceValue("Connect_Target_Title");
							TargetDeviceType = androidDevice.GetDeviceInfo(TargetDevieID)["ProductBrand"].ToString();
						}
						else
						{
							currentBAD = SourcebuildAndroid;
							CurrentDeviceName = SourceDeviceName;
							targetTitle = GetResourceValue("Connect_Source_Title");
							TargetDeviceType = androidDevice.GetDeviceInfo(SourceDevieID)["ProductBrand"].ToString();
						}
						break;
					}
					IsChecking = true;
					// Each case re-runs the checks for all earlier stages, and && stops at the
					// first one that fails. Each helper overwrites whatsAppStep, so the last
					// helper reached decides where the next press resumes; a condition undone on
					// the phone is caught again.
					switch (whatsAppStep)
					{
					case WhatsAppStepMode.BACKUP:
						if (Backup(currentBAD))
						{
							// Example for iOS to Android with 4 steps: InitionPanel showed step 1
							// and left CurrentGuiderStep at 2. A passing backup check then shows
							// step 2 of 4 and moves the counter to 3.
							Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step2_Tilte"), CurrentDeviceName, TargetDeviceType, targetTitle);
							Description = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step2_Tip");
							Warning = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step2_warning");
							IsShowStepImage2 = true;
						}
						break;
					case WhatsAppStepMode.INSTALL_ENHANCED:
						if (Backup(currentBAD) && InstallEnhanced(currentBAD))
						{
							Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step3_Tilte"), CurrentDeviceName, TargetDeviceType, targetTitle);
							Description = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step3_Tip");
							Warning = "";
							IsShowStepImage3 = true;
						}
						break;
					case WhatsAppStepMode.OPEN_PERMISSION:
						// The button shows the transfer label only on the last device to be
						// guided. For the source in Android to Android more steps follow, so it
						// keeps the next label.
						if (ST_Type != SourceToTargerType.AndroidToAndroid)
						{
							NextTip = GetResourceValue("T_Main_Transfer_Button");
						}
						else if (ChecktargetWhatsapp)
						{
							NextTip = GetResourceValue("T_Main_Transfer_Button");
						}
						else
						{
							NextTip = GetResourceValue("ATP_Next");
						}
						if (Backup(currentBAD) && InstallEnhanced(currentBAD) && OpenPermission(currentBAD))
						{
							Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step4_Tilte"), CurrentDeviceName, TargetDeviceType, targetTitle);
							Description = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step4_Tp");
							Warning = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step4_Warning");
							IsShowStepImage4 = true;
						}
						break;
					case WhatsAppStepMode.SIGN_RESTORE:
						// When all three checks pass they leave whatsAppStep at SIGN_RESTORE, so a
						// failed restore check is simply retried on the next press.
						if (Backup(currentBAD) && InstallEnhanced(currentBAD) && OpenPermission(currentBAD))
						{
							if (CheckRestore(currentBAD))
							{
								if (ST_Type == SourceToTargerType.AndroidToAndroid)
								{
									// Source finished: the title moves to step 5 of 8 for the
									// target device. whatsAppStep restarts at BACKUP, and
									// ChecktargetWhatsapp switches OnNext to TargetbuildAndroid.
									if (currentBAD == SourcebuildAndroid)
									{
										CurrentDeviceName = androidDevice.GetDeviceInfo(TargetDevieID)["DeviceName"].ToString();
										TargetDeviceType = androidDevice.GetDeviceInfo(TargetDevieID)["ProductBrand"].ToString();
										Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(GetResourceValue("WhatsAppGuider_Step1_Tilte"), CurrentDeviceName, TargetDeviceType, GetResourceValue("Connect_Target_Title"));
										Description = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step1_Tip");
										Warning = GetResourceValue("WhatsAppGuider_Step1_Warning");
										IsShowStepImage1 = true;
										whatsAppStep = WhatsAppStepMode.BACKUP;
										ChecktargetWhatsapp = true;
									}
									else if (currentBAD == TargetbuildAndroid)
									{
										// Raised through the main thread so handlers run on the UI
										// thread, like those of the other completion branch.
										ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
										{
											this.GuiderResultEvent?.Invoke(true);
										});
									}
								}
								else
								{
									ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
									{
										this.GuiderResultEvent?.Invoke(true);
									});
								}
							}
							else
							{
								// A failed restore check keeps the step 4 warning on screen while
								// the stage stays where CheckRestore left it.
								Warning = ResourcesContorler.ResourceManager.GetResourceValue("WhatsAppGuider_Step4_Warning");
							}
						}
						break;
					}
					IsChecking = false;
				});
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns true when the device reports a restore, or when CreateNoRestoreDialog returns
		/// true. Otherwise whatsAppStep stays at SIGN_RESTORE. If back-and-reinstall was pressed
		/// since the last check, it goes back to BACKUP with the reinstall prompt and image 2
		/// shown. The reinstall flag is cleared on every failing path.
		/// </summary>
		private bool CheckRestore(BuildAndroid buildAndroid)
		{
			if (buildAndroid.CheckRestore())
			{
				return true;
			}
			if (CreateNoRestoreDialog())
			{
				return true;
			}
			whatsAppStep = ((!clickBackAndReInstall) ? WhatsAppStepMode.SIGN_RESTORE : WhatsAppStepMode.BACKUP);
			if (clickBackAndReInstall)
			{
				string targetTitle = ChecktargetWhatsapp ? GetResourceValue("Connect_Target_Title") : GetResourceValue("Connect_Source_Title");
				Title = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_install_alertTitle"), targetTitle, CurrentDeviceName);
				Description = ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_install_alertSubTitle");
				// The flags are set explicitly here, since the getter-based exclusion runs only
				// when a binding reads a flag that is true.
				IsShowStepImage1 = false;
				IsShowStepImage2 = true;
				IsShowStepImage3 = false;
				IsShowStepImage4 = false;
			}
			clickBackAndReInstall = false;
			return false;
		}

		private bool CreateNoRestoreDialog()
		{
			bool res = false;
			string alertTitle = ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_Restore_alertTitle");
			ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
			{
				TextBlock textBlock = new TextBlock
				{
					Foreground = ResourcesContorler.ResourceManager.GetBrushValue("Brush_Foreground_Normal"),
					TextWrapping = TextWrapping.Wrap,
					HorizontalAlignment = HorizontalAlignment.Left
				};
				textBlock.Text = GetResourceValue("AndroidWhatspp_Restore_alertSubTitle1").Format(GetResourceValue("T_Main_Transfer_Button"));
				res = this.OpenConfirmationWindow(alertTitle, textBlock, ConfirmationWindowButtonType.OpenFullDiskAccess);
			});
			return false;
		}

		/// <summary>
		/// Removes the custom WhatsApp from the device passed as command parameter. It also flags
		/// that the next failed restore check should restart the guide at BACKUP.
		/// </summary>
		private void OnBackAndReInstall(BuildAndroid buildAndroid)
		{
			buildAndroid.UninstallCustomWhatsapp();
			clickBackAndReInstall = true;
		}

		/// <summary>
		/// Passes when storage permission is granted and moves the guide to SIGN_RESTORE. Otherwise
		/// it opens WhatsApp's app info on the phone, shows the permission dialog on the main
		/// thread and keeps the guide at OPEN_PERMISSION.
		/// </summary>
		private bool OpenPermission(BuildAndroid buildAndroid)
		{
			if (buildAndroid.CheckOpenStoragePermission())
			{
				whatsAppStep = WhatsAppStepMode.SIGN_RESTORE;
				return true;
			}
			buildAndroid.OpenWhatsAppInfo();
			string alertTitle = ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_Permisson_alertTitle");
			string content = ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_Permisson_alertSubTitle");
			ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
			{
				OpenConfirmationWindow(alertTitle, content, ConfirmationWindowButtonType.OpenAndroidPermission);
			});
			whatsAppStep = WhatsAppStepMode.OPEN_PERMISSION;
			return false;
		}

		/// <summary>
		/// Three outcomes. WhatsApp present with a backup moves on to INSTALL_ENHANCED. Present
		/// without a backup shows the no-backup dialog and leaves whatsAppStep unchanged. Not
		/// installed shows a dialog naming the device role, name and brand, and resets the stage to
		/// BACKUP.
		/// </summary>
		private bool Backup(BuildAndroid buildAndroid)
		{
			if (buildAndroid.CheckAndroidWhatsappExist())
			{
				if (buildAndroid.CheckBackup())
				{
					whatsAppStep = WhatsAppStepMode.INSTALL_ENHANCED;
					return true;
				}
				ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
				{
					string guideTitle = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_NoBackup_AlertTitle"), CurrentDeviceName);
					string guideContent = ResourcesContorler.ResourceManager.GetResourceValue("AndroidWhatspp_NoBackup_AlertSubTitle");
					OpenConfirmationWindow(guideTitle, guideContent, ConfirmationWindowButtonType.OpenAndroidPermission);
				});
				return false;
			}
			ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
			{
				string deviceRole = ChecktargetWhatsapp ? GetResourceValue("Connect_Target_Title") : GetResourceValue("Connect_Source_Title");
				string content = string.Format(ResourcesContorler.ResourceManager.GetResourceValue("whatsapp_notInstall_alert"), deviceRole, CurrentDeviceName, TargetDeviceType);
				OpenConfirmationWindow(content, ConfirmationWindowButtonType.OpenAndroidPermission);
				// This reset runs inside the main-thread delegate rather than on the worker
				// thread.
				whatsAppStep = WhatsAppStepMode.BACKUP;
			});
			return false;
		}

		private bool installEnhancedWhatsapp(BuildAndroid buildAndroid)
		{
			int type = buildAndroid.CheckAndroidWhatsappType();
			if ((type == 0 || type == 1) && buildAndroid.InstallSpecificWhatsApp())
			{
				whatsAppStep = WhatsAppStepMode.SIGN_RESTORE;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Type 2 or 3 from CheckAndroidWhatsappType passes without changes. Any other type
		/// uninstalls the official app and installs the specific build, and the install is tried
		/// only if the uninstall succeeds. On failure the uninstall guide is shown and the stage
		/// stays at INSTALL_ENHANCED.
		/// </summary>
		private bool InstallEnhanced(BuildAndroid buildAndroid)
		{
			int type = buildAndroid.CheckAndroidWhatsappType();
			if (type == 2 || type == 3 || (buildAndroid.UninstallOfficalWhatsapp() && buildAndroid.InstallSpecificWhatsApp()))
			{
				whatsAppStep = WhatsAppStepMode.OPEN_PERMISSION;
				return true;
			}
			ThreadInvoke.FunctionInvoke.InvokeByMainThread(delegate
			{
				TextBlock guideContent = CreateUninstallApkText();
				OpenConfirmationWindow(guideContent, ConfirmationWindowButtonType.OpenAndroidPermission);
			});
			whatsAppStep = WhatsAppStepMode.INSTALL_ENHANCED;
			return false;
		}

		/// <summary>
		/// Builds dialog content from a resource string split at the XXXX marker: the text before
		/// the marker, followed by an inline help button. When the string has no marker, the
		/// returned block is empty.
		/// </summary>
		private TextBlock CreateUninstallApkText()
		{
			string[] titleParts = ResourcesContorler.ResourceManager.GetResourceValue("whatsppAndroidToiOS_Step2_uninstall_alertTitle").Split(new string[1]
			{
				"XXXX"
			}, StringSplitOptions.None);
			TextBlock textBlock = new TextBlock();
			textBlock.TextWrapping = TextWrapping.Wrap;
			if (titleParts.Length > 1)
			{
				textBlock.Foreground = GetBrushValue("Brush_Foreground_Normal");
				Run item = new Run
				{
					Text = titleParts[0]
				};
				textBlock.Inlines.Add(item);
				FontButtonControl review_Btn = CreateReviewBtn("StyleFontButton");
				review_Btn.ButtonText = ResourcesContorler.ResourceManager.GetResourceValue("iTunes_fullDiskAccess_help");
				review_Btn.Margin = new Thickness(0.0, 0.0, 0.0, -4.0);
				review_Btn.FontSize = 12.0;
				review_Btn.Click += PolicyBtn2_Click;
				textBlock.Inlines.Add(review_Btn);
			}
			return textBlock;
		}

		private void PolicyBtn2_Click(object sender, RoutedEventArgs e)
		{
			WebTool.OpenWebPage("https://support.example/faq/anytrans-for-ios-faqs.htm#quescate13");
		}

		/// <summary>
		/// Applies the named application style only when that resource exists and is a Style;
		/// otherwise the button keeps its default look.
		/// </summary>
		public static FontButtonControl CreateReviewBtn(string styleName)
		{
			FontButtonControl fontButtonControl = new FontButtonControl();
			object styleResource = System.Windows.Application.Current.TryFindResource(styleName);
			if (styleResource != null && styleResource is Style)
			{
				fontButtonControl.Foreground = null;
				fontButtonControl.Style = (Style)styleResource;
			}
			fontButtonControl.VerticalAlignment = VerticalAlignment.Bottom;
			return fontButtonControl;
		}

		/// <summary>
		/// InitionPanel runs before the base handler, and the stage is set to BACKUP afterwards, so
		/// every visit starts the guide at the first device's backup step.
		/// </summary>
		public override void OnNavigatedTo(NavigationContext navigationContext)
		{
			InitionPanel();
			base.OnNavigatedTo(navigationContext);
			whatsAppStep = WhatsAppStepMode.BACKUP;
		}

		/// <summary>
		/// Resets the counters and the device phase. Then, per ST_Type, it sets the total step
		/// count, creates BuildAndroid helpers from each Android device's IP and shows step 1 for
		/// the first device to be guided. Any other ST_Type value leaves AllGuiderStep at 0 and
		/// creates no helper.
		/// </summary>
		private void InitionPanel()
		{
			initionIMage();
			ChecktargetWhatsapp = false;
			AllGuiderStep = 0;
			CurrentGuiderStep = 1;
			NextTip = GetResourceValue("ATP_Next");
			// Fetched from the service locator on each navigation. OnNext uses it for the brand
			// and name of the guided device.
			androidDevice = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
			switch (ST_Type)
			{
			case SourceToTargerType.IOSToAndroid:
			{
				AllGuiderStep = 4;
				string targetbuildAndroidIP = androidDevice.GetPhoneIP(TargetDevieID);
				ChecktargetWhatsapp = true;
				TargetbuildAndroid = new BuildAndroid(targetbuildAndroidIP);
				TargetDeviceType = androidDevice.GetDeviceInfo(TargetDevieID)["ProductBrand"].ToString();
				Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(GetResourceValue("WhatsAppGuider_Step1_Tilte"), TargetDeviceName, TargetDeviceType, GetResourceValue("Connect_Target_Title"));
				Description = GetResourceValue("WhatsAppGuider_Step1_Tip").Format(TargetDeviceName, GetResourceValue("Connect_Target_Title"));
				Warning = GetResourceValue("WhatsAppGuider_Step1_Warning");
				IsShowStepImage1 = true;
				break;
			}
			case SourceToTargerType.AndroidToAndroid:
			{
				AllGuiderStep = 8;
				ChecktargetWhatsapp = false;
				string sourceBuildAndroidIP = androidDevice.GetPhoneIP(SourceDevieID);
				string targetBuildAndroidIP = androidDevice.GetPhoneIP(TargetDevieID);
				SourcebuildAndroid = new BuildAndroid(sourceBuildAndroidIP);
				TargetbuildAndroid = new BuildAndroid(targetBuildAndroidIP);
				TargetDeviceType = androidDevice.GetDeviceInfo(SourceDevieID)["ProductBrand"].ToString();
				Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(GetResourceValue("WhatsAppGuider_Step1_Tilte"), SourceDeviceName, TargetDeviceType, GetResourceValue("Connect_Source_Title"));
				Description = GetResourceValue("WhatsAppGuider_Step1_Tip").Format(SourceDeviceName, GetResourceValue("Connect_Source_Title"));
				Warning = GetResourceValue("WhatsAppGuider_Step1_Warning");
				IsShowStepImage1 = true;
				break;
			}
			case SourceToTargerType.AndroidToIOS:
			{
				AllGuiderStep = 4;
				ChecktargetWhatsapp = false;
				string sourceBuildAndroidIP = androidDevice.GetPhoneIP(SourceDevieID);
				TargetDeviceType = androidDevice.GetDeviceInfo(SourceDevieID)["ProductBrand"].ToString();
				SourcebuildAndroid = new BuildAndroid(sourceBuildAndroidIP);
				Title = string.Format(GetResourceValue("WhatsAppGuider_Step"), CurrentGuiderStep++, AllGuiderStep) + string.Format(GetResourceValue("WhatsAppGuider_Step1_Tilte"), SourceDeviceName, TargetDeviceType, GetResourceValue("Connect_Source_Title"));
				Description = GetResourceValue("WhatsAppGuider_Step1_Tip").Format(SourceDeviceName, GetResourceValue("Connect_Source_Title"));
				Warning = GetResourceValue("WhatsAppGuider_Step1_Warning");
				IsShowStepImage1 = true;
				break;
			}
			}
		}

		private void CheckAndroidDevice(BuildAndroid buildAndroid)
		{
			if (buildAndroid.CheckBackup())
			{
				if (buildAndroid.CheckAndroidWhatsappType() == 2 || buildAndroid.CheckAndroidWhatsappType() == 3)
				{
					if (buildAndroid.CheckOpenStoragePermission())
					{
						if (!buildAndroid.CheckRestore())
						{
							Title = GetResourceValue("Step1") + string.Format(GetResourceValue("Restore_WhatsApp"), TargetDeviceName);
							Description = GetResourceValue("Restore_WhatsApp_Tip");
							IsShowStepImage4 = true;
						}
					}
					else
					{
						Title = GetResourceValue("Step1") + string.Format(GetResourceValue("Promiss_WhatsApp"), TargetDeviceName);
						Description = GetResourceValue("Promiss_WhatsApp_Tip");
						IsShowStepImage3 = true;
					}
				}
				else
				{
					Title = GetResourceValue("Step1") + string.Format(GetResourceValue("inStall_WhatsApp"), TargetDeviceName);
					Description = GetResourceValue("inStall_WhatsApp_Tip");
					IsShowStepImage2 = true;
				}
			}
			else
			{
				Title = GetResourceValue("Step1") + string.Format(GetResourceValue("Backup_WhatsApp"), TargetDeviceName);
				Description = GetResourceValue("Backup_WhatsApp_Tip");
				IsShowStepImage1 = true;
			}
		}

		/// <summary>
		/// Reduces the configured language to one of the image suffixes ja, fr, de, ar or en. Any
		/// other, empty or missing value gives en. The tests are Contains checks in the order
		/// shown, so the first match wins. Example: a setting containing fr picks keys such as
		/// SocialManager_AndroidToPhone_WhatsApp_Step2_fr.
		/// </summary>
		private void initionIMage()
		{
			string value = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.LangeuageSettingTV, CSecondNodeKey.Language);
			if (!string.IsNullOrEmpty(value))
			{
				if (value.Contains("ja"))
				{
					value = "ja";
				}
				else if (value.Contains("fr"))
				{
					value = "fr";
				}
				else if (value.Contains("de"))
				{
					value = "de";
				}
				else if (value.Contains("ar"))
				{
					value = "ar";
				}
				else if (value.Contains("zh"))
				{
					value = "en";
				}
				else
				{
					value = "en";
				}
			}
			else
			{
				value = "en";
			}
			StepImage1 = GetImageSourceValue("SocialManager_AndroidToPhone_WhatsApp_Step1_" + value);
			StepImage2 = GetImageSourceValue("SocialManager_AndroidToPhone_WhatsApp_Step2_" + value);
			StepImage3 = GetImageSourceValue("SocialManager_AndroidToPhone_WhatsApp_Step3_" + value);
			StepImage4 = GetImageSourceValue("SocialManager_AndroidToPhone_WhatsApp_Step4_" + value);
		}

		public override void OnHome()
		{
			base.OnHome();
		}

		public override void OnLoaded(RoutedEventArgs routedEventArgs)
		{
		}
	}
}
