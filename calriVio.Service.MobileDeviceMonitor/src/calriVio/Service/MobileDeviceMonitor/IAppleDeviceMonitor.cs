using System;
using System.Collections.Generic;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;

namespace calriVio.Service.MobileDeviceMonitor
{
	/// <summary>
	/// 这个接口描述了苹果设备监控所用的相关接口
	/// </summary>
    public interface IAppleDeviceMonitor
    {
		/// <summary>
		/// 在这里进行启动任务
		/// </summary>
		/// <returns>是否启动成功</returns>
        bool Init();

		/// <summary>
		/// 获得所有设备，可以获得到的设备都是已经信任的设备
		/// </summary>
		/// <returns>设备列表，返回设备的指针</returns>
		List<string> GetDeviceAll();

		/// <summary>
		/// 获得设备信息
		/// </summary>
		/// <param name="devPtr">设备指针</param>
		/// <returns>设备信息字典</returns>
		Dictionary<string, object> GetDeviceInfo(string devPtr);
		
		/// <summary>
		/// 获得iPhone对象
		/// </summary>
		/// <param name="devPtr">设备指针</param>
		/// <returns></returns>
		IPhone GetPhone(string devPtr);
		/// <summary>
		/// 正在连接
		/// </summary>
		event EventHandler StartInstall;
		/// <summary>
		/// 连接成功
		/// </summary>
		event EventHandler<InstallEventArgs> InstallComplete;
		/// <summary>
		/// 需要输入密码
		/// </summary>
		event EventHandler<NeedPasswordEventArgs> NeedPassword;
		/// <summary>
		/// 连接不成功，设备出于初始化状态
		/// </summary>
		event EventHandler<UninitializedDeviceEventArgs> UninitializedDevice;
		/// <summary>
		/// 信任设备
		/// </summary>
		event EventHandler<NeedTrustEventArgs> NeedTrust;
		/// <summary>
		/// 正常连接
		/// </summary>
		event EventHandler<NormalConnectionEventArgs> NormalConnectionNotification;
		/// <summary>
		/// 恢复连接
		/// </summary>
		event EventHandler<RestoreConnectionEventArgs> RestoreConnectionNotification;
		/// <summary>
		/// 未连接成功
		/// </summary>
		event EventHandler<DisConnectionEventArgs> DisConnectionNotification; 
		/// <summary>
		/// 检查iTunes组件事件
		/// </summary>
		event EventHandler<CheckiTunesComponentEventArgs> CheckiTunesComponentEvent;

		/// <summary>
		/// 是否为打开查找我的iPhone
		/// </summary>
		/// <param name="DevicePtr">设备指针</param>
		/// <returns></returns>
		bool IsOpenFindMyDevice(string DevicePtr);

		/// <summary>
		/// 获得设备备份加密的状态
		/// </summary>
		/// <param name="DevicePtr">设备指针</param>
		/// <returns></returns>
		bool GetDeviceBackupEncryStatus(string DevicePtr);
    }
 
}
