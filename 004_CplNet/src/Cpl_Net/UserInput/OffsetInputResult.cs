/*
 * Wraps a native offset input result and classifies it by reading its resultType field: 0 is
 * empty, 1 a value, 2 a keyword and 3 a cancellation. The four checks compare against distinct
 * numbers, so at most one of them is true. Dispose and destroy both free the native object through
 * releaseUnmanagedResources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cpl_Net
{
    namespace UserInput
    {
        /// <summary>
        /// Represents the result of an offset input request.
        /// </summary>
        public partial class OffsetInputResult : InputResult, IDisposable
        {
            private unsafe BRAVATEC.UserInput.COffsetInputResult* m_pNativeResult;

            private void releaseUnmanagedResources()
            {
                unsafe
                {
                    // Setting the pointer to null after deletion makes a repeat call do nothing,
                    // so Dispose and destroy can both run without freeing twice.
                    if (this.m_pNativeResult != null)
                    {
                        NativeMethods.DeleteOffsetInputResult(this.m_pNativeResult, 1u);
                        this.m_pNativeResult = null;
                    }
                }
            }

            private void destroy() => this.releaseUnmanagedResources();

            /// <summary>
            /// Each check reads through the pointer directly, so it must run before disposal clears
            /// it.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool isValue() => this.m_pNativeResult->resultType == 1;

            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool isKeyword() => this.m_pNativeResult->resultType == 2;

            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool isCanceled() => this.m_pNativeResult->resultType == 3;

            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool isEmpty() => this.m_pNativeResult->resultType == 0;

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Frees the native result regardless of the disposing flag.
                this.releaseUnmanagedResources();
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
