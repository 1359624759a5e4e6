/*
 * Supplies the AutoCAD side of the auxiliary construction prompts. A distance and an angle are
 * read from the drawing editor after focus moves to the drawing view. A baseline is read as a
 * polyline plus a side pick, run inside ExecuteWithUserInteraction with an EmbeddedInputContext.
 * The picked points become a VertexArray shifted to start at the origin, paired with the chosen
 * side.
 */
using NetBase.VMs;
using System;
using QuavaNorSharp.VMs.Ath_K3DForm;
using Cpl_Net;
using QuavaNorSharp.Models;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace RalvoNor.VMs
{
    public class AuxiliaryConstrACADVM : QuavaNorSharp.VMs.Ath_K3DForm.AuxiliaryConstrVM
    {
        public override double GetDistance(string promptText)
        {
            Utils.SetFocusToDwgView();
            // An empty prompt falls back to the default text.
            if (promptText == "")
                promptText = "Pick two points:";
            var peo = new PromptDistanceOptions("\n" + promptText);
            peo.DefaultValue = -1;
            var doc = Core.Application.DocumentManager.MdiActiveDocument;
            var per = doc.Editor.GetDistance(peo);
            // Only a cancel is mapped to -1, the same value set as the default above; any other
            // status returns per.Value as it is.
            if (per.Status == PromptStatus.Cancel)
                return -1;
            return per.Value;
        }

        public override Radians GetAngle(string promptText)
        {
            Utils.SetFocusToDwgView();
            if (promptText == "")
                promptText = "Pick two points:";
            var peo = new PromptAngleOptions("\n" + promptText);
            peo.DefaultValue = -1;
            var doc = Core.Application.DocumentManager.MdiActiveDocument;
            var per = doc.Editor.GetAngle(peo);
            // Unlike GetDistance, every status but OK, a cancel included, ends in an exception
            // rather than a sentinel value.
            if (per.Status != PromptStatus.OK)
                throw new Exception($"GetAngle result not OK ({per.ToString()})");
            return new Radians(per.Value);
        }

        public override Tuple<VertexArray, Orientation> GetBaseline()
        {
            Tuple<VertexArray, Orientation> result = null;
            ExtensionMethods.ExecuteWithUserInteraction(this, () =>
            {
                using(var id = new EmbeddedInputContext())
                {
                    var pl = id.RequestPolyline();
                    // A polyline with fewer than two points leaves result null, and so does
                    // cancelling the side pick below.
                    if(pl.Length > 1)
                    {
                        var lp = new Point3dArray();
                        foreach (var p in pl)
                        {
                            lp.append(p);
                        }
                        var va = new VertexArray();
                        va.fromPoints(lp);
                        var ptOption = new Message("K3006", "Seite für Neigung angeben");
                        var ptOptionOpts = new Message[0];
                        var orientation = Orientation.Undefined;
                        while (orientation == Orientation.Undefined)
                        {
                            var offsetResult = id.RequestOffset(ptOption, pl[0], ptOptionOpts, "~_K3D_FORM");
                            if (offsetResult.IsCanceled())
                                break;
                            if (offsetResult.IsValue())
                            {
                                var v1 = offsetResult.Value();
                                var v2 = pl[1].subtract(pl[0]);
                                // t1 is the first segment's direction crossed with Z, the
                                // perpendicular to its right seen from above. Example:
                                // pl[0]=(0,0,0) and pl[1]=(1,0,0) give t1=(0,-1,0); an offset of
                                // (0,-2,0) yields d=2, so Left.
                                var t1 = v2.multiply(Vector3d.kZAxis);
                                var d = v1.dotProduct(t1);
                                if (d > 0)
                                    orientation = Orientation.Left;
                                else if (d < 0)
                                    orientation = Orientation.Right;
                                else
                                    continue;
                                // Moving by the negated first point puts the first vertex at the
                                // origin, e.g. a start at (5,2,0) shifts every vertex by
                                // (-5,-2,0). Setting the orientation ends the loop.
                                var delta = va.getVertex(0).p1;
                                va.move(delta.asVector().scale(-1));
                                result = new Tuple<VertexArray, Orientation>(va, orientation);
                            }
                        }
                    }
                }
            });
            return result;
        }
    }
}
