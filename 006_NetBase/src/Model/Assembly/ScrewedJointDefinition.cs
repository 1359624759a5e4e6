/*
 * A screwed-joint part definition with cut and display settings but no component operation or
 * material. Its label lives in ObjectLabel, which Label, ToFormattedLabel and GetLocalization all
 * read.
 */
using NetBase.Model.Assembly.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly
{
    public class ScrewedJointDefinition : PartDefinition, ICuttable, IEvaluable, IObjectPart
    {
        public bool DisplayInSolid { get; set; } = true;

        public bool DisplayInProjection { get; set; } = true;

        public bool DisplayInList { get; set; } = true;

        public CutClass CutClass { get; set; } = CutClass.Basic;

        /// <summary>
        /// Created once with no setter, so the label can only be changed by editing this instance
        /// in place.
        /// </summary>
        public ILabel ObjectLabel { get; } = new Label();

        public ScrewedJointDefinition(string name) : base(name)
        {
        }

        public override IReadonlyLabel Label => this.ObjectLabel;

        public override string ToFormattedLabel()
        {
            return this.ObjectLabel.ToFormattedLabel();
        }

        public override string GetLocalization(string countryCode)
        {
            return this.ObjectLabel.GetLocalization(countryCode);
        }
    }
}
