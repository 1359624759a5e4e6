// Stand-in for the kernel's Main members that the table settings dialog (TableTabgenDlg) asks for
// the columns of a table subtype: the kernel's column definitions are kept in the configuration
// tree under *TABGEN*/<subtype>/COLUMNS/<bit>, beside the *TABGEN*/SUBTYPES list tableSubtypes
// reads. Each column: STR (its message id or text), TYPE (STRING, INT or FLOAT; INT and FLOAT
// columns can be summed), REQU (set for a column every table of the subtype shows).
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static DataItem tableColumns(string subType)
            => string.IsNullOrEmpty(subType) ? null : cfgGet(new object[] { "*TABGEN*", subType, "COLUMNS" });

        private static int tableColumnBit(object key)
            => int.Parse(DataItem.KeyText(key), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The column texts (message ids) of the subtype, by column bit.</summary>
        public static void tableTabstr(string subType, ref Dictionary<int, string> strs)
        {
            if (strs == null) strs = new Dictionary<int, string>();
            DataItem cols = tableColumns(subType);
            object[] keys = null;
            if (cols == null || !cols.getKeyList(ref keys)) return;
            foreach (object k in keys)
            {
                string s = null;
                cols.get(new object[] { k, "STR" }, ref s);
                strs[tableColumnBit(k)] = s ?? DataItem.KeyText(k);
            }
        }

        /// <summary>The column definitions of the subtype by column bit (TYPE, ...); empty where it has none.</summary>
        public static DataItem tableTabcell(string subType)
        {
            DataItem cols = tableColumns(subType);
            return cols == null ? new DataItem() : new DataItem(cols);
        }

        /// <summary>The bits of the columns the subtype requires (REQU set), or-ed together.</summary>
        public static void tableTabrequ(string subType, ref int lockBits)
        {
            lockBits = 0;
            DataItem cols = tableColumns(subType);
            object[] keys = null;
            if (cols == null || !cols.getKeyList(ref keys)) return;
            foreach (object k in keys)
            {
                int requ = 0;
                if (cols.get(new object[] { k, "REQU" }, ref requ) && requ != 0)
                    lockBits |= tableColumnBit(k);
            }
        }
    }
}
