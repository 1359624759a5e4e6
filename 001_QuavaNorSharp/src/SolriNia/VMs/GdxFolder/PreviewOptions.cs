/*
 * Holds the settings for a drawing preview: its pixel size, background colour, view and a
 * coordinate flag that starts off false.
 */
using Cpl_Net;
using System.Drawing;

namespace SolriNia.VMs.GdxFolder
{
    public class PreviewOptions
    {
        public PreviewOptions()
        {
            Coord = false;
        }
        public Size Size { get; set; } // Drawing.Size
        public Cpl_Net.Color BackgroundColor { get; set; } // Cpl_Net.Color
        public GdxView View { get; set; }
        public bool Coord { get; set; }
    }
}
