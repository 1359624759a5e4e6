/*
 * Lists the kinds of exported objects. Unknown is first, so it is the zero and default value.
 */
namespace RalvoNor.Model.Ifc
{
    public enum ExportObjectType
    {
        Unknown,
        BAR,
        BUILD,
        PANEL,
        ELEM,
        FRONT,
        LOGI_ELEM,
        GROUP,
        SOLID,
        ESHEET,
        EXTR,
        DIN,
        BGR
    }
}
