/*
 * Wraps the FFmpeg executable to probe media files, grab single frames and encode or convert them.
 * GetMediaInfo runs FFmpeg with only an input, parses the text it prints to standard error with
 * regular expressions, and fills the MediaFile. The encode and GIF methods build an argument
 * string, store the job in the shared tempEncodedVideo and tempMediaFile fields, and start FFmpeg
 * in the background through RunProcessAsync. While it runs, proc_ErrorDataReceived turns progress
 * lines into OnEncodeProgress events, and proc_Exited sets Success and raises OnEncodeFinished.
 * Thumbnail and probe calls instead block through RunProcess. The shared fields and convertProcess
 * hold one job at a time, and starting another replaces them.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Utilities.Converts;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    /// <summary>
    /// Holds one background job's state at a time. FFmpegPath must be set before any call, because
    /// every process this class starts, whether blocking or in the background, is launched from
    /// that path.
    /// </summary>
    public class ConvertEncoder
    {
        #region Property
        /// <summary>
        /// 获取或设置ffmpeg.exe文件所在路径。
        /// </summary>
        public string FFmpegPath { get; set; }

        /// <summary>
        /// ffmpeg.exe参数
        /// </summary>
        private string Params { get; set; }

        #endregion

        #region Event

        /// <summary>
        /// Raised from the process's asynchronous stderr reader, so handlers run on a background
        /// thread rather than on the thread that started the encode.
        /// </summary>
        public event EncodeProgressEventHandler OnEncodeProgress;

        /// <summary>
        /// Raised once when a background encode or GIF process exits or fails to start. It carries
        /// tempEncodedVideo with Success and the collected log.
        /// </summary>
        public event EncodeFinishedEventHandler OnEncodeFinished;

        public event EncodeFinishedEventHandler DelectSourceFile;

        /// <summary>
        /// Checks for subscribers first, because invoking an event with no handlers throws a
        /// NullReferenceException.
        /// </summary>
        protected virtual void DoEncodeProgress(EncodeProgressEventArgs e)
        {
            if (OnEncodeProgress != null)
                OnEncodeProgress(this, e);
        }

        /// <summary>
        /// Protected virtual, so a subclass can act on the finished job before or instead of the
        /// subscribers.
        /// </summary>
        protected virtual void DoEncodeFinished(EncodeFinishedEventArgs e)
        {
            if (OnEncodeFinished != null)
                OnEncodeFinished(this, e);
        }
        #endregion

        #region EncodeAsync

        /// <summary>
        /// 异步视频编码。
        /// 异步处理时，转换进度，开始结束信息通过事件EncodeProgress，EncodeFinished来通知调用者。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encodingCommand">ffmpeg视频编码命令</param>
        /// <param name="outputFile"></param>
        /// <param name="threadCount">启用线程数</param>
        /// <param name="thumbnailSize">缩略图图片大小，为空字符时则为默认大小</param>
        public void EncodeVideoAsync(MediaFile input, string encodingCommand, string outputFile, int threadCount, string thumbnailSize)
        {
            // This overload always captures a thumbnail before encoding. Use the overload with
            // GetImage to skip it.
            CommonEncodeVideoMethod(input, encodingCommand, outputFile, threadCount, thumbnailSize, true);
        }

        public void EncodeVideoAsync(MediaFile input, string encodingCommand, string outputFile, int threadCount, string thumbnailSize,bool GetImage)
        {
            CommonEncodeVideoMethod(input, encodingCommand, outputFile, threadCount, thumbnailSize, GetImage);
        }

        /// <summary>
        /// 异步视频编码
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encodingCommand"></param>
        /// <param name="outputFile"></param>
        /// <param name="threadCount"></param>
        /// <param name="thumbnailSize"></param>
        /// <param name="IsReadImage">是否需要获取缩略图</param>
        private void CommonEncodeVideoMethod(MediaFile input, string encodingCommand, string outputFile, int threadCount, string ThumbnailSize, bool IsReadImage)
        {
            // Probing fills Duration and TotalFrames, which the progress handler uses for
            // TotalDateTime, TotalFrames and Percentage.
            if (!input.InfoGathered)
                GetMediaInfo(input);

            // A fresh result object replaces the previous job's. The background callbacks read
            // this field, so it must exist before RunProcessAsync starts the process.
            tempEncodedVideo = new EncodedMedia();
            tempEncodedVideo.SourceMediaPath = input.Path;
            tempEncodedVideo.MediaType = input.MediaType;
            tempEncodedVideo.EncodedMediaPath = outputFile;
            tempEncodedVideo.Id = input.ID;

            // The thumbnail is taken synchronously, so this call blocks until FFmpeg has written
            // the frame. GetThumbnailFile stores the path in tempEncodedVideo, which is why that
            // object is created first.
            if (IsReadImage)
                GetThumbnailFile(input, outputFile, ThumbnailSize);

            // Kept for the progress handler, which reads TotalFrames from it.
            tempMediaFile = input;
            tempTotalSeconds = Convert.ToInt64(input.Duration.TotalSeconds);

            // threadCount doubles as a mode switch. With 0 no -threads option is passed and only
            // the start of the input is encoded. With 1 -threads is omitted. Any other value,
            // including a negative one, is passed to -threads.
            if (threadCount == 0)
            {
                //修改转换视频为MP4文件地址，长度修改为2s，方便预览该视频内容。

                Params = string.Format(@"-ss 0 -t 2 -i ""{0}"" {1} ""{2}""", input.Path, encodingCommand, outputFile);
                tempTotalSeconds = Math.Min(tempTotalSeconds, 2);
            }
            else if (threadCount == 1)
            {
                Params = string.Format(@"-i ""{0}"" {1} ""{2}""", input.Path, encodingCommand, outputFile);
            }
            else
            {
                // Example: threadCount 4, input a.mov, command "-vcodec libx264" and output b.mp4
                // give: -i "a.mov" -threads 4 -vcodec libx264 "b.mp4".
                Params = string.Format("-i \"{0}\" -threads {1} {2} \"{3}\"", input.Path, threadCount.ToString(), encodingCommand, outputFile);
            }

            // Returns as soon as FFmpeg has started. Completion is reported only through
            // OnEncodeFinished.
            RunProcessAsync(Params);
        }

        /// <summary>
        /// 读取缩略图
        /// </summary>
        /// <param name="input"></param>
        /// <param name="outputFile"></param>
        public void GetThumbnailFile(MediaFile input, string outputFile,string ThumbnailSize)
        {
            #region 获取视频文件缩略图

            //需要获取缩略图的时候，保存缩略图到临时目录
            string tempFilePath = Path.GetDirectoryName(outputFile);
            //修改缩略图存储位置为固定目录放置
            tempFilePath = Path.Combine(tempFilePath, "Thumbnail Folder");
            // The folder is created on demand next to the output, so FFmpeg always has a directory
            // to write the image into.
            if (!Directory.Exists(tempFilePath))
            {
                Directory.CreateDirectory(tempFilePath);
            }

            // Example: input C:\v\clip.mov and output D:\out\clip.mp4 give D:\out\Thumbnail
            // Folder\clip.jpg.
            tempFilePath = Path.Combine(tempFilePath, Path.GetFileNameWithoutExtension(input.Path) + ".jpg");

            //生成10s缩略图为目的空间
            if (GetVideoThumbnail(input, tempFilePath,ThumbnailSize))
            {
                // Set only when FFmpeg actually produced the image, so on failure ThumbnailPath
                // keeps its empty default. It writes into the current job's result, so
                // tempEncodedVideo must already exist.
                tempEncodedVideo.ThumbnailPath = tempFilePath;
            }
            #endregion
        }


        /// <summary>
        /// Shared with the background callbacks: proc_Exited and proc_ErrorDataReceived read and
        /// write the job held here.
        /// </summary>
        private EncodedMedia tempEncodedVideo;
        /// <summary>
        /// Set by CommonEncodeVideoMethod and cleared by ConvertVideoToGif. The progress handler
        /// reads it for the frame count.
        /// </summary>
        private MediaFile tempMediaFile;
        /// <summary>
        /// Length in whole seconds of the range the current background job produces.
        /// </summary>
        private long tempTotalSeconds;
        #endregion


        #region Encode Media Thumbnail

        /// <summary>
        /// Runs an encode synchronously and returns the result directly instead of raising events.
        /// It leaves tempEncodedVideo and tempMediaFile untouched.
        /// </summary>
        public EncodedMedia EncodeMediaThumbnail(MediaFile input, string encodingCommand, string outputFile, bool getVideoThumbnail)
        {
            var encodedMedia = new EncodedMedia();

            Params = string.Format(@"-i ""{0}"" {1} ""{2}""", input.Path, encodingCommand, outputFile);

            // Blocks until FFmpeg exits. The returned text is its standard error, where FFmpeg
            // prints its log.
            var processOutput = RunProcess(Params);

            encodedMedia.SourceMediaPath = input.Path;
            // Here the log is the whole stderr text at once, while background jobs build theirs
            // line by line.
            encodedMedia.EncodingLog = processOutput;
            encodedMedia.EncodedMediaPath = outputFile;

            // Success is judged only by the output file existing afterwards. The exit code is not
            // read on this path, unlike in proc_Exited.
            if (File.Exists(outputFile))
            {
                encodedMedia.Success = true;
            }
            else
            {
                encodedMedia.Success = false;
            }

            if (encodedMedia.Success)
            {
                // The third argument selects the MediaFile overload, which always grabs the frame
                // at 00:00:10.
                if (getVideoThumbnail == true)
                {
                    // Example: output D:\out\a.png gives D:\out\a.png_thumb.jpg.
                    string thumbnailPath = outputFile + "_thumb.jpg";

                    //生成10s缩略图为目的空间
                    if (GetVideoThumbnail(input, thumbnailPath,""))
                    {
                    encodedMedia.ThumbnailPath = thumbnailPath;
                }
            }
            }

            return encodedMedia;
        }
        #endregion


        #region Encode Gif

        /// <summary>
        /// 将视频转换为gif格式图片。
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="outputFile"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void ConvertVideoToGif(string sourceFile, string outputFile, int startTime, int endTime)
        {
            // Resets the shared job so that proc_Exited reports this GIF as the finished result.
            tempEncodedVideo = new EncodedMedia();
            tempEncodedVideo.SourceMediaPath = sourceFile;
            tempEncodedVideo.EncodedMediaPath = outputFile;
            tempMediaFile = null;
            tempTotalSeconds = endTime - startTime;

            //针对ios设备wallpaper的尺寸
            Params = string.Format("-ss {0} -t {1} -i \"{2}\" -s 480x620 -f gif \"{3}\"", startTime, endTime - startTime, sourceFile, outputFile);

            // Runs in the background like an encode, so completion arrives through
            // OnEncodeFinished. For startTime 5 and endTime 8 the arguments begin: -ss 5 -t 3 -i
            // "source" -s 480x620 -f gif.
            RunProcessAsync(Params);
        }
        #endregion


        #region Thumbnail
        /// <summary>
        /// 获取指定视频的缩略图。
        /// </summary>
        /// <param name="videoPath">视频文件地址。</param>
        /// <param name="saveThumbnailTo">输出缩略图地址。</param>
        /// <returns>如果成功获取到缩略图则返回true; 否则返回false。</returns>
        public bool GetVideoThumbnail(string videoPath, string saveThumbnailTo)
        {
            // Placing -ss before -i makes FFmpeg seek the input before decoding. -y overwrites an
            // existing image without prompting.
            string time = "00:00:10";
            string param = string.Format(@"-ss {0} -i ""{1}"" -f image2 -y ""{2}""", time, videoPath, saveThumbnailTo);
            RunProcess(param);
            // RunProcess's output is ignored. Success means only that the image file exists
            // afterwards.
            if (File.Exists(saveThumbnailTo))
                return true;
            return false;
        }

        /// <summary>
        /// 获取指定视频的画面
        /// </summary>
        /// <param name="videoPath">01-指定视频路径</param>
        /// <param name="saveThumbnailTo">02-保存画面路径</param>
        /// <param name="secs">03-指定秒数</param>
        /// <returns></returns>
        public bool GetVideoThumbnail(string videoPath, string saveThumbnailTo,string secs)
        {
            // secs goes straight into -ss, so it accepts either plain seconds such as 12 or a time
            // such as 00:00:12.
            string param = string.Format(@"-ss {0} -i ""{1}"" -f image2 -y ""{2}""", secs, videoPath, saveThumbnailTo);
            RunProcess(param);
            if (File.Exists(saveThumbnailTo))
                return true;
            return false;
        }

        /// <summary>
        /// 获取方体图片的图片画面
        /// </summary>
        /// <returns></returns>
        public string GetVideoImage(string readPath,string saveThumbnailTo)
        {
            // Takes the frame at time zero, so it also works for inputs with a single frame, such
            // as still images.
            string time = "00:00:00";
            string param = string.Format(@"-ss {0} -i ""{1}"" -f image2 -y ""{2}""", time, readPath, saveThumbnailTo);
            RunProcess(param);
            // Returns the path on success and null otherwise, unlike the bool-returning thumbnail
            // methods.
            if (File.Exists(saveThumbnailTo))
                return saveThumbnailTo;
            return null;
        }

        /// <summary>
        /// 生成指定文件的缩略图
        /// </summary>
        /// <param name="input">转换文件的信息实体</param>
        /// <param name="saveThumbnailTo">保存路径</param>
        /// <param name="ThumbnailSize">剪切缩略图比例</param>
        /// <returns>当前缩略图操作是否成功</returns>
        public bool GetVideoThumbnail(MediaFile input, string saveThumbnailTo,string ThumbnailSize)
        {
            // Fills the input's media info as a side effect if it was not gathered yet.
            if (!input.InfoGathered)
                GetMediaInfo(input);

            // The capture time is fixed at ten seconds, regardless of the input's Duration.
            string time = "00:00:10";
            string param = "";

            if (string.IsNullOrEmpty(ThumbnailSize))
                param = string.Format(@"-ss {0} -i ""{1}"" -f image2 -y ""{2}""", time, input.Path, saveThumbnailTo);
            else
                param = string.Format(@"-ss {0} -i ""{1}"" -s {3} -f image2 -y ""{2}""", time, input.Path, saveThumbnailTo, ThumbnailSize);
            RunProcess(param);

            if (File.Exists(saveThumbnailTo))
                return true;
            return false;
        }




        #endregion


        #region Private Methods

        /// <summary>
        /// 为防止进度错误事件一直触发造成转换过程中消息阻塞的问题，
        /// 设定一个计数器，连续进度错误事件超出一定次数后终止转换。
        /// </summary>
        private int PROGRESS_ERROR_LIMIT = 100;

        /// <summary>
        /// Counts consecutive null lines from the error stream. Every progress line and every
        /// proc_Exited reset it to zero. Because it is a field, it carries over between jobs on the
        /// same instance.
        /// </summary>
        private int iProgressErrorCount = 0;

        /// <summary>
        /// Starts FFmpeg without waiting. Only stderr is redirected and read asynchronously line by
        /// line, because FFmpeg writes its log and progress there. An exception on start is traced
        /// and reported through OnEncodeFinished with Success false.
        /// </summary>
        private void RunProcessAsync(string Parameters)
        {
            System.Diagnostics.Trace.TraceInformation("RunProcessAsync method enter");

            if (convertProcess != null)
            {
                convertProcess.Exited -= new EventHandler(proc_Exited);
                convertProcess.ErrorDataReceived -= new DataReceivedEventHandler(proc_ErrorDataReceived);
            }

            //Kill FFmpeg process
            try
            {
                // Kills every process returned for the name taken from FFMPEGTool's _ffmpegPath,
                // so matching FFmpeg processes from earlier jobs stop before the new one starts.
                // Any error while doing so is ignored.
                string executableName = new FFMPEGTool()._ffmpegPath;
               var AllPs =Process.GetProcessesByName(executableName);
               if (AllPs != null)
               AllPs.ToList().ForEach(p =>
               {
                   p.Kill();
               }
                   );
            }
            catch
            {
                
            }

            //Kill Over

            try
            {
                // The argument string is passed as is, so the callers are responsible for quoting
                // paths inside it.
                ProcessStartInfo psi = new ProcessStartInfo(FFmpegPath, Parameters);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = false;
                psi.RedirectStandardError = true;

                convertProcess = new Process();
                convertProcess.StartInfo = psi;
                // Without this, Exited never fires, proc_Exited never runs and OnEncodeFinished is
                // never raised.
                convertProcess.EnableRaisingEvents = true;
                //ERROR IS PROGRESS? WTF?!?111one!!
                convertProcess.ErrorDataReceived += new DataReceivedEventHandler(proc_ErrorDataReceived);
                convertProcess.Exited += new EventHandler(proc_Exited);
                convertProcess.Start();
                // Must follow Start. It begins the asynchronous reads that call
                // proc_ErrorDataReceived once per line.
                convertProcess.BeginErrorReadLine();

                System.Diagnostics.Trace.TraceInformation("RunProcessAsync method out");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("Start ffmpeg exception:" + ex.Message);
                tempEncodedVideo.Success = false;
                EncodeFinishedEventArgs e1 = new EncodeFinishedEventArgs();
                e1.EncodedMediaInfo = tempEncodedVideo;
                DoEncodeFinished(e1);
            }
        }

        /// <summary>
        /// The most recent background process, kept so that CancelConvertProcess can stop it.
        /// </summary>
        private Process convertProcess;

        private void proc_Exited(object sender, EventArgs e)
        {
            System.Diagnostics.Trace.TraceInformation("proc_Exited method enter");

            //exe转码完成
            Process proc = (Process)sender;
            // The process has exited when this handler runs, so ExitCode is available here.
            int exitCode = proc.ExitCode;

            // Example: exit code 0 with the output file present gives Success true. A non-zero
            // code or a missing file gives false.
            bool bNeedEncode = File.Exists(tempEncodedVideo.EncodedMediaPath);

            // validiate if encoding was successful
            tempEncodedVideo.Success = (exitCode.Equals(0) && (bNeedEncode));


            System.Diagnostics.Trace.TraceInformation(string.Format(
                "Encoded Media Path: {0}, file exsit is {1}, proc exist code is {2}.",
                tempEncodedVideo.EncodedMediaPath,
                bNeedEncode,
                exitCode
                ));

            //Event
            EncodeFinishedEventArgs e1 = new EncodeFinishedEventArgs();

            e1.EncodedMediaInfo = tempEncodedVideo;

            // Subscribers run on the thread that delivered Exited, not on the caller's thread.
            DoEncodeFinished(e1);

            // Resets the null-line counter so the next job starts from zero.
            iProgressErrorCount = 0;
            // Releases the process resources only after subscribers have read the result.
            proc.Close();

            System.Diagnostics.Trace.TraceInformation("proc_Exited method out");
        }

        /// <summary>
        /// Handles each stderr line in three ways. It appends the line to the job's log, turns
        /// lines starting with frame or size into a progress event, and counts null lines so a
        /// stalled conversion can be killed. Every exception is caught and traced, so a malformed
        /// line never escapes into the reader thread.
        /// </summary>
        private void proc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    // Every line is appended, progress or not. The stall check below searches this
                    // accumulated log.
                    tempEncodedVideo.EncodingLog += (e.Data + Environment.NewLine);

                    // Other lines, such as stream details, only go to the log.
                    if (e.Data.StartsWith("frame") || e.Data.StartsWith("size"))
                    {
                        // A real progress line shows FFmpeg is still producing output, so the
                        // null-line count starts over.
                        iProgressErrorCount = 0;

                        EncodeProgressEventArgs e1 = new EncodeProgressEventArgs();
                        e1.RawOutputLine = e.Data;
                        e1.MediaName = Path.GetFileName(tempEncodedVideo.SourceMediaPath);
                        e1.TotalFrames = tempMediaFile != null ? tempMediaFile.TotalFrames : 0;

                        // Example: "frame= 120 fps= 30 q=28.0 size= 512kB time=00:00:04.00" splits
                        // on spaces and "=" into frame, 120, fps, 30, and so on. So split[1] is
                        // the frame count and split[3] the fps. A line with fewer than four tokens
                        // throws here and is caught below.
                        string[] split = e.Data.Split(new[] { " ", "=" }, StringSplitOptions.RemoveEmptyEntries);
                        //解决Frames超过int值的问题
                        long outFrame = 0;
                        // For a line starting with size, split[1] is a size such as 512kB.
                        // TryParse fails on it and CurrentFrame stays 0.
                        long.TryParse(split[1], out outFrame);
                        e1.CurrentFrame = outFrame;

                        TimeSpan currTime = new TimeSpan();



                        // Returns whole seconds, and also hands back the exact position through
                        // currTime for the stall check.
                        e1.CurrDateTime = this.ExtractCurrDateTime(e.Data.ToString(), out currTime);

                        // A reported time of 100 ms or less that already appears more than 20
                        // times in the log counts as a stall. The counter then jumps to the limit,
                        // so the process is killed below. Example: while time stays 00:00:00.00,
                        // currTime is zero and its text 00:00:00 matches every such entry, so the
                        // 21st match triggers it.
                        if (currTime.TotalMilliseconds <= 100)
                        {
                            var currTimestr = currTime.ToString();

                            Regex expr = new Regex(
                                  "[T|t]ime=" + currTimestr,
                                  RegexOptions.Compiled);

                            if (expr.Matches(tempEncodedVideo.EncodingLog).Count > 20)
                            {
                                iProgressErrorCount = PROGRESS_ERROR_LIMIT;
                            }
                        }


                        // The length of the produced range in whole seconds.
                        e1.TotalDateTime = tempTotalSeconds;
                        //解决FPS超过short值的问题
                        short fpsSH = 0;
                        // TryParse leaves 0 when the token is not a number.
                        short.TryParse(split[3], out fpsSH);

                        e1.FPS = fpsSH;

                        double currDouble = e1.CurrDateTime;
                        double totoalDouble = e1.TotalDateTime;
                        // Example: 30 s done of 120 s gives Math.Round(0.25, 2) * 100 = 25.
                        short percentageCount = (short)(Math.Round(currDouble / totoalDouble, 2) * 100);
                        e1.Percentage = percentageCount;

                        DoEncodeProgress(e1);
                    }
                }
                else
                {
                    // Null lines are counted here. The stream also delivers one null line when it
                    // closes.
                    iProgressErrorCount++;
                }

                // At the limit the handler unsubscribes itself and kills the process. Exited still
                // fires, so proc_Exited reports the job.
                if (iProgressErrorCount >= PROGRESS_ERROR_LIMIT)
                {
                    System.Diagnostics.Trace.TraceInformation("This file conversion error limit is reached");
                    //如果输出内容频繁为null，应该就是出现了错误，转换应该已经中止（未知情况），
                    //停止继续接收消息，防止出现无响应的现象。
                    var proc = (Process)sender;
                    proc.ErrorDataReceived -= new DataReceivedEventHandler(proc_ErrorDataReceived);
                    try
                    {
                        // Kill throws if the process has already exited. That exception is
                        // ignored.
                        proc.Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("Error Data Received:" + ex.Message);
            }
        }

        /// <summary>
        /// Starts FFmpeg and blocks until it exits. Returns everything FFmpeg wrote to standard
        /// error, or an empty string if starting or reading fails.
        /// </summary>
        private string RunProcess(string Parameters)
        {
            ProcessStartInfo psi = new ProcessStartInfo(FFmpegPath, Parameters);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            
            string tempOutputString = null;

            try
            {
                Process proc = Process.Start(psi);
                // Reading stderr to the end before WaitForExit keeps FFmpeg from stalling on a
                // full stderr pipe while this thread waits for it.
                tempOutputString = proc.StandardError.ReadToEnd();
                proc.WaitForExit();
                proc.Close();
            }
            catch (Exception)
            {
                // A missing executable also lands here. The Extract methods then turn the empty
                // text into zero and empty values.
                tempOutputString = string.Empty;
            }

            return tempOutputString;
        }


        /// <summary>
        /// input当前的时间。
        /// </summary>
        /// <param name="progressStr"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        private long ExtractCurrDateTime(string progressStr, out TimeSpan ts)
        {
            // Stays zero when the line has no time= value or the value does not split into four
            // parts.
            ts = new TimeSpan(0);

            // Example: time=00:01:05.20 yields four parts. The last part is read as hundredths,
            // giving 1 min 5.2 s, so 65 is returned.
            Regex expr = new Regex("[T|t]ime=.((\\d|:|\\.)*)", RegexOptions.Compiled);

            Match m = expr.Match(progressStr);
            if (m.Success)
            {
                string[] sArrDuration = m.Groups[1].Value.Split(':', '.');
                //add check sArrDuration.Lenght = 4
                if (sArrDuration.Length == 4)
                {
                    ts = new TimeSpan(0,
                        Convert.ToInt16(sArrDuration[0]),
                        Convert.ToInt16(sArrDuration[1]),
                        Convert.ToInt16(sArrDuration[2]),
                        Convert.ToInt16(sArrDuration[3]) * 10);
                }
            }

            // Convert.ToInt64 rounds to the nearest whole second instead of truncating, so 65.6 s
            // gives 66.
            return Convert.ToInt64(ts.TotalSeconds);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 获取媒体信息。
        /// </summary>
        /// <param name="input"></param>
        public void GetMediaInfo(MediaFile input)
        {
            // Given only an input, FFmpeg prints the stream details to stderr and exits.
            // RunProcess therefore returns the text that every Extract method below parses.
            string Params = string.Format("-i \"{0}\"", input.Path);
            string output = RunProcess(Params);
            string codecName = "";

            // The raw text is kept on the MediaFile. The calls below read either this text or the
            // Audio and Video lines taken out of it.
            input.RawInfo = output;

            //duration
            input.Duration = ExtractDuration(input.RawInfo);

            //bitrate
            input.BitRate = ExtractBitrate(input.RawInfo);

            //audio format
            input.RawAudioFormat = ExtractRawAudioFormat(input.RawInfo);
            // Codec names are lower-cased and matched by substring, so any name containing "mp",
            // such as mp3, maps to MP.
            codecName = ExtractAudioFormat(input.RawAudioFormat).ToLower();
            if (!string.IsNullOrEmpty(codecName))
            {
                if (codecName.Contains("mp"))
                    input.AudioFormat = MediaFormatEnum.MP;
                else if (codecName.Contains("aac"))
                    input.AudioFormat = MediaFormatEnum.AAC;
                else
                    input.AudioFormat = MediaFormatEnum.Unknown;
            }
            else
                input.MediaType = MediaTypeEnum.Unknown;

            //video format
            input.RawVideoFormat = ExtractRawVideoFormat(input.RawInfo);
            // This name is not lower-cased, so the tests see the codec exactly as FFmpeg prints
            // it.
            codecName = ExtractVideoFormat(input.RawVideoFormat);
            if (!string.IsNullOrEmpty(codecName))
            {
                if (codecName.Contains("h264"))
                    input.VideoFormat = MediaFormatEnum.H264;
                else if (codecName.Contains("mpeg4"))
                    input.VideoFormat = MediaFormatEnum.MPEG4;
                else
                    input.VideoFormat = MediaFormatEnum.Unknown;
            }
            else
                input.VideoFormat = MediaFormatEnum.Unknown;

            // Width and height come from the first NxM pair of 2 to 4 digits anywhere in the
            // output, for example 1920x1080.
            input.Width = ExtractVideoWidth(input.RawInfo);
            input.Height = ExtractVideoHeight(input.RawInfo);
            input.FrameRate = ExtractFrameRate(input.RawVideoFormat);
            // Example: a 12.5 s duration at 30 fps gives 375 frames.
            input.TotalFrames = ExtractTotalFrames(input.Duration, input.FrameRate);

            input.AudioBitRate = ExtractAudioBitRate(input.RawAudioFormat);
            input.VideoBitRate = ExtractVideoBitRate(input.RawVideoFormat);

            
            // A stream with a bitrate or frame rate counts as video unless its codec line mentions
            // png. Otherwise the words "video" or "audio" anywhere in the output decide, checked
            // in that order.
            if ((input.VideoBitRate != 0 || input.FrameRate > 0) && !input.RawVideoFormat.ToLower().Contains("png"))
            {
                    input.MediaType = MediaTypeEnum.Video;
            }
            else if(input.RawInfo.ToLower().Contains("video"))
            {
                input.MediaType = MediaTypeEnum.Video;
            }
            else if(input.RawInfo.ToLower().Contains("audio"))
            {
                input.MediaType = MediaTypeEnum.Audio;
            }
            else
            {
                input.MediaType = MediaTypeEnum.Unknown;
            }
            
            input.SamplingRate = ExtractAudioSamplingRate(input.RawAudioFormat);
            input.SAR = ExtractSAR(input.RawVideoFormat);

            // If the first Video line carries no SAR, every other Video line in the full output is
            // searched for one.
            if (string.IsNullOrEmpty(input.SAR))
            {
                input.SAR = ExtractSAREx(output);
            }

            input.DAR = ExtractDAR(input.RawVideoFormat);

            if (string.IsNullOrEmpty(input.DAR))
            {
                input.DAR = ExtractDAREx(output);
            }

            // The default conversion range is the whole file: start 0 and length equal to the full
            // duration in seconds.
            input.ConvertStart = 0;
            input.ConvertLength = input.Duration.TotalSeconds;

            // Set last, so the encode and thumbnail methods skip probing on later calls.
            input.InfoGathered = true;
        }

        #endregion

        #region Private

        private TimeSpan ExtractDuration(string rawInfo)
        {
            TimeSpan ts = new TimeSpan(0);

            // The dot after "Duration:" consumes one character, normally the space, so the group
            // starts at the time itself.
            Regex expr = new Regex("[D|d]uration:.((\\d|:|\\.)*)", RegexOptions.Compiled);

            Match m = expr.Match(rawInfo);
            if (m.Success)
            {
                // Example: 00:02:03.45 splits into 00, 02, 03 and 45, and the last part is read
                // as hundredths. Any other number of parts leaves zero.
                string[] sArrDuration = m.Groups[1].Value.Split(':', '.');
                if (sArrDuration.Length == 4)
                {
                    ts = new TimeSpan(0,
                        Convert.ToInt16(sArrDuration[0]),
                        Convert.ToInt16(sArrDuration[1]),
                        Convert.ToInt16(sArrDuration[2]),
                        Convert.ToInt16(sArrDuration[3]) * 10);
                }
            }

            return ts;
        }

        /// <summary>
        /// Takes the digits after "bitrate:". Example: "bitrate: 1205 kb/s" gives 1205. Unlike the
        /// per-stream rates, it is not multiplied by 1000.
        /// </summary>
        private double ExtractBitrate(string rawInfo)
        {
            Regex expr = new Regex("[B|b]itrate:.((\\d|:)*)", RegexOptions.Compiled);


            Match m = expr.Match(rawInfo);
            double rate = 0;

            if (m.Success)
            {
                double.TryParse(m.Groups[1].Value, out rate);
            }

            return rate;
        }

        /// <summary>
        /// Takes the rest of the first line containing "Audio:" and strips the prefix. Example:
        /// "Audio: aac, 44100 Hz, stereo" gives "aac, 44100 Hz, stereo". Returns empty when there
        /// is no audio line.
        /// </summary>
        private string ExtractRawAudioFormat(string rawInfo)
        {
            string rawAudioFormat = string.Empty;

            Regex expr = new Regex("[A|a]udio:.*", RegexOptions.Compiled);

            Match m = expr.Match(rawInfo);

            if (m.Success)
            {
                rawAudioFormat = m.Value;
            }

            return rawAudioFormat.Replace("Audio: ", "");
        }

        /// <summary>
        /// The codec is the first comma-separated field. For empty input, Split returns one empty
        /// element, so the result is an empty string.
        /// </summary>
        private string ExtractAudioFormat(string rawAudioFormat)
        {
            string[] audioFormats = rawAudioFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            return audioFormats[0].Replace("Audio: ", "");
        }

        /// <summary>
        /// Works like ExtractRawAudioFormat, but for the first "Video:" line.
        /// </summary>
        private string ExtractRawVideoFormat(string rawInfo)
        {
            string rawVideoFormat = string.Empty;

            Regex expr = new Regex("[V|v]ideo:.*", RegexOptions.Compiled);

            Match m = expr.Match(rawInfo);

            if (m.Success)
            {
                rawVideoFormat = m.Value;
            }

            return rawVideoFormat.Replace("Video: ", "");
        }

        private string ExtractVideoFormat(string rawVideoFormat)
        {
            string[] videoFormats = rawVideoFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            return videoFormats[0].Replace("Video: ", "");
        }

        private int ExtractVideoWidth(string rawInfo)
        {
            int width = 0;

            // Example: "1280x720" gives groups 1280 and 720. Width uses the first group;
            // ExtractVideoHeight uses the second.
            Regex expr = new Regex("(\\d{2,4})x(\\d{2,4})", RegexOptions.Compiled);


            Match m = expr.Match(rawInfo);

            if (m.Success)
            {
                int.TryParse(m.Groups[1].Value, out width);
            }

            return width;
        }

        private int ExtractVideoHeight(string rawInfo)
        {
            int height = 0;

            Regex expr = new Regex("(\\d{2,4})x(\\d{2,4})", RegexOptions.Compiled);


            Match m = expr.Match(rawInfo);

            if (m.Success)
            {
                int.TryParse(m.Groups[2].Value, out height);
            }

            return height;
        }

        /// <summary>
        /// Stops at the first field containing fps or tbr, whichever comes first in the list.
        /// Returns 0 when neither is found or the value does not parse.
        /// </summary>
        private double ExtractFrameRate(string rawVideoFormat)
        {
            string[] arrProps = rawVideoFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            double fps = 0;

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("fps"))
                {
                    double.TryParse(prop.ToLower().Replace("fps", "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fps);

                    break;
                }
                if (prop.ToLower().Contains("tbr"))
                {
                    double.TryParse(prop.ToLower().Replace("tbr", "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fps);

                    break;
                }
            }

            return fps;
        }

        /// <summary>
        /// Example: a "128 kb/s" field returns 128000. Returns 0 when no field has kb/s.
        /// </summary>
        private double ExtractAudioBitRate(string rawAudioFormat)
        {
            string[] arrProps = rawAudioFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            double rate = 0;

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("kb/s"))
                {
                    double.TryParse(prop.ToLower().Replace("kb/s", "").Replace(".", ",").Trim(), out rate);

                    break;
                }
            }

            return rate * 1000;
        }

        private double ExtractVideoBitRate(string rawVideoFormat)
        {
            string[] arrProps = rawVideoFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            double rate = 0;

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("kb/s"))
                {
                    double.TryParse(prop.ToLower().Replace("kb/s", "").Replace(".", ",").Trim(), out rate);

                    break;
                }
            }

            return rate * 1000;
        }

        /// <summary>
        /// Rounded to the nearest whole frame. Example: 10.01 s at 29.97 fps is 299.9997, which
        /// rounds to 300.
        /// </summary>
        private long ExtractTotalFrames(TimeSpan duration, double frameRate)
        {
            return (long)Math.Round((duration.TotalSeconds * frameRate), 0);
        }

        /// <summary>
        /// Example: a "44100 Hz" field returns 44100. Returns 0 when no field contains hz.
        /// </summary>
        private long ExtractAudioSamplingRate(string rawAudioFormat)
        {
            string[] arrProps = rawAudioFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            long samplingRate = 0;

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("hz"))
                {
                    long.TryParse(prop.ToLower().Replace("hz", "").Replace(".", ",").Trim(), out samplingRate);

                    break;
                }
            }

            return samplingRate;
        }

        /// <summary>
        /// Finds the first field mentioning sar, takes the word after the sar token, and rebuilds
        /// it as W:H from a 1–2 digit match. Example: "1280x720 [SAR 1:1 DAR 16:9]" splits into
        /// "1280x720", "[SAR", "1:1", and so on, which yields "1:1".
        /// </summary>
        private string ExtractSAR(string rawVideoFormat)
        {
            string[] arrProps = rawVideoFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            string sar = "";

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("sar"))
                {
                    string[] propcate = prop.Split(new char[] { ' ' });

                    for (int n = 0; n < propcate.Count(); n++)
                    {
                        if (propcate[n].ToLower().Contains("sar"))
                        {
                            sar = propcate[n + 1];

                            Regex expr = new Regex("(\\d{1,2}):(\\d{1,2})", RegexOptions.Compiled);


                            Match m = expr.Match(sar);

                            int intw = 0;
                            int inth = 0;

                            if (m.Success)
                            {
                                int.TryParse(m.Groups[1].Value, out intw);
                                int.TryParse(m.Groups[2].Value, out inth);

                                sar = string.Format("{0}:{1}", intw, inth);
                            }
                            else
                            {
                                sar = string.Empty;
                            }


                            return sar;
                        }
                    }

                    // Only the first field mentioning sar is examined. If no token in it contains
                    // sar, the result stays empty.
                    break;
                }
            }

            return sar;
        }

        /// <summary>
        /// Works like ExtractSAR, but for the DAR token.
        /// </summary>
        private string ExtractDAR(string rawVideoFormat)
        {
            string[] arrProps = rawVideoFormat.Split(new string[] { ", " }, StringSplitOptions.None);

            string dar = "";

            foreach (string prop in arrProps)
            {
                if (prop.ToLower().Contains("dar"))
                {
                    string[] propcate = prop.Split(new char[] { ' ' });

                    for (int n = 0; n < propcate.Count(); n++)
                    {
                        if (propcate[n].ToLower().Contains("dar"))
                        {
                            dar = propcate[n + 1];

                            Regex expr = new Regex("(\\d{1,2}):(\\d{1,2})", RegexOptions.Compiled);

                            Match m = expr.Match(dar);

                            int intw = 0;
                            int inth = 0;

                            if (m.Success)
                            {
                                int.TryParse(m.Groups[1].Value, out intw);
                                int.TryParse(m.Groups[2].Value, out inth);

                                // Rebuilding from the parsed numbers drops surrounding characters,
                                // so "16:9]" becomes "16:9".
                                dar = string.Format("{0}:{1}", intw, inth);
                            }
                            else
                            {
                                dar = string.Empty;
                            }


                            return dar;
                        }
                    }

                    break;
                }
            }

            return dar;
        }

        /// <summary>
        /// Fallback used when the first Video line has no SAR. It scans every Video line in the
        /// full output and parses the first one that mentions sar, or returns empty when none does.
        /// </summary>
        private string ExtractSAREx(string output)
        {
            string vInfo = string.Empty;

            Regex expr = new Regex("[V|v]ideo:.*", RegexOptions.Compiled);

            MatchCollection mts = expr.Matches(output);

            if (mts != null && mts.Count > 0)
            {
                foreach (Match m in mts)
                {
                    if (m.Value.ToLower().Contains("sar"))
                    {
                        vInfo = m.Value;

                        break;
                    }
                }
            }

            return ExtractSAR(vInfo);
        }

        /// <summary>
        /// The same fallback for DAR.
        /// </summary>
        private string ExtractDAREx(string output)
        {
            string vInfo = string.Empty;

            Regex expr = new Regex("[V|v]ideo:.*", RegexOptions.Compiled);


            MatchCollection mts = expr.Matches(output);

            if (mts != null && mts.Count > 0)
            {
                foreach (Match m in mts)
                {
                    if (m.Value.ToLower().Contains("dar"))
                    {
                        vInfo = m.Value;

                        break;
                    }
                }
            }

            return ExtractDAR(vInfo);
        }
        #endregion

        #region 取消转码 CancelConvertProcess

        /// <summary>
        /// Detaches the progress handler first so later stderr lines are not handled, then kills
        /// the process. Exited still fires, so OnEncodeFinished is raised for the cancelled job.
        /// Kill errors, such as the process having already exited, are ignored.
        /// </summary>
        public void CancelConvertProcess()
        {
            if (convertProcess != null)
            {
                convertProcess.ErrorDataReceived -= new DataReceivedEventHandler(proc_ErrorDataReceived);
                try
                {
                    convertProcess.Kill();
                }
                catch (Exception)
                {

                }
            }
        }
        #endregion
    }
}
