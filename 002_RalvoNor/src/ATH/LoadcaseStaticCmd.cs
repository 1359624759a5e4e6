/*
 * Creates a static load case object. A modal dialog preloaded with the last settings is shown;
 * when it returns 1 and m_create is still set, the object is made from the GEN entry of the *STIK*
 * configuration in world coordinates. If the new object is an AthInsert, it is exploded into an
 * anonymous block that the user drags to an insertion point. The hidden original is then moved
 * there and shown again, or erased when the drag is canceled. Run returns 1 after creating, 2 when
 * the dialog was confirmed without creation, and -1 otherwise.
 */
using System;
using Cpl_Net;
using NetCommands;
using QuavaNorSharp.Dialoge;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;

namespace ATH
{
    partial class LoadcaseStaticCmd: BRAVATEC.IObjCommand
    {
        private bool _Active;

        public int Run(string helpTopic)
        {
            _Active = true;

            StatikDlg m_Dialog = new StatikDlg();
            Autodesk.AutoCAD.ApplicationServices.Document ACADDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            m_Dialog.SetScene(new NetCommands.ACADScene(ACADDocument));

            // m_create starts true, and the dialog can clear it, which turns a confirmed dialog
            // into return code 2 instead of a creation.
            m_Dialog.m_create = true;

            m_Dialog.getLastStatik();

            m_Dialog.ShowDialog();

            DataItem statik = null;
            if (m_Dialog.m_ret == 1 && m_Dialog.m_create)
            {

                DataItem dlgWindow = Main.cfgGet("*STIK*");
                statik = dlgWindow.get("GEN");

                Autodesk.AutoCAD.EditorInput.Editor ed = ACADDocument.Editor;

                Autodesk.AutoCAD.Geometry.Matrix3d currUCS = ed.CurrentUserCoordinateSystem;

                // back to global coordinate system
                double[] matrix_all = { 1, 0, 0, 0,
                                            0, 1, 0, 0,
                                            0, 0, 1, 0,
                                            0, 0, 0, 1};
                // The UCS is set to identity so that obj_make with an identity matrix places the
                // object in world coordinates; the saved UCS is restored after the transaction.
                ed.CurrentUserCoordinateSystem = new Autodesk.AutoCAD.Geometry.Matrix3d(matrix_all);

                Ename ent = Main.obj_make(statik, new Cpl_Net.Matrix3d());

                // The object's old id is converted into an AutoCAD ObjectId so it can be opened in
                // this transaction.
                ObjectId oid = new ObjectId((IntPtr)ent.oldId());
                Database db = HostApplicationServices.WorkingDatabase;


                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBObject obj = tr.GetObject(oid, OpenMode.ForWrite);
                    try
                    {
                        // Only objects whose runtime class is named AthInsert are exploded; any
                        // other object is committed unchanged and Run still returns 1.
                        if (obj.GetRXClass().Name.ToString() == "AthInsert")
                        {
                            DBObjectCollection exColl = new DBObjectCollection();
                            (obj as Entity).Explode(exColl);
                            (obj as Entity).Visible = false;

                            // The original stays hidden while its exploded copies form the block
                            // used for the drag; if the explode yields no pieces, it remains
                            // hidden and nothing else is done.
                            if (exColl.Count > 0)
                            {
                                // add a block table record
                                BlockTableRecord btr = new BlockTableRecord();
                                // The name *U requests an anonymous block. The name is read back
                                // after Add, so AddBlock refers to the block by the name the block
                                // table holds.
                                btr.Name = "*U";

                                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                                bt.UpgradeOpen();
                                bt.Add(btr);
                                string test = btr.Name;
                                tr.AddNewlyCreatedDBObject(btr, true);

                                // fix the entities belonging to the block so that they dont belong to the Block Table Record of the model space

                                for (int i = 0; i < exColl.Count; ++i)
                                {
                                    // Add the new object to the block table record and the transaction
                                    btr.AppendEntity(exColl[i] as Entity);
                                    // The exploded pieces are not yet in the database, so each one
                                    // is appended to the block record and registered with the
                                    // transaction.
                                    tr.AddNewlyCreatedDBObject(exColl[i] as Entity, true);
                                }


                                #region ADD BLOCK INSERTION
                                // The drag starts from the origin, so the returned point is used
                                // directly as the displacement of the original object.
                                Autodesk.AutoCAD.Geometry.Point3d? pOptional = AddBlock(test);

                                if (pOptional != null)
                                {
                                    Autodesk.AutoCAD.Geometry.Point3d pInsertion = pOptional.Value;

                                    (obj as Entity).TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Displacement(pInsertion.GetAsVector()));
                                    (obj as Entity).Visible = true;
                                }
                                else
                                {
                                    // Canceling or failing the drag erases the original object
                                    // instead of leaving it hidden.
                                    obj.Erase();
                                }
                                #endregion
                            }
                        }
                        tr.Commit();
                    }
                    catch (InvalidCastException)
                    {
                        // Only an invalid cast is caught here, and it rolls back everything made
                        // in this transaction.
                        tr.Abort();
                    }
                }

                ed.CurrentUserCoordinateSystem = currUCS;

                _Active = false;
                return 1;
            }

            _Active = false;
            if(m_Dialog.m_ret == 1 && m_Dialog.m_create == false)
            {
                return 2;
            }

            return -1;
        }

        /// <summary>
        /// Lets the user drag the named block by translation only, starting at the origin, and
        /// returns the picked point. It returns null when the drag is canceled or throws; any
        /// exception is logged.
        /// </summary>
        private static Autodesk.AutoCAD.Geometry.Point3d? AddBlock(string blockname)
        {
            try
            {
                // Prompt the user for a base point.     
                TransformationResult result = null;
                using (EmbeddedInputContext ctxt = new EmbeddedInputContext())
                {
                    result = ctxt.RequestTransform(blockname, Cpl_Net.Point3d.kOrigin, new Radians(0), new TransformationType[] { TransformationType.Translation }, new TransformationOptions().InitialFocus(true).HighlightDraggedEntity(false).Allow3dCoordinates(true).Prompt(Category.Place, new Message("ATH_FS_STATIK_210", "Einfügepunkt angeben")));
                    if (result.Canceled) return null;
                    else return new Autodesk.AutoCAD.Geometry.Point3d(result.Position.x, result.Position.y, result.Position.z);
                }
            }
            catch (System.Exception exception)
            {
                ExceptionLogger.logException(exception);
                return null;
            }
        }

        public bool Active()
        {
            return _Active;
        }
    }
}
