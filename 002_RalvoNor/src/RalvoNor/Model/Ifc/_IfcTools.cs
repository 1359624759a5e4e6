/*
 * Reuses IfcCartesianPoint entities: GetCartesianPoint returns the point already created for
 * exactly the same coordinates, or creates one in the model and caches it. Pt3d is the cache key
 * and compares coordinates exactly, with no tolerance. The cache is static and not keyed by model,
 * so ResetTempDictionaries has to be called between models or a later model can get points created
 * in an earlier one. ToIfcColor copies 0–255 colour channels into an existing IfcColourRgb as 0–1
 * ratios.
 */
using System.Collections.Generic;
using Cpl_Net;
using Xbim.Ifc.GeometricConstraintResource;
using Xbim.Ifc.GeometricModelResource;
using Xbim.Ifc.GeometryResource;
using Xbim.Ifc.MeasureResource;
using Xbim.Ifc.PresentationResource;
using Xbim.XbimExtensions;

namespace RalvoNor.Model.Ifc
{
    internal class Pt3d
    {
        public Pt3d(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public override bool Equals(object obj)
        {
            return this == (Pt3d)obj;
        }

        /// <summary>
        /// Exact double comparison: (1, 2, 3) equals (1, 2, 3), but (1, 2, 3.0000001) does not.
        /// </summary>
        public static bool operator ==(Pt3d left, Pt3d right)
        {
            if (left.X != right.X)
                return false;
            if (left.Y != right.Y)           
                return false;          
            if (left.Z != right.Z)            
                return false;

            return true;
        }

        public static bool operator !=(Pt3d left, Pt3d right)
        {
            if (left.X != right.X)
                return true;
            if (left.Y != right.Y)
                return true;
            if (left.Z != right.Z)
                return true;

            return false;
        }

        public override int GetHashCode() => base.GetHashCode();
    }

    public static class IfcTools
    {
        internal static IfcCartesianPoint GetCartesianPoint(IModel model, Point3d cplPt)
        {
            return GetCartesianPoint(model, cplPt.x, cplPt.y, cplPt.z);
        }

        internal static IfcCartesianPoint GetCartesianPoint(IModel model, double x, double y, double z)
        {
            Pt3d pt3d = new Pt3d(x, y, z);
            IfcCartesianPoint pt = null;
            // The cache is scanned linearly, so each call costs time proportional to the number of
            // points cached so far. Two calls with (1, 2, 3) return the same instance.
            if (!_ptsCartesinaPointsDictionary.Exists(p => p.Key == pt3d))
            {
                pt = model.New<IfcCartesianPoint>(newPt =>
                {
                    newPt.X = x;
                    newPt.Y = y;
                    newPt.Z = z;
                }
                );

                _ptsCartesinaPointsDictionary.Add(new KeyValuePair<Pt3d, IfcCartesianPoint>(pt3d, pt));
            }
            else
                pt = _ptsCartesinaPointsDictionary.Find(p => p.Key == pt3d).Value;

            return pt;
        }

        internal static void ResetTempDictionaries()
        {
            if (_ptsCartesinaPointsDictionary != null)
                _ptsCartesinaPointsDictionary.Clear();
        }


        /// <summary>
        /// Static, so cached points live until ResetTempDictionaries clears them.
        /// </summary>
        private static List<KeyValuePair<Pt3d, IfcCartesianPoint>> _ptsCartesinaPointsDictionary = new List<KeyValuePair<Pt3d, IfcCartesianPoint>>();

        internal static bool ToIfcColor(Color cplColor, ref IfcColourRgb ifcColor)
        {
            // On a null argument it returns false and leaves ifcColor untouched; the caller must
            // pass an already created IfcColourRgb.
            if (ifcColor == null)
                return false;
            if (cplColor == null)
                return false;

            // Float division maps 255 to 1.0 and 128 to about 0.502.
            ifcColor.Red = (IfcNormalisedRatioMeasure)(cplColor.Red / 255f);
            ifcColor.Green = (IfcNormalisedRatioMeasure)(cplColor.Green / 255f);
            ifcColor.Blue = (IfcNormalisedRatioMeasure)(cplColor.Blue / 255f);

            return true;
        }
    }
}
