/*
 * The route used when the target is iCloud. StartTransfer walks each category of the given data
 * and hands its list to a per-category method, and photos also get the source type. As with the
 * Google route, the base's third argument is fixed to false, and pause and skip take no action.
 */
using System.Collections.Generic;
using System.Linq;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Enums.DeviceData;
using calriVio.Utilities.ThreadOperation;
using System.Diagnostics;

namespace PhoneTrans.Transmission.Transfer
{
    class TransferToiCloud : TransferBase
    {
        public TransferToiCloud(string sourceNumber, string targetNumber)
            : base(sourceNumber, targetNumber, false)
        {

        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            
        }

        public override void OnThreadPaused()
        {
            
        }

        #region public overrride
        public override void StartTransfer(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from)
        {
            AnalysisData(dic, from);
        }
        #endregion

        /// <summary>
        /// Categories run one after another on the calling thread, in the dictionary's enumeration
        /// order; a null list would reach its handler, though the adapter removes those first.
        /// </summary>
        private void AnalysisData(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from)
        {
            foreach (var item in dic)
            {
                switch (item.Key)
                {
                    case MenuItemCategory.Contact:
                        AnalysisContact(item.Value);
                        break;
                    case MenuItemCategory.Calendar:
                        AnalysisCalendar(item.Value);
                        break;
                    case MenuItemCategory.Note:
                        AnalysisNote(item.Value);
                        break;
                    case MenuItemCategory.Photo:
                        AnalysisPhoto(item.Value,from);
                        break;
                    // An unsupported category is only traced, and the loop goes on with the rest
                    // instead of failing the whole transfer.
                    default:
                        Trace.TraceError(string.Format("the category of <{0}> is not support",item.Key));
                        break;
                }
            }
        }

        private void AnalysisContact(List<object> data)
        {
            
        }

        private void AnalysisCalendar(List<object> data)
        {
            
        }

        private void AnalysisNote(List<object> data)
        {

        }

        private void AnalysisPhoto(List<object> data, TransferDataType from)
        {

        }
    }
}
