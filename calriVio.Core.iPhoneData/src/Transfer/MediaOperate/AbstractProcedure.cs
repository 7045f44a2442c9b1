/*
 * Base class for long device operations that run off the caller's thread and report through
 * events. StartProcedure calls the subclass's InitProcedure synchronously. Only if it returns true
 * does DoProcedure run, through an asynchronous delegate call on a thread-pool thread, with
 * ProcedureComplete as the callback. Every event is therefore raised on that worker thread, so UI
 * subscribers must marshal to their dispatcher themselves. Exceptions from DoProcedure become
 * error events instead of escaping the thread, and Dispose ends the device sync session that
 * subclasses open on pod.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using calriVio.Core.iPhoneData.Parsers.iTunesDB;

using calriVio.Core.iPhoneData.Transfer.MediaTrans;

using calriVio.Utilities.PTApplication;

namespace calriVio.Core.iPhoneData.Transfer.MediaOperate
{
    public abstract class AbstractProcedure : IDisposable
    {
        public delegate void ThreadProcedureHanlder();

        public delegate void ProcedureMessageHandler(string messID, params object[] parms);
        public delegate void ProcedureCompeleteHandler(string messID, params object[] parms);
        public delegate void SingleCompeleteHandler(string messID, params object[] parms);
        public delegate void ProcedureErrorHandler(string messID, params object[] parms);

        public delegate void ProductLimitShowHandle(IPod pod, string shareDialogName);

        public delegate void RemoveCollectionHandle(Int64 TrackDBId);

        public delegate void ProcedureDeleteFileHandle(string assetId);

        public AutoResetEvent detailCollectedEvent = new AutoResetEvent(false);
        protected IPod pod;
        private AirSync airsync;
        protected HashSet<MediaType> rebindSet = new HashSet<MediaType>();
        /// <summary>
        /// Subclasses set this, often in InitProcedure, so the worker still runs but skips its
        /// work. Their loops also check it before each step.
        /// </summary>
        protected bool threadBreak = false;
        /// <summary>
        /// Holds the worker thread from the moment DoThreadStart begins; it is null until then.
        /// </summary>
        protected Thread threadHandle;
        public List<Track> DelTracks = new List<Track>();
        protected SoftwareInfo software;

        public int currCount = 0;
        public int totalCount = 0;


        public virtual void StartProcedure()
        {
            // Fetched before InitProcedure so that subclasses can already read it there.
            software = SoftwareInfo.getInstence();
            if (InitProcedure())
            {
                ThreadProcedureHanlder procedureHanlder = DoThreadStart;
                AsyncCallback callback = ProcedureComplete;
                // BeginInvoke runs DoThreadStart on a thread-pool thread and returns at once. The
                // caller is not blocked and learns the outcome only through the events.
                procedureHanlder.BeginInvoke(callback, null);
            }
        }


        public virtual void CancelProcess()
        {
            CancelProcedure();
        }

        private void DoThreadStart()
        {
            threadHandle = Thread.CurrentThread;
            try
            {
                DoProcedure();
            }
            catch (calriVio.Core.iPhoneData.Exceptions.BaseCalrivioTransLibException BaseCalrivioTransLibException)
            {
                OnProcedureErrorEvent(BaseCalrivioTransLibException.MessageId, BaseCalrivioTransLibException.MsgParas);

                System.Diagnostics.Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", BaseCalrivioTransLibException.StackTrace, BaseCalrivioTransLibException.Message));
            }
            catch (Exception ex)
            {
                OnProcedureErrorEvent("MSG_SystemError_Unknown_Error", null);
                System.Diagnostics.Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// BeginInvoke callback. EndInvoke is called to finish the asynchronous call and release
        /// its resources; exceptions from DoProcedure have already been caught in DoThreadStart.
        /// </summary>
        protected void ProcedureComplete(IAsyncResult ar)
        {
            ((ThreadProcedureHanlder)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            GC.Collect();
        }

        /// <summary>
        /// All the On... raisers follow one pattern: a null check, then a synchronous call on the
        /// worker thread.
        /// </summary>
        protected virtual void OnProcedureMessageEvent(string messID, params object[] parms)
        {
            if (ProcedureMessageEvent != null)
            {
                ProcedureMessageEvent(messID, parms);
            }
        }

        public event ProcedureMessageHandler ProcedureMessageEvent;

        protected virtual void OnProcedureCompeleteEvent(string messID, params object[] parms)
        {
            if (ProcedureCompeleteEvent != null)
            {
                ProcedureCompeleteEvent(messID, parms);
            }
        }

        protected virtual void OnProcedureDeleteFileEvent(string assetId)
        {
            if (ProcedureDeleteFileEvent != null)
            {
                ProcedureDeleteFileEvent(assetId);
            }
        }

        protected virtual void OnSingleCompeleteEvent(string messID, params object[] parms)
        {
            if (SingleCompeleteEvent != null)
            {
                SingleCompeleteEvent(messID, parms);
            }
        }

        public event ProcedureCompeleteHandler ProcedureCompeleteEvent;

        public event SingleCompeleteHandler SingleCompeleteEvent;

        protected virtual void OnRemoveCollectionEvent(Int64 DBId)
        {
            if (RemoveCollectionEvent != null)
            {
                RemoveCollectionEvent(DBId);
            }
        }

        protected virtual void OnProcedureErrorEvent(string messID, params object[] parms)
        {
            if (ProcedureErrorEvent != null)
            {
                ProcedureErrorEvent(messID, parms);
            }
        }

        protected virtual void OnProductLimitShowEvent(IPod pod, string shareDialogName)
        {
            if (ProductLimitShowEvent != null)
            {
                ProductLimitShowEvent(pod, shareDialogName);
            }
        }

        public event ProcedureErrorHandler ProcedureErrorEvent;

        public event ProductLimitShowHandle ProductLimitShowEvent;

        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>
        /// Ends the sync session when pod is set and releases the wait handle. An override that
        /// does not call this base method leaves that session open.
        /// </summary>
        protected virtual void OnDispose()
        {
            if (pod != null)
            {
              pod.EndSync();
            }
            if (detailCollectedEvent != null)
            {
                detailCollectedEvent.Dispose();
            }
            GC.Collect();
        }

        public event RemoveCollectionHandle RemoveCollectionEvent;

        public event ProcedureDeleteFileHandle ProcedureDeleteFileEvent;

        /// <summary>
        /// InitProcedure runs on the caller's thread and decides whether the worker starts,
        /// DoProcedure runs on the worker, and CancelProcedure receives CancelProcess.
        /// </summary>
        protected abstract bool InitProcedure();
        protected abstract void DoProcedure();
        protected abstract void CancelProcedure();
    }
}
