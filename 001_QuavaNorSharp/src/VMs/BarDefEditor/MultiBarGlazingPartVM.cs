/*
 * Combines several glazing-bar part view models into one view model so they can be edited
 * together. Assigning Attach or Side passes the value to every part through the delegate given to
 * Create. SetVMProperty sets each of these two properties to the value all parts share, or to
 * Undefined when the parts differ. The read-only string properties likewise return the common
 * value, or the _MessageDifferent text when the parts differ. In the constructor each VMProperty
 * is created before SetVMProperty is called for it, because SetVMProperty calls SetValue on that
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using QuavaNorSharp.VMs.General;
using Cpl_Net;

namespace QuavaNorSharp.VMs.BarDefEditor
{
    public sealed class MultiBarGlazingPartVM : MultiTransformableVM, IBarGlazingPartVM
    {
        #region --- Attribute ---
        #region Static
        /// <summary>
        /// Choices offered for Attach. Undefined is included so the list also holds the value
        /// SetVMProperty uses when the parts disagree.
        /// </summary>
        private static readonly List<AttachmentState> _AttachmentStates = new()
                                                                            {
                                                                                AttachmentState.No,
                                                                                AttachmentState.Always,
                                                                                AttachmentState.IfClamping,
                                                                                AttachmentState.Undefined
                                                                            };
        /// <summary>
        /// Choices offered for Side. Undefined is included for the same mixed-parts case as the
        /// attachment list.
        /// </summary>
        private static readonly List<GlazingSide> _GlazingSides = new()
                                                                            {
                                                                                GlazingSide.None,
                                                                                GlazingSide.Left,
                                                                                GlazingSide.Right,
                                                                                GlazingSide.Undefined
                                                                            };
        /// <summary>
        /// Text shown for a string property when the parts do not share one value.
        /// </summary>
        private static readonly Message _MessageDifferent = new Message("ATH_BAR_EDIT_STD_016", "unterschiedlich");
        #endregion
        #endregion


        #region --- Construction & Destruction ---
        public MultiBarGlazingPartVM(IEnumerable<BarGlazingPartVM> parts) : base(parts)
        {
            // Enumerable.Cast throws if any item in base.Parts is not a BarGlazingPartVM. ToList
            // stores a typed list that every member of this class reads.
            Parts = Enumerable.Cast<BarGlazingPartVM>(base.Parts).ToList();

            // The delegate writes a new Attach value into each part's own Attach property, so one
            // edit changes all selected parts.
            Attach = VMProperty<AttachmentState>.Create(value => { Parts.ForEach(p => p.Attach.Value = value); });

            // Loads Attach from the parts. This must come after Attach is assigned, because
            // SetVMProperty calls Attach.SetValue.
            SetVMProperty(nameof(Attach));

            Side = VMProperty<GlazingSide>.Create(value => { Parts.ForEach(p => p.Side.Value = value); });

            SetVMProperty(nameof(Side));
        }
        #endregion


        #region --- Collections ---
        public IReadOnlyList<AttachmentState> AttachmentStates => _AttachmentStates;
        public IReadOnlyList<GlazingSide> GlazingSides => _GlazingSides;
        #endregion


        #region --- Properties ---
        public List<BarGlazingPartVM> Parts { get; }

        /// <summary>
        /// Verhalten der Glasleiste in Bezug zur Pfostenglashalteleiste oder Glashalteleiste
        /// </summary>
        public IVMProperty<AttachmentState> Attach { get; }

        /// <summary>
        /// Gibt an, an welcher Seite die Leiste angebracht wird.
        /// </summary>
        public IVMProperty<GlazingSide> Side { get; }
        /// <summary>
        /// True only when every part has the same Model.Reference. With no parts, Distinct yields 0
        /// values, so the result is false.
        /// </summary>
        public bool HasDistinctDefinition => Parts.Select(p => p.Model.Reference).Distinct().Count() == 1;
        /// <summary>
        /// If labels "A", "A" are read, the one distinct value "A" is returned. If "A", "B" are
        /// read, the different-values text is returned, and so it is when Parts is empty.
        /// </summary>
        public string CurrentLabel
        {
            get
            {
                var values = Parts.Select(p => p.CurrentLabel).Distinct();
                return values.Count() != 1 ? _MessageDifferent : values.First();
            }
        }
        public string Cut
        {
            get
            {
                var values = Parts.Select(p => p.Cut).Distinct();
                return values.Count() != 1 ? _MessageDifferent : values.First();
            }
        }
        public string Material
        {
            get
            {
                var values = Parts.Select(p => p.Material).Distinct();
                return values.Count() != 1 ? _MessageDifferent : values.First();
            }
        }
        public string ItemNumber
        {
            get
            {
                var values = Parts.Select(p => p.ItemNumber).Distinct();
                return values.Count() != 1 ? _MessageDifferent : values.First();
            }
        }
        /// <summary>
        /// True if at least one part is an axis part.
        /// </summary>
        public bool ContainsAxisPart => Parts.Any(p => p.IsAxisPart);

        #endregion


        #region --- Methods ---
        /// <summary>
        /// After the base handling, raises change notifications for the combined string properties.
        /// A change of "Reference" is passed on as a change of HasDistinctDefinition, because that
        /// property is derived from the parts' references.
        /// </summary>
        protected override void UpdateVMProperty(string propertyName)
        {
            base.UpdateVMProperty(propertyName);
            switch (propertyName)
            {
                case nameof(CurrentLabel):
                case nameof(Cut):
                case nameof(Material):
                case nameof(ItemNumber):
                    NotifyPropertyChanged(propertyName);
                    break;
                case "Reference":
                    NotifyPropertyChanged(nameof(HasDistinctDefinition));
                    break;
            }
        }
        /// <summary>
        /// Reads the current values of the parts back into the combined property named by
        /// propertyName.
        /// </summary>
        protected override void SetVMProperty(string propertyName)
        {
            base.SetVMProperty(propertyName);

            switch (propertyName)
            {
                case nameof(Attach):
                    {
                        IEnumerable<AttachmentState> values = Parts.Select(p => p.Attach.Value).Distinct();

                        // Example: parts with Always, Always give Always. Parts with Always, No
                        // give Undefined. So does an empty Parts list, because Count is 0.
                        AttachmentState value = values.Count() == 1 ? values.First() : AttachmentState.Undefined;

                        Attach.SetValue(value);
                    }
                    break;
                case nameof(Side):
                    {
                        IEnumerable<GlazingSide> values = Parts.Select(p => p.Side.Value).Distinct();

                        // Same reduction as for Attach: one shared side is kept as it is, and
                        // mixed or missing values become Undefined.
                        GlazingSide value = values.Count() == 1 ? values.First() : GlazingSide.Undefined;

                        Side.SetValue(value);
                    }
                    break;
            }
        }
        #endregion
    }
}
