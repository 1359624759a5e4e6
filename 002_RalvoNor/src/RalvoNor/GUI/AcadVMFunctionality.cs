/*
 * Implements the platform operations a CommandVM needs for one object type under AutoCAD: picking
 * material and item numbers, prompting for distances, hatch, layer and label settings, saving,
 * restoring, favourites and templates. Most methods go through an AttributeMgr for the stored
 * type. That manager moves the type's attribute set to and from the configuration with
 * gen_from_cfg and gen_to_cfg, and changes reach the caller when Factory.ReadDefinition re-reads
 * the definition. Methods that open dialogs parent them to OwnerVM's window, so OwnerVM must be
 * set first. A shared flag lets EditHatchSettingsWithoutDlg skip reinitialising hatch data right
 * after EditHatchSettings has done so.
 */
using Autodesk.AutoCAD.EditorInput;
using QuavaNorSharp;
using QuavaNorSharp.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.ViewModels.Core.Interfaces;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.Model.Data.Objects;
using NetBase.VMs;
using NetCommands;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Ath_Net;

namespace RalvoNor.GUI
{
    /// <summary>
    /// Funktionalität, die das Athen für eine ACAD ViewModel bereitstellt
    /// </summary>
    class AcadVMFunctionality : IPlattformFunctionality
    {
        /// <summary>
        /// The object type key handed to every AttributeMgr, dialog and preset call. It is fixed at
        /// construction.
        /// </summary>
        private readonly string _ObjType;
        private CommandVM _OwnerVM;
        /// <summary>
        /// Set by EditHatchSettings after a confirmed dialog. It is cleared by the next
        /// EditHatchSettingsWithoutDlg, which then skips matObjHatchInit that one time.
        /// </summary>
        private bool _ComeFromHatchDlg = false;

        internal AcadVMFunctionality(string objType)
        {
            _ObjType = objType;
        }


        #region IPlattformFunctionality Members

        public CommandVM OwnerVM
        {
            get { return _OwnerVM; }
            // Once a non-null owner is stored, any further assignment throws, even of the same
            // instance; assigning null while unset leaves it unset.
            set
            {
                if (_OwnerVM == null)
                    _OwnerVM = value;
                else
                    throw new Exception("Overwrite owner not possible");
            }
        }

        /// <summary>
        /// Opens the material tree filtered to SYSTEM. On OK it writes MAT into the type's
        /// attributes, regenerates the data through objGen and stores it back when it is not null.
        /// Returns the chosen material, or null when the dialog was not confirmed.
        /// </summary>
        public string SelectMaterial(string currentMaterial)
        {
            string fileName = "";
            Dlg.helpFind("~", ref fileName);
            DlgEnvMatTree dialEnv = new DlgEnvMatTree
            {
                filter = new[] { "SYSTEM" },
                bFull = false,
                bAll = true,
            };
            dialEnv.helpFile = fileName;
            dialEnv.helpTopic = "~_MAT_SELECT";
            // Uses the owner's window handle, so this throws if OwnerVM has not been set.
            dialEnv.hWndParent = _OwnerVM.WindowHandle.ToInt64();

            string resultMat = currentMaterial;

            // resultMat goes in by ref holding the current material and holds the selection after
            // OK.
            if (Dlg.MatTree(dialEnv, ref resultMat) == (int)BRAVATEC.Define.ErrorCode.DLG_OK)
            {
                using (AttributeMgr attrMgr = new AttributeMgr(_ObjType))
                {
                    attrMgr.att_set("MAT", resultMat);
                    DataItem data = attrMgr.gen_from_cfg(true);
                    Cpl_Net.Main.objGen(ref data, 2);

                    if (data != null)
                        attrMgr.gen_to_cfg(data, true);
                }

                return resultMat;
            }
            else
                return null;
        }

        public string GetMaterialDisplayName(string mat)
        {
            using (MatMgr matMgr = new MatMgr())
            {
                return matMgr.matLabel(mat);
            }
        }

        /// <summary>
        /// Offers item numbers based on the type's attribute data read with false. Returns null
        /// when the dialog is not confirmed; the manager is disposed on both paths.
        /// </summary>
        public string SelectItemNumber(string currentItemNumber)
        {
            using (AttributeMgr attrMgr = new AttributeMgr(_ObjType))
            {
                DataItem data = attrMgr.gen_from_cfg(false);
                string itemNr;
                if (ObjOrderNewDlg.ShowDialog(data, out itemNr))
                {
                    return itemNr;
                }
            }
            return null;
        }

        public Millimeter GetDistance(string prompt)
        {
            Autodesk.AutoCAD.ApplicationServices.Document adoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // The leading newline puts the prompt on its own command-line row.
            PromptDoubleResult res = adoc.Editor.GetDistance("\n" + prompt);
            // Only Cancel yields Millimeter.Invalid; any other status goes on to convert
            // res.Value.
            if (res.Status == PromptStatus.Cancel)
                return Millimeter.Invalid;

            // The distance arrives in the drawing unit and is converted to millimetres, so 2.5
            // entered in a metre drawing becomes 2500.
            lUnit unit = Cpl_Net.Main.acadUnitGet();
            double value = res.Value;
            Cpl_Net.Main.acad_unit_cv(ref value, unit, lUnit.MM);

            return Millimeter.Create(value);
        }

        /// <summary>
        /// Applies a hatch type chosen without the dialog. It records the type code, reinitialises
        /// hatch data unless the dialog just did, then copies name, angle and scale from that
        /// type's configuration branch into the attributes. When isHatch2 is set, the second set of
        /// keys is used.
        /// </summary>
        public void EditHatchSettingsWithoutDlg(LayerHatchType hatchType, bool isHatch2)
        {
            AttributeMgr attrMgr = new AttributeMgr(_ObjType);

            // System, MaterialSpecific and Custom map to 0, 1 and 2; any other value, such as
            // None, leaves 0.
            int typ = 0;
            switch (hatchType)
            {
                case LayerHatchType.System:
                    typ = 0;
                    break;
                case LayerHatchType.MaterialSpecific:
                    typ = 1;
                    break;
                case LayerHatchType.Custom:
                    typ = 2;
                    break;
            }

            attrMgr.att_set(isHatch2 ? "IS_HATCH2" : "IS_HATCH", typ);
            DataItem dt;
            Cpl_Net.Main.cfgSet("*ATH_OBJ_HATCH*", typ);
            // After a confirmed EditHatchSettings the hatch data is already initialised, so this
            // skips matObjHatchInit once and clears the flag. Otherwise it initialises from the
            // current attributes.
            if (!_ComeFromHatchDlg)
            {
                dt = attrMgr.gen_from_cfg(true);
                if (dt != null)
                    Cpl_Net.Main.matObjHatchInit(dt);
            }
            else
                _ComeFromHatchDlg = false;

            object[] path = new object[0];
            switch (hatchType)
            {
                case LayerHatchType.System:
                    path = new object[] { "*ATH_OBJ_HATCH*", (!isHatch2 ? "HATCH_SYS" : "HATCH_SYS2") };
                    break;
                case LayerHatchType.MaterialSpecific:
                    path = new object[] { "*ATH_OBJ_HATCH*", (!isHatch2 ? "HATCH_MAT" : "HATCH_MAT2") };
                    break;
                default:
                    path = new object[] { "*ATH_OBJ_HATCH*", (!isHatch2 ? "HATCH_OWN" : "HATCH_OWN2") };
                    break;
            }
            string name = "";
            // Each lookup appends a numeric key to the branch path, for example
            // {"*ATH_OBJ_HATCH*", "HATCH_MAT", 2} for the name. An attribute is set only when the
            // value exists, otherwise its old value stays.
            if (Cpl_Net.Main.cfgGet(new List<object>(path) { 2 }.ToArray(), ref name))
                attrMgr.att_set(isHatch2 ? "HPNAME2" : "HPNAME", name);

            double angle = 0;
            if (Cpl_Net.Main.cfgGet(new List<object>(path) { 50 }.ToArray(), ref angle))
                attrMgr.att_set(isHatch2 ? "HPANG2" : "HPANG", angle);

            double scal = 0;
            if (Cpl_Net.Main.cfgGet(new List<object>(path) { 40 }.ToArray(), ref scal))
                attrMgr.att_set(isHatch2 ? "HPSCALE2" : "HPSCALE", scal);
        }

        /// <summary>
        /// Initialises the hatch dialog from the type's attributes. On a result of 1 it reads
        /// IS_HATCH or IS_HATCH2 back, copies name, angle and scale from the matching branch and
        /// maps the code to a LayerHatchType. Any other dialog result returns None and leaves the
        /// attributes untouched.
        /// </summary>
        public LayerHatchType EditHatchSettings(bool isHatch2)
        {
            AttributeMgr attrMgr = new AttributeMgr(_ObjType);
            DataItem data = attrMgr.gen_from_cfg(true);
            if (data != null)
                Cpl_Net.Main.matObjHatchInit(data);

            Ath_Net.AthDlgEnv env = new Ath_Net.AthDlgEnv();
            env.typ = _ObjType;

            int erg = Ath_Net.MfcDlg.Hatch(env);
            if (erg == 1)
            {
                int result = 0;
                // When the flag is missing, the attribute is removed and result stays 0, so the
                // System branch is read.
                if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", (!isHatch2 ? "IS_HATCH" : "IS_HATCH2") }, ref result))
                    attrMgr.att_set(!isHatch2 ? "IS_HATCH" : "IS_HATCH2", result);
                else
                    attrMgr.att_remove(!isHatch2 ? "IS_HATCH" : "IS_HATCH2");

                // Codes 0 and 1 select the SYS and MAT branches; anything else, including -1,
                // reads the OWN branch.
                object[] path = new object[0];
                if (result == 0)
                    path = new object[] { "*ATH_OBJ_HATCH*", !isHatch2 ? "HATCH_SYS" : "HATCH_SYS2" };
                else if (result == 1)
                    path = new object[] { "*ATH_OBJ_HATCH*", !isHatch2 ? "HATCH_MAT" : "HATCH_MAT2" };
                else
                    path = new object[] { "*ATH_OBJ_HATCH*", !isHatch2 ? "HATCH_OWN" : "HATCH_OWN2" };

                string name = "";

                if (Cpl_Net.Main.cfgGet(new List<object>(path) { 2 }.ToArray(), ref name))
                    attrMgr.att_set(!isHatch2 ? "HPNAME" : "HPNAME2", name);

                double angle = 0;
                if (Cpl_Net.Main.cfgGet(new List<object>(path) { 50 }.ToArray(), ref angle))
                    attrMgr.att_set(!isHatch2 ? "HPANG" : "HPANG2", angle);

                double scale = 0;
                if (Cpl_Net.Main.cfgGet(new List<object>(path) { 40 }.ToArray(), ref scale))
                    attrMgr.att_set(!isHatch2 ? "HPSCALE" : "HPSCALE2", scale);

                // Tells the next EditHatchSettingsWithoutDlg not to reinitialise the hatch data.
                _ComeFromHatchDlg = true;                

                switch (result)
                {
                    case 0:
                        return LayerHatchType.System;
                    case 1:
                        return LayerHatchType.MaterialSpecific;
                    case 2:
                        return LayerHatchType.Custom;
                    case -1:
                        return LayerHatchType.None;
                    // A code outside -1 to 2 throws, after the attributes have already been
                    // updated.
                    default:
                        throw new Exception("Unknown hatchtype");
                }
            }
            return LayerHatchType.None;
        }

        /// <summary>
        /// Layer counterpart of EditHatchSettingsWithoutDlg, without the skip flag. It stores
        /// IS_LAY and reinitialises layer data, then forces the configured values of the chosen
        /// branch over the object's attribute set and writes the result back.
        /// </summary>
        public void EditLayerSettingsWithoutDlg(LayerHatchType layerType)
        {
            AttributeMgr attrMgr = new AttributeMgr(_ObjType);

            int typ = 0;
            switch (layerType)
            {
                case LayerHatchType.System:
                    typ = 0;
                    break;
                case LayerHatchType.MaterialSpecific:
                    typ = 1;
                    break;
                case LayerHatchType.Custom:
                    typ = 2;
                    break;
            }

            attrMgr.att_set("IS_LAY", typ);
            Cpl_Net.Main.cfgSet("*ATH_OBJ_LAY*", typ);
            DataItem data = attrMgr.gen_from_cfg(true);
            if (data != null)
                Cpl_Net.Main.matObjLayerInit(data);

            object[] path = new object[0];
            switch (layerType)
            {
                case LayerHatchType.System:
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_SYS" };
                    break;
                case LayerHatchType.MaterialSpecific:
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_MAT" };
                    break;
                default:
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" };
                    break;
            }
            //Hole die konfigurierten Werte    
            DataItem param = Cpl_Net.Main.cfgGet(path);

            //Hole aktuell gesetzte Paremter vom Objekt
            DataItem objItm = attrMgr.gen_from_cfg(true);
            // With FORCE, the configured values replace matching object values; when the object
            // has no data, the configured branch alone is written.
            if (objItm != null)
            {
                //Überschreibe die Objektwerte mit denen aus der Kofiguration
                objItm.mergeFrom(param, MergeMode.FORCE);
                //Schreibe diese Werte ans Objekt
                attrMgr.gen_to_cfg(objItm, true);
            }
            else
                attrMgr.gen_to_cfg(param, true);
        }

        /// <summary>
        /// Dialog version of the layer settings. On result 1, IS_LAY picks the SYS, MAT or OWN
        /// branch, and that branch is forced over the attributes as in EditLayerSettingsWithoutDlg.
        /// A missing IS_LAY removes the attribute and falls back to the System branch.
        /// </summary>
        public LayerHatchType EditLayerSettings()
        {
            AttributeMgr attrMgr = new AttributeMgr(_ObjType);
            DataItem data = attrMgr.gen_from_cfg(true);
            if (data != null)
                Cpl_Net.Main.matObjLayerInit(data);

            Ath_Net.AthDlgEnv env = new Ath_Net.AthDlgEnv();
            env.typ = _ObjType;

            int erg = Ath_Net.MfcDlg.Layer(env);
            if (erg == 1)
            {
                int result = 0;
                if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, ref result))
                    attrMgr.att_set("IS_LAY", result);
                else
                    attrMgr.att_remove("IS_LAY");

                object[] path = new object[0];
                if (result == 0)
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_SYS" };
                else if (result == 1)
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_MAT" };
                else
                    path = new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" };

                DataItem param = Cpl_Net.Main.cfgGet(path);

                DataItem objItm = attrMgr.gen_from_cfg(true);
                if (objItm != null)
                {
                    objItm.mergeFrom(param, MergeMode.FORCE);
                    attrMgr.gen_to_cfg(objItm, true);
                }
                else
                    attrMgr.gen_to_cfg(param, true);

                switch (result)
                {
                    case 0:
                        return LayerHatchType.System;
                    case 1:
                        return LayerHatchType.MaterialSpecific;
                    case 2:
                        return LayerHatchType.Custom;
                    case -1:
                        return LayerHatchType.None;
                    default:
                        throw new Exception("Unknown hatchtype");
                }
            }
            return LayerHatchType.None;
        }

        /// <summary>
        /// Passes the current attributes to the label dialog. On OK the GEN branch of *ATH_OBJ_TXT*
        /// is forced over them, or used alone when there were none, and the result is stored and
        /// synchronised with the *ATH_OBJ_PROP* data. Returns the raw dialog code.
        /// </summary>
        public int EditLabelSettings()
        {
            Ath_Net.AthDlgEnv typEnv = new Ath_Net.AthDlgEnv();
            typEnv.typ = _ObjType;

            AttributeMgr attrMgr = new AttributeMgr(_ObjType);
            DataItem data = attrMgr.gen_from_cfg(true);
            int result = Ath_Net.MfcDlg.Label(typEnv, data);
            if (result == (int)BRAVATEC.Define.ErrorCode.DLG_OK)
            {
                DataItem selectedData = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
                if (data != null)
                    data.mergeFrom(selectedData, MergeMode.FORCE);
                else
                    data = selectedData;

                attrMgr.gen_to_cfg(data, true);

                DataItem origData = Cpl_Net.Main.cfgGet("*ATH_OBJ_PROP*");
                Cpl_Net.Main.objPresetSync(attrMgr.gen_from_cfg(false), origData);
            }

            return result;
        }

        /// <summary>
        /// Builds the label text from attributes read with false. objTxtGen fills the lines,
        /// ldrTxtNrm normalises them only when generation succeeded, and lst_key joins them with
        /// spaces; with no lines the result is an empty string.
        /// </summary>
        public string GetObjLabelDisplayName()
        {
            AttributeMgr attrMgr = new AttributeMgr(_ObjType);
            DataItem data = attrMgr.gen_from_cfg(false);
            string[] bez = new string[0];
            if (Cpl_Net.Main.objTxtGen(ref bez, data))
                bez = Cpl_Net.Main.ldrTxtNrm(bez);

            string beschriftung = "";
            if (bez.Length > 0)
                beschriftung = QuavaNorSharp.cpl.lst_key(bez, " ");

            return beschriftung.Trim();
        }

        public PRIBEREN.Model.Data.Objects.DefinitionObject ReadDataObject()
        {
            return Factory.ReadDefinition(_ObjType);
        }

        public PRIBEREN.Model.Data.Objects.DefinitionObject Restore()
        {
            // Only DLG_OK re-reads the definition; any other result returns null.
            int erg = LspDlg.ObjRestore(_ObjType, 1, OwnerVM.WindowHandle.ToInt64());
            if (erg == (int)BRAVATEC.Define.ErrorCode.DLG_OK)
            {
                return Factory.ReadDefinition(_ObjType);
            }
            else
                return null;
        }

        /// <summary>
        /// When editObj finds an object being edited, its GEN data is replaced by the current
        /// attributes before the silent save. The save runs either way, and its result is returned.
        /// </summary>
        public bool Save()
        {
            Ename obj = new Ename();

            DtaFilePointer fp = null;

            if (Cpl_Net.Main.editObj(ref obj, _ObjType))
            {
                fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, obj, null);
                AttributeMgr attrMgr = new AttributeMgr(_ObjType);
                DataItem data = attrMgr.gen_from_cfg(true);
                fp.set("GEN", data);
            }

            // fp stays null when editObj failed, so it is closed only when it was opened.
            if (fp != null)
                DtaFilePointer.close(ref fp);

            return LspDlg.ObjSaveMute(_ObjType, new IntPtr(OwnerVM.WindowHandle.ToInt64()));
        }

        /// <summary>
        /// Writes back like Save but ends in the Save As dialog.
        /// </summary>
        public bool SaveAs()
        {
            Ename obj = new Ename();

            DtaFilePointer fp = null;

            if (Cpl_Net.Main.editObj(ref obj, _ObjType))
            {
                fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, obj, null);
                AttributeMgr attrMgr = new AttributeMgr(_ObjType);
                DataItem data = attrMgr.gen_from_cfg(true);
                fp.set("GEN", data);
            }

            if (fp != null)
                DtaFilePointer.close(ref fp);
            return LspDlg.ObjSaveAs(_ObjType, OwnerVM.WindowHandle.ToInt64());
        }

        /// <summary>
        /// Lets the user pick an entity and, when one is picked, loads its GEN data into the type's
        /// attributes. The definition is re-read either way, so a canceled pick returns the
        /// unchanged settings.
        /// </summary>
        public PRIBEREN.Model.Data.Objects.DefinitionObject SelectObject()
        {
            ACADScene scene = new ACADScene(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

            QuavaNorSharp.Interfaces.Scene3DErrorCode error;
            Ename obj = scene.SelectEntity((string)new Cpl_Net.Message("CPL_VIEWS_019", "Objekt wählen"), null, out error);

            DtaFilePointer fp = null;

            if (!Ename.isNullOrEmpty(obj))
            {
                fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, obj, null);
                DataItem data = fp.get("GEN");
                AttributeMgr attrMgr = new AttributeMgr(_ObjType);
                attrMgr.gen_to_cfg(data, true);
            }

            if (fp != null)
                DtaFilePointer.close(ref fp);

            return Factory.ReadDefinition(_ObjType);
        }

        public string ReadItemNumber(DefinitionObject dataObject)
        {
            string item = null;
            // objOrderGet fills item by ref from the definition's general data; null comes back if
            // nothing is set.
            Ath.objOrderGet(ref item, Factory.GetGendata(dataObject));
            return item;
        }

        public DefinitionObject RestoreFavorite()
        {            
            // The favourite dialog's result is ignored, and the definition is re-read whether or
            // not anything was restored.
            Ath.FavRestore(_ObjType, OwnerVM.WindowHandle.ToInt64());
            return Factory.ReadDefinition(_ObjType);
        }

        public void SaveFavorite()
        {
            Ath.FavSave(_ObjType, OwnerVM.WindowHandle.ToInt64());
        }

        public DefinitionObject UseTemplate()
        {
            AttributeMgr attMgr = new AttributeMgr(_ObjType);
            // Resets the type's attributes, then re-reads the definition from them.
            attMgr.att_reset();

            return Factory.ReadDefinition(_ObjType);
        }

        public void SaveTemplate()
        {
            AttributeMgr attMgr = new AttributeMgr(_ObjType);
            Cpl_Net.DataItem data = attMgr.gen_from_cfg(true);

            // Stores the regenerated attributes as the preset for this type.
            Ath_Net.Ath.ObjPresetSave(_ObjType, data);
        }

        public void DeleteTemplate()
        {
            // The message box appears only when ObjPresetRem returns 1; other results pass
            // silently.
            if (Ath.ObjPresetRem(_ObjType) == 1)
            {
                string text = Cpl_Net.Main.objTypeLabel(_ObjType);
                text += "\n" + Cpl_Net.Main.msgGet("ATH_DIM_443", "Vorgabe entfernt");
                System.Windows.Forms.MessageBox.Show(text, Cpl_Net.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        public string DlgInfoText()
        {
            return Ath.infoText(_ObjType);
        }

        public string DlgInfoTextView()
        {
            return Ath.infoTextView(_ObjType);
        }
        #endregion
    }
}
