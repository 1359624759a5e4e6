// Stand-in for the kernel's Main members that the leader, viewport and table dialogs call:
// the drawing's annotation scales by name and the search of one by its factor, both over the
// scale list acadScaleList gives.
using System;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The drawing's annotation scales as a DataItem: name = factor, in list order.</summary>
        public static DataItem acad_scales1()
        {
            var d = new DataItem();
            foreach (var s in acadScaleList()) d.set(s.m_name, s.m_scale);
            return d;
        }

        /// <summary>The name of the drawing's annotation scale with the factor given; "" where none has it.</summary>
        public static string acad_scale_search(double scale)
        {
            foreach (var s in acadScaleList())
                if (Math.Abs(s.m_scale - scale) <= 1e-9 * Math.Max(1.0, Math.Abs(scale))) return s.m_name;
            return "";
        }
    }
}

namespace Cpl_Net
{
    /// <summary>Stand-in for the kernel's lreg_axis: which lines of a region are drawn as what
    /// (bits; solid lines set none).</summary>
    [Flags]
    public enum lreg_axis
    {
        kSolid = 0,
        kCenter = 1,
        kHidden = 2,
        kLight = 4,
    }

    /// <summary>Stand-in for the kernel's lcoord: the coordinate system a display list is drawn in.</summary>
    public enum lcoord
    {
        kWorld = 1,
    }
}
