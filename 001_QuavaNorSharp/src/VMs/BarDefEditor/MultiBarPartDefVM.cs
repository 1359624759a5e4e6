/*
 * Combines several bar-part definition view models into one editable view model. The constructor
 * scans the parts for flags: reference, axis and extension parts, machining use, and whether the
 * material can be edited. These flags decide whether each combined property is enabled or visible.
 * The constructor also builds the list of label sources that all parts share. Most properties pass
 * an assigned value on to every part. SetVMProperty reads them back as the shared value, or as a
 * fallback when the parts differ: Undefined, the different-values text, UndefinedColor, or
 * Selected. The label source is loaded before Label and ItemNumber are created, because their
 * initial enabled state comes from its value. UpdateVMProperty then keeps both of them in step
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using NetBase.Model.Bar.Interfaces;
using QuavaNorSharp.Models.General;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using QuavaNorSharp.VMs.General;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.BarDefEditor
{
    public class MultiBarPartDefVM : MultiTransformableVM, IBarPartDefVM
    {
        #region --- Attribute ---
        /// <summary>
        /// Label sources common to all parts, plus Undefined. It stays empty when the constructor
        /// receives no parts.
        /// </summary>
        private readonly List<LabelSource> _LabelSources = new List<LabelSource>();
        #region Static
        private static readonly List<ContourType> _CutContours = new()
            {
                ContourType.Part,
                ContourType.Rectangle,
                ContourType.UserDefined,
                ContourType.Undefined
            };
        private static readonly List<ContourType> _SimpleContours = new()
            {
                ContourType.None,
                ContourType.UserDefined,
                ContourType.Undefined
            };
        private static readonly List<SelectionState> _SelectionStates = new()
            {
                SelectionState.Selected,
                SelectionState.NotSelected,
                SelectionState.Undefined
            };
        /// <summary>
        /// Text shown for a string property when the parts hold different values.
        /// </summary>
        private static readonly Message _MessageDifferent = new Message("ATH_BAR_EDIT_STD_016", "unterschiedlich");
        #endregion
        #endregion


        #region --- Construction & Destruction ---

        public MultiBarPartDefVM(IEnumerable<BarPartDefVM> parts) : base(parts)
        {
            // Enumerable.Cast throws if base.Parts holds any other type. The typed list is used by
            // all members below.
            Parts = Enumerable.Cast<BarPartDefVM>(base.Parts).ToList();

            bool containsReferencePart = false;
            bool containsAxisPart = false;
            bool containsContourPart = false;
            bool containsExtension = false;
            bool containsMachining = false;
            bool isMaterialEditable = true;


            // Scans the parts once. Each contains flag becomes true if any part has that trait.
            // isMaterialEditable stays true only if every part allows it; with no parts it stays
            // true.
            Parts.ForEach(p =>
                              {
                                  containsReferencePart = containsReferencePart || p.IsReferencePart;
                                  containsAxisPart = containsAxisPart || p.IsAxisPart;
                                  containsContourPart = containsContourPart || p.IsContourPart;
                                  containsExtension = containsExtension || p.IsExtension;
                                  containsMachining = containsMachining || p.Model.UseAsMachining;
                                  isMaterialEditable = isMaterialEditable && p.Model.IsMaterialEditable;
                              });

            if (Parts.Count > 0)
            {
                // Starts from the first part's sources and intersects them with every part's
                // sources, including the first part again. Intersect also removes duplicates.
                // Example: if one part offers Part and a second source, and another part offers
                // only Part, the result is Part followed by the added Undefined.
                IEnumerable<LabelSource> labelSources = Parts.First().LabelSources.ToList();

                Parts.ForEach(p => labelSources = labelSources.Intersect(p.LabelSources));

                _LabelSources = labelSources.ToList();
                _LabelSources.Add(LabelSource.Undefined);
            }

            SelectedLanguage = VMProperty<string>.Create(
                                                         value =>
                                                             {
                                                                 Parts.ForEach(p => p.SelectedLanguage.Value = value);
                                                             });
            // Starts with the application's country code. It is assigned through Value, the same
            // path the delegate above is attached to.
            SelectedLanguage.Value = ApplicationSettingsVM.Instance.CountryCode;

            SelectedLabelSource = VMProperty<LabelSource>.Create(
                                                                 value => { Parts.ForEach(p => p.SelectedLabelSource.Value = value); });

            // Loads the label source from the parts now, because Label and ItemNumber read
            // SelectedLabelSource.Value to set their initial enabled state.
            SetVMProperty(nameof(SelectedLabelSource));

            // The second argument enables Label only while the label source is Part.
            Label = VMProperty<string>.Create(value => { Parts.ForEach(p => p.Label.Value = value); },
                                              SelectedLabelSource.Value == LabelSource.Part);

            SetVMProperty(nameof(Label));

            // Enabled only for the Part label source. Hidden when any axis part or reference part
            // is present.
            ItemNumber = VMProperty<string>.Create(
                                                   value => { Parts.ForEach(p => p.ItemNumber.Value = value); },
                                                   SelectedLabelSource.Value == LabelSource.Part,
                                                   !containsAxisPart && !containsReferencePart
                                                  );

            SetVMProperty(nameof(ItemNumber));

            // Material gets no write-through delegate; changes reach the parts through
            // SetMaterial. It is enabled only when there is no reference part and every part
            // allows material editing. It is hidden when an axis part is present.
            Material = VMProperty<string>.Create(default,
                                                 isEnabled: !containsReferencePart & isMaterialEditable,
                                                 isVisible: !containsAxisPart);

            SetVMProperty(nameof(Material));

            Cut = VMProperty<CutClass>.Create(
                                              value => { Parts.ForEach(p => p.Cut.Value = value); },
                                              isVisible: !containsAxisPart);

            SetVMProperty(nameof(Cut));

            Surface = VMProperty<Surface>.Create(
                                                 delegate(Surface value)
                                                     {
                                                         Parts.ForEach(delegate(BarPartDefVM p)
                                                             {
                                                                 p.Surface.Value = value;
                                                             });
                                                     },
                                                 !containsReferencePart,
                                                 !containsAxisPart);

            SetVMProperty(nameof(Surface));

            // Disabled if any part is an extension, and hidden if any part is an axis part.
            EvaluateInList = VMProperty<SelectionState>.Create(
                                                               delegate(SelectionState value)
                                                               {
                                                                   Parts.ForEach(delegate(BarPartDefVM p)
                                                                       {
                                                                           p.EvaluateInList.Value = value;
                                                                       });
                                                               },
                                                               isEnabled: !containsExtension, !containsAxisPart);

            SetVMProperty(nameof(EvaluateInList));

            // Also disabled when any part is used as machining.
            DisplayInCrossSection = VMProperty<SelectionState>.Create(
                                                                      value =>
                                                                          {
                                                                              Parts.ForEach(p =>
                                                                                                p.DisplayInCrossSection
                                                                                                    .Value = value);
                                                                          },
                                                                      !containsExtension && !containsMachining,
                                                                      !containsAxisPart);
            SetVMProperty(nameof(DisplayInCrossSection));
            // UseAsMachining and the two contour selections are created disabled and hidden,
            // without a write-through delegate. SetVMProperty does not load them from the parts.
            UseAsMachining = VMProperty<bool>.Create(
                                                     default,
                                                     false,
                                                     false);
            SelectedCutContour = VMProperty<ContourType>.Create(default, false, false);

            SelectedSimpleContour = VMProperty<ContourType>.Create(default, false, false);
        }
        #endregion


        #region --- Collections ---
        public List<BarPartDefVM> Parts { get; }

        public IReadOnlyList<ContourType> CutContours => _CutContours;
        public IReadOnlyList<ContourType> SimpleContours => _SimpleContours;

        public IReadOnlyList<SelectionState> SelectionStates => _SelectionStates;

        public IReadOnlyList<LabelSource> LabelSources => _LabelSources;
        #endregion


        #region --- Properties ---
        public IVMProperty<string> SelectedLanguage { get; }
        public IVMProperty<ContourType> SelectedCutContour { get; }
        public IVMProperty<ContourType> SelectedSimpleContour { get; }
        public IVMProperty<LabelSource> SelectedLabelSource { get; }
        public IVMProperty<string> Label { get; }
        public IVMProperty<string> ItemNumber { get; }
        public IVMProperty<string> Material { get; }
        public IVMProperty<CutClass> Cut { get; }
        public IVMProperty<Surface> Surface { get; }
        public IVMProperty<SelectionState> EvaluateInList { get; }
        public IVMProperty<SelectionState> DisplayInCrossSection { get; }
        public IVMProperty<bool> UseAsMachining { get; }
        #endregion

        #region --- Methods ---
        /// <summary>
        /// Forwards the material to every part only while Material is enabled, which matches the
        /// flags computed in the constructor. Otherwise the call does nothing.
        /// </summary>
        public void SetMaterial(string value)
        {
            if (Material.IsEnabled)
            {
                Parts.ForEach(p => p.SetMaterial(value));
            }
        }
        /// <summary>
        /// Unlike SetMaterial, this forwards to all parts whatever ItemNumber.IsEnabled is.
        /// </summary>
        public void SetItemNumber(string value)
        {
            Parts.ForEach(p => p.SetItemNumber(value));
        }
        /// <summary>
        /// After the base handling, a change of the label source re-applies the rule set in the
        /// constructor: Label and ItemNumber are editable only for LabelSource.Part.
        /// </summary>
        protected override void UpdateVMProperty(string propertyName)
        {
            base.UpdateVMProperty(propertyName);

            switch (propertyName)
            {
                case nameof(SelectedLabelSource):
                    Label.IsEnabled = SelectedLabelSource.Value == LabelSource.Part;
                    ItemNumber.IsEnabled = SelectedLabelSource.Value == LabelSource.Part;
                    break;
            }
        }
        protected override void SetVMProperty(string propertyName)
        {
            base.SetVMProperty(propertyName);

            switch (propertyName)
            {
                case nameof(SelectedLabelSource):
                    {
                        IEnumerable<LabelSource> values = Parts.Select(p => p.SelectedLabelSource.Value).Distinct();

                        // Example: sources Part, Part give Part. Mixed sources, or no parts, give
                        // Undefined.
                        LabelSource value = values.Count() == 1 ? values.First() : LabelSource.Undefined;

                        SelectedLabelSource.SetValue(value);

                        // _LabelSources always ends with Undefined when it is not empty. When the
                        // value is Undefined, at least one real source must exist to pick from
                        // (Count > 1). Otherwise a second real source is needed to switch to
                        // (Count > 2). Example: the list Part, Undefined with the value Part gives
                        // Count 2, so the selector is disabled.
                        SelectedLabelSource.IsEnabled = value == LabelSource.Undefined
                                                            ? _LabelSources.Count > 1
                                                            : _LabelSources.Count > 2;
                    }
                    break;
                case nameof(Label):
                    {
                        IEnumerable<string> values = Parts.Select(p => p.Label.Value).Distinct();

                        // Labels "X" and "Y" collapse to the different-values text, and a single
                        // shared label is kept.
                        string value = values.Count() == 1 ? values.First() : _MessageDifferent;

                        Label.SetValue(value);
                    }
                    break;
                case nameof(ItemNumber):
                    {
                        IEnumerable<string> values = Parts.Select(p => p.ItemNumber.Value).Distinct();

                        string value = values.Count() == 1 ? values.First() : _MessageDifferent;

                        ItemNumber.SetValue(value);
                    }
                    break;
                case nameof(Material):
                    {
                        IEnumerable<string> values = Parts.Select(p => p.Material.Value).Distinct();

                        string value = values.Count() == 1 ? values.First() : _MessageDifferent;

                        Material.SetValue(value);
                    }
                    break;
                case nameof(Cut):
                    {
                        IEnumerable<CutClass> values = Parts.Select(p => p.Cut.Value).Distinct();

                        CutClass value = values.Count() == 1 ? values.First() : CutClass.Undefined;

                        Cut.SetValue(value);
                    }
                    break;
                case nameof(Surface):
                    {
                        IEnumerable<Surface> values = Parts.Select(p => p.Surface.Value).Distinct();

                        // Mixed surfaces fall back to Surface.UndefinedColor; the full namespace
                        // is written because the property is also named Surface.
                        Surface value = values.Count() == 1 ? values.First() : NetBase.Model.General.Surface.UndefinedColor;

                        Surface.SetValue(value);
                    }
                    break;
                case nameof(EvaluateInList):
                    {
                        IEnumerable<SelectionState> values = Parts.Select(p => p.EvaluateInList.Value).Distinct();

                        // Mixed or missing values fall back to Selected, not Undefined. Example:
                        // Selected and NotSelected give Selected.
                        SelectionState value = values.Count() == 1 ? values.First() : SelectionState.Selected;

                        EvaluateInList.SetValue(value);
                    }
                    break;
                case nameof(DisplayInCrossSection):
                    {
                        IEnumerable<SelectionState> values =
                            Parts.Select(p => p.DisplayInCrossSection.Value).Distinct();

                        // Same fallback to Selected as EvaluateInList when the parts differ or
                        // there are none.
                        SelectionState value = values.Count() == 1 ? values.First() : SelectionState.Selected;

                        DisplayInCrossSection.SetValue(value);
                    }
                    break;
            }
        }

        #endregion
    }
}
