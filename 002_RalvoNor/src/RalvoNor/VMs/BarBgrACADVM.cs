/*
 * Connects the bar assembly editor to the drawing data. It builds the blocks used to preview an
 * assembly and a bar, picks assembly definitions from a library, and writes the edited raster
 * definitions back into a bar's entity data. GetAssemblyTransformation converts the selected
 * raster's stored transformation into editing coordinates by converting the translation to the
 * drawing unit and applying a coordinate system that depends on the allocation.
 * ApplyAssemblyTransformation undoes these steps in reverse order. Most members read
 * SelectedRasterVM and SelectedBar from the base view model.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using Bravatec_Net = Cpl_Net;
using NetBase.Model.General;
using System.Collections.Generic;
using NetBase.Views.Interfaces;
using QuavaNorSharp.VMs.BarBgr;
using QuavaNorSharp.Models.BarBgr;
using NetBase.Model.Libs;
using QuavaNorSharp.Models;

namespace RalvoNor.VMs
{
    internal class BarBgrACADVM : QuavaNorSharp.VMs.BarBgr.BarBgrVM
    {
        /// <summary>
        /// The library command is kept for LoadBgrDefinition, which uses it to pick an assembly
        /// definition.
        /// </summary>
        public BarBgrACADVM(List<RasterDefinition> rasterDefinitions, BarSelection selectedBar, ILibLoadCmd libLoadCmd) : base(rasterDefinitions, selectedBar)
        {
            LibLoadCmd = libLoadCmd;
        }

        private ILibLoadCmd LibLoadCmd { get; }

        /// <summary>
        /// Null when no raster is selected; CreateAsmBlock and GetTransformation read this id.
        /// </summary>
        private Ename AssemblyDefinition => SelectedRasterVM?.Model.AssemblyDefinition.AssemblyDefinitionId;

        internal string CreateAsmBlock()
        {
            // The definition is read with get() and the pointer closed before any block is
            // created, so the later steps work on asmDef alone.
            var asmDefId = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kRead, AssemblyDefinition);
            var asmDef = asmDefId.get();
            DtaFilePointer.close(ref asmDefId);
            lUnit iu;
            // Without an insertion unit stored under the empty key plus Insunit, no block is made
            // and null is returned; the unit is needed to scale the block from its own unit to the
            // current drawing unit.
            if (!DataHelper.TryGetValue(asmDef, DataKey.concat(DataKeys.Empty, DataKeys.Insunit), out iu))
                return null;
            var id = AsmDefEditorACADVM.CreateBlock(asmDef, iu);
            var scaledId = Helpers.BlockHelper.CreateScaledBlock(id, iu, Bravatec_Net.Main.acadUnitGet());
            return scaledId;
        }
        /// <summary> beachten: nur aufrufen, wenn alle gebraucht werden! </summary>
        internal string CreateBarBlock()
        {
            string barBlockName;
            // Norm bars are drawn from their generation data into a fresh unnamed block; other
            // bars are drawn by barCsBlk0 from a stored definition.
            if (SelectedBar.IsNormBar)
            {
                var (clone, cloneName) = Helpers.BlockHelper.CreateUnnamedBlock();
                var result = Bravatec_Net.Main.obj_make(SelectedBar.GenData, Matrix3d.kIdentity, clone);
                barBlockName = cloneName;
            }
            else
            {
                DataItem block;
                // With no separate definition id, the definition comes from the Xr entry of the
                // bar's own entity data; otherwise the whole definition entry is used. A missing
                // entry yields null.
                if (SelectedBar.BarDefinitionId == null)
                {
                    using (var barDef = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kRead, SelectedBar.BarId))
                        block = barDef.get(DataKeys.Xr);
                }
                else
                {
                    using (var barDef = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kRead, SelectedBar.BarDefinitionId))
                        block = barDef.get();
                }
                if (block == null)
                    return null;
                var barAttributes = SelectedBar.GenData;
                barAttributes.set("IS_VLC", true);
                barAttributes.set("NO_AXIS", false);
                barBlockName = Bravatec_Net.Main.barCsBlk0(block, barAttributes);
            }
            if (string.IsNullOrEmpty(barBlockName))
                return null;
            // For a raster allocated at the line end, the block is returned as a scaled block with
            // factors -1, 1, -1 rather than by its plain name.
            if (SelectedRasterVM.Model.Allocation == PositioningType.LineEnd)
                return Helpers.BlockHelper.CreateScaledBlock(barBlockName, -1, 1, -1);
            return barBlockName;
        }

        protected override void LoadBgrDefinition()
        {
            if (SelectedRasterVM == null)
                return;
            // A null or empty id changes nothing; otherwise the assembly is set, the preview
            // rebuilt and the label refreshed, in that order.
            var id = LibLoadCmd.SelectDefinition(LibraryType.AssemblyBgr, LibraryObjectType.ENTDATA, null);
            if (!Ename.isNullOrEmpty(id))
            {
                SelectedRasterVM.SetAssembly(id);
                SelectedRasterVM.UpdateRasterBarPreview();
                NotifyPropertyChanged(nameof(CurrentAssemblyLabel));
            }

        }

        protected override void GetTransformation(ReturnCode code)
        {
            // Without an assembly definition, the code is ignored and the raster is not marked as
            // changed.
            if (Ename.isNullOrEmpty(AssemblyDefinition))
                return;
            CompleteAction((int)code);
            SelectedRasterVM?.SetChangedFlag(true);
        }

        protected override void ApplyDefinitions()
        {
            // The bar itself is always rewritten. Norm bars also pass the same definitions to each
            // related entity and update it, while other bars are rebuilt by BgrSolidBar before the
            // update.
            ApplyDefinitionsTo(SelectedBar.BarId, DefinitionList);
            if (SelectedBar.IsNormBar)
            {
                Bravatec_Net.Main.objUpd(SelectedBar.BarId);
                foreach (var id in SelectedBar.RelatedEntities)
                {
                    ApplyDefinitionsTo(id, DefinitionList);
                    Bravatec_Net.Main.objUpd(id);
                }
            }
            else
            {
                Ath_Net.Ath.BgrSolidBar(SelectedBar.BarId);
                Bravatec_Net.Main.objUpd(SelectedBar.BarId);
            }
        }

        private static void ApplyDefinitionsTo(Ename barId, ICollection<BarRasterEditVM> definitions)
        {
            using (var barEntdata = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kReadWrite, barId))
            {
                // All three key groups are removed first, so definitions deleted in the editor do
                // not remain in the bar data.
                DataHelper.Remove(barEntdata, new DataKey("BGRS"));
                DataHelper.Remove(barEntdata, new DataKey("BGRE"));
                DataHelper.Remove(barEntdata, new DataKey("RASTER"));
                var _rasterCount = 0;
                foreach (var rasterVM in definitions)
                {
                    switch (rasterVM.Model.Allocation)
                    {
                        // Start and end rasters each go under one fixed key, while the four other
                        // allocations are numbered from 1 in list order. Example: Node, LineStart,
                        // Distributed writes RASTER *1, BGRS and RASTER *2.
                        case PositioningType.LineStart:
                            var bgrs = new DataKey("BGRS", "*BGRS*");
                            RasterDefinition.WriteTo(barEntdata, bgrs, rasterVM.Model);
                            break;
                        case PositioningType.LineEnd:
                            var bgre = new DataKey("BGRE", "*BGRE*");
                            RasterDefinition.WriteTo(barEntdata, bgre, rasterVM.Model);
                            break;
                        case PositioningType.Node:
                        case PositioningType.DirectInsertionPoint:
                        case PositioningType.LineMiddle:
                        case PositioningType.Distributed:
                            ++_rasterCount;
                            DataKey raster = new DataKey("RASTER", $"*{_rasterCount}");
                            RasterDefinition.WriteTo(barEntdata, raster, rasterVM.Model);
                            if (rasterVM.Model.Allocation == PositioningType.Node)
                            {
                                // A node raster also gets the bar's NODES list, read from the ATAB
                                // data and stored under the raster's own key.
                                using (DtaFilePointer node = DtaFilePointer.open(DtaType.ATAB, DtaFilePointer.kRead, barId))
                                {
                                    Ename[] nodes = null;
                                    node.get("NODES", ref nodes);
                                    barEntdata.set(DataKey.concat(raster, "NODES"), nodes);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fixed axes for editing: node rasters use _NodeCoordinateSystem and every other
        /// allocation uses _RasterCoordinateSystem, as chosen by GetCoordianteSystem.
        /// </summary>
        private static readonly Matrix3d _RasterCoordinateSystem = Matrix3d.CreateCoordinateSystem(Point3d.kOrigin, new Vector3d(0, 0, -1), new Vector3d(-1, 0, 0), new Vector3d(0, 1, 0));
        private static readonly Matrix3d _NodeCoordinateSystem = Matrix3d.CreateCoordinateSystem(Point3d.kOrigin, new Vector3d(1, 0, 0), new Vector3d(0, 0, -1), new Vector3d(0, 1, 0));

        private static Matrix3d GetCoordianteSystem(BarRasterEditVM rasterVM) => rasterVM.Model.Allocation == PositioningType.Node ? _NodeCoordinateSystem : _RasterCoordinateSystem;

        internal Matrix3d GetAssemblyTransformation()
        {
            // The stored transformation is in the definition unit. Only its translation is
            // converted to the drawing unit, and then the coordinate system is multiplied on the
            // left.
            var originalMtx = SelectedRasterVM.Model.GetTransformation();
            ScaleTranslation(originalMtx, SelectedRasterVM.Model.DefinitionUnit, Bravatec_Net.Main.acadUnitGet());
            var coordinateTransformationMtx = GetCoordianteSystem(SelectedRasterVM);
            var transformToEditCoordinates = coordinateTransformationMtx.multiply(originalMtx);
            return transformToEditCoordinates;
        }

        internal void ApplyAssemblyTransformation(Matrix3d tansformToEditCoordinates)
        {
            ScaleTranslation(tansformToEditCoordinates, Bravatec_Net.Main.acadUnitGet(), SelectedRasterVM.Model.DefinitionUnit);
            // Reverses GetAssemblyTransformation in opposite order: the translation goes back to
            // the definition unit, then the inverse coordinate system is multiplied on the left.
            var transform = GetCoordianteSystem(SelectedRasterVM).inverse().multiply(tansformToEditCoordinates);
            SelectedRasterVM.SetTransformation(transform);
        }

        private static void ScaleTranslation(Matrix3d mtx, lUnit fromUnit, lUnit toUnit)
        {
            // acad_unit_cv converts the factor 1.0 from fromUnit to toUnit. Only the translation
            // is scaled; the rotation part is left as it is. Example: if the factor becomes 1000,
            // a translation of (0.5,0,0) becomes (500,0,0).
            var factor = 1.0;
            Bravatec_Net.Main.acad_unit_cv(ref factor, fromUnit, toUnit);
            var transformation = mtx.translation();
            transformation.scale(factor);
            mtx.setTranslation(transformation);
        }


        /// <summary>The interactive request the command steps through while the assembly is dragged
        /// along the bar (not yet written: BarBgrCmd asks it again after every result but next and
        /// leaves only on an exception, its step orders are never set, and the editor's move and
        /// turn buttons close the dialog with codes it takes as leaving, so what the request asks and
        /// how it ends cannot be told).</summary>
        internal TransformationRequest Request => throw new System.NotSupportedException("BarBgrACADVM.Request is not yet written");
    }
}
