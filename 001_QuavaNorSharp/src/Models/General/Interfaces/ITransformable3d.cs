/*
 * Contract for objects placed in 3D through mirror flags per axis, rotations in radians per axis
 * and a translation; Transformation is read-only and is replaced through SetTransformation.
 */
using Cpl_Net;

namespace QuavaNorSharp.Models.General.Interfaces {
    public interface ITransformable3d {

        bool MirrorX { get; set; }

        bool MirrorY { get; set; }

        bool MirrorZ { get; set; }

        Radians RotationX { get; set; }

        Radians RotationY { get; set; }

        Radians RotationZ { get; set; }

        Vector3d Translation { get; set; }

        Matrix3d Transformation { get; }

        void SetTransformation(Matrix3d transformation);
    }
}
