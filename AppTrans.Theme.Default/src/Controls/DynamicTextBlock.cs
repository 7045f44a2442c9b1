/*
 * Builds a TextBlock's content from a comma-separated list of resource keys. Setting TextKey
 * clears the inlines and adds one Run per non-empty key, each tied by resource reference so it
 * follows later changes to that resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AppTrans.Theme.Default.Controls
{
    public class DynamicTextBlock : TextBlock
    {
        public static readonly DependencyProperty TextKeyProperty =
            DependencyProperty.Register("TextKey", typeof(string), typeof(DynamicTextBlock), new PropertyMetadata(string.Empty, OnTextKeyChanged));

        private static void OnTextKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tb = (DynamicTextBlock)d;
            if (e.NewValue != null)
            {
                // Calls the CLR setter, which does the work without SetValue and so does not
                // re-enter this callback. A null new value leaves the existing inlines in place.
                tb.TextKey = (string)e.NewValue;
            }
        }

        public string TextKey
        {
            set
            {
                this.Inlines.Clear(); //先清空文本

                if (string.IsNullOrEmpty(value))
                    return;

                string[] textKey = value.Split(new[] { ',' }, StringSplitOptions.None);

                foreach (string key in textKey)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        Run run = new Run();
                        run.SetResourceReference(Run.TextProperty, key);

                        // If the reference yields no text at this point, the key itself is shown.
                        // For example, "Title,,Body" gives two runs.
                        if (string.IsNullOrEmpty(run.Text))
                            run.Text = key;

                        this.Inlines.Add(run);
                    }
                }
            }
        }
    }
}
