/*
 * Wraps a native input context pointer given at construction, forwards enable and disable calls to
 * native code, and lets callers request a transformation of entities or a block. Each
 * RequestTransform overload here packs a required first description and any further ones into one
 * array. It then passes that array to the array-based overload for the same kind of target.
 * Disposal and destroy both end in releaseUnmanagedResources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cpl_Net
{
    namespace UserInput
    {
        public abstract partial class InputContext : IDisposable
        {
            /// <summary>
            /// The constructor receives this native pointer rather than creating it, and every
            /// native call here passes it through unchanged.
            /// </summary>
            private unsafe BRAVATEC.UserInput.CInputContext* m_pNativeInputContext;

            public unsafe InputContext(BRAVATEC.UserInput.CInputContext* pNativeInputContext) => this.m_pNativeInputContext = pNativeInputContext;

            private void destroy() => releaseUnmanagedResources();

            /// <summary>
            /// Forwards the stored pointer to the native enable call, so it depends on that pointer
            /// still being live.
            /// </summary>
            public void enable()
            {
                unsafe
                {
                    NativeMethods.CInputContext_Enable(this.m_pNativeInputContext);
                }
            }

            public void disable()
            {
                unsafe
                {
                    NativeMethods.CInputContext_Disable(this.m_pNativeInputContext);
                }
                
            }

            /// <summary>
            /// The signature requires at least one description. With two further descriptions the
            /// merged array has three slots: firstDescription at index 0 and the others at 1 and 2,
            /// in order.
            /// </summary>
            public TransformationResult RequestTransform(Ename[] entityEnames, Point3d position, Radians rotation, TransformationDescription firstDescription, params TransformationDescription[] furtherDescriptions)
            {
                // merge first desc and further descs into one array
                TransformationDescription[] descs = new TransformationDescription[furtherDescriptions.Length + 1];
                descs[0] = firstDescription;
                // If the params argument is passed as an explicit null, reading its Length throws
                // before this copy.
                furtherDescriptions.CopyTo(descs, 1);

                return RequestTransform(entityEnames, position, rotation, descs);
            }

            /// <summary>
            /// Merges the descriptions the same way as the entity overload, but names the target
            /// block by a string.
            /// </summary>
            public TransformationResult RequestTransform(string blockName, Point3d position, Radians rotation, TransformationDescription firstDescription, params TransformationDescription[] furtherDescriptions)
            {
                // merge first desc and further descs into one array
                TransformationDescription[] descs = new TransformationDescription[furtherDescriptions.Length + 1];
                descs[0] = firstDescription;
                furtherDescriptions.CopyTo(descs, 1);

                return RequestTransform(blockName, position, rotation, descs);
            }

            /// <summary>
            /// Merges the descriptions the same way, with the target block given by its Ename.
            /// </summary>
            public TransformationResult RequestTransform(Ename blockEName, Point3d position, Radians rotation, TransformationDescription firstDescription, params TransformationDescription[] furtherDescriptions)
            {
                // merge first desc and further descs into one array
                TransformationDescription[] descs = new TransformationDescription[furtherDescriptions.Length + 1];
                descs[0] = firstDescription;
                furtherDescriptions.CopyTo(descs, 1);

                return RequestTransform(blockEName, position, rotation, descs);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Releases native resources whatever the disposing flag says.
                this.releaseUnmanagedResources();
            }

            public void Dispose()
            {
                this.Dispose(true);
                // The native resources are already released, so the runtime is told not to run a
                // finalizer for this object.
                GC.SuppressFinalize(this);
            }
        }
    }
}
