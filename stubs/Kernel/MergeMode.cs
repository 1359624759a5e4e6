// Stand-in for the kernel's enum MergeMode. How DataItem.mergeFrom treats entries present on both sides.
namespace Cpl_Net
{
    public enum MergeMode
    {
        // the source wins where both have an entry
        Overwrite = 0,
        MM_OVERWRITE = 0,
        FORCE = 0,
        KMergePreferSource = 0,
        Update = 0,
        // existing entries stay, missing ones are added
        Skip = 1,
        kReplaceMissing = 1,
        Append = 1,
    }
}
