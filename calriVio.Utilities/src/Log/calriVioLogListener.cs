using calriVio.Utilities.PTApplication;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace calriVio.Utilities.Log
{
    /// <summary>
    /// Writes the program's trace output, one line per message with its time and level, to a
    /// log file of the day in the ErrorLog folder (the folder a feedback report sends along).
    /// </summary>
    public class calriVioLogListener : TraceListener
    {
        private readonly object _lock = new object();
        private readonly string _logFolder;
        private StreamWriter _writer;
        private string _writerPath;

        public calriVioLogListener()
        {
            _logFolder = ApplicationTool.GetErrorLogPath();
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            WriteLine(string.Format("[{0}] {1}", eventType, message));
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            TraceEvent(eventCache, source, eventType, id, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public override void Write(string message)
        {
            Append(message, false);
        }

        public override void WriteLine(string message)
        {
            Append(message, true);
        }

        public override void Flush()
        {
            lock (_lock)
            {
                _writer?.Flush();
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (_lock)
            {
                _writer?.Dispose();
                _writer = null;
            }
            base.Dispose(disposing);
        }

        private void Append(string message, bool isLine)
        {
            lock (_lock)
            {
                try
                {
                    var now = DateTime.Now;
                    var path = Path.Combine(_logFolder, now.ToString("yyyyMMdd") + ".log");
                    if (_writer == null || _writerPath != path)
                    {
                        _writer?.Dispose();
                        Directory.CreateDirectory(_logFolder);
                        _writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
                        _writerPath = path;
                    }
                    _writer.Write(now.ToString("HH:mm:ss.fff") + " " + message);
                    if (isLine)
                    {
                        _writer.WriteLine();
                    }
                    if (Trace.AutoFlush)
                    {
                        _writer.Flush();
                    }
                }
                catch (IOException)
                {
                    // A log line that cannot be written is dropped; tracing must not fail the caller.
                }
            }
        }
    }
}
