/*
 * Represents a placed use of an assembly definition. It pairs a fixed name with a reference to the
 * definition, and it keeps its own mirroring, rotation and translation in a private transformation
 * object that every transform member forwards to. Item number and label are not stored here: they
 * are read from the referenced definition on each access, with fallbacks when that reference is
 * missing.
 */
namespace NetBase.Model.Assembly
{
    using NetBase.Model.General;
    using NetBase.Model.General.Interfaces;
   
    using NetBase.Model.Assembly.Interfaces;
    using Cpl_Net;

    public abstract class AssemblyOccurence : IAssemblyOccurence
    {
        /// <summary>
        /// Each instance owns its own transformation, so it is placed independently of its
        /// definition and of other occurrences.
        /// </summary>
        private readonly ITransformable3d _Transformation = new NetBase.Model.General.Transformation3d();

        private readonly Message _MessageUnresolvedReference
            = new Message("ATH_BGR_094", "Referenz nicht gelöst");
        
        /// <summary>
        /// The definition can be replaced later through the public setter, but the name is fixed
        /// here.
        /// </summary>
        protected AssemblyOccurence(AssemblyDefinition definition, string name)
        {
            this.AssemblyDefinition = definition;
            this.Name = name;
        }
        
        public IAssemblyDefinition AssemblyDefinition { get; set; }
        
        /// <summary>
        /// Gives an empty string rather than null when there is no definition or its item number is
        /// null.
        /// </summary>
        public string ItemNumber => this.AssemblyDefinition?.ItemNumber ?? string.Empty;
        
        public string Name { get; }
        
        public bool MirrorX
        {
            get { return this._Transformation.MirrorX; }
            set { this._Transformation.MirrorX = value; }
        }
        
        public bool MirrorY
        {
            get { return this._Transformation.MirrorY; }
            set { this._Transformation.MirrorY = value; }
        }
        
        public bool MirrorZ
        {
            get { return this._Transformation.MirrorZ; }
            set { this._Transformation.MirrorZ = value; }
        }

        public Radians RotationX
        {
            get { return this._Transformation.RotationX; }
            set { this._Transformation.RotationX = value; }
        }

        public Radians RotationY
        {
            get { return this._Transformation.RotationY; }
            set { this._Transformation.RotationY = value; }
        }

        public Radians RotationZ
        {
            get { return this._Transformation.RotationZ; }
            set { this._Transformation.RotationZ = value; }
        }

        public Vector3d Translation
        {
            get { return this._Transformation.Translation; }
            set { this._Transformation.Translation = value; }
        }

        public Matrix3d Transformation => this._Transformation.Transformation;

        public void SetTransformation(Matrix3d transformation)
        {
            this._Transformation.SetTransformation(transformation);
        }

        /// <summary>
        /// The fallback applies when the definition or its label is null: the message is converted
        /// to text and parsed again on every such access, and the result is never cached.
        /// </summary>
        public IReadonlyLabel Label => this.AssemblyDefinition?.Label 
                                      ?? NetBase.Model.General.Label.Parse((string)this._MessageUnresolvedReference);

        /// <summary>
        /// This and ToFormattedLabel both go through Label, so they also give the fallback text
        /// when the reference is unresolved.
        /// </summary>
        public string GetLocalization(string countryCode)
        {
            return this.Label.GetLocalization(countryCode);
        }
        
        public string ToFormattedLabel()
        {
            return this.Label.ToFormattedLabel();
        }
    }
}
