/*
 * An extrusion part definition with material, length, taper, region classification and component
 * settings, defaulting to material "AL", length 5.0 and zero taper. Its visible label is the
 * private _Label, and the two label-writing methods also set LocalizedByUser to true.
 */
namespace NetBase.Model.Assembly
{
    using NetBase.Model.Assembly.Interfaces;
    using NetBase.Model.General;
    using NetBase.Model.General.Interfaces;
    using Cpl_Net;
    
    public class ExtrusionDefinition
        : PartDefinition,
        IPhysicalPart,
        IComponentOperation,
        ICuttable,
        IEvaluable,
        ILocalizable,
        IObjectPart
    {
        public string Material { get; set; } = "AL";
        
        public ComponentOperation Operation { get; set; } = ComponentOperation.Union;
        
        public CutClass CutClass { get; set; } = CutClass.Basic;
        
        public double Length { get; set; } = 5.0d;
        
        public Radians Taper { get; set; } = new Radians(0.0d);
        
        public bool DisplayInSolid { get; set; } = true;

        public bool DisplayInProjection { get; set; } = true;

        public bool DisplayInList { get; set; } = true;
        
        /// <summary>
        /// This is a separate instance from _Label, so changes made through ObjectLabel do not
        /// appear in Label, ToFormattedLabel or GetLocalization.
        /// </summary>
        public ILabel ObjectLabel { get; } = new Label();
        
        private readonly ILabel _Label = new Label();
        
        public ExtrusionDefinition(string name) : base(name)
        {
        }

        public enum RegionType
        {
            Unknown,
            UserDefined,
            StandardPart,
            SemiFinishedProduct,
            Gasket,
            Spacer,
            Outline
        }
        
        /// <summary>
        /// Defaults to Unknown, the first enum member, when it is never set.
        /// </summary>
        public RegionType Region { get; set; }

        public override IReadonlyLabel Label => this._Label;

        /// <summary>
        /// Stays false until ParseFormattedLabel or SetLocalization writes the label, and nothing
        /// here sets it back to false.
        /// </summary>
        public bool LocalizedByUser { get; set; }

        public void ParseFormattedLabel(string formattedLabel)
        {
            this._Label.ParseFormattedLabel(formattedLabel);
            this.LocalizedByUser = true;
        }

        public void SetLocalization(string countryCode, string localization)
        {
            this._Label.SetLocalization(countryCode, localization);
            this.LocalizedByUser = true;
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
