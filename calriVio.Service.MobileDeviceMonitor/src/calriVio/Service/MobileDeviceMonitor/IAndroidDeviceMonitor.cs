using System;
using System.Collections.Generic;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;

namespace calriVio.Service.MobileDeviceMonitor
{
	/// <summary>
	/// 安卓设备监控所用的相关接口
	/// </summary>
    public interface IAndroidDeviceMonitor
    {
		/// <summary>
		/// 启动监控
		/// </summary>
		void Init();

		/// <summary>
		/// 获得所有已连接设备的序列号
		/// </summary>
		List<string> GetDeviceAll();

		/// <summary>
		/// 获得设备信息
		/// </summary>
		/// <param name="devPtr">设备序列号</param>
		Dictionary<string, object> GetDeviceInfo(string devPtr);

		/// <summary>
		/// 获得设备上App服务的地址（IP:端口）
		/// </summary>
		/// <param name="devPtr">设备序列号</param>
		string GetPhoneIP(string devPtr);

		/// <summary>
		/// 正常连接
		/// </summary>
		event EventHandler<NormalConnectionEventArgs> NormalConnectionNotification;
		/// <summary>
		/// 断开连接
		/// </summary>
		event EventHandler<DisConnectionEventArgs> DisConnectionNotification;
		/// <summary>
		/// 连接失败
		/// </summary>
		event EventHandler<ConnectErrorModel> ConnectErrorNotification;
		/// <summary>
		/// 设备消息
		/// </summary>
		event EventHandler<MessageModel> DeviceMessageEventNotification;
    }
}
