/*
 * Presents another bar definition as one read-only part. Label, item number, material, surface,
 * localization and contour are all read from the referenced BarDef. Every setter except
 * IsMaterialEditable throws InvalidOperationException. The label source is fixed at Object and the
 * label cannot be edited. IsSuitableReference checks whether a definition can be referenced this
 * way.
 */
using System;
using System.Linq;
using QuavaNorSharp.Models.Bar.Interfaces;
using QuavaNorSharp.Models.General;
using Cpl_Net;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Bar
{
    public sealed class BarReferencePartDef : BarPartBase
    {
        private BarDef _Reference;
        private LabelSource _LabelSource = LabelSource.Object;

        public BarReferencePartDef(string key, BarDef reference, lUnit defUnit):base(key,defUnit)
        {
            _Reference = reference;
        }
        public BarDef ReferencedDefinition => _Reference;
        public override ILabel Label
        {
            get
            {
                // With exactly one main part, that part's label is shown; with none or several,
                // the definition's own label is shown.
                if(_Reference.MainParts.Count() == 1)
                {
                    return _Reference.MainParts.First().Label;
                }

                return _Reference.Label;
            }
        }

        public override string ItemNumber
        {
            get => _Reference.ItemNumber;
            set => throw new InvalidOperationException(NameOfItemNumber);
        }

        public override bool IsMaterialEditable { get; set; }

        public override string Material
        {
            get => _Reference.Material;
            set => throw new InvalidOperationException(NameOfMaterial);
        }

        public override Surface Surface
        {
            get
            {
                // The distinct surfaces of the main parts decide the result: none gives NoColor,
                // one gives that surface, and two or more give MultipleColors. For example,
                // surfaces A, A, B give MultipleColors.
                var surfaces = _Reference.MainParts.Select(p => p.Surface).Distinct();
                var surfaceCount = surfaces.Count();
                if(surfaceCount <= 0)
                {
                    return Surface.NoColor;
                }
                else if(surfaceCount == 1)
                {
                    return surfaces.First();
                }
                return Surface.MultipleColors;

            }
            set => throw new InvalidOperationException(NameOfSurface);
        }

        public override LabelSource LabelSource
        {
            get => _LabelSource;
            set => throw new InvalidOperationException(NameOfLabelSource);
        }

        public override Vertex3Array Contour
        {
            get
            {
                Vertex3Array vec = new Vertex3Array();
                // Each part's contour is transformed by that part's matrix. Parts without a
                // contour yield null and are skipped in the loop below, where this lazy query
                // actually runs.
                var points = _Reference.Parts.Values.Select(p=> p.Contour?.getTransformedCopy(p.Matrix));
                // refUnit starts at 1.0 and is passed by ref together with both definition units,
                // so it comes back as the factor between the two units. That factor is applied
                // uniformly to all collected points after the per-part transforms.
                var refUnit = 1.0;
                Main.acad_unit_cv(ref refUnit, _Reference.DefinitionUnit, this.DefinitionUnit);
                Matrix3d scaling = new Matrix3d();
                scaling.setToScaling(refUnit);

                foreach (var point in points)
                {
                    if(point != null)
                    {
                        vec.append(point);
                    }
                }

                vec.transformBy(scaling);

                return vec;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public override Vertex3Array SimplifiedContour
        {
            get
            {
                // Reference parts give no simplified or cut contour, so callers must handle null.
                return null;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public override Vertex2Array CutContour
        {
            get
            {
                return null;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        public override string GetLocalization(string countryCode)
        {
            // The definition's own localization wins when it is non-empty. Otherwise the first
            // main part's is used, and an empty string when there are no main parts or that part
            // returns null.
            if (!string.IsNullOrEmpty(_Reference.GetLocalization(countryCode)))
            {
                return _Reference.GetLocalization(countryCode);
            }
            else
            {
                return this._Reference.MainParts.FirstOrDefault()?.GetLocalization(countryCode) ?? string.Empty;
            }
        }

		public override bool CanEditLabel()
		{
			return false;
		}

		public static bool IsSuitableReference(BarDef definition)
		{
			// Accepts only a definition with exactly one main part that is not itself a reference
			// part; a definition whose single main part is a reference part is rejected.
			var mainParts = definition.MainParts.ToList();
			return mainParts.Count() == 1 && !(mainParts.First() is BarReferencePartDef);
		}
	}
}
