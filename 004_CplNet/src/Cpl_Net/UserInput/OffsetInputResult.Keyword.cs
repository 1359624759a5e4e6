using System;
using System.Runtime.InteropServices;

namespace Cpl_Net
{
    namespace UserInput
    {
        public partial class OffsetInputResult
        {
            /// <summary>
            /// Takes ownership of a native result; it is deleted on Dispose.
            /// </summary>
            internal unsafe OffsetInputResult(BRAVATEC.UserInput.COffsetInputResult* pNativeResult) => this.m_pNativeResult = pNativeResult;

            /// <summary>
            /// Whether the answer was this keyword (compared without case).
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool isKeyword(string keyword) => this.isKeyword() && string.Equals(this.keyword(), keyword, StringComparison.OrdinalIgnoreCase);

            /// <summary>
            /// The keyword entered, or an empty string when the answer was no keyword.
            /// </summary>
            public override unsafe string keyword() => this.m_pNativeResult->resultType == 2 && this.m_pNativeResult->keyword != IntPtr.Zero ? Marshal.PtrToStringUni(this.m_pNativeResult->keyword) : string.Empty;
        }
    }
}
