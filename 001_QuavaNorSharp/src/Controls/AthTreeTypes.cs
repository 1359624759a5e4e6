using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Handler called when a tree node is clicked
    /// </summary>
    public delegate void AthNodeClickEventHandler();

    /// <summary>
    /// Available kinds of trees
    /// </summary>
    public enum AthTreeTypeEnum
    {
        /// <summary>
        /// Explicit values start at 1, so zero never names a tree kind.
        /// </summary>
        Catalog = 1,
        Library = 2,
        Drawing = 3,
    }

    /// <summary>
    /// Handler called to update an image from vertex lists
    /// </summary>
    public delegate void UpdateImage2EventHandler(object sender, VertexArray vl, VertexArray outl, DataItem parm);

    /// <summary>
    /// Handler called to update an image from an object
    /// </summary>
    public delegate void UpdateImageEventHandler(object sender, Ename e, DataItem parm);
}
