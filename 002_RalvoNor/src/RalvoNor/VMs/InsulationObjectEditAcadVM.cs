/*
 * Binds the insulation editor's controls to an AthInsulationDefinition held by the base view
 * model. Most setters skip unchanged values, write through to the definition, refresh the preview
 * and raise change notifications for themselves and for derived properties such as the thickness
 * and dividing-line visibilities. Hatch and layer choices reach the platform settings in two ways:
 * directly when a value is assigned, or through dialog-backed commands that are built on first use
 * and then cached. Label editing raises a change for ObjLabel only when its dialog returns 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using QuavaNorSharp.Data;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.VMs;
using QuavaNorSharp.VMs.Insulation;
using PRIBEREN.Model.Data.Objects;
using Cpl_Net;
using ACL = Autodesk.AutoCAD.Colors;
using ACR = Autodesk.AutoCAD.Runtime;
using PRIBEREN.ViewModels.Core.Interfaces;

namespace RalvoNor.VMs
{
    internal partial class InsulationObjectEditAcadVM : InsulationObjectEditVM
    {
        #region Member

        /// <summary>
        /// Pairs of enum value and display text that the view's lists bind to through the matching
        /// public properties.
        /// </summary>
        private readonly List<Tuple<FormType, string>> _FormTypes;
        private readonly List<Tuple<LayerHatchType, string>> _LayerHatchTypes;
        private readonly List<Tuple<ConstructionType, string>> _ConstructionTypes;

        /// <summary>
        /// Command instances created lazily by their property getters and reused afterwards.
        /// </summary>
        private ICommand _CmdSetHatch;
        private ICommand _CmdSetLayer;
        private ICommand _CmdSetLabel;

        #endregion

        #region Properties

        /// <summary>
        /// Every property below reads and writes through this cast, so they require the base data
        /// object to be an AthInsulationDefinition.
        /// </summary>
        private AthInsulationDefinition DataObject => base.DataObject as AthInsulationDefinition;

        protected override void NotifyAll()
        {
            base.NotifyAll();
        }
        #endregion

        #region Properties

        #region InsulationPage

        public override ConstructionType ConstructionType
        {
            get => DataObject.ConstructionType;
            // This setter has no equality check, so assigning the same type still refreshes the
            // preview and re-raises every dependent notification.
            set
            {
                DataObject.ConstructionType = value;
                UpdatePreview();
                NotifyPropertyChanged(nameof(ConstructionType));
                NotifyPropertyChanged(nameof(IsCornerJointTypeVisible));

                // These three visibilities are derived from ConstructionType and would show stale
                // state after a change without these notifications.
                NotifyPropertyChanged(nameof(StartThickVisible));
                NotifyPropertyChanged(nameof(EndThickVisible));
                NotifyPropertyChanged(nameof(DividingLinesVisible));
            }
        }

        public Visibility StartThickVisible
        {
            get
            {
                // Hidden in edit mode; otherwise hidden for BevelCut, EndCut_EndCut,
                // EndCut_BevelCut and BevelCut_EndCut, and shown for every other construction
                // type.
                if (EditMode)
                    return Visibility.Collapsed;
                else if (
                     !(ConstructionType != ConstructionType.BevelCut &&
                     ConstructionType != ConstructionType.EndCut_EndCut &&
                     ConstructionType != ConstructionType.EndCut_BevelCut) ||
                     ConstructionType == ConstructionType.BevelCut_EndCut )
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public Visibility EndThickVisible
        {
            get
            {
                // Hidden in edit mode and for EndCut_EndCut, EndCut_BevelCut and BevelCut_EndCut;
                // unlike the start thickness, BevelCut leaves this field visible.
                if (EditMode)
                    return Visibility.Collapsed;
                else if (
                    !(ConstructionType != ConstructionType.EndCut_EndCut &&
                    ConstructionType != ConstructionType.EndCut_BevelCut) ||
                    ConstructionType == ConstructionType.BevelCut_EndCut )
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }


        public List<Tuple<ConstructionType, string>> ConstructionTypes => _ConstructionTypes;

        public bool IsIsle
        {
            get => DataObject.IsIsle;
            set
            {
                if (IsIsle == value)
                    return;
                DataObject.IsIsle = value;
                NotifyPropertyChanged(nameof(IsIsle));
            }
        }

        public FormType FormType
        {
            get => DataObject.FormType;
            set
            {
                if (FormType == value)
                    return;
                DataObject.FormType = value;
                UpdatePreview();
                NotifyPropertyChanged(nameof(FormType));
                // isHatchEnable is derived from FormType, so its binding must be told to re-read.
                NotifyPropertyChanged(nameof(isHatchEnable));
            }
        }
        public List<Tuple<FormType, string>> FormTypes => _FormTypes;

        public List<Tuple<LayerHatchType, string>> LayerHatchTypes => _LayerHatchTypes;

        public bool isHatchEnable
        {
            // Hatching is offered only for the Insulation form type.
            get => (FormType == FormType.Insulation);
        }

        public LayerHatchType HatchType
        {
            get => DataObject.HatchType;
            set
            {
                if (HatchType == value)
                    return;
                DataObject.HatchType = value;
                // Applies the new hatch to the platform settings without a dialog; the false
                // argument matches what CmdSetHatch passes to the dialog call.
                PlatformFunctionality.EditHatchSettingsWithoutDlg(value, false);
                UpdatePreview();
                NotifyPropertyChanged(nameof(HatchType));
            }
        }

        public bool IsSystem
        {
            // Exact, case-sensitive match against the literal material name SYSTEM.
            get => Material == "SYSTEM";
        }

        public ICommand CmdSetHatch
        {
            get
            {
                if (_CmdSetHatch == null)
                    _CmdSetHatch = new RelayCommand(obj =>
                    {
                        // LayerHatchType.None from the dialog means nothing was chosen and leaves
                        // the object untouched; otherwise the HatchType setter applies the hatch,
                        // and the preview is refreshed again even when the same hatch was picked.
                        LayerHatchType selectedHatch = PlatformFunctionality.EditHatchSettings(false);
                        if (selectedHatch != LayerHatchType.None)
                        {
                            HatchType = selectedHatch;
                            UpdatePreview();
                        }
                    });
                return _CmdSetHatch;
            }
        }

        /// <summary>
        /// A new array is built on each read; these are the width factors offered to the view.
        /// </summary>
        public double[] WidthLst => new double[] { 0.5, 0.6, 0.8, 1 };

        public double WidthFactor
        {
            get => DataObject.WidthFactor;
            set
            {
                // Exact double comparison, so only an identical value counts as unchanged.
                if (WidthFactor == value)
                    return;
                DataObject.WidthFactor = value;
                UpdatePreview();
                NotifyPropertyChanged(nameof(WidthFactor));
            }
        }

        public Visibility DividingLinesVisible
        {
            get
            {
                // Hidden only for EndCut_EndCut and BevelCut_EndCut, and independent of edit mode.
                if (!(ConstructionType != ConstructionType.EndCut_EndCut && ConstructionType != ConstructionType.BevelCut_EndCut))
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public bool DividingLines
        {
            get => DataObject.DividingLines;
            set 
            { 
                if (DividingLines == value)
                    return; 
                DataObject.DividingLines = value; 
                UpdatePreview(); 
                NotifyPropertyChanged(nameof(DividingLines)); 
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
                // Pushes the chosen layer into the platform settings before the preview is
                // rebuilt, as HatchType does for hatches.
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
                    _CmdSetLayer = new RelayCommand(obj =>
                    {
                        // None means the dialog produced no choice; any other value goes through
                        // the LayerType setter.
                        LayerHatchType selectedLayer = PlatformFunctionality.EditLayerSettings();

                        if (selectedLayer != LayerHatchType.None)
                        {
                            LayerType = selectedLayer;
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
                    _CmdSetLabel = new RelayCommand(obj =>
                    {
                        int res = PlatformFunctionality.EditLabelSettings();
                        // Only a result of 1 raises the ObjLabel change, by its string name; any
                        // other result leaves bindings as they are.
                        if (res == 1)
                        {
                            NotifyPropertyChanged("ObjLabel");
                        }
                    });
                return _CmdSetLabel;
            }
        }
        #endregion

        public override string Material
        {
            get => base.Material;
            set
            {
                // IsSystem is derived from Material, and HatchType bindings are also asked to
                // re-read after a material change.
                if (Material != value)
                {
                    base.Material = value;
                    NotifyPropertyChanged(nameof(HatchType));
                    NotifyPropertyChanged(nameof(IsSystem));
                }
            }
        }

        protected override bool OnApply()
        {
            if (!base.OnApply())
                return false;

            return true;
        }

        #endregion
    }
}
