// Stand-in for the kernel's table of label (leader) subtypes that the symbol dialogs read
// (DimPosDlg for POS, DimBglaDlg and DlSlide9Dlg for PANEL, the leader editor for its default LDR,
// LogiElemLabelBarDlg for BAR): per subtype the configuration entry holding the symbol's drawing
// settings (SOURCE, where AttributeMgr("LDR", subtype) keeps them) and the one holding its text
// settings (SOURCE1), the library type its objects are stored as, its title, and which keys of
// SOURCE (PRESET) and of SOURCE1 (PRESET1) are kept as the user's defaults.
namespace Cpl_Net
{
    public static partial class Main
    {
        public static DataItem ldrSubtypes()
        {
            DataItem t = new DataItem();
            t.set(new object[] { "POS", "SOURCE" }, "*DIM_POS*");
            t.set(new object[] { "POS", "SOURCE1" }, "*POS*");
            t.set(new object[] { "POS", "LIB_TYPE" }, "POS");
            t.set(new object[] { "POS", "LABEL" }, msgGet("ATH_DCL_BGLA_001", "Positionssymbole"));
            t.set(new object[] { "POS", "PRESET" }, new string[] { "ANNOSCALE", "DIMSCALE", "SCALES", "LAYER", "DIMSTYLE", "FRAME", "DIR" });
            t.set(new object[] { "POS", "PRESET1" }, new string[] { "SYM", "BEZ", "START", "INCR" });

            t.set(new object[] { "PANEL", "SOURCE" }, "*DIM_BGLA*");
            t.set(new object[] { "PANEL", "SOURCE1" }, "*BGLA*");
            t.set(new object[] { "PANEL", "LIB_TYPE" }, "BGLA");
            t.set(new object[] { "PANEL", "LABEL" }, msgGet("ATH_DCL_BGLA_011", "Füllelemente"));
            t.set(new object[] { "PANEL", "PRESET" }, new string[] { "ANNOSCALE", "DIMSCALE", "SCALES", "LAYER" });
            t.set(new object[] { "PANEL", "PRESET1" }, new string[] { "SYM", "BEZ", "START", "IS_INCR", "IS_DIM", "TXT_MODE" });

            t.set(new object[] { "LDR", "SOURCE" }, "*DIM_LDR*");
            t.set(new object[] { "LDR", "LIB_TYPE" }, "LDR");
            t.set(new object[] { "LDR", "LABEL" }, msgGet("ATH_LIB_035", "Beschriftung"));

            t.set(new object[] { "BAR", "SOURCE" }, "*DIM_BAR*");
            t.set(new object[] { "BAR", "LIB_TYPE" }, "BAR_LDR");
            t.set(new object[] { "BAR", "LABEL" }, msgGet("ATH_CS_LOGI_002", "Stäbe beschriften"));
            return t;
        }
    }
}
