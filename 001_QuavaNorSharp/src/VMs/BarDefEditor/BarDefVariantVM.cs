/*
 * Presents one BarDefVariant, which is a null variant, the original bar, or a replacement BarDef.
 * Null and original variants show fixed localized labels and empty details. Any other variant
 * delegates every display string to a BarDefVM built for the replacement.
 */
using NetBase.Model.Bar;
using QuavaNorSharp.VMs.General;
using Cpl_Net;

namespace QuavaNorSharp.VMs.BarDefEditor
{
    public class BarDefVariantVM
        : TransformableVM
    {
        public BarDefVariantVM(BarDefVariant model, System.Action? saveAction)
            : base(model, model.Original.DefinitionUnit, saveAction)
        {
            // The replacement wrapper is built once here. The property has no setter, so a
            // replacement assigned to the model later is not picked up.
            if (Model.Replacement != null)
                Replacement = new BarDefVM(model.Replacement);
        }

        public new BarDefVariant Model => base.Model as BarDefVariant;

        private BarDefVM? Replacement { get; }

        public bool IsNullVariant
            => Model.IsNullVariant;
        public bool IsOriginal
            => Model.IsOriginal;

        public string? CurrentLabel => IsNullVariant ? (string)_MessageLabelNullVariant
                                       : IsOriginal ? (string)_MessageLabelOriginal
                                       : Replacement?.CurrentLabel;
        /// <summary>
        /// These members assume any variant that is neither null nor original has a Replacement. If
        /// it does not, they throw, whereas CurrentLabel yields null.
        /// </summary>
        public string ItemNumber => (IsNullVariant || IsOriginal) ? string.Empty
                                    : Replacement!.ItemNumber;
        public string Material => (IsNullVariant || IsOriginal) ? string.Empty
                                    : Replacement!.Material;
        public string Cut => (IsNullVariant || IsOriginal) ? string.Empty
                                    : Replacement!.Cut;

        private static readonly Message _MessageLabelNullVariant
        = new("ATH_BAR_EDIT_STD_014", "Entfällt");
        private static readonly Message _MessageLabelOriginal
            = new("ATH_BAR_EDIT_STD_015", "Original");
    }
}
