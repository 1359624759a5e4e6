// Stand-in for the kernel's Main (native core behind Cpl_Net): the members the bar-assembly editor
// (002 BarBgrACADVM) calls. Making a bar's geometry into a block is the kernel's object generator,
// not written here: both say so.
using System;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>Makes the object of the data into the given block (not yet written).</summary>
        public static Ename obj_make(DataItem data, Matrix3d transformation, Ename block)
        {
            throw new NotSupportedException("Main.obj_make into a block: the object generator is not yet written");
        }

        /// <summary>The block of a bar's cross-section from its block data and attributes (not yet written).</summary>
        public static string barCsBlk0(DataItem block, DataItem attributes)
        {
            throw new NotSupportedException("Main.barCsBlk0: the bar block generator is not yet written");
        }
    }
}
