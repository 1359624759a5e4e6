using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;
using PaletteType = ATH.GUI.PaletteSet.Type;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>The no-UI LISP functions and the palettes through AthCommands.</summary>
    [Collection("HostShell")]
    public class LispJobsTests
    {
        [Fact]
        public void LispToCSharpToLisp1_reads_its_five_arguments_an_integer_as_a_number_and_answers_T()
        {
            // The arguments are a symbol, null, a string, an integer and a real. The second call
            // puts an integer where the real was, and both calls must give the same type code.
            var value = (TypedValue)AthJob.Call("LispToCSharpToLisp1", new HostShell.LispReader.Symbol { Name = "T" }, null, "text", 3, 2.5);
            Assert.Equal(5021, value.TypeCode);
            value = (TypedValue)AthJob.Call("LispToCSharpToLisp1", new HostShell.LispReader.Symbol { Name = "T" }, null, "text", 3, 5);  // an integer is a number too
            Assert.Equal(5021, value.TypeCode);
        }

        [Fact]
        public void LispToCSharpToLisp2_answers_a_list_with_a_nested_list()
        {
            // The printer turns the returned value back into LISP text. The expected string checks
            // the order of the items and that the nested list stays one element between the two
            // main items.
            Assert.Equal("(\"Main List Item 1\" (\"Nested List Item 1\" \"Nested List Item 2\") \"Main List Item 2\")",
                HostShell.LispPrinter.Print(AthJob.Call("LispToCSharpToLisp2")));
        }

        [Fact]
        public void ath_mat_cut_menu_answers_nil_to_a_number_or_nil_for_its_text_and_logs_that_a_text_was_expected()
        {
            string log = System.IO.Path.Combine(Main.DataFolder, "exceptions.log");
            // The log may already hold entries from earlier runs, so only the part written after
            // its current length is searched. A missing log counts as length zero.
            long before = System.IO.File.Exists(log) ? new System.IO.FileInfo(log).Length : 0;

            // The integer 5 reaches the function as System.Int16, the type the logged message
            // names, while position 0 expects a string.
            var value = (TypedValue)AthJob.Call("ath_mat_cut_menu", 5, "~_CUT");

            Assert.Equal(5019, value.TypeCode);  // RTNIL
            Assert.Contains("Unexpected Type System.Int16 for argument at position 0. Expected System.String",
                System.IO.File.ReadAllText(log).Substring((int)before));

            // The length is measured again so the second search sees only what the null argument
            // logs. For null the message is matched without a type name.
            before = new System.IO.FileInfo(log).Length;
            value = (TypedValue)AthJob.Call("ath_mat_cut_menu", null, "~_CUT");

            Assert.Equal(5019, value.TypeCode);
            Assert.Contains("for argument at position 0. Expected System.String", System.IO.File.ReadAllText(log).Substring((int)before));
        }

        [Fact]
        public void ath_ejot_test_walks_the_production_orders_EJOT_norm_tree()
        {
            // Both paths share the norm branch DIN7504 and differ in size and length keys, so the
            // walk has two leaves, each ending in its own stored value.
            Main.cfgSet(new object[] { "*ATH_PROD_ORDER*", "DIN", "NRM_EJOT", "DIN7504", "M5", "", "L20", "ART1", "-" }, "4711");
            Main.cfgSet(new object[] { "*ATH_PROD_ORDER*", "DIN", "NRM_EJOT", "DIN7504", "M6", "", "L25", "ART2", "-" }, "4712");

            // The function's return is compared with the integer 0, not with a TypedValue.
            Assert.Equal(0, AthJob.Call("ath_ejot_test"));
        }

        [Fact]
        public void ath_palette_open_shows_the_plate_palette_and_ath_palette_close_hides_it()
        {

            AthJob.Call("ath_palette_open", "FPLATE");
            Assert.True(NetCommands.AthCommandsPlugin.App.PaletteSet.IsVisible(PaletteType.FPLATE));

            AthJob.Call("ath_palette_close", "FPLATE");
            Assert.False(NetCommands.AthCommandsPlugin.App.PaletteSet.IsVisible(PaletteType.FPLATE));
        }

        // The palette's New project, then New group on the project and New item on the group (as
        // its buttons call the view model): each one made in the drawing and shown where made.
        [Fact]
        public void ath_project_browser_creates_and_shows_the_project_tree_palette()
        {
            AthJob.Call("ath_project_browser");

            var set = NetCommands.AthCommandsPlugin.App.PaletteSet;
            Assert.True(set.Has(PaletteType.PBROWSER));
            Assert.True(set.IsVisible(PaletteType.PBROWSER));

            // The palette's WPF control carries the view model as its DataContext, and the
            // commands are executed on it directly.
            var browser = (QuavaNorSharp.VMs.AthProjectBrowserVM)set.GetWpfControl(PaletteType.PBROWSER).DataContext;
            browser.CmdNewProject.Execute(null);
            var project = (QuavaNorSharp.Models.AthProject.Project)browser.ActiveItem.Model;
            Assert.StartsWith("Auftrag ", project.Name);
            // The new project's id must be the value of one of the BUILD_PROJECT dictionary's
            // entries, so the project is stored in the drawing and not only in the tree.
            Assert.Contains(Main.dictDir("BUILD_PROJECT"), k => Main.dictObj(new[] { "BUILD_PROJECT", k }).Equals(project.Id));
            browser.CmdNewGroup.Execute(null);
            var group = (QuavaNorSharp.Models.AthProject.Group)browser.ActiveItem.Model;
            Assert.Equal("Gruppe 1", group.Name);
            Assert.Same(project, group.Parent);
            // buildObjProject maps the group's id back to the project's id, which shows that the
            // drawing links the group to the project.
            Assert.Equal(project.Id, Main.buildObjProject(group.Id));
            browser.CmdNewItem.Execute(null);
            Assert.IsType<QuavaNorSharp.Models.AthProject.FreePosition>(browser.ActiveItem.Model);
            Assert.Same(group, browser.ActiveItem.Model.Parent);
        }
    }
}
