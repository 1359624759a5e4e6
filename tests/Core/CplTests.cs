/*
 * Tests three static helpers of the class cpl: trimming a path array, building an object reference
 * from an entity's extrusion data, and listing the cutline modes offered for a cut class.
 */
using QuavaNorSharp;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // BRAVATEC.cpl (class cpl): helpers the library handler and the bar dialogs rest on.
    public class CplTests
    {
        [Fact]
        public void lst_cut_drops_from_the_front_or_with_a_negative_count_from_the_back()
        {
            var path = new[] { "LIB", "FOLDER", "OBJ" };

            // On a path of three, a count of 1 drops "LIB" from the front, -2 drops the last two
            // and leaves "LIB", and a count of 0 gives null rather than the whole array.
            Assert.Equal(new[] { "FOLDER", "OBJ" }, cpl.lst_cut(path, 1));
            Assert.Equal(new[] { "LIB" }, cpl.lst_cut(path, -2));
            Assert.Null(cpl.lst_cut(path, 0));
        }

        [Fact]
        public void lobj_ref_of_an_entity_outside_the_library_tree_is_its_extrusion_path()
        {
            var e = new Cpl_Net.Ename(0x6C6F626A01);
            // The PROD, SYS and NAME values stored under an empty section key of the entity's EXTR
            // data are joined with backslashes; the pointer is closed before the call reads them.
            var fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.EXTR, Cpl_Net.DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "", "PROD" }, "ALU");
            fp.set(new object[] { "", "SYS" }, "S50");
            fp.set(new object[] { "", "NAME" }, "P1");
            Cpl_Net.DtaFilePointer.close(ref fp);

            Assert.Equal(@"ALU\S50\P1", cpl.lobj_ref(e));
        }

        [Fact]
        public void Cutline_modes_follow_the_cut_class_and_S_offers_them_only_with_a_cutline()
        {
            // S gives modes only when the second argument is true; Z adds SPECIFIC to those; 1
            // gives AXIS and GLASS without a cutline; X gives none.
            Assert.Empty(cpl.bar_cutline_modes("S", false));
            Assert.Equal(new[] { "BASIC", "FACADE" }, cpl.bar_cutline_modes("S", true).Keys);
            Assert.Equal(new[] { "BASIC", "FACADE", "SPECIFIC" }, cpl.bar_cutline_modes("Z", true).Keys);
            Assert.Equal(new[] { "BASIC", "AXIS", "GLASS" }, cpl.bar_cutline_modes("1", false).Keys);
            Assert.Empty(cpl.bar_cutline_modes("X", true));
        }
    }
}
