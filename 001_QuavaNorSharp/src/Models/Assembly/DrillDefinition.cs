/*
 * A drill part whose label lives in ObjectLabel, which backs Label, ToFormattedLabel and
 * GetLocalization alike. Operation, cut class and display flags are settable and default to Union,
 * Basic and shown everywhere.
 */
using System.Windows.Media.Media3D;
using QuavaNorSharp.Models.Assembly.Interfaces;
using QuavaNorSharp.Models.General;
using QuavaNorSharp.Models.General.Interfaces;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly
{
  public class DrillDefinition: PartDefinition, IComponentOperation, IObjectPart
  {
    /// <inheritdoc />
    public ComponentOperation Operation { get; set; } = ComponentOperation.Union;

    /// <inheritdoc />
    public CutClass CutClass { get; set; } = CutClass.Basic;
    
    /// <inheritdoc />
    public bool DisplayInSolid { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInProjection { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInList { get; set; } = true;
    
    /// <inheritdoc />
    public ILabel ObjectLabel { get; } = new Label();

    public DrillDefinition(string name): base(name)
    {
    }

    public override IReadonlyLabel Label => ObjectLabel;

    public void SetLabel(IReadonlyLabel other)
    {
      // Copies the other label by round-tripping its formatted text, so later changes to the other
      // label are not seen here. A null argument fails on the call.
      ObjectLabel.ParseFormattedLabel(other.ToFormattedLabel());
    }

    public override string ToFormattedLabel()
    {
      return ObjectLabel.ToFormattedLabel();
    }

    public override string GetLocalization(string countryCode)
    {
      return ObjectLabel.GetLocalization(countryCode);
    }
  }
}
