/*
 * An assembly occurrence that also carries a component operation, a cut class and display flags,
 * all settable. It defaults to the Union operation and the Basic cut class, and it is shown in
 * solid, projection and list.
 */
using QuavaNorSharp.Models.Assembly.Interfaces;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.Assembly
{
  public class CompoundOccurence : AssemblyOccurence, IComponentOperation
  {
    public CompoundOccurence(AssemblyDefinition definition, string name) : base(definition, name)
    {
    }

    /// <inheritdoc />
    public CutClass CutClass { get; set; } = CutClass.Basic;

    /// <inheritdoc />
    public ComponentOperation Operation { get; set; } = ComponentOperation.Union;
    
    /// <inheritdoc />
    public bool DisplayInSolid { get; set; } = true;
    
    /// <inheritdoc />
    public bool DisplayInProjection { get; set; } = true;
    
    /// <inheritdoc />
    public bool DisplayInList { get; set; } = true;
  }
}
