/*
 * A drill part definition whose label lives in ObjectLabel, which Label, ToFormattedLabel and
 * GetLocalization all read. Its defaults are the Union operation, the Basic cut class and all
 * display flags on.
 */
using NetBase.Model.Assembly.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly
{
    public class DrillDefinition : PartDefinition, IComponentOperation, ICuttable, IEvaluable, IObjectPart
    {
        public ComponentOperation Operation { get; set; } = ComponentOperation.Union;

        public CutClass CutClass { get; set; } = CutClass.Basic;

        public bool DisplayInSolid { get; set; } = true;

        public bool DisplayInProjection { get; set; } = true;

        public bool DisplayInList { get; set; } = true;

        public ILabel ObjectLabel { get; } = new Label();

        public DrillDefinition(string name) : base(name)
        {
        }

        public override IReadonlyLabel Label => this.ObjectLabel;

        /// <summary>
        /// Copies the other label by round-tripping it through its formatted text rather than
        /// sharing the instance, so later changes to the other label do not reach this one. A null
        /// argument throws.
        /// </summary>
        public void SetLabel(IReadonlyLabel other)
        {
            this.ObjectLabel.ParseFormattedLabel(other.ToFormattedLabel());
        }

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
