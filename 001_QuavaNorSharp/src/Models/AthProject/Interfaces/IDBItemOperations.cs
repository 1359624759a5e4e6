/*
 * Editing contract for an item's length, width and count, each call returning a bool.
 */
using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject.Interfaces
{
    public interface IDBItemOperations
    {
        bool EditLen(Ename e, double value);

        bool EditWidth(Ename e, double value);

        bool EditCount(IPositionable pos, uint value);
    }
}
