/*
 * A standard part with material, component operation, cut class, display flags and a label in
 * ObjectLabel. ObjectLabel backs Label, ToFormattedLabel and GetLocalization. Its defaults differ
 * from ExtrusionDefinition: material SYSTEM and operation None instead of AL and Union.
 */
using System.Windows.Media.Media3D;
using QuavaNorSharp.Models.Assembly.Interfaces;
using Cpl_Net;
using System.Windows;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly
{
  public class StandardPartDefinition : PartDefinition, IPhysicalPart, IComponentOperation, IObjectPart
  {
    /// <inheritdoc />
    public string Material { get; set; } = "SYSTEM";

    /// <inheritdoc />
    public ComponentOperation Operation { get; set; } = ComponentOperation.None;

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

    public StandardPartDefinition(string name) : base(name)
    {
    }

    /// <summary>
    /// ObjectLabel is exposed both writable and read-only, so edits made through it appear in Label
    /// at once.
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
