/*
 * Holds a width, a side count and a number of height steps for a dome over a regular polygon, lets
 * the user pick width and eaves height through a command built on first use, and builds the result
 * as rings of line edges. Width is the distance across flats, so the circumradius is Width / (2
 * cos(π/NrOfSides)), and the dome rises by exactly that radius above the eaves.
 * NotifyPropertyChanged marks MaxHeight stale when one of its inputs changes. GetGeometry feeds
 * successive point rings through AddToVertexArray, which joins each ring to itself and to the ring
 * above it.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using NetBase.VMs;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class KuppeldachVM : AuxiliaryConstrPartVM
    {
        // [Aufzählungstyp für die aktive Eingabe]-----------------------------
        public new enum ActiveParamType
        {
            None,
            Width,
        }


        // [interne Variablen]-------------------------------------------------
        private ActiveParamType _ActiveParam;


        private ICommand _CmdGetDistance;


        // defaultwerte: Breite Kuppel = 3000.0
        private double _Width = 3000.0;

        // defaultwerte: Anzahl Unterteilung = 2
        private int _Division = 2;

        // divisions of circular floorplan
        private int _NrOfSides = 6;


        // [Konstruktor]-------------------------------------------------------
        public KuppeldachVM(AuxiliaryConstrVM owner) :
            base(new Message("AUX_CONSTR_016", "Kuppeldach"), owner)
        {
        }


        // [öffentliche Membervariablen]---------------------------------------
        public ActiveParamType ActiveParam
        {
            get
            {
                return this._ActiveParam;
            }
            set
            {
                if (this._ActiveParam != value)
                {
                    this._ActiveParam = value;
                    this.NotifyPropertyChanged("ActiveParam");
                }
            }
        }


        public double Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                // Width, Division and NrOfSides compare only with !=, without the CanSetValue gate
                // used for the parameters of the other roof parts, so any differing value is
                // stored and announced.
                if (this._Width != value)
                {
                    this._Width = value;
                    this.NotifyPropertyChanged("Width");
                }
            }
        }


        public int Division
        {
            get
            {
                return this._Division;
            }
            set
            {
                if (this._Division != value)
                {
                    this._Division = value;
                    this.NotifyPropertyChanged("Division");
                }
            }
        }

        public int NrOfSides
        {
            get
            {
                return this._NrOfSides;
            }
            set
            {
                if (this._NrOfSides != value)
                {
                    this._NrOfSides = value;
                    this.NotifyPropertyChanged("NrOfSides");
                }
            }
        }


        // [Commands]----------------------------------------------------------
        public ICommand CmdGetDistance
        {
            get
            {
                if (this._CmdGetDistance == null)
                {
                    // Only Width and EavesHeight are handled here, and Division and NrOfSides have
                    // no pick command. A negative pick is dropped.
                    this._CmdGetDistance = new RelayCommand(o =>
                    {
                        if ((string)o == "Width")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_044", "Länge angeben"));
                            if (val >= 0)
                                this.Width = val;
                        }
                        else if ((string)o == "EavesHeight")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
                            if (val >= 0)
                                EavesHeight = val;
                        }
                    });
                }
                return this._CmdGetDistance;
            }
        }

        // [überschriebene Methoden]-------------------------------------------
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);
            // Division is not listed because the dome height depends only on the radius and the
            // eaves height, not on how many steps approximate the curve.
            if (PropName == "EavesHeight"
                || PropName == "NrOfSides"
                || PropName == "Width")
            {
                InvalidateMaxHeight();
            }
        }


        protected override double CalculateMaxHeight()
        {
            // With six sides, Ym = 60° and Xm = 3000 / cos 30° / 2 ≈ 1732.1, so MaxHeight =
            // EavesHeight + 1732.1, the top of a quarter circle of that radius.
            double Ym = 2 * Math.PI / NrOfSides;
            double Xm = Width / Math.Cos(Ym * 0.5) / 2;

            return EavesHeight + Xm;
        }


        /// <summary>
        /// For each point of bottomLayer, this appends the edge to its successor, with the modulo
        /// closing the ring from last to first, and the edge up to the point with the same index in
        /// topLayer. topLayer needs at least as many points as bottomLayer, and the top ring gets
        /// its own ring edges only when it is passed as bottomLayer in the next call.
        /// </summary>
        private void AddToVertexArray(VertexArray result, List<Point3d> bottomLayer, List<Point3d> topLayer)
        {

            // Insert between bottom and top layers
            for (int i = 0; i < bottomLayer.Count; i++)
            {
                Point3d bottom1 = bottomLayer[i];
                Point3d bottom2 = bottomLayer[(i + 1) % bottomLayer.Count]; // looped
                Point3d top = topLayer[i];

                // Bottom 
                result.append(new Vertex(bottom1, bottom2));

                // Sides
                result.append(new Vertex(bottom1, top));
            }
        }


        public override VertexArray GetGeometry()
        {
            int nsides = NrOfSides;
            int divs = Division;

            //oo starting point for polygon
            Point3d oo = new Point3d(0, 0, 0);

            double ym = 2 * Math.PI / nsides;                   // angle to rotate for full polygon
            double xm = Width / Math.Cos(ym * 0.5) / 2;         // radius of the polygon
            // mp is the centre of every ring built below, because all later Main.polar calls use
            // mp as their origin.
            Point3d mp = Main.polar(oo, ym, xm);                // start at inside of polygon when calculating
            double w = Main.angle(mp, oo);

            mp.move(new Vector3d(0.0, 0.0, EavesHeight + xm));  // height to raise the pyramid

            xm = oo.distanceTo(mp);

            // q splits the quarter turn into Division equal steps, so 2 divisions give q = 45°. A
            // Division of 0 makes q infinite, but the dome loop then runs zero times and only the
            // walls are produced.
            double q = Math.PI / 2 / divs;

            // create result object
            VertexArray result = new VertexArray();

            List<Point3d> prevPts = new List<Point3d>();
            for (int i = 0; i < nsides; i++)
            {
                // The base ring places NrOfSides corners around mp at radius xm, each one ym
                // further round.
                prevPts.Add(Main.polar(mp, w, xm));
                w = w + ym;
            }

            List<Point3d> ptsx = new List<Point3d>();
            // The wall top ring is the base ring lifted by EavesHeight. Joining the two rings
            // produces the base outline and the vertical wall edges.
            prevPts.ForEach(p => ptsx.Add(p.move(new Vector3d(0, 0, EavesHeight))));
            AddToVertexArray(result, prevPts, ptsx);

            // Vertical prozection of sketched polygon
            prevPts.Clear();
            // prevPts receives its own copy of the points because ptsx is cleared and refilled for
            // the next ring. If both names shared one list, the bottom layer would be emptied.
            prevPts.AddRange(ptsx);

            double j = q + 0.0;                                 // start angle for dome

            // bottom layer is ptsx
            for (int k = 0; k < divs; k++)
            {
                // At angle j on the quarter circle, the ring sits xm·sin j above the eaves with a
                // radius of xm·cos j. With the defaults (xm ≈ 1732.1, 2 divisions), j = 45° gives
                // a ring of radius ≈ 1224.7 raised ≈ 1224.7. j = 90° gives radius ≈ 0 at
                // EavesHeight + 1732.1, which matches MaxHeight.
                double h1 = EavesHeight + xm * Math.Sin(j);     // height
                double dx = xm * Math.Cos(j);                   // length where the points of the polygon for the dome must land

                ptsx.Clear();
                // The start angle is reset for every ring, so point i of each ring lies in the
                // same direction from mp and the side edges follow meridians.
                w = Main.angle(mp, oo);
                prevPts.ForEach(pi =>
                {
                    ptsx.Add(Main.polar(mp, w, dx).move(new Vector3d(0, 0, h1)));
                    w = w + ym;
                });
                AddToVertexArray(result, prevPts, ptsx);

                // After the last step j reaches 90° and that ring collapses onto the apex, so no
                // further AddToVertexArray call is needed for its ring edges.
                j = j + q;
                prevPts.Clear();
                prevPts.AddRange(ptsx);
            }
            return result;
        }
    }
}
