using Cpl_Net;
using QuavaNorSharp.Controls;
using Xunit;

namespace QuavaNor.Tests.WinForms
{
    public class AthObjectsTreeControlTests
    {
        [Fact]
        public void Library_tree_shows_the_session_library_with_folders_labels_and_references()
        {
            // Clears the TBAR library first, so no earlier entries change the node count. The same
            // call at the end clears it again.
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR" }, null);
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LIB", "F1", "", "TYPE" }, "FOLDER");
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LIB", "F1", "P1", "", "TYPE" }, "TBAR");
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LIB", "F1", "P1", "", "LABEL" }, "Profil");
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LIB", "P2", "", "TYPE" }, "TBAR");
            // P2 refers to P1 by its library reference.
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LIB", "P2", "PART", "REF" }, Main.libRef("TBAR", new[] { "F1", "P1" }));
            // LBR holds the path that GetLibraryFileName returns.
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR", "LBR" }, "/tmp/lib.olbx");
            using (var tv = new AthObjectsTreeControl())
            {
                tv.InitForLibrary("TBAR");
                Assert.Equal(2, tv.CountNodes());
                var first = tv.GetFirstNode();
                Assert.IsType<AthLibTreeObject>(first);
                // The node text is the entry name followed by its LABEL.
                Assert.Equal("P1 Profil", first.Text);
                Assert.Equal(new[] { "F1", "P1" }, tv.GetFolderPath(first));
                Assert.Equal(Main.libRef("TBAR", new[] { "F1", "P1" }), tv.GetObjectRef(first));
                Assert.Equal("/tmp/lib.olbx", tv.GetLibraryFileName());
                // The count of 1 comes from P2's REF pointing at F1/P1.
                Assert.Equal(1, ((AthTreeObject)first).ReferencedByCount);
            }
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TBAR" }, null);
        }
    }
}
