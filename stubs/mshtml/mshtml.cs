/*
 * Stands in for mshtml, the interop library of Internet Explorer's HTML document objects, which
 * cannot be had here: only the types and members that AppTrans.Theme.Default's WebViewControl uses, written from that
 * caller (hiding the page's scrollbars, injecting a script into the page's window, the context-menu
 * handler's argument). These interfaces are no COM interfaces, so the document that the browser
 * control holds does not cast to them: the caller's null check and its catch blocks run, and the
 * page keeps its scrollbars and its own script.
 */
namespace mshtml
{
    /// <summary>The page's document.</summary>
    public interface HTMLDocument
    {
        IHTMLElement documentElement { get; }

        IHTMLElement body { get; }
    }

    /// <summary>The document as the window's scripting host sees it.</summary>
    public interface IHTMLDocument2
    {
        IHTMLWindow2 parentWindow { get; }
    }

    public interface IHTMLElement
    {
        IHTMLStyle style { get; }

        void setAttribute(string strAttributeName, object AttributeValue);
    }

    public interface IHTMLStyle
    {
        string overflow { get; set; }
    }

    public interface IHTMLWindow2
    {
        /// <summary>Runs the code in the window, in the named script language.</summary>
        object execScript(string code, string language);
    }

    /// <summary>The event that a page handler gets.</summary>
    public interface IHTMLEventObj
    {
    }
}
