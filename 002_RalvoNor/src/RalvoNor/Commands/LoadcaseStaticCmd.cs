/*
 * Command object for a static load case, driven through StatikDlg. Run shows the dialog in create
 * mode, preloaded with the last values. On confirmation it passes the "GEN" item of the "*STIK*"
 * configuration to Main.obj_make while a world UCS is active. If the resulting entity's class is
 * AthInsert, Run explodes it into an anonymous block and lets the user drag that block to an
 * insertion point. Edit loads an object's data into the dialog and, on confirmation, writes the
 * configuration's GEN item back into the object. initFavObj builds default data for a type index
 * and stores it in an object from Main.editObj. _Active reports whether Run or Edit is in
 * progress.
 */
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Models.Static;
using Cpl_Net;
using System;
using System.Windows.Forms;
using NetCommands;

using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Message = Cpl_Net.Message;

namespace RalvoNor.Commands
{
    class LoadcaseStaticCmd : BRAVATEC.IObjCommand, BRAVATEC.ICommand
    {
        /// <summary>
        /// True only between the start and the return of Run or Edit; read by Active().
        /// </summary>
        private Boolean _Active = false;

        /// <summary>
        /// Befehlsausführung
        /// </summary>
        /// <returns>1 if the object was created, 2 if editing was started, -1 on failure</returns>
        public int Run(string helpTopic)
        {
            _Active = true;

            StatikDlg statikDlg = new StatikDlg();

            Document mydoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            statikDlg.SetScene(new ACADScene(mydoc));

            // Create mode. The dialog may clear this flag, and that sends Run to the return-2
            // branch below.
            statikDlg.m_create = true;
            statikDlg.getLastStatik();

            statikDlg.ShowDialog();

            if ((statikDlg.m_ret == 1))
            {
                if (statikDlg.m_create)
                {

                    DataItem ditem = Main.cfgGet("*STIK*");
                    DataItem item = ditem.get("GEN");

                    Editor ed = mydoc.Editor;

                    // The current UCS is saved here and restored after the transaction, so the
                    // object is made with world axes.
                    Matrix3d actCoor = ed.CurrentUserCoordinateSystem;
                    // The 4x4 identity matrix in row-major order: ones on the diagonal, no
                    // rotation and no offset.
                    double[] dd = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
                    ed.CurrentUserCoordinateSystem = new Matrix3d(dd);

                    Ename ename = Main.obj_make(item, new Cpl_Net.Matrix3d());

                    // Converts the Ename into an AutoCAD ObjectId through the raw pointer value
                    // returned by oldId.
                    ObjectId objId = new ObjectId((IntPtr)ename.oldId());

                    Database acDb = HostApplicationServices.WorkingDatabase;
                    using (Transaction tr = acDb.TransactionManager.StartTransaction())
                    {
                        DBObject obj = tr.GetObject(objId, OpenMode.ForWrite);
                        try
                        {
                            // Entities of any other RX class are committed unchanged.
                            if (((Entity)obj).GetRXClass().Name.ToString() == "AthInsert")
                            {
                                DBObjectCollection objCol = new DBObjectCollection();
                                ((Entity)obj).Explode(objCol);
                                ((Entity)obj).Visible = false;
                                if (objCol.Count > 0)
                                {
                                    BlockTableRecord recc = new BlockTableRecord();
                                    // An anonymous block name. AutoCAD assigns the final unique
                                    // name on Add, which is why blkName is read after the Add
                                    // call.
                                    recc.Name = "*U";
                                    BlockTable blktbl = (BlockTable)tr.GetObject(acDb.BlockTableId, OpenMode.ForRead);
                                    blktbl.UpgradeOpen();
                                    ObjectId idNewBtr = blktbl.Add(recc);
                                    string blkName = recc.Name;
                                    tr.AddNewlyCreatedDBObject(recc, true);

                                    // Each exploded entity is appended to the block and registered
                                    // with the transaction.
                                    for (int i = 0; i < objCol.Count; i++)
                                    {
                                        recc.AppendEntity((Entity)objCol[i]);
                                        tr.AddNewlyCreatedDBObject((Entity)objCol[i], true);
                                    }


                                    // The preview starts at the origin, so the picked point used
                                    // as a vector is the full move. For example, picking
                                    // (100,50,0) shifts the entity 100 along X and 50 along Y.
                                    Point3d? pt = AddBlock(blkName);
                                    if (pt != null)
                                    {
                                        ((Entity)obj).TransformBy(Matrix3d.Displacement(((Point3d)pt).GetAsVector()));
                                        ((Entity)obj).Visible = true;
                                    }
                                    else
                                        obj.Erase();
                                }
                            }
                            tr.Commit();
                        }
                        catch (InvalidCastException)
                        {
                            // Only an InvalidCastException is caught. Aborting undoes the explode,
                            // the block record and the visibility change.
                            tr.Abort();
                        }
                    }
                    ed.CurrentUserCoordinateSystem = actCoor;

                    _Active = false;

                    return 1;
                }
                else
                {
                    _Active = false;

                    return 2; //editierung gestartet
                }
            }

            _Active = false;

            return -1;

        }

        public int Edit(Ename ename)
        {
            _Active = true;
            // The object's whole Load data item is read with a null key, and the file is closed
            // before the dialog opens.
            DtaFilePointer fptr = DtaFilePointer.open(
                    DtaType.Load,
                    DtaFilePointer.kReadWrite,
                    ename,
                    null);
            DataItem item = fptr.get(null);
            DtaFilePointer.close (ref fptr);

            ATH_INT_Structool stTool = new ATH_INT_Structool();
            ATH_STD_Statik stStatik = new ATH_STD_Statik();
            stTool.makeObject(item, ref stStatik);

            StatikDlg statikDlg = new StatikDlg();
            statikDlg.SetScene(new ACADScene(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument));

            // out_len starts as the array capacity of 20 and is passed by ref to getGenOutputData.
            int out_len=20;
            int[] outputs = new int[out_len];

            stTool.setStatik(stStatik);
            stTool.getGenOutputData(item, ref outputs, ref out_len);
            statikDlg.SetStatik(stStatik);
            statikDlg.SetOutput(outputs);

            statikDlg.m_create = false;
            statikDlg.ShowDialog();

            if (statikDlg.m_ret == 1)
            {
                DataItem ditem = Main.cfgGet("*STIK*");
                DataItem ditemGEN = ditem.get("GEN");

                // The GEN item from the "*STIK*" configuration replaces the object's root data,
                // and Main.objUpd then updates the object.
                DtaFilePointer fptr2 = new DtaFilePointer();
                DataItem item2 = new DataItem();
                fptr2 = DtaFilePointer.open
                    (DtaType.Load, DtaFilePointer.kReadWrite, ename, null);

                fptr2.set(null, ditemGEN);

                DtaFilePointer.close(ref fptr2);

                Main.objUpd(ename);
            }
            _Active = false;
            // Returns 0 whether the dialog was confirmed or not.
            return 0;
        }

        public bool initFavObj(int TypeIndex)
        {
            // The default text "Typ" is passed by ref to GetStikTypeText for the given index.
            string szTypeName = "Typ";
            ATH_Statik_Basistypen.GetStikTypeText(TypeIndex,ref szTypeName);
            ATH_Statik_Basistypen statTyp = new ATH_Statik_Basistypen();
            ATH_STD_Statik stat = new ATH_STD_Statik();
            if (statTyp.createTyp(TypeIndex, szTypeName, ref stat))
            {
                ATH_INT_Structool statTool = new ATH_INT_Structool();
                DataItem item = new DataItem();
                int LastCalc = 0;

                statTool.makeGenData(stat,ref item,LastCalc);

                Ename ename = new Ename();

                // Main.editObj fills ename. Nothing is written unless it returns true, so
                // initFavObj returns true only when both createTyp and editObj succeed.
                if (Main.editObj(ref ename,"STIK"))
                {
                    DataKey key = new DataKey();

                    key.set("GEN");
                    DataItem itemGEN = new DataItem();
                    itemGEN = item.get(key);
                    DtaFilePointer fptr = new DtaFilePointer();

                    // This path opens a Wall data pointer, while Edit opens a Load one.
                    fptr = DtaFilePointer.open (DtaType.Wall,DtaFilePointer.kReadWrite,ename,null);

                    fptr.set(new object[]{"","TYPE"} , "STIK");

                    fptr.set(new object[]{"","LABEL"} , stat.m_lastfall_label);

                    fptr.set(new object[]{"GEN"}, itemGEN);

                    DtaFilePointer.close(ref fptr);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the picked point, or null on cancel. Any exception is logged and also yields
        /// null, which makes Run erase the object.
        /// </summary>
        private static Point3d? AddBlock(string blockname)
        {
            try
            {
                using (EmbeddedInputContext ctx = new EmbeddedInputContext())
                {
                    // A translation-only drag of the named block from the origin, with 3D
                    // coordinates allowed.
                    TransformationResult insertionResult =
                        ctx.RequestTransform(
                        blockname,
                        Cpl_Net.Point3d.kOrigin,
                        new Radians(0.0),
                        new TransformationType[] { TransformationType.Translation },
                        new TransformationOptions()
                            .InitialFocus(true)
                            .HighlightDraggedEntity(false)
                            .Allow3dCoordinates(true)
                            .Prompt(Category.Place, new Message("ATH_FS_STATIK_210", "Einfügepunkt angeben")));

                    if (insertionResult.Canceled)
                    {
                        return null;
                    }
                    else
                    {
                        return new Point3d(insertionResult.Position.x, insertionResult.Position.y, insertionResult.Position.z);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logException(ex);
            }
            return null;
        }

        public bool Active()
        {
            return _Active;
        }
    }
}
