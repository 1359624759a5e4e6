using System;
using System.Linq;

namespace Cpl_Net
{
    namespace UserInput
    {
        public abstract partial class InputContext
        {
            /// <summary>
            /// Disables the native context and lets go of it; the pointer is cleared, so a second
            /// Dispose does nothing.
            /// </summary>
            private void releaseUnmanagedResources()
            {
                unsafe
                {
                    if (this.m_pNativeInputContext != null)
                    {
                        NativeMethods.CInputContext_Disable(this.m_pNativeInputContext);
                        this.m_pNativeInputContext = null;
                    }
                }
            }

            public TransformationResult RequestTransform(Ename[] entityEnames, Point3d position, Radians rotation, TransformationDescription[] descriptions)
            {
                return this.requestTransform(position, rotation, descriptions);
            }

            public TransformationResult RequestTransform(string blockName, Point3d position, Radians rotation, TransformationDescription[] descriptions)
            {
                return this.requestTransform(position, rotation, descriptions);
            }

            public TransformationResult RequestTransform(Ename blockEName, Point3d position, Radians rotation, TransformationDescription[] descriptions)
            {
                return this.requestTransform(position, rotation, descriptions);
            }

            /// <summary>
            /// Runs the descriptions in order: a translate step asks for the new position, a rotate
            /// step for the angle. A step that gets no answer cancels the whole request, unless its
            /// options allow a null response, which keeps the value so far.
            /// </summary>
            private TransformationResult requestTransform(Point3d position, Radians rotation, TransformationDescription[] descriptions)
            {
                var result = new TransformationResult { Position = new Point3d(position ?? Point3d.kOrigin), Rotation = new Radians(rotation.Value) };
                foreach (var desc in descriptions.Where(d => d != null))
                {
                    bool allowNull = desc.Options != null && desc.Options.Contains(TransformationOption.allowNullResponse);
                    bool answered;
                    if (desc.Type == TransformationType.rotate)
                    {
                        double angle = 0.0;
                        answered = HostInput.GetAngle(desc.Prompt, result.Position, ref angle);
                        if (answered) result.Rotation = new Radians(angle);
                    }
                    else
                    {
                        Point3d p = null;
                        answered = HostInput.GetPoint(desc.Prompt, result.Position, desc.Options != null && desc.Options.Contains(TransformationOption.allow3dCoordinates), ref p);
                        if (answered) result.Position = p;
                    }
                    if (!answered && !allowNull)
                    {
                        result.Canceled = true;
                        break;
                    }
                }
                return result;
            }
        }
    }
}
