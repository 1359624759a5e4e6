/*
 * Builds a wireframe for a wall-like part from a picked base line. Each base segment is lifted by
 * EavesHeight and pushed sideways by EavesHeight × tan(Gradient). The lifted segments are then
 * trimmed so that neighbours meet, and joined back to the base by connector edges. CmdGetBaseLine
 * sets BaseLine and Orientation together, CmdGetDistance sets EavesHeight and CmdGetAngle sets
 * Gradient. GetGeometry returns null until a non-empty base line and a defined orientation both
 * exist. The maximum height equals EavesHeight, so only a change of EavesHeight calls
 * InvalidateMaxHeight.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    public class FassadeVM : AuxiliaryConstrPartVM
    {
        private VertexArray _BaseLine;
        private Orientation _Orientation = Orientation.Undefined;
        /// <summary>
        /// Gradient.Value is passed to Math.Tan, which takes radians.
        /// </summary>
        private Radians _Gradient = new Degrees(10);

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;
        private ICommand _CmdGetBaseLine;
        private Message _GetAngleMessage = new Message("AUX_CONSTR_024", "Neigung bestimmen");

        public FassadeVM(AuxiliaryConstrVM owner) : base(new Message("AUX_CONSTR_018", "Fassade"), owner) 
        {
        
        }

        public VertexArray BaseLine
        {
            get { return _BaseLine; }
            set 
            { 
                // Compares by reference: assigning the same array instance again raises no
                // notification, even if its vertices were changed in place.
                if (!ReferenceEquals(_BaseLine, value)) 
                {
                    _BaseLine = value;
                    NotifyPropertyChanged("BaseLine");
                }
            }
        }

        public Orientation Orientation
        {
            get { return _Orientation; }
            set 
            {
                if(_Orientation != value) 
                {
                    _Orientation = value; 
                    NotifyPropertyChanged("Orientation");
                }
            }
        }

        public Radians Gradient
        {
            get { return _Gradient; }
            set 
            {
                if(_Gradient != value) 
                { 
                    _Gradient = value; 
                    NotifyPropertyChanged("Gradient"); 
                }
            }
        }

        /// <summary>
        /// CalculateMaxHeight reads only EavesHeight, so only that property name calls
        /// InvalidateMaxHeight; changes of Gradient, Orientation or BaseLine do not.
        /// </summary>
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);
            
            if (PropName == "EavesHeight") 
            {
                InvalidateMaxHeight();
            }
        }

        public ICommand CmdGetDistance
        {
            get
            {
                // Created on first access and kept, so every later read returns the same command
                // instance.
                if (_CmdGetDistance == null)
                    _CmdGetDistance = new RelayCommand((o) =>
                    {
                        var distance = GetDistance((string)new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
                        // A negative result from GetDistance is ignored and EavesHeight keeps its
                        // value; zero is accepted.
                        if(distance >= 0) 
                        {
                            EavesHeight = distance;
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
                        // An exception from GetAngle is logged and swallowed, so Gradient keeps
                        // its previous value.
                        try
                        {
                            Gradient = GetAngle(_GetAngleMessage.get());
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.logException(ex);
                        }
                    });

                return _CmdGetAngle;
            }
        }

        public ICommand CmdGetBaseLine
        {
            get
            {
                if (_CmdGetBaseLine == null)
                    _CmdGetBaseLine = new RelayCommand((o) =>
                    {
                        var line = GetBaseLine();
                        
                        // GetBaseLine returns the line and its side as a pair; a null result
                        // leaves both properties untouched. Otherwise BaseLine is set before
                        // Orientation, and each raises its own notification.
                        if(line != null) 
                        {
                            BaseLine = line.Item1;
                            Orientation = line.Item2;
                        }
                    });

                return _CmdGetBaseLine;
            }
        }

        protected override double CalculateMaxHeight()
        {
            return EavesHeight;
        }

        public override VertexArray GetGeometry()
        {
            // Without a base line, without a defined side, or with an empty array there is nothing
            // to offset, so no geometry is returned.
            if(BaseLine == null || 
                Orientation == Orientation.Undefined || 
                BaseLine.len() <= 0) 
                return null;

            var res = new VertexArray();
            // The vertical lift vector; it also serves as the second operand when the sideways
            // direction is derived.
            var up = new Vector3d(0, 0, EavesHeight);
            var closed = BaseLine.isClosed();
            var cutedLine = new List<Vertex>();

            for (int i = 0; i < BaseLine.len(); i++)
            {
                var orgLine = BaseLine.getVertex(i);
                var p2p1 = orgLine.p2.subtract(orgLine.p1);
                // The product of the segment direction with the vertical vector gives the sideways
                // direction. Left flips it, and normalizing before scaling makes the shift
                // independent of the segment length.
                var lineDir = p2p1.multiply(up);

                if(Orientation == Orientation.Left) 
                {
                    lineDir = lineDir.scale(-1);
                }

                lineDir = lineDir.normalize();

                // The horizontal shift that makes the lifted edge lean by Gradient: EavesHeight
                // 3000 and Gradient 10° give 3000 × tan 10° ≈ 3000 × 0.176 ≈ 529, the same for
                // every segment.
                var dist = EavesHeight * Math.Tan(Gradient.Value);
                lineDir = lineDir.scale(dist);

                var move = up.sum(lineDir);
                // Each segment moves by lift plus shift. cutedLine keeps the same indices as
                // BaseLine, and the connect pass relies on that.
                var newLayerLine = orgLine.move(move);

                cutedLine.Add(newLayerLine);
            }

            for (int i = 0; i < cutedLine.Count; i++)
            {
                // An open line has no successor for its last segment, so that segment is not
                // trimmed. A closed line wraps index Count-1 back to 0 through the modulo.
                if (!closed && (cutedLine.Count-1) == i) 
                {
                    break;
                }

                var line1 = cutedLine[i];
                var line2 = cutedLine[(i+1) % cutedLine.Count];

                // Segments that already meet end to start need no intersection; the shared point
                // is copied over.
                if(line1.p2.Equals(line2.p1)) 
                {
                    line2.p1 = line1.p2;
                    continue;
                }

                var point = new Point3d();
                // Neighbouring segments that are parallel give no intersection point and are left
                // untrimmed.
                if (!Convert.ToBoolean(Main.inters(line1.p1, line1.p2, line2.p1, line2.p2, 
                    false, ref point)))
                {
                    continue;
                }

                // Both neighbours are shortened or extended to the intersection so that the offset
                // line becomes continuous.
                line1.p2 = point;
                line2.p1 = point;
            }

            // connect
            for (int i = 0; i < BaseLine.len(); i++)
            {
                // Joins each base segment's start to the start of its trimmed offset counterpart,
                // giving one connector per segment.
                var p1 = BaseLine.getVertex(i).p1;
                var p2 = cutedLine[i].p1;
                var con = new Vertex(p1, p2);
                res.append(con);
            }

            if(!closed)
            {
                // An open line has one more end point than it has segment starts, so its last end
                // also gets a connector.
                var i = BaseLine.len() - 1;
                var p1 = BaseLine.getVertex(i).p2;
                var p2 = cutedLine[i].p2;
                var con = new Vertex(p1, p2);
                res.append(con);
            }

            // The result is ordered as connectors first, then the base segments, then the trimmed
            // offset segments.
            res.append(BaseLine);

            foreach (var item in cutedLine)
            {
                res.append(item);
            }

            return res;
        }
    }
}
