/*
 * Reserves a 64-byte block laid out for a native class; managed code sees only its first eight
 * bytes, as one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRAVATEC.UserInput
{
    [StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
    public struct CInputContext
    {
        private long __opaque;
    }
}
