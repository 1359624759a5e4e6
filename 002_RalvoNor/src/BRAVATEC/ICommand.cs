using Autodesk.AutoCAD.ApplicationServices;
using Cpl_Net;

namespace BRAVATEC
{
    /// <summary>
    /// Common (AutoCAD/BricsCAD) commands implemented for use as plugin
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Returns an int status code, and helpTopic is optional.
        /// </summary>
        int Run(string helpTopic = null);

        bool Active();
    }

    /// <summary>
    /// Object commands are commands which get an object as starting situation
    /// </summary>
    public interface IObjCommand : ICommand
    {
        /// <summary>
        /// Edit mode used for changing an existing object
        /// </summary>
        /// <param name="ename">Object to edit</param>
        /// <returns></returns>
        int Edit(Ename ename);

        /// <summary>
        /// Favorite dialog has been open, init gui for preset favorite item
        /// </summary>
        /// <param name="Index">id of favorite</param>
        /// <returns></returns>
        bool initFavObj(int Index);
    }

    /// <summary>
    /// Tool command that has an own palette
    /// </summary>
    public interface IPaletteCommand : ICommand
    {
        /// <summary>
        /// Each call takes the active document explicitly rather than reading any stored one.
        /// </summary>
        void RefreshData(Document activeDoc);
        void Update(Document activeDoc);
    }
}
