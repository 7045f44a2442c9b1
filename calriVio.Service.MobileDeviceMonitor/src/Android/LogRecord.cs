/*
 * Base class giving subclasses three Trace helpers that prefix each message with the runtime type
 * name, so a warning from DeviceConnection reads "DeviceConnection->connecting device's number is
 * empty".
 */
using System.Diagnostics;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android
{
    public class LogRecord
    {
        /// <summary>
        /// 写警告
        /// </summary>
        /// <param name="msg"></param>
        internal void WriteWarning(string msg)
        {
            // GetType returns the derived type, so the prefix never reads LogRecord for a
            // subclass.
            Trace.TraceWarning($"{this.GetType().Name}->{msg}");
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="msg"></param>
        internal void WriteError(string msg)
        {
            Trace.TraceError($"{this.GetType().Name}->{msg}");
        }

        /// <summary>
        /// 写一般日志
        /// </summary>
        /// <param name="msg"></param>
        internal void WriteInfomation(string msg)
        {
            Trace.TraceInformation($"{this.GetType().Name}->{msg}");
        }
    }
}
