/*
 * Adds per-placement component-operation, cut and display settings to an occurrence, defaulting to
 * the Union operation, the Basic cut class and visibility in solid, projection and list.
 */
namespace NetBase.Model.Assembly
{
    using NetBase.Model.Assembly.Interfaces;
    using NetBase.Model.General;

    public class CompoundOccurence
        : AssemblyOccurence,
        IComponentOperation,
        ICuttable,
        IEvaluable
    {
        public CutClass CutClass { get; set; } = CutClass.Basic;
        
        public ComponentOperation Operation { get; set; } = ComponentOperation.Union;
    
        public bool DisplayInSolid { get; set; } = true;
        
        public bool DisplayInProjection { get; set; } = true;

        public bool DisplayInList { get; set; } = true;
        
        public CompoundOccurence(AssemblyDefinition definition, string name) : base(definition, name)
        {
        }
    }
}
