/*
 * Discovers phones on the local network and asks a chosen phone to trust this computer. The single
 * instance starts a UDP listener whose packets arrive at Handle. Handle remembers each deviceId
 * and passes new devices, and changes in IP or connected state, to the callback that Start
 * installs and Stop removes. ConnectDevice posts a JSON trust request over HTTP on a worker thread
 * and raises EventAllowConnectDevice with the reply. The request's service ID comes from
 * GetComputerIDNew.
 */
using calriVio.AndroidCore.Android.Model;
using Newtonsoft.Json;
using calriVio.Internet.NetworkToolkit;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Management;
using System.Threading.Tasks;

namespace calriVio.AndroidCore.Android
{
    public class FindDeviceManager
    {
        private readonly static object syncLock = new object();
        private static volatile FindDeviceManager _instance = null;
        private ConcurrentDictionary<string, ConnectData> _devices;
        private UdpServer _udpServer;
        private UdpBroadcast _udpBroadcast;
        private Action<ConnectData> _deviceComming;
        public event Action<ConnectData,string> EventAllowConnectDevice;
        /// <summary>
        /// Construction has side effects: it starts the UDP listener and calls AddInNetFwRule. The
        /// first Instence() call therefore does this work.
        /// </summary>
        private FindDeviceManager() { Init(); }

        public static FindDeviceManager Instence()
        {
            if(_instance == null)
            {
                lock (syncLock)
                {
                    if(_instance == null)
                    {
                        _instance = new FindDeviceManager();
                    }
                }
            }
            return _instance;
        }

        private void Init()
        {
            _devices = new ConcurrentDictionary<string, ConnectData>();
            _udpServer = new UdpServer(Handle);
            _udpServer.Received();
            AddInNetFwRule();
        }

        /// <summary>
        /// Packets are dropped until Start sets the callback. A known deviceId whose IP and
        /// connected flag both changed fires the callback twice. The stored entry is replaced by
        /// each packet from a known device, so each packet is compared with the previous one.
        /// </summary>
        public void Handle(ConnectData connectData)
        {
            if (_deviceComming == null) { return;}
            string deviceId = connectData.deviceId;
            bool isExist = _devices.ContainsKey(deviceId);
            if(isExist)
            {
                ConnectData oldConnextData;
                if(_devices.TryGetValue(deviceId,out oldConnextData))
                {
                    if (!oldConnextData.ip.Equals(connectData.ip))
                    {
                         _deviceComming?.Invoke(connectData);
                    }
                    if (oldConnextData.connected != connectData.connected)
                    {
                        _deviceComming?.Invoke(connectData);
                    }
                    _devices[deviceId] = connectData;
                }
            }
            else
            {
                // If another packet added this deviceId after the ContainsKey check, TryAdd skips
                // the add, but the callback below still fires.
                _devices.TryAdd(deviceId, connectData);
                _deviceComming?.Invoke(connectData);
            }

        }

        /// <summary>
        /// start
        /// </summary>
        public void Start(Action<ConnectData> deviceComming)
        {
            _deviceComming = deviceComming;
            if (_udpBroadcast == null)
            {
                _udpBroadcast = new UdpBroadcast();
            }
            _udpBroadcast.Start();
        }

        /// <summary>
        /// stop
        /// </summary>
        public void Stop()
        {
            if (_udpBroadcast != null)
            {
                _udpBroadcast.Stop();
            }
            // Clearing the table means every device is reported as new after the next Start. The
            // UDP listener keeps running, but Handle ignores its packets while the callback is
            // null.
            _devices.Clear();
            _deviceComming = null;
           
        }

        private void AddInNetFwRule()
        {
            WinServerManaser.StartWinServer(3);
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        public void ConnectDevice(ConnectData device)
        {
            // The device is passed as task state, and the HTTP call blocks the worker thread.
            // EventAllowConnectDevice is raised on that thread, so UI handlers must marshal back
            // to the UI thread. It passes a null body when no response object came back.
            Task.Factory.StartNew((newdevice) =>
            {
                ConnectData newConnectData = (ConnectData)newdevice;
                string serviceId = GetComputerIDNew(true);
                string url = string.Format("http://{0}/trustdevice", newConnectData.ip);

                string bodyStr = JsonConvert.SerializeObject(new TrustData {serviceId= serviceId, deviceName= Environment.UserName });
                HttpReqNetClient reqClient = new HttpReqNetClient(url,"POST");
                HttpResponse response = reqClient.GetHttpResponse(bodyStr);
                EventAllowConnectDevice?.Invoke(newConnectData,response?.ResponseBody);
            }, device);
        }

        private static string ProcessID = null;

        /// <summary>
        /// ProcessID is a static cache that both modes share. With isUseNewWay true, it is
        /// recomputed on every call. Otherwise a cached value is returned unchanged, even one
        /// produced by the new way.
        /// </summary>
        public static string GetComputerIDNew(bool isUseNewWay = false)
        {
            if (isUseNewWay)
            {

                try
                {
                    //CPU ID，主板ID，BIOSID       
                    string CPUId, BoardId, BIOSId, DiskId;
                    CPUId = identifier("Win32_Processor", "ProcessorId");
                    BoardId = identifier("Win32_BaseBoard", "SerialNumber");
                    BIOSId = identifier("Win32_BIOS", "SerialNumber");
                    DiskId = identifier("Win32_DiskDrive", "SerialNumber");
                    Console.WriteLine("CPU ID:" + CPUId);
                    Console.WriteLine("主板 ID:" + BoardId);
                    Console.WriteLine("BIOS ID:" + BIOSId);
                    Console.WriteLine("Disk ID:" + DiskId);
                    // The four values are joined and hashed to a decimal string, so a hash of
                    // -1234567 gives "-1234567". If a WMI query throws, the previous cached value
                    // stays, and only an empty value falls back to the system UUID.
                    ProcessID = (CPUId + BoardId + BIOSId + DiskId).GetHashCode().ToString();
                }
                catch(Exception ex)
                {
                }
                if(string.IsNullOrEmpty(ProcessID))
                {
                    ProcessID = GetSystemId();
                }
              
            }
            else
            {
                if (string.IsNullOrEmpty(ProcessID))
                {
                    //方法一：  
                    try
                    {
                        ProcessID = new ManagementObject(@"win32_logicaldisk.deviceid=""c:""").Properties["VolumeSerialNumber"].Value.ToString().Trim();
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
                
                if (string.IsNullOrEmpty(ProcessID))
                {
                    //方法二：如果为null再继续  
                    try
                    {
                        // Registry.GetValue returns the "" default when the value is missing, and
                        // null when the key itself is missing.
                        ProcessID = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductId", "");
                    }
                    catch (Exception ex)
                    {
                      
                    }

                }
            }
            return ProcessID;
        }

        /// <summary>
        /// Returns the property of the first instance whose value converts to a string. A null
        /// value throws inside the try and the loop moves on. Returns "" when no instance succeeds.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            using (ManagementClass mc = new ManagementClass(wmiClass))
            using (ManagementObjectCollection moc = mc.GetInstances())
            foreach (ManagementObject mo in moc)
            using (mo)
            {
                //只取一个硬件的该属性  
                if (result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch { }
                }
            }
            return result;
        }

        private static string GetSystemId()
        {
            string PID = null;
            //硬件信息  
            try
            {
                using (ManagementObjectSearcher driveId = new ManagementObjectSearcher(new SelectQuery("select * from Win32_ComputerSystemProduct")))
                {
                    // Each row overwrites PID, so the last product's UUID wins. Returns null when
                    // the query fails or returns no rows.
                    foreach (ManagementBaseObject driveInfo in driveId.Get())
                    {
                        using (driveInfo)
                        {
                            PID = driveInfo["UUID"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return PID;
        }


    }
}
