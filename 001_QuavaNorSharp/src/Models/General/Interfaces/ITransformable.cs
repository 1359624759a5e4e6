using Cpl_Net;

namespace QuavaNorSharp.Models.General.Interfaces
{
    /// <summary>
    /// Interface for Objects that are transformable
    /// </summary>
    public interface ITransformable
    {
        /// <summary>
        /// Contains the scale factors for each axis( XYZ)
        /// </summary>
        Point3d Scale { get; set; }

        /// <summary>
        /// Contains the Rotation in Radians
        /// </summary>
        Radians Rotation { get; set; }

        /// <summary>
        /// Contains the translation ( how offset the geometry from the normal ordinate point [0,0,0])
        /// </summary>
        Vector3d Translation { get; set; }

        /// <summary>
        /// Compute the Transformation Matrix
        /// </summary>
        Matrix3d Matrix { get; }
    }
}
