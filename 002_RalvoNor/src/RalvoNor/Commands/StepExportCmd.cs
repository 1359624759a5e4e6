/*
 * Runs a LISP function from .NET and exports one 3D solid to a STEP file by walking its boundary
 * representation. Run raises the active flag, calls the LISP function by name through
 * Application.Invoke, reports any exception, then clears the flag and forces a garbage collection.
 * ExportStepSolid opens the solid read-only and passes it to ExportStepFile. ExportStepFile does
 * two passes over one StepExporter. The first pass registers every edge curve and writes them. The
 * second pass looks those edges up again for each face loop, orients them, and writes loops, the
 * surface, advanced faces and finally a closed shell.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.BoundaryRepresentation;
using RalvoNor.CULI.Step;
using Autodesk.AutoCAD.EditorInput;
using System.Collections.Generic;
using Autodesk.Windows.ToolPalette;
using System.Linq;
using Autodesk.AutoCAD.Internal;
using Brep = Autodesk.AutoCAD.BoundaryRepresentation.Brep;
using Surface = Autodesk.AutoCAD.Geometry.Surface;

namespace RalvoNor.Commands
{
    class StepExportCmd : BRAVATEC.ICommand
    {
        /// <summary>
        /// True only while Run is executing, which is what Active reports; it is reset even when
        /// the invoke throws, because the exception is caught inside Run.
        /// </summary>
        bool _Active = false;

        public bool Active() => _Active;

        public int Run(String helpTopic = null)
        {
            _Active = true;

                try
                {
                    // The buffer's first item is the LISP function name as text and the second a
                    // void item; Application.Invoke calls that function in the active LISP
                    // environment.
                    ResultBuffer rb = new ResultBuffer();
                    rb.Add(new TypedValue((int)LispDataType.Text, "ath_step_export_data"));
                    rb.Add(new TypedValue((int)LispDataType.Void));
                    ResultBuffer rbo = Autodesk.AutoCAD.ApplicationServices.Core.Application.Invoke(rb);
                }
                catch (System.Exception ex)
                {
                    System.Windows.MessageBox.Show("{0}", ex.Message);

                    // Display the details of the second exception.
                    string msg = "";
                    msg = String.Format("\n{0} Second exception caught.", ex);
                    Console.WriteLine(msg);
                }

            // Reached on both the success and the caught-exception path, so the flag cannot stay
            // set after a failed invoke.
            _Active = false;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // Returns 1 whether the LISP call succeeded or an exception was caught and shown.
            return 1;
        }
        public int ExportStepSolid(ObjectId solidId, string fileName)
        {
            Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            // An open-close transaction is used only to read the solid; the finally block aborts
            // it, so nothing opened here is ever committed to the database.
            using (OpenCloseTransaction trans = doc.Database.TransactionManager.StartOpenCloseTransaction())
            {
                try
                {

                    // The as-cast gives null when the id is not a Solid3d, and ExportStepFile then
                    // returns false, so this method returns 0.
                    using (Solid3d solid = trans.GetObject(solidId, OpenMode.ForRead) as Solid3d)
                    {
                        return ExportStepFile(solid, fileName) ? 1 : 0;
                    }
                }
                finally
                {
                    //commit hold annonymous blocks that we cannot delete
                    trans.Abort();
                }
            }
        }

        /// <summary>
        /// Records which of the four supported surface types a face lies on; faces left Undefined
        /// get no surface entity and no advanced face.
        /// </summary>
        enum BaseGeometryKind { Undefined, Plane, Cylinder, Cone, Torus }

        bool ExportStepFile(Solid3d solid, string filename)
        {
            //Get solids edges
            if (solid == null)
                return false;
            using (Brep brep = new Brep(solid))
            {
                //Proccess edges
                StepExporter se = new StepExporter(filename);
                // First pass: every edge curve is registered in the exporter by its type so that
                // face loops can later find it by index; an ExternalCurve3d is unwrapped first,
                // and curve types other than the four cases are not added.
                foreach (var edge in brep.Edges)
                {
                    Curve3d curve = edge.Curve;
                    if (curve is ExternalCurve3d)
                        curve = ((ExternalCurve3d)curve).NativeCurve;
                    switch (curve)
                    {
                        case LineSegment3d le:
                            se.AddLine(le);
                            break;
                        case CircularArc3d ca:
                            se.AddCircle(ca);
                            break;
                        case EllipticalArc3d ea:
                            se.AddEllipse(ea);
                            break;
                        case NurbCurve3d nc:
                            se.AddNurbs(nc);
                            break;
                    }
                }
                //write step from edges
                se.WriteStep();

                //Proccess face and surface
                List<StepId> stepFace = new List<StepId>();
                // Second pass, one face at a time; the direct cast of face.Surface to
                // ExternalBoundedSurface throws if the face surface is of another type.
                foreach (var face in brep.Faces)
                {
                    FaceLoopCollection flc = face.Loops;

                    //Find the Surface of the Face
                    using (Surface baseSurface = ((ExternalBoundedSurface)face.Surface).BaseSurface)
                    {
                        //Init data for loops and final face
                        List<StepId> stepLoops = new List<StepId>();
                        // sameSense is overwritten by each loop below, while outerSense stays null
                        // until a loop classified as exterior is seen.
                        bool sameSense = true;
                        bool? outerSense = null;

                        //try to Retrieve plane for face
                        BaseGeometryKind baseKind = BaseGeometryKind.Undefined;
                        // refpln is the reference used for single-edge loops, fplndir the viewing
                        // direction for the winding test of multi-edge loops; surfaces matching
                        // none of the four cases keep +Z for both.
                        Vector3d refpln = new Vector3d(0, 0, 1);//plane normal, default is Z
                        Vector3d fplndir = new Vector3d(0, 0, 1);
                        switch (baseSurface)
                        {
                            case Torus t:
                                baseKind = BaseGeometryKind.Torus;
                                refpln = t.AxisOfSymmetry;
                                fplndir = t.AxisOfSymmetry;
                                break;
                            case Cone cone:
                                baseKind = BaseGeometryKind.Cone;
                                refpln = cone.AxisOfSymmetry;
                                fplndir = cone.AxisOfSymmetry;
                                break;
                            // For a plane, refpln flips when the face is oriented to the surface
                            // and fplndir flips when the plane normal is reversed; the two flags
                            // are independent, so the vectors can end up opposite.
                            case Plane plane:
                                baseKind = BaseGeometryKind.Plane;
                                refpln = plane.Normal;
                                fplndir = refpln;
                                if (plane.IsNormalReversed)
                                    fplndir = plane.Normal.Negate();
                                //orientation of the face normal direction
                                if (face.IsOrientToSurface)
                                    refpln = refpln.Negate();
                                break;
                            case Cylinder c:
                                baseKind = BaseGeometryKind.Cylinder;
                                refpln = c.AxisOfSymmetry;
                                fplndir = c.ReferenceAxis;
                                break;
                        }

                        //Proccess loops
                        foreach (var loop in flc)
                        {
                            //Process edges from an edge loop, each loop contains one or more edges ...
                            Vector3d? loopnrm = null;
                            //collenct edge ids
                            List<int> edgeids = new List<int>();
                            // Each loop edge is mapped back to its index from the first pass;
                            // edgeIdx starts at -1 and FindEdgeIndex fills it by ref, so the
                            // edgeids order follows the loop's edge order.
                            foreach (var lEdge in loop.Edges)
                            {
                                //edges for circles sometimes not resolved as circle ...
                                Curve3d lcurve = lEdge.Curve is ExternalCurve3d lec ? lec.NativeCurve : lEdge.Curve;
                                //Look up edge id with help of curve
                                int edgeIdx = -1;
                                se.FindEdgeIndex(lcurve, ref edgeIdx);
                                edgeids.Add(edgeIdx);

                                //Find first circle
                                if (loopnrm == null && lcurve is CircularArc3d arc)
                                {
                                    //store normal 
                                    loopnrm = arc.Normal;
                                }
                            }

                            List<StepId> lids = new List<StepId>();
                            // A single-edge loop is a closed circle or ellipse. It is written
                            // forward when no arc normal was found or the arc normal points along
                            // refpln. Example: arc normal (0,0,1) against refpln (0,0,-1) gives a
                            // dot product of -1, so the edge is reversed and sameSense becomes
                            // false.
                            if (edgeids.Count == 1)
                            {
                                //Circle or elipse
                                bool orient = !loopnrm.HasValue || loopnrm.Value.DotProduct(refpln) > 0;
                                sameSense = orient;
                                //face loop
                                StepId loopId = se.WriteOrientedEdge(edgeids[0], orient);
                                lids.Add(loopId);
                            }
                            else
                            {
                                // Points from every edge are gathered in loop order into one
                                // polygon. A counterclockwise winding about fplndir means the loop
                                // runs against the surface, so sameSense is its negation.
                                var pts = new List<Point3d>();
                                //get edge points for find direction of edge loop
                                foreach (var ed in edgeids)
                                {
                                    se.PolyAdd(pts, ed);
                                }
                                //chek if edge loop is ok with surface
                                sameSense = !StepExporter.IsCounterClockwise(pts, fplndir);

                                // The same point list is handed to each edge write, so the
                                // exporter can orient every edge against the whole loop's points.
                                foreach (var ed in edgeids)
                                {
                                    //write edges
                                    StepId loopId = se.WriteOrientedEdge(pts, ed);
                                    lids.Add(loopId);
                                }
                            }
                            //Write loop and face
                            if (lids.Count > 0)
                                stepLoops.Add(se.WriteLoopAndFace(face, lids, loop.LoopType, sameSense));
                            // Only the exterior loop's sense is kept for the face; inner loops
                            // still get their own sameSense in WriteLoopAndFace.
                            if (loop.LoopType == Autodesk.AutoCAD.BoundaryRepresentation.LoopType.LoopExterior)
                                outerSense = sameSense;
                        }

                        //Write surface and advanced face to step
                        ExternalBoundedSurface eb = face.Surface as ExternalBoundedSurface;
                        // The base surface is fetched again here; because baseKind was set from
                        // the same surface type, each as-cast below matches its case.
                        Surface s = eb != null ? eb.BaseSurface : face.Surface;

                        bool planeSameSence = false;
                        StepId baseGeom = null;
                        switch (baseKind)
                        {
                            case BaseGeometryKind.Plane:
                                baseGeom = se.WritePlane(s as Plane);
                                break;
                            case BaseGeometryKind.Cylinder:
                                baseGeom = se.WriteCylinder(s as Cylinder);
                                break;
                            case BaseGeometryKind.Cone:
                                baseGeom = se.WriteCone(s as Cone);
                                break;
                            case BaseGeometryKind.Torus:
                                baseGeom = se.WriteTorus(s as Torus);
                                break;
                        }
                        // The face sense is taken from the exterior loop; when no loop is
                        // classified as exterior, the last processed loop decides.
                        planeSameSence = outerSense ?? sameSense;

                        // Faces whose surface is none of the four kinds add no advanced face, so
                        // they are left out of the closed shell.
                        if (baseGeom != null)
                            stepFace.Add(se.WriteAdvancedFace(stepLoops, baseGeom, planeSameSence));
                    }
                }

                //write all faces to step as closed shell 
                ClosedShell cs = new ClosedShell(stepFace);
                // The shell is written only after all faces are collected; its id is then given to
                // WriteClose to finish the file.
                StepId csId = se.WriteClosedShell(cs);

                //close step file
                se.WriteClose(csId);
            }
            // True is returned once all faces are processed; an exception thrown during export
            // leaves this method instead, and ExportStepSolid still aborts its transaction.
            return true;
        }

    }
}
