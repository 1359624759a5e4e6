// Stand-in for the kernel's Solid: a solid made by extruding a profile (outer contour and holes,
// segments with bulges) by a height. Area and volume are computed from the profile for straight
// extrusions; tapered ones, hidden-line projection and the host solid itself are the native
// modeller's work and answer false / nothing.
using System;

namespace Cpl_Net
{
    public class Solid
    {
        private Vertex2Array _profile;
        private double _height;
        private double _taper;
        private double _scale = 1.0;
        private string _layer;

        public bool extrude(Vertex2Array profile, double height, double taper = 0.0)
        {
            if (profile == null || profile.len() == 0 || height == 0.0) return false;
            _profile = new Vertex2Array(profile);
            _height = height; _taper = taper; _scale = 1.0;
            return true;
        }

        public void transformBy(Matrix3d m)
        {
            if (m != null) _scale *= Math.Abs(m.det());
        }

        public void layer(string name) => _layer = name;

        /// <summary>Makes the host solid: the native modeller's work, not done here.</summary>
        public void solid() { }

        /// <summary>Hidden-line projection: the native modeller's work; gives false (nothing projected).</summary>
        public bool project(Matrix3d m, bool hidden, ref Vertex2ArrayEx visible, ref Vertex2ArrayEx hiddenLines) => false;

        /// <summary>The surface area (both faces and the sides) of a straight extrusion.</summary>
        public bool area(ref double value)
        {
            if (_profile == null || _taper != 0.0) return false;
            double perimeter = 0;
            foreach (VertexArray c in _profile) perimeter += ContourLength(c);
            value = (2 * OuterMinusHoles() + perimeter * Math.Abs(_height)) * Math.Pow(_scale, 2.0 / 3.0);
            return true;
        }

        public bool volume(ref double value)
        {
            if (_profile == null || _taper != 0.0) return false;
            value = OuterMinusHoles() * Math.Abs(_height) * _scale;
            return true;
        }

        // The first contour is the outline, the others are holes.
        private double OuterMinusHoles()
        {
            double a = 0; int i = 0;
            foreach (VertexArray c in _profile) a += (i++ == 0 ? 1 : -1) * Math.Abs(ContourArea(c));
            return Math.Abs(a);
        }

        internal static double ContourArea(VertexArray c)
        {
            double a = 0;
            for (int i = 0; i < c.len(); i++)
            {
                var v = c.getVertex(i);
                a += (v.p1.x * v.p2.y - v.p2.x * v.p1.y) / 2.0;
                if (v.isArc())
                {
                    double th = Math.Abs(v.arcAngle()), r = v.radius();
                    a += Math.Sign(v.bulg) * r * r * (th - Math.Sin(th)) / 2.0;
                }
            }
            return a;
        }

        internal static double ContourLength(VertexArray c)
        {
            double l = 0;
            for (int i = 0; i < c.len(); i++)
            {
                var v = c.getVertex(i);
                l += v.isArc() ? v.radius() * Math.Abs(v.arcAngle()) : v.chord();
            }
            return l;
        }
    }
}
