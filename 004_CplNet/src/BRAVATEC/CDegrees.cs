/*
 * A fixed 8-byte sequential struct, laid out to match a native class, whose entire content is one
 * private double.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRAVATEC
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    public struct CDegrees
    {
        private double __val;
    }
}
