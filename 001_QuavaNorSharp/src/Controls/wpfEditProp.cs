/*
 * Holds the settings that setEditFlags copies into a WpfTextBox; its display scale comes from the
 * two unit fields.
 */
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    public class wpfEditProp
    {
        public WpfTextBox.type type;
        public lFormat format = lFormat.kDecimal;
        public lUnit baseUnits = lUnit.NO_UNIT;
        public lUnit dispUnits = lUnit.NO_UNIT;
        public int prec = 2;
        /// <summary>
        /// Bitmask of WpfTextBox constants such as NO_EMPTY or MIN_MAX.
        /// </summary>
        public int flag;
    }
}
