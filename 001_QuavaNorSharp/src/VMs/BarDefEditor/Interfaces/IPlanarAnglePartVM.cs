/*
 * View-model contract for an angle part: a rotation direction is chosen from a list, and the
 * rotation point is edited as nullable X and Y values and read or written as a Point3d.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using Cpl_Net;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {

    public interface IPlanarAnglePartVM : INotifyPropertyChanged {

        IReadOnlyList<RotationDirection> RotationDirections { get; }

        IVMProperty<RotationDirection> SelectedRotationDirection { get; }

        IVMProperty<double?> RotationPointX { get; }

        IVMProperty<double?> RotationPointY { get; }

        Point3d GetRotationPoint();

        void SetRotationPoint(Point3d newRotationPoint);
    }
}
