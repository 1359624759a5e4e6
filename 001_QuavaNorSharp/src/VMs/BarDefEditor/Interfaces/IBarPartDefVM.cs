/*
 * View-model contract for a part of a bar definition, built on the transform view-model. Read-only
 * lists supply the choices for cut and simple contours, label sources and selection states.
 * Wrapped properties hold the chosen values, along with label, language, item number, material,
 * cut, surface, list evaluation, cross-section display and machining use.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar.Interfaces;
using QuavaNorSharp.Models.General;
using QuavaNorSharp.VMs.General.Interfaces;
using NetBase.Model.General;
using System.Collections.Generic;

namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {
    public interface IBarPartDefVM : ITransformableVM {

        IReadOnlyList<ContourType> CutContours { get; }

        IReadOnlyList<ContourType> SimpleContours { get; }

        IReadOnlyList<LabelSource> LabelSources { get; }

        IReadOnlyList<SelectionState> SelectionStates { get; }

        IVMProperty<ContourType> SelectedCutContour { get; }

        IVMProperty<ContourType> SelectedSimpleContour { get; }

        IVMProperty<LabelSource> SelectedLabelSource { get; }

        IVMProperty<string> SelectedLanguage { get; }

        IVMProperty<string> Label { get; }

        IVMProperty<string> ItemNumber { get; }

        IVMProperty<string> Material { get; }

        IVMProperty<CutClass> Cut { get; }

        IVMProperty<Surface> Surface { get; }

        IVMProperty<SelectionState> EvaluateInList { get; }

        IVMProperty<SelectionState> DisplayInCrossSection { get; }

        IVMProperty<bool> UseAsMachining { get; }

        void SetMaterial(string value);

        void SetItemNumber(string value);
    }
}
