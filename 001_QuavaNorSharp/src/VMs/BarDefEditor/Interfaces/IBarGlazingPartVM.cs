/*
 * View-model contract for a bar glazing part, built on the transform view-model. It adds an
 * attachment state and a glazing side, each chosen from a read-only list, plus read-only label,
 * cut, material and item number text.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using QuavaNorSharp.VMs.General;
using QuavaNorSharp.VMs.General.Interfaces;
using System.Collections.Generic;

namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {
    public interface IBarGlazingPartVM : ITransformableVM {

        IReadOnlyList<AttachmentState> AttachmentStates { get; }

        IReadOnlyList<GlazingSide> GlazingSides { get; }

        IVMProperty<AttachmentState> Attach { get; }

        IVMProperty<GlazingSide> Side { get; }

        bool HasDistinctDefinition { get; }

        string CurrentLabel { get; }

        string Cut { get; }

        string Material { get; }

        string ItemNumber { get; }
    }
}
