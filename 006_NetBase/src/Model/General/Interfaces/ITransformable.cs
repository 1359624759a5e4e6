using Cpl_Net;

namespace NetBase.Model.General.Interfaces
{
    /// <summary>
    /// Represents a 2-dimensional transformable object.
    /// </summary>
    public interface ITransformable
    {
        /// <summary>
        /// Scale factor.
        /// </summary>
        Point3d Scale { get; set; }

        /// <summary>
        /// Counterclockwise rotation in Rads.
        /// </summary>
        Radians Rotation { get; set; }

        /// <summary>
        /// Shift vector.
        /// </summary>
        Vector3d Translation { get; set; }

        /// <summary>
        /// Transformation matrix.
        /// </summary>
        Matrix3d Matrix { get; }
    }
}
