/*
 * Reports whether an item has a dummy child and whether it is a dummy item itself.
 */
namespace NetBase.VMs.Interfaces
{
    public interface IHasDummyChild
    {
        bool HasDummyChild { get; }
        bool IsDummyItem { get; }
    }
}
