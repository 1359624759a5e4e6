/*
 * A slice-plane part that is cuttable and list-evaluable, with a private label that backs Label,
 * formatting and localization. ParseFormattedLabel and SetLocalization write to that label. Solid
 * and projection display are get-only and always true, while list display and cut class are
 * settable.
 */
using System.Windows.Media.Media3D;
using QuavaNorSharp.Models.Assembly.Interfaces;
using QuavaNorSharp.Models.General;
using Cpl_Net;
using System.Windows;
using NetBase.Model;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using ILabel = NetBase.Model.General.Interfaces.ILabel;

namespace QuavaNorSharp.Models.Assembly
{
  public class SlicePlaneDefinition : PartDefinition, ICuttable, IListEvaluable, ILocalizable
  {
    /// <inheritdoc />
    public bool DisplayInSolid { get; } = true;

    /// <inheritdoc />
    public bool DisplayInProjection { get; } = true;

    /// <inheritdoc />
    public bool DisplayInList { get; set; } = true;
    
    /// <inheritdoc />
    public CutClass CutClass { get; set; } = CutClass.Basic;

    private readonly ILabel _Label = new Label();

    public SlicePlaneDefinition(string name): base(name)
    {
    }

    public override IReadonlyLabel Label => _Label;

    /// <inheritdoc />
    public bool LocalizedByUser => true;

    /// <inheritdoc />
    public void ParseFormattedLabel(string formattedLabel)
    {
      // Unlike ExtrusionDefinition, writing the label records nothing here, because
      // LocalizedByUser is the constant true.
      _Label.ParseFormattedLabel(formattedLabel);
    }

    /// <inheritdoc />
    public void SetLocalization(string countryCode, string localization)
    {
      _Label.SetLocalization(countryCode, localization);
    }

    /// <inheritdoc />
    public override string ToFormattedLabel()
    {
      return _Label.ToFormattedLabel();
    }

    public override string GetLocalization(string countryCode)
    {
      return _Label.GetLocalization(countryCode);
    }
  }
}
