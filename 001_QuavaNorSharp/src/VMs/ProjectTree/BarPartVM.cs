/*
 * Wraps a BarPart model for display, passing its label, item number and position number straight
 * through and deriving two strings: one tag text and a label localized for the application's
 * current country code. It keeps no state beyond the model reference given to the constructor.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Cpl_Net;
    using Models.AthProject;
    using NetBase.Model.General.Interfaces;
    using NetBase.VMs;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Baiskt auf BarPart
    /// <see cref="BarPart"/>.
    /// </summary>
    public sealed class BarPartVM
    {
        public BarPartVM(BarPart part)
        {
            Model = part;
        }

        private BarPart Model { get; }

        public IReadonlyLabel Label
        {
            get
            {
                return Model.Label;
            }
        }

        public string ItemNumber
        {
            get
            {
                return Model.ItemNumber;
            }
        }

        public string PositionNumber
        {
            get
            {
                return Model.PositionNumber;
            }
        }

        public string Tag
        {
            get
            {
                return GetTagName();
            }
        }

        /// <summary>
        /// Builds the Tag text from the model's tag count: two or more tags give the multiple-tags
        /// message wrapped in asterisks, exactly one gives that tag, and none gives an empty
        /// string.
        /// </summary>
        private string GetTagName()
        {
            StringBuilder sb= new StringBuilder();
            if (Model.Tags.Count > 1)
            {
                sb.Append($"*{_MessageMultiple}*");
            }
            else if (Model.Tags.Count == 1)
            {
                sb.Append(Model.Tags.First());
            }
            return sb.ToString();
        }

        public string CurrentLabel
        {
            get
            {
                return Label?.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            }
        }

        private static readonly Message _MessageMultiple = new Message("ATH_PB_130", "mehrere");
    }
}
