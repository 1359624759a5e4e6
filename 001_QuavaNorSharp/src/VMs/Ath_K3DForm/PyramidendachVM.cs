/*
 * Holds a side length, a side count, an eaves height and a slope for a pyramid roof over a regular
 * polygon, and lets the user pick distances and the slope through commands built on first use. It
 * builds the walls and the hip lines to a single apex as line edges. NotifyPropertyChanged marks
 * MaxHeight stale when any input of CalculateMaxHeight changes. GetGeometry repeats the same
 * height formula locally rather than reading MaxHeight, so both places have to change together.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class PyramidendachVM : AuxiliaryConstrPartVM
    {
        // [Aufzählungstyp für die aktive Eingabe]-----------------------------
        public new enum ActiveParamType
        {
            None,
            Width,
            Gradient,
        }


        // [interne Variablen]-------------------------------------------------
        private ActiveParamType _ActiveParam;

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;

        // defaultwerte: Breite = 3000 mm
        private double _Width = 3000.0;

        // divisions of circular floorplan
        private int _NrOfSides = 6;

        // defaultwerte: Neigung = 10 °
        private Radians _Gradient = new Degrees( 10);

        // defaultwerte: Neigung bestimmen
        private Message _GetAngleMessage =
            new Message( "AUX_CONSTR_024", "Neigung bestimmen" );


        // [Konstruktor]-------------------------------------------------------
        public PyramidendachVM(AuxiliaryConstrVM owner)
            : base(new Message("AUX_CONSTR_015", "Pyramidendach"), owner)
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
                // The value is stored and announced only if CanSetValue accepts it, so a refused
                // width leaves MaxHeight valid.
                if( CanSetValue( this._Width, value ) )
                {
                    this._Width = value;
                    this.NotifyPropertyChanged("Width");
                }
            }
        }


        public Radians Gradient
        {
            get
            {
                return this._Gradient;
            }
            set
            {
                if( CanSetValue( this._Gradient, value ) )
                {
                    this._Gradient = value;
                    this.NotifyPropertyChanged("Gradient");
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
                    this._CmdGetDistance = new RelayCommand(o =>
                    {
                        // Only Width and EavesHeight can be picked, and NrOfSides has no pick
                        // command. A negative pick is dropped.
                        if ((string)o == "Width")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_043", "Breite angeben"));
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


        public ICommand CmdGetAngle
        {
            get
            {
                if (this._CmdGetAngle == null)
                {
                    this._CmdGetAngle = new RelayCommand(o =>
                    {
                        try
                        {
                            Gradient = GetAngle(_GetAngleMessage.get());
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.logException(ex);
                        }
                    });
                }
                return this._CmdGetAngle;
            }
        }
        
        
        // [überschriebene Methoden]-------------------------------------------
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);
            // All four inputs of CalculateMaxHeight are listed, including NrOfSides, because the
            // side count changes both the circumradius and the apothem.
            if (PropName == "EavesHeight"
                || PropName == "Gradient"
                || PropName == "Width"
                || PropName == "NrOfSides" )
            {
                InvalidateMaxHeight();
            }
        }


        protected override double CalculateMaxHeight()
        {
            // Width is one side of the polygon, so the circumradius is half a side over
            // sin(π/NrOfSides). With six sides and a width of 3000, r = 1500 / 0.5 = 3000.
            double r = Width / 2 / Math.Sin(0.5 * (2 * Math.PI / NrOfSides)); // Radius of circumcircle
            // The slope is measured along the apothem, the distance from the centre to a side's
            // midpoint: √(3000² − 1500²) ≈ 2598.1, times tan 10°, gives ≈ 458.1 above the eaves
            // with the defaults.
            return EavesHeight + Math.Sqrt(r * r - 0.25 * Width * Width) * Math.Tan(Gradient.Value);
        }


        public override VertexArray GetGeometry()
        {
            // input parameters
            double rad = Gradient.Value; // [radians] slope of front triang.
            int nsides = NrOfSides;

            Point3d oo = new Point3d(0, 0, 0);
            double ym = 2 * Math.PI / nsides;                               // angle to rotate for full polygon
            double xm = Width / 2 / Math.Sin(0.5 * ym); // radius of circumcircle
            // mp serves as the centre, because the corner ring and the apex below are both built
            // around it.
            Point3d mp = Main.polar(oo, ym, xm);                // start at inside of polygon when calculating

            double dw = Main.angle(mp, oo);
            xm = oo.distanceTo(mp);                         // dist for knickpoints side wall

            // r is the apothem and hr the apex height, the same value that CalculateMaxHeight
            // returns for the same inputs.
            double r  = Math.Sqrt( xm * xm - 0.25 * Width * Width );
            double hr = EavesHeight + r * Math.Tan( rad );  // above knickpoints side wall

            Point3d mpHW = mp.move(new Vector3d(0, 0, hr));  // height to raise cone pyramid

            List<Point3d> pts = new List<Point3d>();
            // create result object
            VertexArray result = new VertexArray();

            // create nsides of points:
            for (int i = 0; i < nsides; i++)
            {
                // This places nsides corners around mp at radius xm, starting at angle dw, each
                // one ym further round.
                pts.Add(Main.polar(mp, dw, xm));
                dw = dw + ym;
            }

            for (int i = 0; i < pts.Count; i++)
            {
                Point3d mp1 = pts[i];
                // The modulo joins the last corner back to the first, closing the ring.
                Point3d mp2 = pts[(i + 1) % pts.Count];
                Point3d mp02 = mp1.move( new Vector3d( 0, 0, EavesHeight ) );

                // Front
                if (EavesHeight > 0.0)
                {
                    // The base edge and wall post are added only with a positive eaves height. At
                    // zero the post has no length and the base edge coincides with the eave edge
                    // mp02–tp1.
                    result.append(new Vertex(mp1, mp2));
                    result.append(new Vertex(mp1, mp02));
                }
                //Mitte
                Point3d tp1 = mp2.move(new Vector3d(0, 0, EavesHeight));
                // Each corner gets the eave edge to the next corner and a hip line to the apex, so
                // over all corners these close the eave ring and form every hip.
                result.append(new Vertex(mp02, tp1));
                result.append(new Vertex(mp02, mpHW));

            }
            return result;
        }
    }
}
