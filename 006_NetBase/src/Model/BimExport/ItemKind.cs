/*
 * Kinds of exported items; Assembly is 0, so it is the default value.
 */
namespace NetBase.Model.BimExport
{
    public enum ItemKind
    {
        Assembly = 0,
        Bar,
        Panel,
        Element,
        LogiElement,
        Front,
        Group,
        EasySheet,
        StandardPart,
        Solid
    }
}
