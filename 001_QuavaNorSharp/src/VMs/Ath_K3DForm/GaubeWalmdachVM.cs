/*
 * Holds a width, an eaves height and three slopes for a roof part with a raised ridge, lets the
 * user pick them through two commands built on first use, and turns them into a list of line
 * edges. Every parameter setter raises a change notification. The overridden NotifyPropertyChanged
 * marks the derived MaxHeight stale whenever eaves height, width or the first slope changes, and
 * CalculateMaxHeight supplies the new value from those same inputs. GetGeometry reads MaxHeight
 * together with all three slopes to place the ridge ends and the lines that run down from them.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;


namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class GaubeWalmdachVM : AuxiliaryConstrPartVM
    {
        // [Aufzählungstyp für die aktive Eingabe]-----------------------------
        public new enum ActiveParamType
        {
            /// <summary>
            /// Declared with new, so it hides the base class's ActiveParamType of the same name;
            /// code typed against the base class sees the base enum, not this one.
            /// </summary>
            None,
            Width,
            Gradient1,
            Gradient2,
            RoofSlope,
        }


        // [interne Variablen]-------------------------------------------------
        private ActiveParamType _ActiveParam;

        /// <summary>
        /// Both commands are created on the first read of their property and then reused, so every
        /// later read returns the same instance.
        /// </summary>
        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;

        // defaultwerte: BreiteZwerchdach = 3000 mm
        private double _Width = 3000.0;

        // defaultwerte: Neigung Triangel1 = 10 °
        private Radians _Gradient1 = new Degrees( 10);
        
        // defaultwerte: Neigung Triangel2 = 20 °
        private Radians _Gradient2 = new Degrees( 20);

        // defaultwerte: Neigung Hochzug = 30 °
        private Radians _RoofSlope = new Degrees( 30);

        // defaultwerte: Neigung bestimmen
        private Message _GetAngleMessage =
            new Message( "AUX_CONSTR_024", "Neigung bestimmen" );


        // [Konstruktor]-------------------------------------------------------
        public GaubeWalmdachVM( AuxiliaryConstrVM owner )
            : base(new Message("AUX_CONSTR_021", "Gaube Walmdach"), owner)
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
                // A notification is raised only when the value actually differs, so re-selecting
                // the current parameter is silent.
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
                // The value is stored and announced only when CanSetValue accepts the old and new
                // value pair; a rejected value leaves both the field and MaxHeight unchanged.
                if( CanSetValue( this._Width, value ) )
                {
                    this._Width = value;
                    this.NotifyPropertyChanged("Width");
                }
            }
        }


        public Radians Gradient1
        {
            get
            {
                return this._Gradient1;
            }
            set
            {
                if( CanSetValue( this._Gradient1, value ) )
                {
                    this._Gradient1 = value;
                    this.NotifyPropertyChanged("Gradient1");
                }
            }
        }


        public Radians Gradient2
        {
            get
            {
                return this._Gradient2;
            }
            set
            {
                if( CanSetValue( this._Gradient2, value ) )
                {
                    this._Gradient2 = value;
                    this.NotifyPropertyChanged("Gradient2");
                }
            }
        }


        public Radians RoofSlope
        {
            get
            {
                return this._RoofSlope;
            }
            set
            {
                if( CanSetValue( this._RoofSlope, value ) )
                {
                    this._RoofSlope = value;
                    this.NotifyPropertyChanged("RoofSlope");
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
                    // The command parameter is cast to string and compared with property names,
                    // and any other value does nothing. A negative result from GetDistance is
                    // dropped, so the property keeps its previous value.
                    this._CmdGetDistance = new RelayCommand(o =>
                    {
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
                    // All three slopes share one prompt message. Unlike the distance command, the
                    // pick is wrapped in try/catch, so an exception from GetAngle or from a setter
                    // is logged instead of leaving the command.
                    this._CmdGetAngle = new RelayCommand(o =>
                    {
                        try
                        {
                            if ((string)o == "Gradient1")
                                Gradient1 = GetAngle(_GetAngleMessage.get());
                            else if ((string)o == "Gradient2")
                                Gradient2 = GetAngle(_GetAngleMessage.get());
                            else if ((string)o == "RoofSlope")
                                RoofSlope = GetAngle(_GetAngleMessage.get());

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
            // The base notification runs first. After that, a change to any input of
            // CalculateMaxHeight marks MaxHeight stale. Gradient2 and RoofSlope are not listed
            // because they shape only the geometry, not the height.
            base.NotifyPropertyChanged(PropName);
            if (PropName == "EavesHeight"
                || PropName == "Width"
                || PropName == "Gradient1")
            {
                InvalidateMaxHeight();
            }
        }


        /// <summary>
        /// The rise is taken over half the width at the first slope. With the defaults, 0.5 × 3000
        /// × tan 10° ≈ 264.5, so MaxHeight is EavesHeight + 264.5.
        /// </summary>
        protected override double CalculateMaxHeight()
        {
            return EavesHeight + 0.5 * Width * Math.Tan(Gradient1.Value);
        }


        public override VertexArray GetGeometry()
        {
            double r1 = Gradient1.Value;
            double r2 = Gradient2.Value;
            double r3 = RoofSlope.Value;

            Point3d oo = new Point3d(0, 0, 0);
            // d1 is the same rise that CalculateMaxHeight uses, and d3 is the horizontal run
            // needed to climb d1 at Gradient2. With the defaults, d1 ≈ 264.5 and d3 = 264.5 × cot
            // 20° ≈ 726.7.
            double d1 = 0.5 * Width * Math.Tan(r1);
            double d3 = d1 * (Math.Cos(r2) / Math.Sin(r2));

            // Cotangent turns a height into its run at RoofSlope: the lower centre lies
            // EavesHeight × cot 30° ≈ 1.732 × EavesHeight along x, and dx5 ≈ 264.5 × 1.732 ≈ 458.1
            // with the defaults. A slope of zero divides by sin 0 and gives an infinite offset.
            double dx3 = EavesHeight * (Math.Cos(r3) / Math.Sin(r3)); // x for lower roof center

            double dx5 = d1 * (Math.Cos(r3) / Math.Sin(r3)); // length of upper roof

            // The base points are offset from oo by (dx3,0,0), (0,Width,0) and (dx3,Width,0). The
            // edge from oo to my therefore rises at RoofSlope, because its run dx3 equals
            // EavesHeight × cot RoofSlope.
            Point3d mt = oo.move(new Vector3d(dx3, 0, 0));                  // lower center Front
            Point3d mb = oo.move(new Vector3d(0, Width, 0));                  // lower center Back
            Point3d ms = oo.move(new Vector3d(dx3, Width, 0));              // lower center 

            Point3d mx = oo.move(new Vector3d(0, 0, EavesHeight));          // Front
            Point3d my = mt.move(new Vector3d(0, 0, EavesHeight));          // lower Center
            Point3d mz = ms.move(new Vector3d(0, 0, EavesHeight));          // lower Center
            Point3d mr = mb.move(new Vector3d(0, 0, EavesHeight));          // Back

            // Both ridge ends sit at MaxHeight and halfway across the width, mw at x = d3 and mu
            // at x = dx3 + dx5. With the defaults and zero eaves height, mu lies at x ≈ 458.1 and
            // mw at x ≈ 726.7.
            Point3d mw = oo.move(new Vector3d(d3, Width * 0.5, MaxHeight)); // upper center back
            Point3d mu = mt.move(new Vector3d(dx5, Width * 0.5, MaxHeight));// upper center front

            // Edges are appended in groups. The ridge mu–mw comes last and only when its two ends
            // lie apart, so a slope combination that puts both ends on one point adds no
            // zero-length edge.
            VertexArray result = new VertexArray();

            // Front
            if (EavesHeight > 0.0)
            {
                // These edges are needed only with a positive eaves height. At zero, dx3 is zero
                // too, so my, mx, mz and mr fall onto oo or mb, and every one of these edges would
                // join a point to itself.
                result.append(new Vertex(oo, my));
                result.append(new Vertex(mb, mz));
                result.append(new Vertex(oo, mx));
                result.append(new Vertex(mb, mr));
                result.append(new Vertex(mz, mr));
                result.append(new Vertex(mx, my));
            }

            //Mitte
            result.append(new Vertex(mb, oo));
            // The low corners my and mz run up to the front ridge end mu, and the eaves corners mr
            // and mx run to the back ridge end mw.
            result.append(new Vertex(my, mu));
            result.append(new Vertex(mu, mz));
            result.append(new Vertex(mr, mw));
            result.append(new Vertex(mw, mx));
            result.append(new Vertex(mr, mx));

            //Tagebedachung Schräge
            if (mu.distanceTo(mw) != 0)
            { result.append(new Vertex(mu, mw)); }
            else if (mu.x > mw.x) Main.msgGet("AUX_CONSTR_036", "Neigung zu flach");

            return result;
        }
    }
}
