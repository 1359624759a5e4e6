/*
 * Reserves a 152-byte block for a native class and marks it as an unsafe value type; only the
 * first eight bytes are declared, as one long.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace BRAVATEC.UserInput
{
    [StructLayout(LayoutKind.Sequential, Size = 152), NativeCppClass, UnsafeValueType]
    public struct CTransformationDescription
    {
        private long __opaque;
    }
}
