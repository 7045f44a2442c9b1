/*
 * Callbacks an Android device monitor raises: monitor errors, connection start, progress messages,
 * completion, failure, general messages, Radar discovery and disconnection. MonitorErrorEvent,
 * DeviceConnectingEvent and DeviceConnectFailedEvent are Func delegates returning bool, so
 * handlers answer the raiser; with several subscribers, delegate invocation returns only the last
 * handler's value.
 */
using System;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Interface.Event
{
    public interface IMonitorEvent
    {
        event Func<MonitorErrorType,bool> MonitorErrorEvent;           //监听设备发生错误的回调事件   

        event Func<ConnectModel,bool> DeviceConnectingEvent;           //设备开始连接回调事件  

        event Action<ConnectMessageType, ConnectModel> DeviceConnectingMessageEvent; //设备连接过程中的消息

        event Action<ConnectModel> DeviceConnectedEvent;               //设备连接完成回调事件  

        event Func<ConnectErrorModel, bool> DeviceConnectFailedEvent;  //设备连接失败回调事件  

        event Action<MessageModel> DeviceMessageEvent;                 //设备连接消息回调事件

        event Action<ConnectModel> FindDeviceByRadarEvent;             //通过Radar搜索到设备

        event Action<ConnectModel> DeviceDisconnectedEvent;            //设备连接断开
    }
}
