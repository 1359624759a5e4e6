/*
 * Places an assembly definition inside another assembly by pairing a reference to the definition
 * with the occurrence's own 3D transformation. One definition can therefore appear several times
 * at different positions. Item number and label are read through the definition on each access.
 * When the reference is null, ItemNumber is empty and Label is built from an unresolved-reference
 * message. The mirror, rotation and translation properties all read and write one private
 * transformation object.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using QuavaNorSharp.Common;
using Cpl_Net;
using QuavaNorSharp.Models.Assembly.Interfaces;
using QuavaNorSharp.Models.General;
using QuavaNorSharp.Models.General.Interfaces;
using NetBase.Model;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly
{
  public abstract class AssemblyOccurence: IAssemblyOccurence
  {
    private readonly ITransformable3d _Transformation = new Transformation3d();

    /// <summary>
    /// The constructor takes a concrete AssemblyDefinition, but the property is a nullable
    /// interface with a setter, so the reference can later be replaced or cleared.
    /// </summary>
    protected AssemblyOccurence(AssemblyDefinition definition, string name)
    {
      AssemblyDefinition = definition;
      Name = name;
    }

    /// <inheritdoc />
    public IAssemblyDefinition? AssemblyDefinition { get; set; }

    /// <inheritdoc />
    public string ItemNumber => AssemblyDefinition?.ItemNumber ?? string.Empty;

    /// <inheritdoc />
    public string Name { get; }

    // ========================================================================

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
    public IReadonlyLabel Label => AssemblyDefinition?.Label ?? NetBase.Model.General.Label.Parse((string)_MessageUnresolvedReference);

    /// <summary>
    /// Both label accessors go through Label, so they also fall back to the unresolved-reference
    /// text when no definition is set.
    /// </summary>
    public string GetLocalization(string countryCode)
    {
      return Label.GetLocalization(countryCode);
    }

    public string ToFormattedLabel()
    {
      return Label.ToFormattedLabel();
    }

    /// <summary>
    /// While AssemblyDefinition is null, every Label read casts this message to a string and parses
    /// it into a new label.
    /// </summary>
    private readonly Message _MessageUnresolvedReference = new Message("ATH_BGR_094", "Referenz nicht gelöst");
  }
}
