/*
 * A bar part that mirrors another bar definition instead of storing its own data. Label, item
 * number, material, surface and contour are all computed from the referenced BarDef on each read.
 * The setters throw InvalidOperationException, except IsMaterialEditable, which is a plain
 * auto-property, and the label source is fixed at Object. IsSuitableReference states which
 * definitions qualify as a reference.
 */
using Cpl_Net;
using NetBase.Model.Bar.Interfaces;
using System.Linq;

namespace NetBase.Model.Bar
{
    public sealed class BarReferencePartDef : BarPartBase
    {
        private BarDef _Reference;
        public BarDef ReferencedDefinition { get { return _Reference; } }

        private LabelSource _LabelSource = LabelSource.Object;

        public BarReferencePartDef(string key, BarDef reference, lUnit defUnit) : base(key, defUnit)
        {
            _Reference = reference;
        }

        public override General.Interfaces.ILabel Label
        {
            get
            {
                // With exactly one main part, that part's label is shown; with none or several,
                // the reference's own label is shown.
                if (_Reference.MainParts.Count() == 1)
                { return _Reference.MainParts.First().Label; }
                else
                { return _Reference.Label; }
            }
        }

        public override string ItemNumber
        {
            get
            { return _Reference.ItemNumber; }
            set
            { throw new System.InvalidOperationException(NameOfItemNumber); }
        }

        public override bool IsMaterialEditable { get; set; }

        public override string Material
        {
            get
            { return _Reference.Material; }
            set
            { throw new System.InvalidOperationException(NameOfMaterial); }
        }

        public override General.Surface Surface
        {
            get
            {
                // The number of distinct surfaces over the main parts decides the result: none
                // gives NoColor, one gives that surface, and two or more give MultipleColors.
                // Example: three main parts with surfaces S, S and T yield two distinct values and
                // therefore MultipleColors.
                var surfaces = _Reference.MainParts.Select(p => p.Surface).Distinct();
                var count = surfaces.Count();
                if (count <= 0)
                { return General.Surface.NoColor; }
                else if (count == 1)
                { return surfaces.First(); }
                else
                { return General.Surface.MultipleColors; }
            }
            set
            { throw new System.InvalidOperationException(NameOfSurface); }
        }

        public override LabelSource LabelSource
        {
            get
            { return _LabelSource; }
            set
            { throw new System.InvalidOperationException(NameOfLabelSource); }
        }

        public override Vertex3Array Contour
        {
            get
            {
                Vertex3Array vertices = new Vertex3Array();
                // Each part contour is transformed by the part's matrix. A part without a contour
                // yields null and is skipped in the loop below. The query is lazy and only runs
                // when the loop enumerates it.
                var contours = _Reference.Parts.Values.Select(p => p.Contour?.getTransformedCopy(p.Matrix));


                // The factor starts at 1 and is passed by ref to Main.acad_unit_cv together with
                // the reference's unit and this definition's unit. The resulting uniform scaling
                // is applied once to all merged vertices after they have been appended.
                double scalFactor = 1;
                Main.acad_unit_cv(ref scalFactor, _Reference.DefinitionUnit, DefinitionUnit);
                Matrix3d scaling = new Matrix3d();
                scaling.setToScaling(scalFactor);

                foreach (var contour in contours)
                {
                    if (contour != null)
                    {
                        vertices.append(contour);
                    }
                }
                vertices.transformBy(scaling);
                return vertices;
            }
            set
            { throw new System.InvalidOperationException(); }
        }

        public override Vertex3Array SimplifiedContour
        {
            get { return null; }
            set
            { throw new System.InvalidOperationException(); }
        }

        public override Vertex2Array CutContour
        {
            get { return null; }
            set
            { throw new System.InvalidOperationException(); }
        }

        public override string GetLocalization(string countryCode)
        {
            // The reference's own localization wins when it is non-empty. Otherwise the first main
            // part's localization is used, and an empty string is returned when there is no main
            // part or it returns null.
            if (!string.IsNullOrEmpty(_Reference.GetLocalization(countryCode)))
            { return _Reference.GetLocalization(countryCode); }
            else
            { return _Reference.MainParts.FirstOrDefault()?.GetLocalization(countryCode) ?? string.Empty; }
        }

        public override bool CanEditLabel()
        {
            return false;
        }

        /// <summary>
        /// Accepts only a definition with exactly one main part that is not itself a reference
        /// part, so a reference can never point at another reference.
        /// </summary>
        public static bool IsSuitableReference(BarDef definition)
        {
            var mainparts = definition.MainParts.ToList();
            return mainparts.Count() == 1 && !(mainparts.First() is BarReferencePartDef);
        }
    }
}
