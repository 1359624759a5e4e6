/*
 * Create ignores its argument and returns null for every Ename.
 */
namespace RalvoNor.Helpers
{
    internal static class MeshFactory
    {
        internal static System.Windows.Media.Media3D.MeshGeometry3D Create(Cpl_Net.Ename ename)
        {
            return null;
        }

    }
}
