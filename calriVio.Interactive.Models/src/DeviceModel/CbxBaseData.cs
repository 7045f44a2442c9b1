/*
 * Item model for a device selection list, holding identifiers, display name, serial number,
 * version, device type and product model, plus two check flags that can drive bound controls.
 */
using AppTrans.Interactive.Enums.DeviceData;
using Prism.Mvvm;
using System;

namespace calriVio.Interactive.Models.DeviceModel
{
    public class CbxBaseData : BindableBase
    {
        bool _isCheck = false;
        public int ID { get; set; }

        public string DeviceID { get; set; }

        public string ViewName { get; set; }

        /// <summary>
        /// Only IsCheck and IsTarCheck go through SetProperty, which raises PropertyChanged when
        /// the value actually changes; the other members are plain auto-properties, so bound views
        /// do not see later changes to them.
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set { SetProperty(ref _isCheck, value); }
        }
        bool _isTarCheck = false;
        public bool IsTarCheck
        {
            get { return _isTarCheck; }
            set { SetProperty(ref _isTarCheck, value); }
        }

        public string SerialNumber { get; set; }

        public string DeviceInfo { get; set; }

        public string DeviceFamilyType { get; set; }

        public Version Version { get; set; }

        public string OpreateSend { get; set; }

        public DeviceTypeEnum DeviceType { get; set; }
        /// <summary>
        /// 设备的产品型号如：SN5PM
        /// </summary>
        public string ProductType { get; set; }
    }
}
