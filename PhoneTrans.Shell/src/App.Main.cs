using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using calriVio.Analysis.GoogleTracing;
using calriVio.DB.iOSDbManage.AutoFacDb;
using calriVio.DB.Mapper;
using calriVio.DeviceConnectionManage;
using calriVio.Shell;
using calriVio.Utilities;
using calriVio.Utilities.Config;
using calriVio.Utilities.Log;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ResourcesContorler;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Unity;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Utilities.Update;

namespace PhoneTrans.Shell
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : PrismApplication
    {
        private string versionText = "";
        private string releaseDate = "";

        public App()
        {
            #region 增加Log监听

            Trace.Listeners.Add(new calriVioLogListener());
            Trace.AutoFlush = true;
            var culture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            #endregion
            if (ProcessHasBeenlaunched())
                Application.Current.Shutdown();
        }

        /// <summary>
        /// Initialize the shell.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;

            if (!ProcessHasBeenlaunched())
                Init();
            else
                Application.Current.Shutdown();

            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            base.OnStartup(e);
        }
        void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {

            Trace.TraceError(e.Exception.Message);
            e.SetObserved();
        }

        /// <summary>
        /// On application exit,Dispose DeviceManager.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            if (MainWindow != null)
            {
                DeviceManager.Instance.ReleaseMonitor();
                Trace.TraceInformation(string.Format("Curtain:{0}", RegisterTool.Instance.Curtain));
                Trace.TraceInformation("========================================================");
                Trace.TraceInformation("=====================PhoneTrans Exit====================");
                Trace.TraceInformation("========================================================");
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppState, EventAction.Exit, "Successfully");
                Trace.TraceInformation("===========================End=============================");
            }
        }


        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Trace.TraceError(e.Exception.ToString());
            e.Handled = true;
        }


        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var builder = new StringBuilder();
            var currentDomain = sender as AppDomain;
            var domain = currentDomain.SetupInformation;
            builder.AppendLine("Application crash infomation:");
            builder.Append("Version:" + versionText + "    ReleaseDate:" + releaseDate + "\r\n");
            builder.Append("====================================================\r\n");
            builder.Append(domain.AppDomainManagerAssembly + "\r\n");
            builder.Append(domain.ApplicationBase + "\r\n");

            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Config, CSecondNodeKey.LastAppUnhandledException,
                e.ExceptionObject?.ToString());


            if (e.ExceptionObject is IOException || e.ExceptionObject is OutOfMemoryException)
            {
                var exception = e.ExceptionObject as Exception;
                builder.Append("Exception:" + exception.Message + "\r\n");
                builder.Append("StackTrace:" + exception.StackTrace + "\r\n");
                Trace.TraceError(builder.ToString());
                return;
            }

            var typeInithEx = e.ExceptionObject as TypeInitializationException;
            if (typeInithEx != null)
            {
                builder.Append("This is a TypeInitializationException.\r\n");
                builder.Append("Exception:" + typeInithEx.Message + "\r\n");
                builder.Append("StackTrace:" + typeInithEx.StackTrace + "\r\n");
                if (typeInithEx.InnerException != null)
                {
                    builder.Append("TypeInitializationException.InnerException.\r\n");
                    builder.Append("Exception:" + typeInithEx.InnerException.Message + "\r\n");
                    builder.Append("StackTrace:" + typeInithEx.InnerException.StackTrace + "\r\n");
                }
                Trace.TraceError(builder.ToString());
                return;
            }
            if (e.ExceptionObject is Exception)
            {
                var exception = e.ExceptionObject as Exception;
                builder.Append("Exception:" + exception.Message + "\r\n");
                builder.Append("StackTrace:" + exception.StackTrace + "\r\n");
                if (exception.InnerException != null)
                {
                    builder.Append("Exception.InnerException.\r\n");
                    builder.Append("Exception:" + exception.InnerException.Message + "\r\n");
                    builder.Append("StackTrace:" + exception.InnerException.StackTrace + "\r\n");
                }
                Trace.TraceError(builder.ToString());
            }
        }

        private bool ProcessHasBeenlaunched()
        {
            try

            {
                var ps = Process.GetProcesses(); //获取所有进程
                var AppProcessName = Process.GetCurrentProcess().ProcessName;
                var query = ps.Where(p => p.ProcessName == AppProcessName); //根据进程名称查找进程
                var processes = query as List<Process> ?? query.ToList();
                if (processes != null && processes.Count() > 1)
                {
                    Trace.TraceWarning("Program Has started.");
                    var proce = processes.FirstOrDefault(p => p.Id != Process.GetCurrentProcess().Id);
                    if (proce != null)
                    {
                        Win32API.HandleRunningInstanceForeground(proce);
                    }
                    return true;
                }
                return false;
            }

            catch (Exception e)
            {
                Trace.TraceError("GetDeviceItem Processes Exception, message:" + e.Message);
                return false;
            }
        }

        private void Init()
        {
            var appPath = ApplicationTool.GetAPPDATAPath();
            Trace.TraceInformation("=====================PhoneTrans Startup(" +
                    (Environment.Is64BitProcess ? "x64" : "x86") + ")====================");
            Trace.TraceInformation(appPath);

            WriteSystemLog();
            GoogleSubmitManager.AnalysisStartupArguments();

                SoftwareInfo.ProductDetailName = ResourcesContorler.ResourceManager.GetResourceValue("Product_Detail_Name");
                if (!string.IsNullOrEmpty(GoogleSubmitManager.trackSource))
                    SoftwareInfo.ProductDetailName = GoogleSubmitManager.trackSource;

            SoftwareInfo.VersionGANumber = ResourcesContorler.ResourceManager.GetResourceValue("Product_Version_GA");
            SoftwareInfo.VersionNumber = ResourcesContorler.ResourceManager.GetResourceValue("Product_Version");
            SoftwareInfo.ReleaseDate = releaseDate = ResourcesContorler.ResourceManager.GetResourceValue("Product_ReleaseDate");
            versionText = SoftwareInfo.VersionNumber;
            LanguageSwitchTool.Instance.SetLanguage(GetLanguageByTrack());

            //AppStart tracking.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppState, EventAction.AppStart, "Successfully");

            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                CommonLogUtil.AppStart(SoftwareInfo.ProductDetailName, SoftwareInfo.VersionGANumber, releaseDate);
                CopyDll();
                AutoFacDbManager.DbServiceRegister();
                AutoMapperManager.Instance.Config();
            });


        }

        /// <summary>
        ///     Get language by pre step,Update use.
        /// </summary>
        private string GetLanguageByTrack()
        {
            var isUpdate = ConfigTool.Instance.GetValueOfSecondNode<bool>(CRootKey.Language,
                CSecondNodeKey.IsUpdate);
            var lang = "en-US";

            if (isUpdate)
            {
                if (GoogleSubmitManager.trackSource.Contains("ar"))
                    lang = "ar-AR";
                else if (GoogleSubmitManager.trackSource.Contains("de"))
                    lang = "de-DE";
                else if (GoogleSubmitManager.trackSource.Contains("es"))
                    lang = "es-MX";
                else if (GoogleSubmitManager.trackSource.Contains("fr"))
                    lang = "fr-FR";
                else if (GoogleSubmitManager.trackSource.Contains("jp"))
                    lang = "ja-JP";
                ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Language, CSecondNodeKey.IsUpdate,
                    false);
            }
            else
            {
                lang = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.Language,
                    CSecondNodeKey.CurLanguage);
            }

            return lang;
        }

        /// <summary>
        /// Logs the recent errors of the Windows application log.
        /// </summary>
        private void WriteSystemLog()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                var builder = new StringBuilder();

                //Windows Log
                var eventLog = new EventLog("Application");
                var entries = eventLog.Entries;
                builder.AppendLine();
                for (var i = entries.Count - 1; i >= 0; i--)
                {
                    if (entries[i].TimeWritten.AddHours(10) < DateTime.Now) break;
                    if (entries[i].EntryType == EventLogEntryType.Error)
                    {
                        builder.AppendLine("System log: " + entries[i].Message);
                    }
                }

                eventLog.Dispose();
                if (builder.Length > Environment.NewLine.Length)
                    Trace.TraceWarning(builder.ToString());
            }, "WriteSystemLogThread");
        }

        protected override Window CreateShell()
        {
            return Container.Resolve<MainWindow>();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            new IOCRegister().Register(containerRegistry);
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            return new DirectoryModuleCatalog() { ModulePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules") };
        }

        protected override void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.Register<MainWindow, MainWindowViewModel>();
            base.ConfigureViewModelLocator();
        }


        /// <summary>
        ///     Copy x86 or x64 dll located at x64/x86 floder to exe path.
        ///     Log the DLL copy failure, but do not prompt the user.
        /// </summary>
        private void CopyDll()
        {
            var basePath = AppDomain.CurrentDomain.BaseDirectory;
            var x64Path = Path.Combine(basePath, Environment.Is64BitProcess ? "x64" : "x86");
            if (System.IO.Directory.Exists(x64Path))
            {
                var x64Files = System.IO.Directory.GetFiles(x64Path);
                if (x64Files != null)
                {
                    var file = "";
                    foreach (var dll in x64Files)
                    {
                        try
                        {
                            file = Path.GetFileName(dll);
                            System.IO.File.Copy(dll, Path.Combine(basePath, file), true);
                        }
                        catch (Exception e)
                        {
                            Trace.TraceError("CopyDll failed:" + e.Message);
                            Trace.TraceInformation("CopyDll failed:DllName:" + file);
                        }
                    }
                }
                ApplicationTool.IsCopyDllFinished = true;
            }
            else
            {
                Trace.TraceInformation("Copy dll failed, not exists: " + x64Path);
            }

        }
    }
}

namespace PhoneTrans.Shell.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if ((resourceMan == null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PhoneTrans.Shell.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
	}
}
