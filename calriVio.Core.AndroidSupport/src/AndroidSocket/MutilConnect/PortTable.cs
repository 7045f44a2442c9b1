/*
 * Hands out and takes back client ports from a fixed table owned by one shared instance. The
 * private constructor fills the table once. GetPortItem scans the table under a lock on the list
 * and marks the item it claims as in use. Release clears that mark by port number so the item can
 * be handed out again. A port that some process on the machine is already listening on is skipped
 * and also marked in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace calriVio.Core.AndroidSupport.AndroidSocket.MutilConnect
{
   public class PortItem
    {
       public int Id { get; set; }

       public int CPort { get; set; }
       /// <summary>
       /// 服务端口
       /// </summary>
       public int SPort { get; set; }

       public bool IsUsing { get; set; }

    }

   /// <summary>
   /// 端口表
   /// </summary>
   public class PortTable
   {
       /// <summary>
       /// The only instance, because the constructor is private.
       /// </summary>
       public static readonly PortTable Instance = new PortTable();
       IList<PortItem> _portTableList = new List<PortItem>();

       private PortTable()
       {
           InitTable();
       }

       /// <summary>
       /// Checks the machine's active TCP listeners; if they cannot be read, the port counts as
       /// free.
       /// </summary>
       private bool PortInUse(int port)
       {
           bool inUse = false;
           IPEndPoint[] ipEndPoints = null;
           try
           {
               ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners(); 
           }
           catch (Exception ){ }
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

       public PortItem GetPortItem()
       {
            lock (_portTableList)
            {
                // FirstOrDefault stops at the first match, so only items up to it are checked and
                // marked; null is returned when every item is taken.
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

       public void Release(int id)
       {
           lock (_portTableList)
            {
                // The argument is matched against CPort, not Id, so callers pass the client port
                // number.
                var t = _portTableList.Where(p => p.CPort == id);
                
                if (t != null && t.Count() > 0 )
                {
                    foreach (var item in t)
                    {
                        item.IsUsing = false;
                    }
                }
            }
       }

       void InitTable()
       {
           // Example: i = 3 gives Id 3 and CPort 55521. Every item shares SPort 55518, and the
           // CPorts run from 55518 to 56517.
           for (int i = 0; i < 1000; i++)
           {
               PortItem p = new PortItem();
                p.Id = i;
                p.SPort = 55518;
                p.CPort = 55518 + i;
                p.IsUsing = false;
                _portTableList.Add(p);
           }
       }

   }
}
