/*
 * An occurrence whose three display flags have no setters and are fixed at true, so every instance
 * counts as shown in solid, projection and list.
 */
namespace NetBase.Model.Assembly
{
    using NetBase.Model.Assembly.Interfaces;
    
    public class GroupOccurence
        : AssemblyOccurence,
        IReadonlyEvaluable
    {
        public bool DisplayInSolid { get; } = true;

        public bool DisplayInProjection { get; } = true;

        public bool DisplayInList { get; } = true;
        
        public GroupOccurence(AssemblyDefinition definition, string name) : base(definition, name)
        {
        }
    }
}
