/*
 * Defines a Prism pub/sub event for page navigation whose payload pairs a module index with a page
 * index.
 */
using Prism.Events;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    /// <summary>
    /// 页面跳转发布订阅事件
    /// </summary>
    public class PageGlobalGoPubSubEvent : PubSubEvent<PageGlobalArgs>
    {
        
    }

    public class PageGlobalArgs
    {
        public int ModuleIndex
        {
            get;
            set;
        }

        public int PageIndex
        {
            get;
            set;
        }
    }
}
