/*
 * Settings for drawing a preview: size, background colour, view and a coordinate flag that starts
 * false.
 */
using Cpl_Net;

namespace NetBase.GdxFolder
{
    public class PreviewOptions
    {
        public PreviewOptions()
        {
            Coord = false;
        }

        public System.Drawing.Size Size { get; set; }

        public Color BackgroundColor { get; set; }

        public GdxView View { get; set; }

        public bool Coord { get; set; }
    }
}
