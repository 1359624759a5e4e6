using Cpl_Net;

namespace NetBase.Model.General.Interfaces
{
    /// <summary>
    /// Represents a 3-dimensional transformable object.
    /// </summary>
    public interface ITransformable3d
    {
        /// <summary>Mirrors (flips) along the X-axis.</summary>
        bool MirrorX { get; set; }

        /// <summary>Mirrors (flips) along the Y-axis.</summary>
        bool MirrorY { get; set; }

        /// <summary>Mirrors (flips) along the Z-axis.</summary>
        bool MirrorZ { get; set; }

        /// <summary>Counterclockwise rotation around the X-axis (pitch) in Rads.</summary>
        Radians RotationX { get; set; }

        /// <summary>Counterclockwise rotation around the Y-axis (roll) in Rads.</summary>
        Radians RotationY { get; set; }

        /// <summary>Counterclockwise rotation around the Z-axis (yaw) in Rads.</summary>
        Radians RotationZ { get; set; }

        /// <summary>Shift vector.</summary>
        Vector3d Translation { get; set; }

        /// <summary>Transformation matrix.</summary>
        Matrix3d Transformation { get; }

        /// <summary>
        /// Sets the whole transformation matrix in one step, as opposed to setting the mirror,
        /// rotation and translation members one by one.
        /// </summary>
        void SetTransformation(Matrix3d transformation);
    }
}
