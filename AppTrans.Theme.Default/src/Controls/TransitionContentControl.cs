/*
 * Defines a content control that raises a bubbling ContentChange routed event each time its
 * Content changes, after the base class has processed the change.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    public class TransitionContentControl : ContentControl
    {
        public static readonly RoutedEvent ContentChangeEvent =
            EventManager.RegisterRoutedEvent("ContentChangeEvent", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventArgs<int>), typeof(TransitionContentControl));

        public event RoutedEventHandler ContentChange
        {
            add { this.AddHandler(ContentChangeEvent, value); }
            remove { this.RemoveHandler(ContentChangeEvent, value); }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // The new content, not the control, is passed as the source of the args, and it may be
            // null when the content is cleared.
            RoutedEventArgs args = new RoutedEventArgs(TransitionContentControl.ContentChangeEvent, newContent);
            this.RaiseEvent(args);
        }
    }
}
