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

            // Keeping a positive count from the front, 1 leaves two of the three entries.
            Assert.Equal(new[] { "FOLDER", "OBJ" }, cpl.lst_cut(path, 1));
            Assert.Equal(new[] { "LIB" }, cpl.lst_cut(path, -2));
            // A count of zero gives null, not the whole path.
            Assert.Null(cpl.lst_cut(path, 0));
        }

        [Fact]
        public void Cutline_modes_follow_the_cut_class_and_S_offers_them_only_with_a_cutline()
        {
            // Class S offers nothing without a cutline, and an unknown class such as X offers
            // nothing even with one.
            Assert.Empty(cpl.bar_cutline_modes("S", false));
            Assert.Equal(new[] { "BASIC", "FACADE" }, cpl.bar_cutline_modes("S", true).Keys);
            Assert.Equal(new[] { "BASIC", "FACADE", "SPECIFIC" }, cpl.bar_cutline_modes("Z", true).Keys);
            Assert.Equal(new[] { "BASIC", "AXIS", "GLASS" }, cpl.bar_cutline_modes("1", false).Keys);
            Assert.Empty(cpl.bar_cutline_modes("X", true));
        }
    }
}
