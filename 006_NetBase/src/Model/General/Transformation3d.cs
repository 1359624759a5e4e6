/*
 * Represents a 3D transform as a mirror flag per axis, three rotation angles and a translation.
 * Transformation composes them as translation times rotation times mirror and builds each matrix
 * afresh on every read. SetTransformation works the other way: it folds any mirroring into
 * MirrorX, strips out the mirror and the translation, then reads the Z, X and Y angles with Atan2.
 */
using System;
using NetBase.Model.General.Interfaces;
using Cpl_Net;
using NetBase.Model.General;

namespace NetBase.Model.General
{
    public class Transformation3d : ITransformable3d
    {
        private RotationAngles _RotationAngles;

        public bool MirrorX { get; set; }
        public bool MirrorY { get; set; }
        public bool MirrorZ { get; set; }
        public Radians RotationX { get => _RotationAngles.X; set => _RotationAngles.X=value; }
        public Radians RotationY { get => _RotationAngles.Y; set => _RotationAngles.Y = value; }
        public Radians RotationZ { get => _RotationAngles.Z; set => _RotationAngles.Z = value; }
        public Vector3d Translation { get; set; } = new Vector3d(0, 0, 0);
        private Matrix3d MirrorMatrix
        {
            get
            {
                Point3d mirrorFactor = new Point3d(MirrorX ? -1 : 1, MirrorY ? -1 : 1, MirrorZ ? -1 : 1);
                Matrix3d t = new Matrix3d();
                t.setToSRM(mirrorFactor);
                return t;
            }
        }

        public Matrix3d Transformation
        {
            get
            {
                Matrix3d m = MirrorMatrix;
                Matrix3d rotation = _RotationAngles.Matrix;
                Matrix3d t = new Matrix3d();
                t.setToTranslation(Translation);
                return t.multiply(rotation.multiply(m));
            }
        }
        
        public void SetTransformation(Matrix3d transformation)
        {
            Matrix3d m = new Matrix3d(transformation);
            // MirrorX is set when axis 1 multiplied by axis 2 does not equal axis 0; MirrorY and
            // MirrorZ are always cleared, so a decomposed mirror always ends up on X.
            bool mirrorX = ((m.axis(1).multiply(m.axis(2))).isEqualTo(m.axis(0)));
            MirrorX = !mirrorX;
            MirrorY = false;
            MirrorZ = false;
            m = m.multiply(MirrorMatrix.invert());
            Translation = m.translation();
            // Translation is cleared so that the remaining matrix holds only rotation for the
            // angle reads.
            m = m.setTranslation(new Vector3d());

            // Example: for a pure 90° turn about Z, axis 1 is (-1, 0, 0) and Atan2(1, 0) gives
            // π/2; that Z turn is then undone before the X and Y angles are read.
            double t = Math.Atan2(-m.axis(1).x, m.axis(1).y);
            RotationZ = new Radians(t);
            Matrix3d invertZ = new Matrix3d();
            invertZ.setToRotation(RotationZ.Value, Vector3d.kZAxis);
            m = invertZ.invert().multiply(m);
            t = Math.Atan2(m.axis(1).z, m.axis(1).y);
            RotationX = new Radians(t);
            t = Math.Atan2(m.axis(2).x, m.axis(0).x);
            RotationY = new Radians(t);
        }
    }
}
