/*
 * View-model contract for a mirror axis chosen from a list, one rotation, and a translation that
 * is exposed both as a vector and as separate X and Y values.
 */
using QuavaNorSharp.CPL.VMs;
using Cpl_Net;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuavaNorSharp.VMs.General.Interfaces {

    public interface ITransformableVM : INotifyPropertyChanged {

        IReadOnlyList<MirrorAxis> MirrorAxes { get; }

        IVMProperty<MirrorAxis> SelectedMirrorAxis { get; }

        IVMProperty<Radians> Rotation { get; }

        IVMProperty<Vector3d> Translation { get; }

        IVMProperty<double> TranslationX { get; }

        IVMProperty<double> TranslationY { get; }
    }
}
