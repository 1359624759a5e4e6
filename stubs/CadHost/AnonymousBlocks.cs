// Stand-in for the host's block table (Autodesk.AutoCAD.DatabaseServices.BlockTable): a record
// added under the name "*U" is an anonymous block; the host gives it the next free *U name (read
// back from the record once it is added).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTable
    {
        public ObjectId Add(BlockTableRecord value)
        {
            if (value.Name == "*U")
            {
                int n = _order.Count + 1;
                while (Has("*U" + n))
                    n++;
                value.Name = "*U" + n;
            }
            return base.Add(value);
        }
    }
}
