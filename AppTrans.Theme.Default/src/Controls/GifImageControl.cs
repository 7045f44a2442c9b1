/*
 * Declares two data types: a holder that groups a web request, a read stream, a memory stream and
 * a byte buffer, and routed event arguments that carry an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace AppTrans.Theme.Default.Controls
{
    public class WebReadState
    {
        public WebRequest webRequest;
        public MemoryStream memoryStream;
        public Stream readStream;
        public byte[] buffer;
    }

    /// <summary>
    /// gif帧异常
    /// </summary>
    public class GifImageExceptionRoutedEventArgs : RoutedEventArgs
    {
        public GifImageExceptionRoutedEventArgs(RoutedEvent routedEvent, object obj) : base(routedEvent, obj)
        {
        }

        /// <summary>
        /// A public field that the constructor leaves null.
        /// </summary>
        public Exception ErrorException;
    }
}
