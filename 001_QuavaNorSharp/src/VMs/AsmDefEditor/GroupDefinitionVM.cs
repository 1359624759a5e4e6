/*
 * Wraps a GroupOccurence in the assembly occurrence view-model, passing everything to the base and
 * exposing Model typed as GroupOccurence, or null when the base model is another type.
 */
using NetBase.Model.Assembly;
using Cpl_Net;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
    public class GroupDefinitionVM : AssemblyOccurrenceVM
    {
        public GroupDefinitionVM( GroupOccurence group, AssemblyOccurrenceVM parent, lUnit definitionUnit, System.Action< NetBase.Model.Assembly.Interfaces.IComponentDefinition> saveAction)
            : base(group, parent, definitionUnit, saveAction)
        {
        }

        public new GroupOccurence Model => base.Model as GroupOccurence;
    }
}
