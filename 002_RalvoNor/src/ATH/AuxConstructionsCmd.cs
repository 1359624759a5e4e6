/*
 * Runs the auxiliary-construction command. It shows a modal dialog bound to a view model that is
 * kept across runs. When the dialog returns 1, it takes the current part's geometry, scales it
 * into the document's unit and builds entities from it. The user then drags and rotates the new
 * entities in an embedded input context. The chosen position and rotation are applied to each
 * entity inside one AutoCAD transaction, which is committed only if the drag was not canceled, and
 * _Active is true only while Run executes.
 */
using QuavaNorSharp.CPL.VMs;
using RalvoNor;
using Cpl_Net;
using NetCommands;
using System;
using System.Windows.Controls;

namespace ATH
{
    partial class AuxConstructionsCmd : BRAVATEC.IObjCommand
    {
        /// <summary>
        /// Created on the first Run and reused afterwards, so the same view model instance is bound
        /// to every later dialog.
        /// </summary>
        private RalvoNor.VMs.AuxiliaryConstrACADVM CurrentVM
        {
            get;
            set;
        }

        private bool _Active;
        public bool Active()
        {
            return _Active;
        }

        public int Run(string helpTopic)
        {
            _Active = true;
            if (CurrentVM == null)
                CurrentVM = new RalvoNor.VMs.AuxiliaryConstrACADVM();

            QuavaNorSharp.Views.Ath_K3DForm.AuxiliaryConstructionView hh = new QuavaNorSharp.Views.Ath_K3DForm.AuxiliaryConstructionView();
            CurrentVM.WindowTitle = new Message("AUX_CONSTR_033", "Kontruktionshilfen");
            CurrentVM.HelpTopic = helpTopic;
            hh.DataContext = CurrentVM;

            // Only the result 1 leads to building geometry; any other value is returned unchanged
            // without touching the drawing.
            int ret = hh.ShowModalWindow(null);

            if (ret == 1)
            {
                QuavaNorSharp.Models.Aux.AuxiliaryPrimitivesPart currentPart = CurrentVM.CurrentPartVM;
                VertexArray liste = currentPart.GetGeometry();

                // A null or empty vertex array skips the whole build and the transaction.
                if (liste != null && liste.len() > 0)
                {
                    lUnit el_unit = DocumentSettingsVM.Instance.Unit;
                    double transl_cv = 1;
                    // transl_cv starts at 1 and is overwritten by reference with the factor
                    // between lUnit.Foot and the document unit. It then becomes a uniform scaling
                    // matrix applied to every vertex before the entities are built.
                    Main.acad_unit_cv(ref transl_cv, lUnit.Foot, el_unit);
                    Matrix3d transl = new Matrix3d();
                    transl.setToScaling(transl_cv);
                    liste.transformBy(transl);

                    Autodesk.AutoCAD.DatabaseServices.Transaction tr =
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            Cpl_Net.Ename[] entities = AuxiliaryConstructionBuilder.run(liste);

                            TransformationResult result = null;
                            // Prompt the user for a base point.     
                            using (EmbeddedInputContext ctxt = new EmbeddedInputContext())
                            {
                                // Only moving and rotating are offered, and the drag starts at the
                                // world origin with zero rotation, which matches the origin-based
                                // matrices built below.
                                TransformationType[] ttypes = { TransformationType.Translation,  TransformationType.Rotation  };
                                TransformationOptions ops = new TransformationOptions().InitialFocus(true).Allow3dCoordinates(true).HighlightDraggedEntity(false).AllowNullResponse(Category.Place, false);

                                result = ctxt.RequestTransform(entities, Point3d.kOrigin, new Radians(0), ttypes, ops);
                            }
                            if (!result.Canceled)
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId[] objIDs = entities.ToObjectIds();
                                var transVec = result.Position.asVector();
                                var trans = Autodesk.AutoCAD.Geometry.Matrix3d.Displacement(new Autodesk.AutoCAD.Geometry.Vector3d(transVec.x, transVec.y, transVec.z));
                                var rot = Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(result.Rotation.Value, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, Autodesk.AutoCAD.Geometry.Point3d.Origin);
                                // trans * rot applies the rotation about the world Z axis through
                                // the origin first and the displacement second. Each entity is
                                // therefore turned around the origin and then moved to the picked
                                // position; the reverse order would swing already displaced
                                // entities around the origin.
                                var trans_mat = trans * rot;

                                foreach (var objID in objIDs)
                                {
                                    using(var el = tr.GetObject(objID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite))
                                    {
                                        // Objects that are not entities are opened for write but
                                        // left unchanged.
                                        if(el as Autodesk.AutoCAD.DatabaseServices.Entity is Autodesk.AutoCAD.DatabaseServices.Entity ent)
                                        {
                                            ent.TransformBy(trans_mat);
                                        }
                                    }
                                }
                                tr.Commit();
                            }
                            else
                                tr.Abort();
                        }
                        catch (Exception e)
                        {
                            // Any failure while building or transforming is logged and rolls back
                            // the transaction instead of propagating out of Run.
                            ExceptionLogger.logException(e);
                            tr.Abort();
                        }
                    }
                }
            }

            _Active = false;
            return ret;
        }
    }
}
