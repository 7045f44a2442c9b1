/*
 * Navigation request data: the target module name, menu and page indexes, a source number and two
 * flags. The indexes are nullable, so a request may leave them unset.
 */
namespace calriVio.MsgModel.Models
{
    public class RedirectInfo
    {
        public string SelectModularName { get; set; }
        public int? HomeMenuIndex { get; set; }
        public bool IsMenuModuleEnable { get; set; }
        public string SourceNumber { get; set; }
        public bool RequestEncrypt { get; set; }
        public int? PageIndex { get; set; }
    }
}
