/*
 * Computes read-only statistics of one part for an info dialog, all in its constructor. The
 * contour is cloned and scaled to millimetres. Area sums the area statistic of every region's
 * outlines, Perimeter adds the length of the first outline of each region, and Width and Height
 * come from the bounding box of all outlines. WeightPerMeter multiplies the material density by
 * Area and 0.000001, and parts whose material is "SYSTEM" take their density from the part's
 * GenType. Applying does nothing.
 */
using System;

using Cpl_Net;

using NetBase.Model.Bar.Interfaces;

using static Cpl_Net.Main;

namespace QuavaNorSharp.VMs.BarDefEditor
{
	public class BarPartInfoVM : NetBase.VMs.CommandVM
	{
		public BarPartInfoVM(IBarPartDef part, lUnit defUnit)
			: base(null)
		{
			this.WindowTitle = new Message("ATH_BAR_EDIT_STD_017", "Bauteilinfo").get();

			var regionsClone = new Vertex3Array(part.Contour);
			double factor = 1;
			acad_unit_cv(ref factor, defUnit, lUnit.millimeter);
			var matr = new Matrix3d();
			matr.setToScaling(factor);
			regionsClone.transformBy(matr);

			// Outer Regions extrahieren und BBox berechnen
			VertexArray outerRegions = new VertexArray();

			// Outer Contour (kein Fenster) ist die, welche die grösste Area hat
			double perimeter = 0;
			for (int i = 0; i < regionsClone.len(); i++)
			{
				var outline = vllOutl(regionsClone.getVertex2Array(i));
				var regionStat = gRegStatik(outline);
				double regionArea = 0.0;
				regionStat.get(_KeyArea, ref regionArea);
				Area += regionArea;

				if (outline.len() > 0)
				{
					var outlineWithLargestArea = outline.getVertexArray(0);
					perimeter += outlineWithLargestArea.geomLength();
				}

				for (int j = 0; j < outline.len(); j++)
				{
					outerRegions.append(outline.getVertexArray(j));
				}
			}

			this.Perimeter = perimeter;

			var bbox = gVlExtrect(outerRegions, 0);
			var minPt = new Point3d();
			var maxPt = new Point3d();
			bbox.extents(ref minPt, ref maxPt);

			// Materialbezogenes Gewicht holen
			string material = part.Material;
			double weightPerMeter = material.Equals(StringSystem)
								  ? matDensitySys(part.GenType)
								  : matDensity(material);

			WeightPerMeter = weightPerMeter * Area * 0.000001;
			Width = maxPt.x - minPt.x;
			Height = maxPt.y - minPt.y;

		}

		private const string StringSystem = "SYSTEM";

		protected override void OnApply()
		{ }

		protected override bool CanApply()
		{
			return true;
		}

		readonly static DataKey _KeyArea = new DataKey("A");
		public double Width { get; private set; }
		public double Height { get; private set; }
		public double Area { get; private set; }
		/// <summary>
		/// NaN is only the initial value; the constructor always assigns the summed perimeter.
		/// </summary>
		public double Perimeter { get; private set; } = double.NaN;
		public double WeightPerMeter { get; private set; }
	}
}
