using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;

namespace NetCommands
{
    /// <summary>
    /// id.ToEname() as the commands write it: the kernel's name of a drawing object, as
    /// ACADScene.ToEname gives it. Written for this part: the first commit calls it but holds it nowhere.
    /// </summary>
    internal static class ObjectIdExtensions
    {
        public static Ename ToEname(this ObjectId id) => ACADScene.ToEname(id);
    }
}
