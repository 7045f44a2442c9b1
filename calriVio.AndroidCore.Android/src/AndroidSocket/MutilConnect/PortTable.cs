/*
 * Hands out client and server port pairs from a fixed table shared through the Instance singleton,
 * so several connections can each take their own client port. GetPortItem claims the first free
 * entry and Release frees it again, both under a lock on the table list, so concurrent callers
 * cannot claim the same entry. A client port that some process already listens on is marked in use
 * and skipped, even if this table never handed it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace calriVio.AndroidCore.Android.AndroidSocket.MutilConnect
{
    /// <summary>
    /// 端口数据结构
    /// </summary>
    public class PortItem
    {
        /// <summary>
        /// 端口组Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 客户端端口
        /// </summary>
        public int CPort { get; set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        public int SPort { get; set; }

        /// <summary>
        /// 当前端口是否正在使用
        /// </summary>
        public bool IsUsing { get; set; }
    }

    /// <summary>
    /// 端口管理类
    /// </summary>
    public class PortTable
    {
        /// <summary>
        /// 单例模式
        /// </summary>
        public static readonly PortTable Instance = new PortTable();

        /// <summary>
        /// 端口列表
        /// </summary>
        private IList<PortItem> _portTableList = new List<PortItem>();

        /// <summary>
        /// 初始化
        /// </summary>
        private PortTable()
        {
            InitTable();
        }

        /// <summary>
        /// 检测端口是否被占用
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private bool PortInUse(int port)
        {
            // Looks only at active TCP listeners. If the system query throws, the port is reported
            // free.
            bool inUse = false;
            IPEndPoint[] ipEndPoints = null;
            try
            {
                ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            }
            catch (Exception ex)
            {
            }
            if (ipEndPoints != null)
            {
                foreach (IPEndPoint endPoint in ipEndPoints)
                {
                    if (endPoint.Port == port)
                    {
                        inUse = true;
                        break;
                    }
                }
            }
            return inUse;
        }

        /// <summary>
        /// 获取端口信息
        /// </summary>
        /// <returns>返回端口信息</returns>
        public PortItem GetPortItem()
        {
            // FirstOrDefault stops at the first match, so entries after it are neither checked nor
            // changed. The returned entry is already marked in use. Null means every one of the
            // 1000 entries is taken, either by callers or by other listeners, and those stay
            // marked until Release.
            lock (_portTableList)
            {
                return _portTableList.FirstOrDefault(t =>
                                             {
                                                 if (PortInUse(t.CPort))
                                                 {
                                                     t.IsUsing = true;
                                                     return false;
                                                 }
                                                 if (!t.IsUsing)
                                                 {
                                                     t.IsUsing = true;
                                                     return true;
                                                 }
                                                 return false;
                                             });
            }
        }

        /// <summary>
        /// 释放端口
        /// </summary>
        /// <param name="id"></param>
        public void Release(int id)
        {
            // Matches on CPort, not Id, so callers pass the client port number: to free Id 3, they
            // pass 55521.
            lock (_portTableList)
            {
                var results = _portTableList.Where(p => p.CPort == id);
                if (results != null && results.Count() > 0)
                {
                    foreach (var item in results)
                    {
                        item.IsUsing = false;
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitTable()
        {
            // Builds 1000 entries that share server port 55518, with client ports 55518 through
            // 56517. Id 0 has the same client and server port.
            for (int i = 0; i < 1000; i++)
            {
                var item = new PortItem();
                item.Id = i;
                item.SPort = 55518;
                item.CPort = 55518 + i;
                item.IsUsing = false;
                _portTableList.Add(item);
            }
        }
    }
}
