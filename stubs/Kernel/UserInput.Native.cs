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
        public double x;
        public double y;
        public double z;
        public IntPtr keyword;
    }

    /// <summary>Native result of an offset request: resultType 0 empty, 1 value, 2 keyword, 3 canceled.</summary>
    [StructLayout(LayoutKind.Sequential), NativeCppClass]
    public struct COffsetInputResult
    {
        public int resultType;
        public double x;
        public double y;
        public double z;
        public IntPtr keyword;
    }
}

namespace Cpl_Net.UserInput
{
    internal static unsafe class NativeMethods
    {
        /// <summary>Enabled state of each native context (by address).</summary>
        static readonly System.Collections.Generic.HashSet<IntPtr> enabled = new System.Collections.Generic.HashSet<IntPtr>();

        internal static void CInputContext_Enable(BRAVATEC.UserInput.CInputContext* p) { lock (enabled) enabled.Add((IntPtr)p); }
        internal static void CInputContext_Disable(BRAVATEC.UserInput.CInputContext* p) { lock (enabled) enabled.Remove((IntPtr)p); }
        internal static bool CInputContext_IsEnabled(BRAVATEC.UserInput.CInputContext* p) { lock (enabled) return enabled.Contains((IntPtr)p); }

        internal static BRAVATEC.UserInput.CPositionInputResult* NewPositionInputResult(int type)
        {
            var r = (BRAVATEC.UserInput.CPositionInputResult*)Marshal.AllocHGlobal(sizeof(BRAVATEC.UserInput.CPositionInputResult));
            *r = default(BRAVATEC.UserInput.CPositionInputResult);
            r->resultType = type;
            return r;
        }

        internal static BRAVATEC.UserInput.COffsetInputResult* NewOffsetInputResult(int type)
        {
            var r = (BRAVATEC.UserInput.COffsetInputResult*)Marshal.AllocHGlobal(sizeof(BRAVATEC.UserInput.COffsetInputResult));
            *r = default(BRAVATEC.UserInput.COffsetInputResult);
            r->resultType = type;
            return r;
        }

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
