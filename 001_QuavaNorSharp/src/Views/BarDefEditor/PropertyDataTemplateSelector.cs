/*
 * Chooses between two templates for a property item. Null items and glazing parts that report a
 * distinct definition get the distinct template, and everything else gets the multiple template.
 */
using QuavaNorSharp.VMs.BarDefEditor;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.BarDefEditor
{
    public class PropertyDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DistinctDefinitonTemplate { get; set; }
        public DataTemplate MultipleDefinitionTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return DistinctDefinitonTemplate;
            }
            // Items that do not implement IBarGlazingPartVM fall through to
            // MultipleDefinitionTemplate.
            var distDefProt = item as IBarGlazingPartVM;
            if (distDefProt != null && distDefProt.HasDistinctDefinition)
            {
                return DistinctDefinitonTemplate;

            }
            return MultipleDefinitionTemplate;
        }
    }
}
