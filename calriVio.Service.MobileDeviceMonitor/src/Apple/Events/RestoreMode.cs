/*
 * Two Apple restore states, Recovery and DFU, valued 0 and 1.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
	public enum RestoreMode
	{
		Recovery, DFU
	}

 
}
