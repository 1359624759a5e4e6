/*
 * Holds a native position input result and reports its kind from the resultType field: 0 means
 * empty, 1 a value, 2 a keyword and 3 a canceled request. Because each check tests a different
 * number, no two can be true together. The native object is freed once through
 * releaseUnmanagedResources, which both Dispose and destroy call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cpl_Net
{
    namespace UserInput
    {
        /// <summary>
        /// Represents the result of a position input request.
        /// </summary>
        public partial class PositionInputResult : InputResult, IDisposable
        {
            private unsafe BRAVATEC.UserInput.CPositionInputResult* m_pNativeResult;

            private void releaseUnmanagedResources()
            {
                unsafe
                {
                    // The null check plus the reset below make a second release a no-op, so
                    // repeated disposal never deletes the same native object again.
                    if (this.m_pNativeResult != null)
                    {
                        NativeMethods.DeletePositionInputResult(this.m_pNativeResult, 1u);
                        this.m_pNativeResult = null;
                    }
                }
            }

            private void destroy() => this.releaseUnmanagedResources();

            /// <summary>
            /// These checks dereference the pointer with no guard, so they are only meaningful
            /// while the result is not yet disposed.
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
                this.releaseUnmanagedResources();
            }

            public void Dispose()
            {
                this.Dispose(true);
                // The native object is already gone, so finalization is suppressed.
                GC.SuppressFinalize(this);
            }
        }
    }
}
