// Stand-in for the CAD host's DocumentCollectionExtension.Open without a password (the IFC import
// opens the drawing it wrote): opens the drawing file as the active document.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class DocumentCollectionExtension
    {
        public static Document Open(DocumentCollection c, string fileName, bool forReadOnly) { return c.Open(fileName, forReadOnly, null); }
    }
}

// Stand-in for the host's internal utilities the auxiliary-construction prompts call: the focus
// goes to the drawing view (there is no window here, so there is nothing to move).
namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        public static void SetFocusToDwgView() { }
    }
}
