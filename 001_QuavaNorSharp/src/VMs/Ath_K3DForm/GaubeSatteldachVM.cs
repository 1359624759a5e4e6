/*
 * Describes a body with a ridged top by Width, EavesHeight, Gradient and RoofSlope, and builds its
 * wireframe. CalculateMaxHeight puts the ridge above the middle of Width, at EavesHeight plus half
 * the width times tan(Gradient). GetGeometry reads MaxHeight and uses RoofSlope to find how far
 * back in x each height reaches. The properties that feed CalculateMaxHeight are the ones that
 * call InvalidateMaxHeight. CmdGetDistance picks Width and EavesHeight and CmdGetAngle picks the
 * angles, each selecting its target from the command parameter string.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class GaubeSatteldachVM : AuxiliaryConstrPartVM
    {
        /// <summary>
        /// The commands select their target by the strings "Width", "EavesHeight", "Gradient" and
        /// "RoofSlope" and do not read this enum.
        /// </summary>
        public enum ActiveParamType 
        {
            None,
            Width,
            Gradient1,
            RoofSlope
        }

        private ActiveParamType _ActiveParam;

        private double _Width = 3000;
        private Radians _Gradient = new Degrees(10);
        private Radians _RoofSlope = new Degrees(30);

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;
        private Message _GetAngleMessage = new Message("AUX_CONSTR_024", "Neigung bestimmen");

        public GaubeSatteldachVM(AuxiliaryConstrVM owner)
            : base(new Message("AUX_CONSTR_020", "Gaube Satteldach"), owner)
        {
        }


        public ActiveParamType ActiveParam
        {
            get { return _ActiveParam; }
            set
            {
                if (_ActiveParam != value)
                {
                    _ActiveParam = value;
                    NotifyPropertyChanged("ActiveParam");
                }
            }
        }

        public double Width
        {
            get { return _Width; }
            set
            {
                if (BaseVM.CanSetValue(_Width, value))
                {
                    _Width = value;
                    NotifyPropertyChanged("Width");
                }
            }
        }

        public Radians Gradient
        {
            get { return _Gradient; }
            set
            {
                if (BaseVM.CanSetValue(_Gradient, value))
                {
                    _Gradient = value;
                    NotifyPropertyChanged("Gradient");
                }
            }
        }

        public Radians RoofSlope
        {
            get { return _RoofSlope; }
            set
            {
                if (BaseVM.CanSetValue(_RoofSlope, value))
                {
                    _RoofSlope = value;
                    NotifyPropertyChanged("RoofSlope");
                }
            }
        }

        public ICommand CmdGetDistance
        {
            get
            {
                if (_CmdGetDistance == null)
                    _CmdGetDistance = new RelayCommand((o) =>
                    {
                        // Only "Width" and "EavesHeight" are handled; a negative distance leaves
                        // the property unchanged.
                        if ((string)o == "Width")
                        {
                            var distance = GetDistance((string)new Message("AUX_CONSTR_043", "Breite angeben"));
                            if (distance >= 0)
                            {
                                Width = distance;
                            }
                        }
                        else if ((string)o == "EavesHeight")
                        {
                            var distance = GetDistance((string)new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
                            if (distance >= 0)
                            {
                                EavesHeight = distance;
                            }
                        }
                    });

                return _CmdGetDistance;
            }
        }

        public ICommand CmdGetAngle
        {
            get
            {
                if (_CmdGetAngle == null)
                    _CmdGetAngle = new RelayCommand((o) =>
                    {
                        // A failing GetAngle is logged and the angle keeps its value. Gradient and
                        // RoofSlope share one prompt.
                        try
                        {
                            if ((string)o == "Gradient")
                            {
                                Gradient = GetAngle(_GetAngleMessage.get());
                            }
                            else if ((string)o == "RoofSlope")
                            {
                                RoofSlope = GetAngle(_GetAngleMessage.get());
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.logException(ex);
                        }
                    });

                return _CmdGetAngle;
            }
        }

        /// <summary>
        /// Gradient, Width and EavesHeight are the inputs of CalculateMaxHeight. RoofSlope is not,
        /// since it only moves points in x in GetGeometry.
        /// </summary>
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);

            if (PropName == "EavesHeight" || 
                PropName == "Gradient" || PropName == "Width")
            {
                InvalidateMaxHeight();
            }
        }

        protected override double CalculateMaxHeight()
        {
            // Gradient.Value goes straight into Math.Sin and Math.Cos, which take radians.
            var angle1 = Gradient.Value;

            // H through tan HW:
            var RH = ((Width * 0.5) * Math.Sin(angle1) / Math.Cos(angle1));
            // sin/cos is tan, so the ridge rises half the width times tan(Gradient) above the
            // eaves. Width 3000 and Gradient 10° give 1500 × 0.176 ≈ 265 on top of EavesHeight.
            var H = EavesHeight + RH;
            return H;
        }

        /// <summary>
        /// Depends on MaxHeight, so the maximum height must reflect the current Gradient, Width and
        /// EavesHeight. Each height h reaches back h × cot(RoofSlope) in x, which keeps the points
        /// on a line rising at RoofSlope from P0.
        /// </summary>
        public override VertexArray GetGeometry()
        {
            var angle2 = RoofSlope.Value;

            // The depth at eaves height: EavesHeight 1000 and RoofSlope 30° give 1000 × 1.732 ≈
            // 1732.
            var LA = EavesHeight * (Math.Cos(angle2) / Math.Sin(angle2));

            Point3d P0 = new Point3d(0, 0, 0);
            var half = Width * 0.5;
            // The same cotangent rule applied at ridge height gives the depth of the back ridge
            // point P21.
            var H = MaxHeight * (Math.Cos(angle2) / Math.Sin(angle2));

            var P1 = P0.move(new Vector3d(LA, 0, 0));
            var P3 = P0.move(new Vector3d(0, Width, 0));
            var P8 = P0.move(new Vector3d(LA, Width, 0));

            var P4 = P0.move(new Vector3d(0, 0, EavesHeight)); 
            var P5 = P1.move(new Vector3d(0, 0, EavesHeight));
            var P9 = P8.move(new Vector3d(0, 0, EavesHeight));

            var P7 = P3.move(new Vector3d(0, 0, EavesHeight));

            // P20 sits at the front ridge above the middle of Width, and P21 lies straight behind
            // it at depth H.
            var P20 = P0.move(new Vector3d(0, half, MaxHeight));
            var P21 = P0.move(new Vector3d(H, half, MaxHeight));

            VertexArray res = new VertexArray();

            // With EavesHeight 0, LA is 0, so P4 and P5 coincide with P0, and P7 and P9 coincide
            // with P3. These six edges would have zero length and are skipped.
            if (EavesHeight > 0)
            {
                res.append(new Vertex(P0, P5));

                res.append(new Vertex(P3, P9));
                res.append(new Vertex(P0, P4));
                res.append(new Vertex(P3, P7));
                res.append(new Vertex(P9, P7));
                res.append(new Vertex(P4, P5));
            }

            // Always added: the front base edge, the two back edges to the ridge point P21, the
            // two front gable edges to P20 and the ridge P21–P20.
            res.append(new Vertex(P3, P0));

            res.append(new Vertex(P5, P21));
            res.append(new Vertex(P21, P9));


            res.append(new Vertex(P7, P20));
            res.append(new Vertex(P20, P4));

            res.append(new Vertex(P21, P20));
            return res;
        }
    }
}
