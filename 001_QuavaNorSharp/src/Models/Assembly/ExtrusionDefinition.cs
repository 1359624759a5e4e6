/*
 * An extruded part with material, length, taper, region type, component operation, display flags
 * and two separate labels. The private label backs Label, formatting and localization.
 * ParseFormattedLabel and SetLocalization write to it, and each also sets LocalizedByUser.
 * ObjectLabel is a separate instance that none of these members read. The defaults are material
 * AL, length 5, zero taper, Union, Basic and the Unknown region, which is the enum's zero value.
 */
using System.Windows.Media.Media3D;
using QuavaNorSharp.Models.Assembly.Interfaces;
using Cpl_Net;
using System.Windows;
using NetBase.Model;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using ILabel = NetBase.Model.General.Interfaces.ILabel;

namespace QuavaNorSharp.Models.Assembly
{
  public class ExtrusionDefinition : PartDefinition, IPhysicalPart, IComponentOperation,
    ILocalizable, IObjectPart
  {
    /// <inheritdoc />
    public string Material { get; set; } = "AL";

    /// <inheritdoc />
    public ComponentOperation Operation { get; set; } = ComponentOperation.Union;

    /// <inheritdoc />
    public CutClass CutClass { get; set; } = CutClass.Basic;

    /// <inheritdoc />
    public double Length { get; set; } = 5;

    /// <inheritdoc />
    public RegionType Region { get; set; }

    /// <inheritdoc />
    public Radians Taper { get; set; } = new(0);
  
    /// <inheritdoc />
    public bool DisplayInSolid { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInProjection { get; set; } = true;

    /// <inheritdoc />
    public bool DisplayInList { get; set; } = true;

    private readonly ILabel _Label = new NetBase.Model.General.Label();

    /// <inheritdoc />
    public ILabel ObjectLabel { get; } = new NetBase.Model.General.Label();

    public ExtrusionDefinition(string name) : base(name)
    {
    }

    /// <inheritdoc />
    public override IReadonlyLabel Label => _Label;

    /// <inheritdoc />
    public bool LocalizedByUser { get; set; }

    /// <inheritdoc />
    public void ParseFormattedLabel(string formattedLabel)
    {
      _Label.ParseFormattedLabel(formattedLabel);
      // These two writers only ever set the flag to true, so clearing it needs the public setter.
      LocalizedByUser = true;
    }

    /// <inheritdoc />
    public void SetLocalization(string countryCode, string localization)
    {
      _Label.SetLocalization(countryCode, localization);
      LocalizedByUser = true;
    }
    public override string ToFormattedLabel()
    {
      return _Label.ToFormattedLabel();
    }

    public override string GetLocalization(string countryCode)
    {
      return _Label.GetLocalization(countryCode);
    }

    /// <summary>
    /// The values are explicit, so stored numbers keep their meaning if members are reordered, and
    /// 0 is what an unset Region holds.
    /// </summary>
    public enum RegionType
    {
      Unknown = 0,
      UserDefined = 1,
      StandardPart = 2,
      SemiFinishedProduct = 3,
      Gasket = 4,
      Spacer = 5,
      Outline = 6
    }
  }
}
