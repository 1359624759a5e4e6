/*
 * An assembly occurrence with no operation whose display flags are get-only and always true, so a
 * group always shows in solid, projection and list.
 */
using QuavaNorSharp.Models.Assembly.Interfaces;
using QuavaNorSharp.Models.General;

namespace QuavaNorSharp.Models.Assembly
{
  public class GroupOccurence: AssemblyOccurence, IReadonlyEvaluable
  {
    /// <inheritdoc />
    public bool DisplayInSolid { get; } = true;
    
    /// <inheritdoc />
    public bool DisplayInProjection { get; } = true;
    
    /// <inheritdoc />
    public bool DisplayInList { get; } = true;

    public GroupOccurence(AssemblyDefinition definition, string name) : base(definition, name)
    {
    }
  }
}
