/*
 * Abstract base for every part kind, holding a fixed name, a settable item number and a 3D
 * transformation. The mirror, rotation and translation properties and SetTransformation all act on
 * one private transformation object. Transformation reads the resulting matrix from that same
 * object. Each subclass chooses which label object backs Label, ToFormattedLabel and
 * GetLocalization.
 */
using System.Windows;
using QuavaNorSharp.Models.Assembly.Interfaces;
using QuavaNorSharp.Models.General;
using QuavaNorSharp.Models.General.Interfaces;
using Cpl_Net;
using System.Windows.Media.Media3D;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly
{
  public abstract class PartDefinition: IPartDefinition
  {
    private readonly ITransformable3d _Transformation = new Transformation3d();

    /// <inheritdoc />
    public string ItemNumber { get; set; } = string.Empty;


    /// <summary>
    /// Name is set only here and is read-only afterwards. AssemblyDefinition finds parts by this
    /// name, so when names are duplicated, lookup and removal by name reach only the first.
    /// </summary>
    protected PartDefinition(string name)
    {
      Name = name;
    }

    /// <inheritdoc />
    public string Name { get; }

    /// <inheritdoc />
    public bool MirrorX
    {
      get => _Transformation.MirrorX;
      set => _Transformation.MirrorX = value;
    }

    /// <inheritdoc />
    public bool MirrorY
    {
      get => _Transformation.MirrorY;
      set => _Transformation.MirrorY = value;
    }

    /// <inheritdoc />
    public bool MirrorZ
    {
      get => _Transformation.MirrorZ;
      set => _Transformation.MirrorZ = value;
    }

    /// <inheritdoc />
    public Radians RotationX
    {
      get => _Transformation.RotationX;
      set => _Transformation.RotationX = value;
    }

    /// <inheritdoc />
    public Radians RotationY
    {
      get => _Transformation.RotationY;
      set => _Transformation.RotationY = value;
    }

    /// <inheritdoc />
    public Radians RotationZ
    {
      get => _Transformation.RotationZ;
      set => _Transformation.RotationZ = value;
    }

    /// <inheritdoc />
    public Vector3d Translation
    {
      get => _Transformation.Translation;
      set => _Transformation.Translation = value;
    }

    /// <inheritdoc />
    public Matrix3d Transformation => _Transformation.Transformation;

    /// <inheritdoc />
    public void SetTransformation(Matrix3d transformation)
    {
      _Transformation.SetTransformation(transformation);
    }

    /// <inheritdoc />
    public abstract IReadonlyLabel Label { get; }
    /// <inheritdoc />
    public abstract string GetLocalization(string countryCode);

    /// <summary>
    /// Each subclass returns the formatted form of the same label object that its Label property
    /// exposes.
    /// </summary>
    public abstract string ToFormattedLabel();
  }
}
