/*
 * Holds the face ids of a closed shell, copied into a new list so later caller changes don't show
 * through.
 */
namespace RalvoNor.CULI.Step
{
    using System.Collections.Generic;
    using System.Linq;

    internal class ClosedShell
    {
        public IReadOnlyList<StepId> FaceIds { get; }

        public ClosedShell(IReadOnlyList<StepId> faceIds)
        {
            this.FaceIds = faceIds.ToList();
        }
    }
}
