/*
 * Common base for part definitions. It holds the item number, the fixed name and a private
 * transformation that all mirror, rotation and translation members forward to. Each subclass
 * chooses which label object backs Label, ToFormattedLabel and GetLocalization by overriding the
 * three abstract members.
 */
namespace NetBase.Model.Assembly
{
    using NetBase.Model.Assembly.Interfaces;
    using NetBase.Model.General;
    using NetBase.Model.General.Interfaces;
    using Cpl_Net;

    public abstract class PartDefinition : IPartDefinition
    {
        /// <summary>
        /// Starts as an empty string rather than null, so readers need no null check unless a
        /// caller assigns null.
        /// </summary>
        public string ItemNumber { get; set; } = string.Empty;

        /// <summary>
        /// Each definition owns its own transformation. The axis setters change one component at a
        /// time, while SetTransformation hands a complete matrix to the transformation object.
        /// </summary>
        private readonly ITransformable3d _Transformation = new Transformation3d();

        protected PartDefinition(string name)
        {
            this.Name = name;
        }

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

        public abstract IReadonlyLabel Label { get; }

        public abstract string GetLocalization(string countryCode);

        public abstract string ToFormattedLabel();
    }
}
