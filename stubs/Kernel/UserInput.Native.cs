// Stand-in for the native side of Cpl_Net.UserInput: the native result structs behind
// PositionInputResult/OffsetInputResult and the NativeMethods entry points 004's own code calls
// (enable/disable a native input context, delete a native result). Memory is the process heap.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRAVATEC.UserInput
{
    /// <summary>Native result of a position request: resultType 0 empty, 1 value, 2 keyword, 3 canceled.</summary>
    [StructLayout(LayoutKind.Sequential), NativeCppClass]
    public struct CPositionInputResult
    {
        public int resultType;
        public IntPtr keyword;
    }

    /// <summary>Native result of an offset request: resultType 0 empty, 1 value, 2 keyword, 3 canceled.</summary>
    [StructLayout(LayoutKind.Sequential), NativeCppClass]
    public struct COffsetInputResult
    {
        public int resultType;
        public IntPtr keyword;
    }
}

namespace Cpl_Net.UserInput
{
    internal static unsafe class NativeMethods
    {
        /// <summary>Nothing asks whether a native context is enabled: enabling and disabling one changes nothing here.</summary>
        internal static void CInputContext_Enable(BRAVATEC.UserInput.CInputContext* p) { }
        internal static void CInputContext_Disable(BRAVATEC.UserInput.CInputContext* p) { }

        /// <summary>Deletes a native result; flags 1 = the scalar delete (the block and its keyword).</summary>
        internal static void DeletePositionInputResult(BRAVATEC.UserInput.CPositionInputResult* p, uint flags)
        {
            if (p == null) return;
            if (p->keyword != IntPtr.Zero) Marshal.FreeHGlobal(p->keyword);
            Marshal.FreeHGlobal((IntPtr)p);
        }

        internal static void DeleteOffsetInputResult(BRAVATEC.UserInput.COffsetInputResult* p, uint flags)
        {
            if (p == null) return;
            if (p->keyword != IntPtr.Zero) Marshal.FreeHGlobal(p->keyword);
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }
}
