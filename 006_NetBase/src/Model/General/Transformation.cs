/*
 * Holds a scale, a single rotation angle and a translation, starting at scale 1, angle 0 and a
 * default Vector3d; Matrix builds a new Matrix3d from them through setToSRM on every read.
 */
using NetBase.Model.General.Interfaces;
using Cpl_Net;

namespace NetBase.Model.General
{
    public class Transformation : ITransformable
    {
        public Transformation()
        {
            Scale = new Point3d(1, 1, 1);
            Rotation = new Radians(0);
            Translation = new Vector3d();
        }
        public Point3d Scale { get; set; }
        public Radians Rotation { get; set; }
        public Vector3d Translation { get; set; }
        public Matrix3d Matrix
        {
           get
            {
                Matrix3d t = new Matrix3d();
                t.setToSRM(Scale, Rotation.Value, Translation);
                return t;
            }
        }

    }
}
