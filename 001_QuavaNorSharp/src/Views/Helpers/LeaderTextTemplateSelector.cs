/*
 * Chooses the read-only template for ReadOnlyLeaderText items, including derived types. Any other
 * item, null included, gets the editable template.
 */
using QuavaNorSharp.VMs;
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Helpers
{
    internal class LeaderTextTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LeaderROTemplate { get; set; }
        public DataTemplate LeaderRWTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if(item is ReadOnlyLeaderText)
            {
                return LeaderROTemplate;
            }
            else
            {
                return LeaderRWTemplate;
            }
        }
    }
}
