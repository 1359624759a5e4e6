// Stand-in for the kernel's AppPtr: the host application's current view (background colour,
// view direction and centre, UCS), kept in the configuration tree under *VIEW* where set.
namespace Cpl_Net
{
    public static class AppPtr
    {
        /// <summary>The drawing area's background colour as an OLE colour (BGR): the *VIEW*/BGCOLOR
        /// setting, black (the host's default model space background) where unset.</summary>
        public static int BgColor()
        {
            int c = 0;
            Main.cfgGet(new object[] { "*VIEW*", "BGCOLOR" }, ref c);
            return c;
        }

        /// <summary>The view direction: the *VIEW*/DIR setting, the plan view (0,0,1) where unset.</summary>
        public static Vector3d viewDir()
        {
            double[] v = null;
            return Main.cfgGet(new object[] { "*VIEW*", "DIR" }, ref v) && v.Length == 3 ? new Vector3d(v[0], v[1], v[2]) : new Vector3d(0, 0, 1);
        }

        /// <summary>The view centre: the *VIEW*/CTR setting, the origin where unset.</summary>
        public static Point3d viewCtr()
        {
            double[] v = null;
            return Main.cfgGet(new object[] { "*VIEW*", "CTR" }, ref v) && v.Length == 3 ? new Point3d(v[0], v[1], v[2]) : new Point3d(0, 0, 0);
        }

        /// <summary>The UCS: the world coordinate system (the stand-in host keeps no other).</summary>
        public static void ucsMtx(ref Matrix3d m)
        {
            m = new Matrix3d();
        }
    }
}
