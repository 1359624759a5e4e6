/*
 * Renders preview bitmaps for project items. Each overload reads the item's records by its OrigId
 * through DtaFilePointer and turns PreviewOptions into a parameter DataItem with
 * PreviewOptionsToParm. It then passes both to a drawing routine, chosen by item type, that
 * returns a GdxInterface display list. GdxInterfaceToBitmap loads that list into a new
 * CplDisplayImage, and DisplayImageToBitmap sets colour and size, zooms to extents and draws into
 * a new Bitmap. The Banister, ESheet and Extrusion overloads draw straight into a CplDisplayImage.
 * Several overloads return null when a needed record, reference or display list is missing.
 */
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Models.AthProject;
using NetBase.GdxFolder;
using Solid = QuavaNorSharp.Models.AthProject.Solid;
using Cpl_Net;
using QuavaNorSharp.Controls;
using System.Collections.Generic;
using System.Drawing;

namespace QuavaNorSharp
{
    public static class GdxPreviewImage
    {
        #region Private Static Readonly fields

        /// <summary>
        /// Keys for reading fields from, and writing fields into, the DataItem records; they are
        /// shared by all overloads.
        /// </summary>
        private static readonly DataKey _KeyName = new DataKey("NAME");
        private static readonly DataKey _KeyView = new DataKey("VIEW");
        private static readonly DataKey _KeyCoord = new DataKey("COORD");
        private static readonly DataKey _KeyBGR = new DataKey("BGR");
        private static readonly DataKey _KeyFULL = new DataKey("FULL");
        private static readonly DataKey _KeyREF = new DataKey("REF");
        private static readonly DataKey _KeyVL = new DataKey("VL");
        private static readonly DataKey _KeyRL = new DataKey("RL");
        private static readonly DataKey _KeyOrient = new DataKey("ORIENT");
        private static readonly DataKey _KeyVLL = new DataKey("VLL");
        private static readonly DataKey _KeyObj = new DataKey("OBJ");
        /// <summary>
        /// Built from three name parts rather than one, unlike most keys here.
        /// </summary>
        private static readonly DataKey _KeyGridGenPartFill = new DataKey(new[] { "GRID", "GEN", "PART_FILL" });
        private static readonly DataKey _KeyXrReg = new DataKey(new[] { "XR", "REG" });
        private static readonly DataKey _KeyReg = new DataKey("REG");

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Maps a view to the value the drawing routines expect: compass views become strings, norm
        /// and bar views become integers. Different views can share a number, for example
        /// NormViewLeft and BarViewAxis both give 0, so the caller's drawing type decides the
        /// meaning. Default and any unlisted view give null.
        /// </summary>
        public static object GdxViewToObject(GdxView view)
        {
            switch (view)
            {
                case GdxView.N: return "N";
                case GdxView.E: return "E";
                case GdxView.S: return "S";
                case GdxView.W: return "W";
                case GdxView.SE: return "SE";
                case GdxView.SW: return "SW";
                case GdxView.NE: return "NE";
                case GdxView.NW: return "NW";
                case GdxView.U: return "U";

                case GdxView.NormViewLeft: return 0;
                case GdxView.NormViewTop: return 1;
                case GdxView.NormViewFront: return 2;
                case GdxView.NormView3D: return 3;
                case GdxView.NormViewRight: return 32;
                case GdxView.NormViewBottom: return 33;
                case GdxView.NormViewBack: return 34;
                case GdxView.NormViewUndefined: return -1;

                case GdxView.BarViewAxis: return 0;
                case GdxView.BarViewPrimitive: return 1;
                case GdxView.BarViewConstr: return 2;
                case GdxView.BarViewNorm: return 3;
                case GdxView.BarViewRect: return 256;
                case GdxView.BarViewBounds: return 257;
            }
            return null;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Draws the banister straight into the display image's gdx through BanisterDlg.image, so
        /// no GdxInterface is involved. The result is never checked, so this overload always
        /// returns a bitmap.
        /// </summary>
        public static Bitmap GeneratePreview(Banister banister, PreviewOptions options)
        {
            var displayImage = new CplDisplayImage();
            // Here the parameter DataItem is passed as is, while most other overloads wrap it in a
            // PARAMETERS file pointer first.
            var options2 = PreviewOptionsToParm(options);
            var dtaOut = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, banister.OrigId);

            BanisterDlg.image(displayImage.gdx(), dtaOut, options2);

            DtaFilePointer.close(ref dtaOut);
            return DisplayImageToBitmap(displayImage, options);
        }

        /// <summary>
        /// Reads the ename stored under NAME in the bar's ename record and draws that object as a
        /// "BAR". If NAME can't be read, nothing is drawn and null is returned.
        /// </summary>
        public static Bitmap GeneratePreview(Bar bar, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, bar.OrigId);
            var ename = new Ename();
            GdxInterface gdxInt = null;

            if (dtaIn.get(_KeyName, ref ename))
            {
                // With View Default the bar falls back to BarViewBounds, which maps to 257. Unlike
                // PreviewOptionsToParm, VIEW is therefore always set.
                var viewArg = options.View != GdxView.Default ? options.View : GdxView.BarViewBounds;
                // The input record itself serves as the parameter set for gdx_image_by_type, so
                // VIEW and COORD are written onto it instead of into a separate DataItem.
                dtaIn.set(_KeyView, GdxViewToObject(viewArg));
                dtaIn.set(_KeyCoord, options.Coord);

                var dtaOut = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, ename);
                gdxInt = Main.gdx_image_by_type("BAR", dtaOut, dtaIn);

                DtaFilePointer.close(ref dtaOut);
            }

            // The input pointer is closed on both paths, after the inner pointer when NAME was
            // found.
            DtaFilePointer.close(ref dtaIn);

            if (gdxInt is null)
                return null;

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        /// <summary>
        /// Follows the ename stored under BGR in the item's record and draws that object as a "BGR"
        /// with FULL added to the parameters.
        /// </summary>
        public static Bitmap GeneratePreview(Bgr bgr, PreviewOptions options)
        {
            var ename = new Ename();

            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, bgr.OrigId);
            // The result of get is not checked here, so the draw goes ahead with whatever ename
            // holds afterwards.
            dtaIn.get(_KeyBGR, ref ename);
            DtaFilePointer.close(ref dtaIn);

            var options2 = PreviewOptionsToParm(options);
            // FULL is set only for this type; the parameter item is new on each call, so no other
            // overload sees it.
            options2.set(_KeyFULL, true);

            var dtaOut = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kReadWrite, ename, null);
            var opt = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, options2);
            var gdxInt = Main.gdx_image_by_type("BGR", dtaOut, opt);

            DtaFilePointer.close(ref dtaOut);
            DtaFilePointer.close(ref opt);

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        /// <summary>
        /// Resolves the block's REF ename to a name with Main.getName and draws by that name
        /// through gdx_image_blk. The method returns null if REF is missing, the lookup fails or
        /// the name is empty.
        /// </summary>
        public static Bitmap GeneratePreview(Block block, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, block.OrigId);
            // get(null) returns the whole record, which stays usable after the pointer is closed.
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            var ename = new Ename();
            GdxInterface gdxInt = null;

            if (dataItem.get(_KeyREF, ref ename))
            {
                string refName = "";
                if (Main.getName(ref refName, ename) && refName != "")
                {
                    var parm = PreviewOptionsToParm(options);
                    var dtaIn2 = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, parm);
                    gdxInt = Main.gdx_image_blk(refName, dtaIn2);
                    DtaFilePointer.close(ref dtaIn2);
                }
            }

            if (gdxInt is null)
                return null;

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        public static Bitmap GeneratePreview(DinBar dinBar, PreviewOptions options)
        {
            return GeneratePreviewDefault(dinBar, options);
        }

        public static Bitmap GeneratePreview(DinPiece dinPiece, PreviewOptions options)
        {
            return GeneratePreviewDefault(dinPiece, options);
        }

        public static Bitmap GeneratePreview(Drill drill, PreviewOptions options)
        {
            return GeneratePreviewDefault(drill, options);
        }

        /// <summary>
        /// Reads no record. The elevation's id alone is placed under the null key in a new DataItem
        /// and handed to the "ELEV" routine through a PARAMETERS pointer.
        /// </summary>
        public static Bitmap GeneratePreview(Elevation elevation, PreviewOptions options)
        {
            var dtaIn = new DataItem();
            dtaIn.set(null, elevation.OrigId);
            var dtaObj = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kReadWrite, dtaIn);

            var options2 = PreviewOptionsToParm(options);
            var opt = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, options2);
            var gdxInt = Main.gdx_image_by_type("ELEV", dtaObj, opt);

            DtaFilePointer.close(ref dtaObj);
            DtaFilePointer.close(ref opt);

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        /// <summary>
        /// Gets a display list for the sheet id, adds it with the second argument true, and then
        /// applies the list's own view and direction matrices to the gdx. Null is returned if the
        /// list can't be added.
        /// </summary>
        public static Bitmap GeneratePreview(ESheet esheet, PreviewOptions options)
        {
            var displayImage = new CplDisplayImage();
            var gdx = displayImage.gdx();
            var parm = PreviewOptionsToParm(options);
            var gdxInt = Main.gdx_image_esheet(esheet.OrigId, parm);

            if (gdx.AddDisplayList(gdxInt, true))
            {
                var view = new Point3d();
                var dir = new Point3d();
                var lookAt = new Point3d();
                var eye = new Point3d();
                var viewMatrix = new Matrix3d();
                var dirMatrix = new Matrix3d();

                gdxInt.getData(ref view, ref dir, ref lookAt, ref eye, ref viewMatrix, ref dirMatrix);
                // The matrices are set before DisplayImageToBitmap runs zoomExtents, so the zoom
                // fits the image as seen from the sheet's own view.
                gdx.viewMtxSet(viewMatrix);
                gdx.viewDirectionMtxSet(dirMatrix);

                return DisplayImageToBitmap(displayImage, options);
            }

            return null;
        }

        /// <summary>
        /// ExtrDlg draws the extrusion's full record into the display image; a false result means
        /// no image, and null is returned.
        /// </summary>
        public static Bitmap GeneratePreview(Extrusion extrusion, PreviewOptions options)
        {
            var displayImage = new CplDisplayImage();
            var dta = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, extrusion.OrigId);
            var dataItem = dta.get(null);
            DtaFilePointer.close(ref dta);
            var parms = PreviewOptionsToParm(options);

            if (!ExtrDlg.cpl_gdx_image_extr(displayImage.gdx(), dataItem, parms))
                return null;

            return DisplayImageToBitmap(displayImage, options);
        }

        public static Bitmap GeneratePreview(Foil foil, PreviewOptions options)
        {
            return GeneratePreviewVL(foil, options);
        }

        public static Bitmap GeneratePreview(FSheet fsheet, PreviewOptions options)
        {
            return GeneratePreviewDefault(fsheet, options);
        }

        public static Bitmap GeneratePreview(Gasket gasket, PreviewOptions options)
        {
            return GeneratePreviewDefault(gasket, options);
        }

        /// <summary>
        /// Draws the grid from the OBJ sub-record, both wrapped as PARAMETERS pointers, through the
        /// "GRID" routine.
        /// </summary>
        public static Bitmap GeneratePreview(Grid grid, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, grid.OrigId);
            var dataItem = dtaIn.get(_KeyObj);
            DtaFilePointer.close(ref dtaIn);

            var part_filter = "";
            // The part fill value is added only when the SYSTEM/PART_FILL material layer is found;
            // otherwise the record goes to drawing unchanged.
            if (Main.matLayer("SYSTEM", "PART_FILL", ref part_filter))
                dataItem.set(_KeyGridGenPartFill, part_filter);

            var parm = PreviewOptionsToParm(options);
            var dtaObj = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, dataItem);
            var parmObj = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, parm);
            var gdxInt = Main.gdx_image_by_type("GRID", dtaObj, parmObj);

            DtaFilePointer.close(ref dtaObj);
            DtaFilePointer.close(ref parmObj);

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        public static Bitmap GeneratePreview(Hlbz hlbz, PreviewOptions options)
        {
            return GeneratePreviewDefault(hlbz, options);
        }

        /// <summary>
        /// Merges the VLL field from the object record into the ename record before drawing it with
        /// gdx_image_obj.
        /// </summary>
        public static Bitmap GeneratePreview(Insulation insulation, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, insulation.OrigId);
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            var dtaIn2 = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, insulation.OrigId);
            var vllItem = dtaIn2.get(_KeyVLL);
            DtaFilePointer.close(ref dtaIn2);

            // When the ename record is missing, VLL is dropped and gdx_image_obj receives null.
            if (!(dataItem is null))
                dataItem.set(_KeyVLL, vllItem);

            var options2 = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, options2), options);
        }

        /// <summary>
        /// Like the bar overload, this follows the NAME ename to another object and draws it, here
        /// as a "PANEL". Parameters go in a separate PARAMETERS pointer, and the method returns
        /// null when NAME is absent.
        /// </summary>
        public static Bitmap GeneratePreview(Panel panel, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, panel.OrigId);
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            var ename = new Ename();
            GdxInterface gdxInt = null;

            if (dataItem.get(_KeyName, ref ename))
            {
                var parm = PreviewOptionsToParm(options);
                var dtaParm = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, ename);
                var opt = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, parm);
                gdxInt = Main.gdx_image_by_type("PANEL", dtaParm, opt);

                DtaFilePointer.close(ref dtaParm);
                DtaFilePointer.close(ref opt);
            }

            if (gdxInt is null)
                return null;

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        public static Bitmap GeneratePreview(Pipe pipe, PreviewOptions options)
        {
            return GeneratePreviewDefault(pipe, options);
        }

        public static Bitmap GeneratePreview(Models.AthProject.Region region, PreviewOptions options)
        {
            // Solid-bound regions take the shared default path. Other regions need their XR/REG
            // sub-record copied in under REG.
            if (region.SolidBinding)
            {
                return GeneratePreviewDefault(region, options);
            }
            else
            {
                var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, region.OrigId);
                var dataItem = dtaIn.get(null);
                DtaFilePointer.close(ref dtaIn);

                var xr_reg = new DataItem();
                var dtaXrReg = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, region.OrigId);
                // The value from get replaces the new DataItem made just above.
                xr_reg = dtaXrReg.get(_KeyXrReg);
                DtaFilePointer.close(ref dtaXrReg);

                if (!(dataItem is null))
                    dataItem.set(_KeyReg, xr_reg);
                var parms = PreviewOptionsToParm(options);

                // VIEW on the record is forced to 0 whatever options.View is. The parameters built
                // above still carry the requested view when it isn't Default.
                if (!(dataItem is null))
                    dataItem.set(_KeyView, 0);

                return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, parms), options);
            }
        }

        /// <summary>
        /// Passes the object record and the parameters to the "SCORD" routine; the pointers are
        /// closed in reverse order of opening.
        /// </summary>
        public static Bitmap GeneratePreview(Scord scord, PreviewOptions options)
        {
            var parm = PreviewOptionsToParm(options);
            var dtaIn = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, scord.OrigId);
            var dtaObj = DtaFilePointer.open(DtaType.PARAMETERS, DtaFilePointer.kRead, parm);
            var gdxInt = Main.gdx_image_by_type("SCORD", dtaIn, dtaObj);

            DtaFilePointer.close(ref dtaObj);
            DtaFilePointer.close(ref dtaIn);

            return GdxInterfaceToBitmap(gdxInt, options);
        }

        public static Bitmap GeneratePreview(Seal seal, PreviewOptions options)
        {
            return GeneratePreviewVL(seal, options);
        }

        public static Bitmap GeneratePreview(Sealtape sealtape, PreviewOptions options)
        {
            return GeneratePreviewDefault(sealtape, options);
        }

        public static Bitmap GeneratePreview(Sheet sheet, PreviewOptions options)
        {
            DataItem dataItem = null;
            // The using blocks dispose the pointers here, while the other overloads call
            // DtaFilePointer.close.
            using (var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, sheet.OrigId))
            {
                dataItem = dtaIn.get(null);
            }
            if (dataItem is null)
                return null;

            // VIEW on the record is fixed at 0, as for non-solid regions.
            dataItem.set(_KeyView, 0);

            using (var dtaInA = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, sheet.OrigId))
            {
                var keys = new List<DataKey>()
                {
                    _KeyVL,
                    _KeyRL,
                    _KeyOrient
                };
                // Each of VL, RL and ORIENT is copied from the object record only if the ename
                // record lacks it, so values already on the ename record win. For example, if the
                // ename record has VL but no RL or ORIENT, only RL and ORIENT are copied.
                foreach (var key in keys)
                {
                    if (dataItem.get(key) is null)
                    {
                        dataItem.set(key, dtaInA.get(key));
                    }
                }
            }

            var parm = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, parm), options);
        }

        /// <summary>
        /// Reads no record; the solid's id and the parameters go straight to gdx_image_solid.
        /// </summary>
        public static Bitmap GeneratePreview(Solid solid, PreviewOptions options)
        {
            var parm = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_solid(solid.OrigId, parm), options);
        }

        public static Bitmap GeneratePreview(Spacer spacer, PreviewOptions options)
        {
            return GeneratePreviewDefault(spacer, options);
        }

        /// <summary>
        /// This is the reverse of the region check. Welds without SolidBinding use the default
        /// path, and bound welds get a computed VL before drawing.
        /// </summary>
        public static Bitmap GeneratePreview(Weld weld, PreviewOptions options)
        {
            if (!weld.SolidBinding)
                return GeneratePreviewDefault(weld, options);

            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, weld.OrigId);
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            // Without an ename record there is nothing to draw, so no bitmap is returned.
            if (dataItem is null)
                return null;
            // VL is computed from the record by WeldDlg rather than read from the object record as
            // in GeneratePreviewVL. It is stored under a plain string key with the same name as
            // _KeyVL.
            var vl = WeldDlg.objWeldCalcVl(dataItem);
            dataItem.set("VL", vl);
            var options2 = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, options2), options);
        }

        /// <summary>
        /// Shared path for types with no special record handling. It reads the ename record, sets
        /// its view, and draws it with gdx_image_obj; a missing record passes through to
        /// gdx_image_obj as null.
        /// </summary>
        private static Bitmap GeneratePreviewDefault(Item item, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, item.OrigId);
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            // Sets the view on the record itself as well as in the parameters; with View Default this
            // stores null under VIEW.
            if (!(dataItem is null))
                dataItem.set(_KeyView, GdxViewToObject(options.View));

            var options2 = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, options2), options);
        }

        /// <summary>
        /// Shared by Foil and Seal. It works like GeneratePreviewDefault, but it copies VL from the
        /// object record instead of writing VIEW, so the view reaches drawing only through the
        /// parameters.
        /// </summary>
        private static Bitmap GeneratePreviewVL(Item item, PreviewOptions options)
        {
            var dtaIn = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, item.OrigId);
            var dataItem = dtaIn.get(null);
            DtaFilePointer.close(ref dtaIn);

            var dtaIn2 = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, item.OrigId);
            var vlItem = dtaIn2.get(_KeyVL);
            DtaFilePointer.close(ref dtaIn2);

            if (!(dataItem is null))
                dataItem.set(_KeyVL, vlItem);

            var options2 = PreviewOptionsToParm(options);
            return GdxInterfaceToBitmap(Main.gdx_image_obj(dataItem, options2), options);
        }

        /// <summary>
        /// A new DataItem is built on every call, so an overload can add keys to it, as the Bgr
        /// overload does with FULL. For example, View NormViewTop gives VIEW = 1, with COORD set to
        /// options.Coord.
        /// </summary>
        private static DataItem PreviewOptionsToParm(PreviewOptions options)
        {
            var parm = new DataItem();
            // With View Default the view key is left out so each drawing routine uses its own
            // default, but the coordinate flag is always set.
            if (options.View != GdxView.Default)
                parm.set(_KeyView, GdxViewToObject(options.View));
            parm.set(_KeyCoord, options.Coord);
            return parm;
        }

        /// <summary>
        /// Public entry for callers that already hold a GdxInterface. Only Size and BackgroundColor
        /// are set, and other PreviewOptions fields keep their initial values.
        /// </summary>
        public static Bitmap GdxInterfaceToBitmap(GdxInterface gdxi, int width, int height, Cpl_Net.Color backgroundColor)
        {
            var options = new PreviewOptions
            {
                Size = new Size(width, height),
                BackgroundColor = backgroundColor
            };

            return GdxInterfaceToBitmap(gdxi, options);
        }

        /// <summary>
        /// Each call uses a new display image, so nothing from an earlier preview carries over. A
        /// list that AddDisplayList rejects gives null instead of an empty bitmap.
        /// </summary>
        private static Bitmap GdxInterfaceToBitmap(GdxInterface gdxi, PreviewOptions options)
        {
            var displayImage = new CplDisplayImage();
            var gdx = displayImage.gdx();
            if (!gdx.AddDisplayList(gdxi))
                return null;

            return DisplayImageToBitmap(displayImage, options);
        }

        /// <summary>
        /// Size must be set before zoomExtents so the zoom fits the target width and height. The
        /// Bitmap has the same dimensions as the display image and is drawn over its full area. The
        /// caller receives a new Bitmap and owns its disposal.
        /// </summary>
        private static Bitmap DisplayImageToBitmap(CplDisplayImage displayImage, PreviewOptions options)
        {
            var gdx = displayImage.gdx();
            gdx.backColorSet(options.BackgroundColor);
            displayImage.Width = options.Size.Width;
            displayImage.Height = options.Size.Height;
            displayImage.zoomExtents();

            var bitmap = new Bitmap(options.Size.Width, options.Size.Height);
            displayImage.DrawToBitmap(bitmap, new Rectangle(0, 0, options.Size.Width, options.Size.Height));

            return bitmap;
        }

        #endregion
    }
}
