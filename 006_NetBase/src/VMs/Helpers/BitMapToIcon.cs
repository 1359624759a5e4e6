using System.Drawing;

namespace NetBase.VMs.Helpers
{
   class BitMapToIcon
   {

      public static Icon CreateIcon(Bitmap bitmap)
      {
         // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not own.
         var icon = Icon.FromHandle(bitmap.GetHicon());
         //Clone it to avoid a memory leak, as per https://msdn.microsoft.com/en-us/library/windows/desktop/ms648075.aspx
         var clone = icon.Clone() as Icon;
         // The clone owns its own copy, so the temporary handle can be destroyed here.
         SystemShellIcons.DestroyIcon(icon.Handle);
         return clone;
      }
   }
}
