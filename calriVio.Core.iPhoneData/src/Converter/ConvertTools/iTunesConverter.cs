/*
 * Runs ffmpeg as a single shared instance and turns a conversion into a blocking call. Convert
 * first runs ffmpeg synchronously on the source and reads the total duration from its report. It
 * then starts the real encode asynchronously and waits on a named auto-reset event. During the
 * encode, stderr lines are parsed for the current time and raised as a percentage through
 * iTunesCvProcessEvent. When the process exits, the completion event fires with a success flag and
 * the event is set, which releases the waiting Convert. Per-file progress state lives in
 * CurrentFileTotalTimes, so only one conversion at a time gives correct percentages.
 */
using System;
using System.Diagnostics;
using calriVio.Utilities.Converts;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;

namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    public class iTunesConverter
    {
        private string ffmpegPath;

        #region single to run

        private static readonly object syncLock = new object();
        /// <summary>
        /// Uses double-checked locking on a volatile field, so the instance, the wait handle and
        /// the ffmpeg path are created only once.
        /// </summary>
        private static volatile iTunesConverter _instence = null;

        private static EventWaitHandle evh;
        private long CurrentFileTotalTimes;
        private iTunesConverter()
        {
        }

        public static iTunesConverter getInstence()
        {
            if (_instence == null)
            {
                lock (syncLock)
                {
                    if (_instence == null)
                    {
                        // The event starts unsignaled and resets automatically. Each Set therefore
                        // releases exactly one waiting Convert.
                        evh = new EventWaitHandle(false, EventResetMode.AutoReset, "ProcessSync");
                        _instence = new iTunesConverter();
                        FFMPEGTool fmpegTool = new FFMPEGTool();
                        _instence.ffmpegPath = fmpegTool._ffmpegPath;
                    }
                }
            }
            return _instence;
        }
        #endregion

        private static string QuotePath(string path)
        {
            // Strips any embedded double quotes and wraps the path in quotes, so spaces survive as
            // one argument. For example, C:\a "b".mp4 becomes "C:\a b.mp4", and null becomes "".
            return "\"" + (path ?? string.Empty).Replace("\"", string.Empty) + "\"";
        }

        private void GetFileTotalTimes(string sourcePath)
        {
            MediaFile mfile = new MediaFile(sourcePath);
            CurrentFileTotalTimes = System.Convert.ToInt64(mfile.Duration.TotalSeconds);
            string param = string.Format("-i {0}", QuotePath(sourcePath));
            // With only -i, ffmpeg reports the media information on stderr. The eleven characters
            // after "Duration: " are cut out. For example, "00:01:30.50" splits into 00, 01, 30
            // and 50 hundredths, giving a TimeSpan of 90.5 seconds, stored as 90.
            string result = SyncExcute(param);
            int durationIndex = string.IsNullOrEmpty(result) ? -1 : result.IndexOf("Duration: ");
            if (durationIndex >= 0 && durationIndex + "Duration: ".Length + "00:00:00.00".Length <= result.Length)
                result = result.Substring(durationIndex + "Duration: ".Length, "00:00:00.00".Length);
            else
                result = string.Empty;

            string[] Duration = result.Split(new char[] { ':', '.' });
            TimeSpan ts = new TimeSpan();
            if (Duration.Length == 4)
            {
                ts = new TimeSpan(0, System.Convert.ToInt16(Duration[0]), System.Convert.ToInt16(Duration[1]), System.Convert.ToInt16(Duration[2]), System.Convert.ToInt16(Duration[3]) * 10);
            }
            // Empty probe output splits into a single part, so the total stays 0. Progress
            // handling then returns early and reports no percentages.
            CurrentFileTotalTimes = (long)ts.TotalSeconds;
        }

        public void Convert(string sourcePath, string targetPath, string parameters)
        {
            if (!File.Exists(ffmpegPath))
            {
                Trace.TraceInformation("ffmpeg.static.ext not exist");
                return;
            }
            // Must run before the encode starts, because the progress handler divides by the total
            // this sets.
            GetFileTotalTimes(sourcePath);
            Trace.TraceInformation("Get lock");
            string arg = "";
            if (!string.IsNullOrEmpty(parameters))
            {
                arg = string.Format("-i {0} {1}  {2}", QuotePath(sourcePath), parameters, QuotePath(targetPath));
            }
            else
            {
                // With no parameters, ffmpeg gets just the input and the quoted output path, so
                // the target extension alone decides the format.
                arg = string.Format("-i {0} {2}", QuotePath(sourcePath), parameters, QuotePath(targetPath));
            }

            AsyncCmdExcute(ffmpegPath, targetPath, arg);
            // Blocks the caller until proc_Exited sets the event, so Convert returns only after
            // the completion event has fired.
            evh.WaitOne();
        }

        public event iTunesConvertProcessEventHandler iTunesCvProcessEvent;
        public delegate void iTunesConvertProcessEventHandler(short process);
        public event iTunesConvertCompleteHandler iTunesConvertCompleteEvent;
        public delegate void iTunesConvertCompleteHandler(bool isConvertSuccess, string targetpath);

        public void AsyncCmdExcute(string exepath, string targetPath, string parameters)
        {
            ProcessStartInfo info = new ProcessStartInfo(ffmpegPath, parameters);
            // The target path travels in the child process's environment, so the Exited handler
            // can read it back from StartInfo.
            info.EnvironmentVariables.Add("targetPath", targetPath);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = false;
            // ffmpeg writes its running status to stderr. Redirecting it with BeginErrorReadLine
            // delivers each line to process_OutputDataReceived.
            info.RedirectStandardError = true;

            Process p = new Process()
            {
                StartInfo = info,
                EnableRaisingEvents = true
            };
            p.ErrorDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
            // The Exited event is raised only because EnableRaisingEvents is set above.
            p.Exited += new EventHandler(proc_Exited);

            p.Start();
            p.BeginErrorReadLine();

            Trace.TraceInformation("RunProcessAsync method out");
        }

        private string SyncExcute(string Parameters)
        {
            ProcessStartInfo info = new ProcessStartInfo(ffmpegPath, Parameters);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;

            string output = null;
            try
            {
                Process p = Process.Start(info);
                // stderr is read to the end before WaitForExit, so a full pipe cannot stall the
                // child. Any failure to start or read returns an empty string.
                output = p.StandardError.ReadToEnd();
                p.WaitForExit();
                p.Close();
            }
            catch (Exception)
            {
                output = string.Empty;
            }

            return output;
        }

        private void proc_Exited(object sender, EventArgs e)
        {
            Process s = (Process)sender;
            string targetPath = s.StartInfo.EnvironmentVariables["targetPath"];
            int procid = s.ExitCode;
            s.WaitForExit();
            s.Close();
            bool isExitWithFileExsit = File.Exists(targetPath);
            // Success requires exit code 0 and the target file existing afterwards. A zero exit
            // with no output file still counts as failure.
            bool ConvertIsSuccessed = procid.Equals(0) && isExitWithFileExsit;
            if (!ConvertIsSuccessed)
            {
                Trace.TraceInformation(string.Format("Encoded Media Path: {0}, file exsit is {1}, proc exist code is {2}.", targetPath, isExitWithFileExsit, procid));
            }

            if (iTunesConvertCompleteEvent != null)
            {
                iTunesConvertCompleteEvent(ConvertIsSuccessed, targetPath);
            }

            // The event is opened by its shared name and set only after the completion event
            // handlers have returned, which releases the thread waiting in Convert.
            using (EventWaitHandle openedHandle = EventWaitHandle.OpenExisting("ProcessSync")) { openedHandle.Set(); }
            Trace.TraceInformation("free block");
            Trace.TraceInformation("proc_Exited method out");
        }

        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (CurrentFileTotalTimes == 0)
                    return;

                if (e.Data != null)
                {
                    if (e.Data.StartsWith("frame") || e.Data.StartsWith("size"))
                    {
                        e.Data.Split(new string[] { " ", "=" }, StringSplitOptions.RemoveEmptyEntries);
                        TimeSpan ts = new TimeSpan();
                        // Elapsed seconds over the total, rounded to two places, times 100. For
                        // example, 45 elapsed of 90 gives 0.50, which becomes 50.
                        short progress = (short)(Math.Round(((decimal)ExtractCurrDateTime(e.Data.ToString(), out ts)) / CurrentFileTotalTimes, 2) * 100);
                        Trace.TraceInformation("Convert process:" + progress.ToString());
                        if (iTunesCvProcessEvent != null)
                        {
                            iTunesCvProcessEvent(progress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Error Data Received:" + ex.Message);
            }
        }

        private long ExtractCurrDateTime(string progressStr, out TimeSpan ts)
        {
            ts = new TimeSpan(0);

            // The dot after "time=" consumes one character before the captured run of digits,
            // colons and dots. For example, "time=00:00:45.00" captures "0:00:45.00". That splits
            // into four parts, 0 h, 0 min and 45 s, and returns 45. A line with no time match
            // returns 0.
            Regex r = new Regex(@"[T|t]ime=.((\d|:|\.)*)", RegexOptions.Compiled);
            Match m = r.Match(progressStr);
            if (m.Success)
            {
                string[] timestrs = m.Groups[1].Value.Split(':', '.');
                if (timestrs.Length == 4)
                {
                    ts = new TimeSpan(0, System.Convert.ToInt16(timestrs[0]), System.Convert.ToInt16(timestrs[1]), System.Convert.ToInt16(timestrs[2]), System.Convert.ToInt16(timestrs[3]) * 10);
                }
            }

            return System.Convert.ToInt64(ts.TotalSeconds);
        }
    }
}
