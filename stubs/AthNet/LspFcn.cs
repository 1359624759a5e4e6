// Stand-in for Ath_Net.LspFcn, the kernel's LISP-side program functions. The licence check
// (dlAuthorized) always refuses. Functions that hand work to the native modeller (solids,
// projections, new regions) cannot run here and report that nothing was made.
using Cpl_Net;

namespace Ath_Net
{
    public static partial class LspFcn
    {
        /// <summary>Whether the licence holds the feature: this stand-in has no licence, so never.
        /// showMessage would tell the user; there is nobody to tell.</summary>
        public static bool dlAuthorized(AthenaFeatures feature, bool showMessage) { return false; }

        /// <summary>Records a traced command name in the configuration tree (*TRACING*).</summary>
        public static void commandTracing(string command)
        {
            int n = 0;
            Main.cfgGet(new object[] { "*TRACING*", command }, ref n);
            Main.cfgSet(new object[] { "*TRACING*", command }, n + 1);
        }

        /// <summary>The object edit: hands the data back as edited (no native editor here).</summary>
        public static DataItem athObjEdit(DataItem obj, int mode) { return obj == null ? null : new DataItem(obj); }

        /// <summary>Panels of a LogiKal element: elements come from the LogiKal link, which is not
        /// installed here, so none.</summary>
        public static Ename[] LogiElemPanelLst(Ename elem) { return new Ename[0]; }

        public static bool BarCsInsert(Ename bar, DataItem parm) { return false; }
        public static bool BgrProjection(Ename bgr, string view, bool additional, string mode) { return false; }
        public static bool BgrSolid(Ename bgr, string mode) { return false; }
        public static bool RegionNew(Ename definition, int viewDirection, string callback) { return false; }
        public static bool dimBglaPanels() { return false; }
        public static bool elemPresetSave() { return false; }
    }
}
