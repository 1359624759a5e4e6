/*
 * Looks up vertex data for an ASCII code in the shared asciiMap and reports whether that map holds
 * any entries.
 */
using Cpl_Net;
using NetBase.Basics;

namespace NetBase.GdxFolder
{
    public partial class Ascii
    {
        public static Vertex3Array get_ascii_from_map(int ascii)
        {
            if (asciiMap.ContainsKey(ascii))
            {
                return new Vertex3Array(asciiMap[ascii]);
            }
            // Codes missing from the map return null.
            return null;
        }
        public static bool gdx_asci_lst_is_init()
        {
            return (asciiMap.Count > 0);
        }
    }
}
