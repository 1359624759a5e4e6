/*
 * Shows the auxiliary-construction dialog and, on OK, builds the chosen geometry in the drawing
 * and lets the user place it. The view model is kept across runs, so the dialog reopens with the
 * previous settings. The part's vertices are scaled from millimetres to the drawing unit and
 * turned into entities by the builder. The entities are then moved and rotated to a user-picked
 * placement inside one transaction, which is committed only when the placement is not canceled.
 */
using RalvoNor.VMs;
using Autodesk.AutoCAD.DatabaseServices;
using BRAVATEC;
using Cpl_Net;
using NetCommands;
using System;

namespace RalvoNor.Commands
{
    class AuxConstructionsCmd : BRAVATEC.IObjCommand
    {
        bool _Active = false;

        /// <summary>
        /// Created on the first Run and reused afterwards; nothing in this class resets it.
        /// </summary>
        private AuxiliaryConstrACADVM CurrentVM
        {
            get;
            set;
        } = null;

        #region IObjCommand Members

        /// <summary>
        /// Gets if a Command is active or not
        /// </summary>
        /// <returns>true if command is active</returns>
        public bool Active()
        {
            return _Active;
        }

        /// <summary>
        /// This command does not edit existing objects or favourites, so both members throw.
        /// </summary>
        public int Edit(Ename ename)
        {
            throw new NotSupportedException();
        }

        public bool initFavObj(int Index)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICommand Members

        public int Run(string helpTopic)
        {
            _Active = true;

            if (CurrentVM == null)
                CurrentVM = new AuxiliaryConstrACADVM();

            QuavaNorSharp.Views.Ath_K3DForm.AuxiliaryConstructionView view = new QuavaNorSharp.Views.Ath_K3DForm.AuxiliaryConstructionView();
            CurrentVM.WindowTitle = (string)new Cpl_Net.Message("AUX_CONSTR_033", "Kontruktionshilfen");
            CurrentVM.HelpTopic = helpTopic;
            view.DataContext = CurrentVM;

            int result = view.ShowModalWindow(null, true, true);

            // Geometry is built only on DLG_OK; any other result skips straight to returning the
            // code.
            if (result == (int)Define.ErrorCode.DLG_OK)
            {
                VertexArray vertexArray = CurrentVM.CurrentPartVM.GetGeometry();
                if (vertexArray != null && vertexArray.len() > 0)
                {
                    lUnit lu = NetBase.VMs.DocumentSettingsVM.Instance.Unit;
                    double val = 1;
                    // Converts a value of 1 from MM to the document unit, which gives the scale
                    // factor; in a centimetre drawing it becomes 0.1, and every vertex is scaled
                    // by that.
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.MM, lu);
                    Matrix3d mat = new Matrix3d();
                    // The scaling matrix is uniform about the origin and is applied in place to
                    // the vertex array.
                    mat.setToScaling(val);
                    vertexArray.transformBy(mat);

                    Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    // Any failure or a canceled placement aborts this transaction, so the
                    // placement transforms are committed only when the user confirms.
                    Autodesk.AutoCAD.DatabaseServices.Transaction t = doc.Database.TransactionManager.StartTransaction();

                    using (t)
                    {
                        try
                        {
                            Ename[] ents = AuxiliaryConstructionBuilder.run(vertexArray);

                            TransformationResult Apoint = null;
                            // The drag starts at the origin with zero rotation and allows only
                            // move and rotate. A null response is refused while placing.
                            using (EmbeddedInputContext inpCxt = new EmbeddedInputContext())                                              
                                Apoint = inpCxt.RequestTransform(ents, Point3d.kOrigin,
                            new Radians(0.0),
                            new TransformationType[]{ TransformationType.kMove,TransformationType.kRotate },                            
                            new TransformationOptions().InitialFocus(true).Allow3dCoordinates(true).HighlightDraggedEntity(false).AllowNullResponse(Category.Place, false));                          
                            
                            if (!Apoint.Canceled)
                            {
                                ObjectId[] objIds = NetCommands.ACADScene.ToObjectIds(ents);
                                Vector3d p = Apoint.Position.asVector();
                                Autodesk.AutoCAD.Geometry.Matrix3d displacement = Autodesk.AutoCAD.Geometry.Matrix3d.Displacement(new Autodesk.AutoCAD.Geometry.Vector3d(p.x, p.y, p.z));
                                Autodesk.AutoCAD.Geometry.Matrix3d rotation = Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(Apoint.Rotation.Value, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, Autodesk.AutoCAD.Geometry.Point3d.Origin);
                                // The rotation about the Z axis through the origin is applied
                                // first, then the move. For example, a rotation of 90° with
                                // position (100,0,0) turns a point at (10,0,0) into (0,10,0) and
                                // then into (100,10,0).
                                Autodesk.AutoCAD.Geometry.Matrix3d matrix = displacement * rotation;
                                foreach (ObjectId objId in objIds)
                                {
                                    // Objects that are not entities give null from the as-cast and
                                    // are skipped.
                                    using (var ent = t.GetObject(objId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                    {
                                        if (ent != null)
                                        {
                                            ent.TransformBy(matrix);
                                        }
                                    }
                                }
                                t.Commit();
                            }
                            else
                                t.Abort();

                        }
                        catch (Exception e)
                        {
                            // The exception is logged and the transaction aborted, but Run still
                            // returns the dialog result.
                            ExceptionLogger.logException(e);
                            t.Abort();
                        }
                    }
                }
            }

            _Active = false;
            return result;
        }
        #endregion
    }
}
