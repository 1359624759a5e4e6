/*
 * A slice plane definition that can be cut and listed. It is always shown in solid and projection
 * views because those two flags have no setters; only the list flag can change.
 */
using NetBase.Model.Assembly.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly
{
    public class SlicePlaneDefinition : PartDefinition, ICuttable, IListEvaluable, ILocalizable
    {
        public bool DisplayInSolid { get; } = true;

        public bool DisplayInProjection { get; } = true;

        public bool DisplayInList { get; set; } = true;

        public CutClass CutClass { get; set; } = CutClass.Basic;

        private readonly ILabel _Label = new Label();

        public SlicePlaneDefinition(string name) : base(name)
        {
        }

        public override IReadonlyLabel Label => this._Label;

        /// <summary>
        /// Always true regardless of edits, unlike extrusions, where the flag is set only when the
        /// label is written.
        /// </summary>
        public bool LocalizedByUser => true;

        public void ParseFormattedLabel(string formattedLabel)
        {
            this._Label.ParseFormattedLabel(formattedLabel);
        }

        public void SetLocalization(string countryCode, string localization)
        {
            this._Label.SetLocalization(countryCode, localization);
        }

        public override string ToFormattedLabel()
        {
            return this._Label.ToFormattedLabel();
        }

        public override string GetLocalization(string countryCode)
        {
            return this._Label.GetLocalization(countryCode);
        }
    }
}
