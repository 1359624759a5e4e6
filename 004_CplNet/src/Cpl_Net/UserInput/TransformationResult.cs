/*
 * A sealed holder for the outcome of a transformation: a cancel flag, marshalled as one byte in
 * both directions, plus a position and a rotation, all of which can be set freely.
 */
using System.Runtime.InteropServices;

namespace Cpl_Net.UserInput
{
    public sealed class TransformationResult
    {
        public bool Canceled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        public Point3d Position { get; set; }

        public Radians Rotation { get; set; }
    }
}
