/*
 * View-model contract for one part in an assembly definition editor, and it raises property-change
 * notifications. It exposes translation, rotation and mirroring for each axis, along with
 * read-only lists of evaluation and operation choices. Wrapped properties hold the component type,
 * item number, material, label, cut, operation and evaluation.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Assembly.Interfaces;
using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace QuavaNorSharp.VMs.AsmDefEditor {
    public interface IAssemblyPartVM : INotifyPropertyChanged {

        Boolean IsReadOnly { get; }
        Double TranslationX { get; set; }

        Double TranslationY { get; set; }

        Double TranslationZ { get; set; }

        Radians RotationX { get; set; }

        Radians RotationY { get; set; }

        Radians RotationZ { get; set; }

        /// <summary>
        /// These flags are nullable, so each one can be null as well as true or false; see the
        /// matching IsMirror...ThreeState properties below.
        /// </summary>
        Boolean? MirrorX { get; set; }

        Boolean? MirrorY { get; set; }

        Boolean? MirrorZ { get; set; }

        Boolean IsMirrorXThreeState { get; }

        Boolean IsMirrorYThreeState { get; }

        Boolean IsMirrorZThreeState { get; }

        IReadOnlyList<PartEvaluation> EvaluationValues { get; }

        IReadOnlyList<ComponentOperation> Operations { get; }


        IVMProperty<Type> ComponentType { get; }

        IVMProperty<String> ItemNumber { get; }

        IVMProperty<String> Material { get; }

        IVMProperty<String> CurrentLabel { get; }

        IVMProperty<CutClass> Cut { get; }

        IVMProperty<ComponentOperation> Operation { get; }

        IVMProperty<PartEvaluation> Evaluation { get; }
    }
}
