/*
 * Kinds of exported items, with Assembly first and so the zero default.
 */
namespace QuavaNorSharp.Models.BimExport
{
    public enum ItemKind
    {
        Assembly,
        Bar,
        Panel,
        Element,
        LogiElement,
        Front,
        Group,
        EasySheet,
        StandardPart,
        Solid,
    }
}
