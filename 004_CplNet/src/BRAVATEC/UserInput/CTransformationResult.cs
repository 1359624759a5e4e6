/*
 * Reserves a 48-byte block for a native class and marks it as an unsafe value type; only the first
 * eight bytes are declared, as one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRAVATEC.UserInput
{
    [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType]
    public struct CTransformationResult
    {
        private long __opaque;
    }
}
