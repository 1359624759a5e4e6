/*
 * Makes the panel's protected BringIndexIntoView public, so callers can scroll virtualized items
 * into view.
 */
namespace NetBase.Views.Controls
{
    using System.Windows.Controls;

    public class MyVirtualizingStackPanel : VirtualizingStackPanel
    {
        public void BringIntoView(int index)
        {
            this.BringIndexIntoView(index);
        }
    }
}
