/*
 * Builds a wireframe whose top follows a half circle of radius Width/2 above EavesHeight. The arc
 * is approximated by Division straight steps on each side, and every point is pushed back in x by
 * its height times cot(RoofSlope). The maximum height is the top of that arc, EavesHeight +
 * Width/2, so only EavesHeight and Width call InvalidateMaxHeight. CmdGetDistance picks Length,
 * Width and EavesHeight and CmdGetAngle picks RoofSlope, each selected by the command parameter
 * string.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class GaubeTonnendachVM : AuxiliaryConstrPartVM
    {
        public enum ActiveParamType 
        {
            None,
            Length,
            Width,
            RoofSlope
        }

        /// <summary>
        /// Public so that other code can match change notifications against the exact name Division
        /// raises.
        /// </summary>
        public const string NameOfDivision = "Division";

        private ActiveParamType _ActiveParam;

        private double _Length = 6062.2;
        private double _Width = 3000;
        private Radians _RoofSlope = new Degrees(30);
        /// <summary>
        /// The number of straight steps per quarter arc; GetGeometry divides π/2 by it.
        /// </summary>
        private int _Division = 2;

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;
        private Message _GetAngleMessage = new Message("AUX_CONSTR_024", "Neigung bestimmen");

        public GaubeTonnendachVM(AuxiliaryConstrVM owner)
            : base(new Message("AUX_CONSTR_022", "Gaube Tonnendach"), owner)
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

        public double Length
        {
            get { return _Length; }
            set
            {
                // Unlike Width and RoofSlope, which go through BaseVM.CanSetValue, Length and
                // Division compare with != only.
                if (_Length != value)
                {
                    _Length = value;
                    NotifyPropertyChanged("Length");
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

        public int Division
        {
            get { return _Division; }
            set
            {
                if (_Division != value)
                {
                    _Division = value;
                    NotifyPropertyChanged(NameOfDivision);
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
                        // The parameter strings "Length", "Width" and "EavesHeight" select the
                        // target; any other string does nothing, and a negative distance is
                        // discarded.
                        if ((string)o == "Length")
                        {
                            var distance = GetDistance((string)new Message("AUX_CONSTR_044", "Länge angeben"));
                            if (distance >= 0)
                            {
                                Length = distance;
                            }
                        }
                        else if ((string)o == "Width")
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
                            if(distance>=0) 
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
                        try
                        {
                            // Only "RoofSlope" is handled; a failing GetAngle is logged and the
                            // slope keeps its value.
                            if ((string)o == "RoofSlope")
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

        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);

            // CalculateMaxHeight reads only EavesHeight and Width, so RoofSlope, Length and
            // Division changes leave the maximum height valid.
            if (PropName == "EavesHeight" || PropName == "Width")
            {
                InvalidateMaxHeight();
            }
        }

        protected override double CalculateMaxHeight()
        {
            // The top of the arc: EavesHeight 1000 and Width 3000 give 1000 + 1500 = 2500.
            return EavesHeight + 0.5 * Width;
        }

        /// <summary>
        /// Starts from the eaves ring P4, P5, P9, P6. For each step it computes the next ring on
        /// the arc, links every old point to its new one and draws the cross edges of the old ring.
        /// </summary>
        public override VertexArray GetGeometry()
        {
            int n = Division;
            var angle2 = RoofSlope.Value;

            Point3d P0 = new Point3d(0, 0, 0);
            var half = Width * 0.5;
            // The angle per step: Division 2 gives π/4, so the loop visits 45° and 90°.
            var winkel = Math.PI / 2 / n;

            // The depth at eaves height, as in the ridged variant: EavesHeight 1000 and a
            // RoofSlope of 30° give about 1732.
            var LA = EavesHeight * (Math.Cos(angle2) / Math.Sin(angle2));

            var P1 = P0.move(new Vector3d(LA, 0, 0));
            var P3 = P0.move(new Vector3d(0, Width, 0));
            var P8 = P0.move(new Vector3d(LA, Width, 0));

            var P4 = P0.move(new Vector3d(0, 0, EavesHeight));
            var P5 = P1.move(new Vector3d(0, 0, EavesHeight));
            var P9 = P8.move(new Vector3d(0, 0, EavesHeight));
            var P6 = P3.move(new Vector3d(0, 0, EavesHeight));

            // Q3–Q6 carry the previous ring. They start at the eaves points and are replaced by
            // the new ring at the end of each step.
            var Q3 = P4;
            var Q4 = P5;
            var Q5 = P9;
            var Q6 = P6;

            var w = winkel;
            VertexArray res = new VertexArray();

            // With EavesHeight 0, LA is 0 and the eaves points equal P0 and P3, so these four
            // edges would have zero length.
            if (EavesHeight > 0)
            {
                res.append(new Vertex(P0, P5));

                res.append(new Vertex(P3, P9));
                res.append(new Vertex(P0, P4));
                res.append(new Vertex(P3, P6));
            }

            for (int i = 0; i < n; i++)
            {
                // The height above the eaves and the inset from each side at angle w. With Width
                // 3000 and w 45°, H ≈ 1061 and B ≈ 439; at w 90°, H is 1500 and B is 1500, so both
                // sides meet in the middle.
                var H = half * Math.Sin(w);
                var B = half - Math.Cos(w) * half;
                // The depth at this height, by the same cotangent rule as LA.
                var LA1 = (EavesHeight + H) * (Math.Cos(angle2) / Math.Sin(angle2));
                var P20 = P0.move(new Vector3d(0, B, EavesHeight + H));
                var P21 = P0.move(new Vector3d(LA1, B, EavesHeight + H));

                var P30 = P0.move(new Vector3d(LA1, Width - B, EavesHeight + H));
                var P31 = P0.move(new Vector3d(0, Width - B, EavesHeight + H));

                // Four links from the previous ring to the new one, then the two cross edges of
                // the previous ring. On the first step these cross edges are the eaves edges P4–P5
                // and P9–P6.
                res.append(new Vertex(Q3, P20));
                res.append(new Vertex(Q4, P21));
                res.append(new Vertex(Q5, P30));
                res.append(new Vertex(Q6, P31));
                res.append(new Vertex(Q3, Q4));
                res.append(new Vertex(Q5, Q6));

                Q3 = P20;
                Q4 = P21;
                Q5 = P30;
                Q6 = P31;
                w = w + winkel;
            }
            // Closes with the front base edge and the cross edge of the last ring. Its other cross
            // edge is not added because at w = π/2 both sides reach the same two middle points.
            res.append(new Vertex(P3, P0));
            res.append(new Vertex(Q3, Q4));
            return res;
        }
    }
}
