namespace AppTrans.Theme.Default.Controls
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Helpers to query for a specific <see cref="VisualStateGroup"/> in <see cref="UserControl"/>.
    /// </summary>
    public static class VisualStates
    {
        /// <summary>
        /// Try to get <see cref="VisualStateGroup"/> that has a name specified in the  groupName parameter of the <see cref="UserControl"/>.
        /// </summary>
        /// <param name="dependencyObject"><see cref="DependencyObject"/> that contains <see cref="VisualStateGroup"/></param>
        /// <param name="groupName">Name of <see cref="VisualStateGroup"/> to find.</param>
        /// <returns>Reference to found <see cref="VisualStateGroup"/>, if not found null.</returns>
        public static VisualStateGroup TryGetVisualStateGroup(DependencyObject dependencyObject, string groupName)
        {
            var implementationRoot = GetImplementationRoot(dependencyObject);
            if (implementationRoot == null)
            {
                return null;
            }

            // Group names are matched ordinally, so case must agree exactly. If several groups
            // share a name, the first one is returned.
            return VisualStateManager.GetVisualStateGroups(implementationRoot).OfType<VisualStateGroup>().FirstOrDefault(group => string.CompareOrdinal(groupName, group.Name) == 0);
        }

        /// <summary>
        /// Get the first visual child of provided <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="dependencyObject"><see cref="DependencyObject"/> to search.</param>
        /// <returns>First child od provided <see cref="DependencyObject"/>, if none exists returns null.</returns>
        public static FrameworkElement GetImplementationRoot(DependencyObject dependencyObject)
        {
            // Only an element with exactly one visual child has a root. With zero children, or two
            // or more, this returns null, even when the first child is a FrameworkElement.
            return (1 == VisualTreeHelper.GetChildrenCount(dependencyObject)) ? VisualTreeHelper.GetChild(dependencyObject, 0) as FrameworkElement : null;
        }
    }
}
