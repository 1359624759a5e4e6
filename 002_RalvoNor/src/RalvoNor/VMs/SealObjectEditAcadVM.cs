/*
 * Binds the seal editor's controls to an AthSealDefinition from the base view model, covering two
 * independent hatches, a layer, a label and a variant choice. Setters write through to the
 * definition, refresh the preview where the drawing changes, and raise notifications for derived
 * properties. HeightWeightEnable follows DetermineOnScreen, and IsAngleEnable is the inverse of
 * Cons. One hatch command serves both hatches, with the command parameter string IsHatch2
 * selecting the second one, while the layer and label commands work as in the insulation editor;
 * all commands are built on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using QuavaNorSharp.Data;
using Cpl_Net;
using QuavaNorSharp.VMs.Seals;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.ViewModels.Core;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.VMs;
using PRIBEREN.ViewModels.Core.Interfaces;
using ACL = Autodesk.AutoCAD.Colors;
using ACR = Autodesk.AutoCAD.Runtime;

namespace RalvoNor.VMs
{
    /// <summary>
    ///     Logic behind the seal editor form
    /// </summary>

    #region SealObjectEditVM

    internal partial class SealObjectEditAcadVM : SealObjectEditVM
    {
        #region Member
        /// <summary>
        /// Pairs of hatch type and display text exposed through LayerHatchTypes.
        /// </summary>
        private readonly List<Tuple<LayerHatchType, string>> _LayerHatchTypes;

        private ICommand _CmdSetHatch;
        private ICommand _CmdSetLayer;
        private ICommand _CmdSetLabel;
        #endregion

        #region Methods

        protected override void NotifyAll()
        {
            base.NotifyAll();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every property below reads and writes through this cast, so they require the base data
        /// object to be an AthSealDefinition.
        /// </summary>
        private AthSealDefinition DataObject => base.DataObject as AthSealDefinition;

        /// <summary>
        /// Collapses the bound controls while an existing object is being edited.
        /// </summary>
        public Visibility VisibleInEditMode => EditMode ? Visibility.Collapsed : Visibility.Visible;
        public bool DetermineOnScreen
        {
            get => DataObject.DetermineOnScreen;
            set
            {
                // Without AllowInteraction the flag is forced to false whatever value is assigned;
                // both notifications are raised on every assignment, whether or not anything
                // changed.
                if (AllowInteraction)
                {
                    if (DetermineOnScreen != value)
                        DataObject.DetermineOnScreen = value;
                }
                else
                    DataObject.DetermineOnScreen = false;
                NotifyPropertyChanged(nameof(DetermineOnScreen));
                NotifyPropertyChanged(nameof(HeightWeightEnable));
            }
        }
        /// <summary>
        /// Enabled exactly when DetermineOnScreen is false.
        /// </summary>
        public bool HeightWeightEnable => !DetermineOnScreen;

        public bool Cons
        {
            get => DataObject.Cons;
            set
            {
                if (Cons != value)
                {
                    DataObject.Cons = value;
                    UpdatePreview();
                    NotifyPropertyChanged(nameof(Cons));
                    // IsAngleEnable is derived from Cons and has to be re-read.
                    NotifyPropertyChanged(nameof(IsAngleEnable));
                }
            }
        } 

        /// <summary>
        /// Both labels join two text-database entries with a space and share the first entry; only
        /// the second entry differs.
        /// </summary>
        public string Label1 => Text.DB["ATH_DCL_HLBZ_152", "Schraffur"] + " " + Text.DB["ATH_DCL_HLBZ_153", "Silikon"];

        public string Label2 => Text.DB["ATH_DCL_HLBZ_152", "Schraffur"] + " " + Text.DB["ATH_DCL_HLBZ_154", "Dichtschnur"];


        /// <summary>
        /// A new array is built on each read; VariantType holds one of these strings.
        /// </summary>
        public string[] VariantTypes => new string[] { "1", "2", "3" };

        public string VariantType
        {
            get => DataObject.VariantType;
            set
            {
                if (VariantType != value)
                {
                    DataObject.VariantType = value;
                    UpdatePreview();
                    NotifyPropertyChanged(nameof(VariantType));
                }
            }
        }
        public bool Hatch
        {
            get => DataObject.Hatch;
            set
            {
                if (Hatch != value)
                {
                    DataObject.Hatch = value;
                    UpdatePreview();
                    NotifyPropertyChanged(nameof(Hatch));
                }
            }
        }

        public bool Hatch2
        {
            get => DataObject.Hatch2;
            set
            {
                if (Hatch2 != value)
                {
                    DataObject.Hatch2 = value;
                    UpdatePreview();
                    NotifyPropertyChanged(nameof(Hatch2));
                }
            }
        }


        public List<Tuple<LayerHatchType, string>> LayerHatchTypes => _LayerHatchTypes;

        public LayerHatchType HatchType
        {
            get => DataObject.HatchType;
            set
            {
                if (HatchType == value)
                    return;
                DataObject.HatchType = value;
                // The false argument marks the first hatch; HatchType2 passes true for the second.
                PlatformFunctionality.EditHatchSettingsWithoutDlg(value, false);
                UpdatePreview();
                NotifyPropertyChanged(nameof(HatchType));
            }
        }

        public LayerHatchType HatchType2
        {
            get => DataObject.HatchType2;
            set
            {
                if (HatchType2 == value)
                    return;
                DataObject.HatchType2 = value;
                PlatformFunctionality.EditHatchSettingsWithoutDlg(value, true);
                UpdatePreview();
                NotifyPropertyChanged(nameof(HatchType2));
            }
        }


        public bool IsSystem => Material == "SYSTEM";

        public ICommand CmdSetHatch
        {
            get
            {
                if (_CmdSetHatch == null)
                    _CmdSetHatch = new RelayCommand(o =>
                    {
                        bool hatch2IsActive = false;
                        // Only the exact string parameter IsHatch2 targets the second hatch; null
                        // or any other parameter edits the first.
                        if (o is string && o.ToString() == "IsHatch2")
                            hatch2IsActive = true;

                        LayerHatchType selectedHatch = PlatformFunctionality.EditHatchSettings(hatch2IsActive);
                        DataItem ehatchAth = Main.cfgGet(@"*ATH_OBJ_HATCH*");
                        // None means no choice was made; otherwise the matching setter stores the
                        // hatch and pushes it to the platform settings.
                        if (selectedHatch != LayerHatchType.None)
                        {
                            if (!hatch2IsActive)
                                HatchType = selectedHatch;
                            else
                                HatchType2 = selectedHatch;
                            UpdatePreview();
                        }
                    });
                return _CmdSetHatch;
            }
        }

        public LayerHatchType LayerType
        {
            get => DataObject.LayerType;
            set
            {

                if (LayerType == value)
                    return;
                DataObject.LayerType = value;
                PlatformFunctionality.EditLayerSettingsWithoutDlg(value);
                UpdatePreview();
                NotifyPropertyChanged(nameof(LayerType));
            }
        }
        public ICommand CmdSetLayer
        {
            get
            {
                if (_CmdSetLayer == null)
                    _CmdSetLayer = new RelayCommand(o =>
                    {
                        // Same pattern as the hatch command: None leaves the layer unchanged.
                        LayerHatchType selectedHatch = PlatformFunctionality.EditLayerSettings();

                        if (selectedHatch != LayerHatchType.None)
                        {
                            LayerType = selectedHatch;
                            UpdatePreview();
                        }
                    });
                return _CmdSetLayer;
            }
        }

        public ICommand CmdSetLabel
        {
            get
            {
                if (_CmdSetLabel == null)
                    _CmdSetLabel = new RelayCommand(o =>
                    {
                        int res = PlatformFunctionality.EditLabelSettings();
                        // Only a result of 1 raises the ObjLabel change.
                        if (res == 1)
                        {
                            NotifyPropertyChanged("ObjLabel");
                        }
                    });
                return _CmdSetLabel;
            }
        }
        #endregion

        #region Angle
        public override bool IsAngleEnable
        {
            // Angle entry is the inverse of Cons, so setting IsAngleEnable to true clears Cons,
            // whose setter already refreshes the preview and raises IsAngleEnable once.
            get => !Cons;
            set
            {
                if (IsAngleEnable == value)
                    return;
                Cons = !value;
                NotifyPropertyChanged(nameof(IsAngleEnable));
            }
        }
        #endregion

        #region Material
        public override string Material
        {
            get => base.Material;
            set
            {
                // IsSystem is derived from Material, and both hatch types are asked to re-read
                // after a material change.
                if (this.Material != value)
                {
                    base.Material = value;
                    NotifyPropertyChanged(nameof(HatchType));
                    NotifyPropertyChanged(nameof(HatchType2));
                    NotifyPropertyChanged(nameof(IsSystem));
                }
            }
        }

        #endregion
    }
    #endregion
}
