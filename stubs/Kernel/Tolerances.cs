// Stand-in for the kernel's tolerance settings: the point tolerance that
// Point3d comparisons and segment intersections use, set for a while and put back.
using System;

namespace Cpl_Net
{
    /// <summary>The kinds of tolerance geometric construction works with.</summary>
    public enum Eps_GeoConstruct { PT = 0 }

    /// <summary>Sets the kernel's point tolerance to eps until reset (or Dispose) puts the former one back.</summary>
    public class Point3dTol : IDisposable
    {
        readonly double prev;
        bool active;

        public Point3dTol(double eps) { prev = Point3d.tol; Point3d.tol = eps; active = true; }

        public void reset() { if (!active) return; Point3d.tol = prev; active = false; }
        public void Dispose() { reset(); }
    }
}
