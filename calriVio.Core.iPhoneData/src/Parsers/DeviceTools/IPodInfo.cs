/*
 * Enumerations naming device configuration, battery and camera fields, all numbered implicitly
 * from 0. DevOtherInfoEnum lists the same fourteen fields in the same order as SyscfgEnum, mostly
 * without the Type suffix, then adds DeviceColor at 14.
 */
using calriVio.Core.iPhoneData;
using calriVio.Utilities;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Parsers.DeviceTools
{
    public enum SyscfgEnum
    {
        DeviceModelType,
        TotalDiskCapacityType,
        ModelNumberType,
        RegulatoryModelNumberType,
        RegionInfoType,
        BatteryNumberType,
        BluetoothAddressType,
        EthernetAddressType,
        WifiAddressType,
        MLBSerialNumberType,
        FrontCameCaptityraModuleSerialNumStringType,
        BackCameraModuleSerialNumStringType,
        SerialNumberType,
        AppleMesaNumber
    };

    public enum PowerInfoEnum
    {
        Serial,
        BootVoltage,
        Voltage,
        CycleCount,
        DesignCapacity,
        InstantAmperage,
        Temperature,
        NominalChargeCapacity,
        AppleRawCurrentCapacity,
        UsageRate
    };

    public enum CameraInfoEnum
    {
        BackCameraModuleSerialNumString,
        FrontCameraModuleSerialNumString
    }

    /// <summary>
    /// Positions 0 to 13 line up with SyscfgEnum, so casting an int or a value between the two
    /// keeps the same field. Reorder both together.
    /// </summary>
    public enum DevOtherInfoEnum
    {

        DeviceModelType,
        TotalDiskCapacity,
        ModelNumber,
        RegulatoryModelNumber,
        RegionInfo,
        BatteryNumberType,
        BluetoothAddress,
        EthernetAddress,
        WifiAddress,
        MLBSerialNumber,
        FrontCameCaptityraModuleSerialNumString,
        BackCameraModuleSerialNumString,
        SerialNumber,
        AppleMesaNumber,
        /// <summary>
        /// DeviceColor exists only in this enum; no SyscfgEnum member has the value 14.
        /// </summary>
        DeviceColor
    }
}
