/*
 * Wraps a bitmap's native icon handle in an Icon and clones it. It then destroys the handle, so
 * only the managed copy remains.
 */
using System.Drawing;

namespace QuavaNorSharp.Views.Helpers
{
    public class BitMapToIcon
    {
        public static Icon CreateIcon(Bitmap bitmap)
        {
            var branchIcon = Icon.FromHandle(bitmap.GetHicon());
            var result = (System.Drawing.Icon)branchIcon.Clone();
            SystemShellIcons.DestroyIcon(branchIcon.Handle);
            return result;
        }
    }
}
