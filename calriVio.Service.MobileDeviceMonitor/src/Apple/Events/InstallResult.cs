namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
	/// <summary>
	/// Success is zero, so a default InstallResult reads as success.
	/// </summary>
	public enum InstallResult
	{
		/// <summary>
		/// 连接成功
		/// </summary>
		Success,
		/// <summary>
		/// 连接失败
		/// </summary>
		Fail
	}
 
}
