/*
 * Holds three rotation angles in radians, one per axis, and builds a rotation matrix from them
 * each time Matrix is read.
 */
#nullable enable

using Cpl_Net;

namespace NetBase.Model.General
{
    public struct RotationAngles
    {
        public RotationAngles(Radians x = default, Radians y = default, Radians z = default)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Radians X { get; set; }
        public Radians Y { get; set; }
        public Radians Z { get; set; }

        public Matrix3d Matrix
        {
            get
            {
                Matrix3d rotZ = new();
                rotZ.setToRotation(Z.Value, Vector3d.kZAxis);
                Matrix3d rotX = new();
                rotX.setToRotation(X.Value, Vector3d.kXAxis);
                Matrix3d rotY = new();
                rotY.setToRotation(Y.Value, Vector3d.kYAxis);
                // The product is Z·X·Y; matrix multiplication does not commute, so changing this
                // nesting gives a different rotation for the same angles.
                return rotZ.multiply(rotX.multiply(rotY));
            }
        }
    }
}
