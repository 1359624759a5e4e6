/*
 * A standard part definition whose label lives in ObjectLabel. Its defaults differ from the other
 * parts: its material is "SYSTEM" and its component operation is None.
 */
using NetBase.Model.Assembly.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly
{
    public class StandardPartDefinition : PartDefinition, IPhysicalPart, IComponentOperation, ICuttable, IEvaluable,
        IObjectPart
    {
        public string Material { get; set; } = "SYSTEM";

        /// <summary>
        /// Starts at None here, while drills, extrusions and compound occurrences start at Union.
        /// </summary>
        public ComponentOperation Operation { get; set; } = ComponentOperation.None;

        public CutClass CutClass { get; set; } = CutClass.Basic;

        public bool DisplayInSolid { get; set; } = true;

        public bool DisplayInProjection { get; set; } = true;

        public bool DisplayInList { get; set; } = true;

        /// <summary>
        /// Label, ToFormattedLabel and GetLocalization all read this single instance.
        /// </summary>
        public ILabel ObjectLabel { get; } = new Label();

        public StandardPartDefinition(string name) : base(name)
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
