/*
 * Describes a body with a single sloped top by Width, EavesHeight, Gradient and RoofSlope, and
 * turns these values into a nine-edge wireframe. The depth and top height come from a vertical
 * section. A line at RoofSlope from the origin is intersected, through Main.inters, with a line at
 * Gradient from the eaves point at height EavesHeight. CalculateMaxHeight and GetGeometry both
 * repeat this intersection, so the three values it reads are the ones that call
 * InvalidateMaxHeight. The two commands fill the values interactively and choose their target from
 * the command parameter string.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class GaubePultdachVM : AuxiliaryConstrPartVM
    {
        /// <summary>
        /// Names the parameter being edited. Setting it only raises a notification and affects
        /// neither geometry nor maximum height.
        /// </summary>
        public enum ActiveParamType 
        {
            None,
            Width,
            Gradient,
            RoofSlope
        }

        private ActiveParamType _ActiveParam;

        private double _Width = 3000;
        private Radians _Gradient = new Degrees(10);
        private Radians _RoofSlope = new Degrees(30);

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;
        private Message _GetAngleMessage = new Message("AUX_CONSTR_024", "Neigung bestimmen");

        public GaubePultdachVM(AuxiliaryConstrVM owner)
            : base(new Message("AUX_CONSTR_019", "Gaube Pultdach"), owner)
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

        /// <summary>
        /// Invalidates the maximum height exactly for the three inputs CalculateMaxHeight reads;
        /// Width and ActiveParam do not affect it.
        /// </summary>
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);

            if (PropName == "RoofSlope" || PropName == "Gradient" ||
                PropName == "EavesHeight")
            {
                InvalidateMaxHeight();
            }
        }

        public double Width
        {
            get { return _Width; }
            set
            {
                // The new value is stored and announced only when BaseVM.CanSetValue accepts it
                // against the current value.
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
                        // The command parameter names the target: "Width" and "EavesHeight" are
                        // handled and any other string does nothing. A negative distance is
                        // discarded.
                        if ((string)o == "Width")
                        {
                            var distance = GetDistance((string)new Message("AUX_CONSTR_043", "Breite angeben"));
                            if(distance>=0) 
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
                        // A failing GetAngle is logged and the targeted angle keeps its previous
                        // value. Both angles use the same prompt message.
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
        /// Works in a section where y is height. P2 is the eaves point straight above P0, and P1 is
        /// where the RoofSlope line from P0 meets the Gradient line from P2. The height of P1 is
        /// returned.
        /// </summary>
        protected override double CalculateMaxHeight()
        {
            double angle_1 = Gradient.Value;
            double angle_2 = RoofSlope.Value;

            Point3d P0 = new Point3d(0, 0, 0);
            Point3d P2 = P0.move(new Vector3d(0, EavesHeight, 0));
            Point3d P1 = new Point3d();

            // Each line is given by its start point and the point Main.polar derives from that
            // start with the angle and a length of 1.
            Main.inters(P0, Main.polar(P0, angle_2, 1),
                P2, Main.polar(P2, angle_1, 1),
                false, ref P1);

            // H = P1.y
            return P1.y;
        }

        /// <summary>
        /// Repeats the section intersection of CalculateMaxHeight, then maps the section into 3D:
        /// section x becomes depth along x, and section y becomes height along z.
        /// </summary>
        public override VertexArray GetGeometry()
        {
            double angle_1 = Gradient.Value;
            double angle_2 = RoofSlope.Value;

            Point3d P0 = new Point3d(0, 0, 0);
            Point3d P2 = P0.move(new Vector3d(0, EavesHeight, 0));
            Point3d P1 = new Point3d();

            Main.inters(P0, Main.polar(P0, angle_2, 1),
                P2, Main.polar(P2, angle_1, 1),
                false, ref P1);

            // P2 is reused as the ground point at the depth of the intersection, below the back
            // top point P5.
            P2 = P0.move(new Vector3d(P1.x, 0, 0));

            // The far side lies Width away along y; P8 and P9 mirror P2 and P5 on that side.
            var P3 = P0.move(new Vector3d(0, Width, 0));
            var P8 = P0.move(new Vector3d(P1.x, Width, 0));

            // P4 and P7 are the eaves points at EavesHeight above P0 and P3.
            var P4 = P0.move(new Vector3d(0, 0, EavesHeight));
            var P5 = P2.move(new Vector3d(0, 0, P1.y));
            var P9 = P8.move(new Vector3d(0, 0, P1.y));

            var P7 = P3.move(new Vector3d(0, 0, EavesHeight));

            VertexArray res = new VertexArray();

            // Nine edges in total: the front base edge, two eaves verticals and the eaves line,
            // two edges along the roof slope (P0–P5, P3–P9), two along the gradient (P4–P5, P9–P7)
            // and the back top edge.
            res.append(new Vertex(P0, P3));
            res.append(new Vertex(P0, P4));
            res.append(new Vertex(P3, P7));
            res.append(new Vertex(P7, P4));
            res.append(new Vertex(P0, P5));
            res.append(new Vertex(P3, P9));
            res.append(new Vertex(P4, P5));
            res.append(new Vertex(P5, P9));
            res.append(new Vertex(P9, P7));

            return res;
        }
    }
}
