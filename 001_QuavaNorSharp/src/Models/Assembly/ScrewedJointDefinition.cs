/*
 * A screwed-joint part that is cuttable and evaluable but has no component operation. Its label
 * lives in ObjectLabel, which backs Label, ToFormattedLabel and GetLocalization. Cut class and
 * display flags are settable and default to Basic and shown everywhere.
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
  public class ScrewedJointDefinition : PartDefinition, ICuttable, IEvaluable, IObjectPart
  {
    /// <inheritdoc />
    public bool DisplayInSolid { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInProjection { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInList { get; set; } = true;

    /// <inheritdoc />
    public CutClass CutClass { get; set; } = CutClass.Basic;

    /// <inheritdoc />
    public ILabel ObjectLabel { get; } = new Label();

    public ScrewedJointDefinition(string name): base(name)
    {
    }

    /// <summary>
    /// The writable ObjectLabel is returned through the read-only interface, so edits made through
    /// ObjectLabel show in Label at once.
    /// </summary>
    public override IReadonlyLabel Label => ObjectLabel;
    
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
