/*
 * Runs the library jobs through AthJob.Call, or through command objects whose ShowDialog is
 * replaced by a lambda that works the view-model's commands in place of a user. Objects are put in
 * the drawing's library with ObjUseTests.AddLibraryObject. Effects are checked through Main's
 * configuration, the drawing library's definition count, or data read back from a library object.
 * Host input is swapped for a StringReader holding an entity handle and restored in finally, so
 * later tests read the console as before.
 */
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using NetBase.VMs.Libs.LibTreeVMs;
using RalvoNor.Model.Libs;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;

namespace QuavaNor.Tests.ObjUse
{
    /// <summary>
    /// The object-use and library jobs through AthCommands: each makes its library view-model and view; the window
    /// closes at once as cancelled here, so nothing is used, loaded or moved.
    /// </summary>
    [Collection("HostShell")]
    public class ObjUseJobsTests
    {
        /// <summary>
        /// Each row pairs a job with the library object type added before it runs, so every job has
        /// an object of its own type to offer.
        /// </summary>
        [Theory]
        [InlineData("ath_bar_use_internal", "BAR")]
        [InlineData("ath_panel_use_internal", "PANEL")]
        [InlineData("ath_bgr_use_internal", "BGR")]
        [InlineData("ath_region_use_internal", "REGION")]
        [InlineData("ath_wall_use_internal", "WALL")]
        [InlineData("ath_elem_use_internal", "ELEM")]
        public void An_object_use_job_cancelled_returns_0_and_uses_nothing(string function, string type)
        {
            ObjUseTests.AddLibraryObject(type, type + "_JOB");
            // The entry is set before the call, so reading null afterwards shows the cancelled job
            // cleared it.
            Main.cfgSet(new[] { "*RESTORE*", "BGR" }, null);

            Assert.Equal(0, AthJob.Call(function));

            Assert.Null(Main.cfgGet(new[] { "*RESTORE*", "BGR" }));
        }

        /// <summary>
        /// Counts the definitions of the current library from CreateLibraries for all types,
        /// loading it first so each call reads the drawing as it is then; a count taken before and
        /// after a job shows whether the job added or removed any.
        /// </summary>
        private static int DrawingDefinitions()
        {
            var current = LibraryFactory.CreateLibraries(LibraryType.All).CurrentLibrary;
            current.Load();
            return current.CollectDefinitions().Count();
        }

        [Fact]
        public void ath_obj_select_cancelled_answers_nil()
        {
            ObjUseTests.AddLibraryObject("BAR", "B_SELECT");
            Assert.Null(AthJob.Call("ath_obj_select", "BAR"));
        }

        [Fact]
        public void ath_lib_load_cancelled_loads_nothing_into_the_drawings_library()
        {
            ObjUseTests.AddLibraryObject("BAR", "B_LOAD");
            int before = DrawingDefinitions();
            AthJob.Call("ath_lib_load");
            Assert.Equal(before, DrawingDefinitions());
        }

        // ath_lib_load: the catalogue loaded into the drawing's library brings a type the drawing had
        // none of; its objects show in the drawing's library.
        [Fact]
        public void ath_lib_load_shows_the_objects_of_a_new_type_loaded_from_the_catalogue()
        {
            ObjUseTests.AddLibraryObject("BAR", "B_LOADCAT");
            var data = new DataItem();
            // TYPE and NAME sit under an empty first key, as for drawing objects; stored under
            // *ATE* STAIR FOLDER:Cat, this puts a STAIR object in the catalogue while the drawing
            // holds only a BAR.
            data.set(new[] { "", "TYPE" }, "STAIR");
            data.set(new[] { "", "NAME" }, "S_CAT");
            Main.cfgSet(new[] { "*ATE*", "STAIR", "FOLDER:Cat", "STAIR:S_CAT" }, data);
            // Set inside the dialog lambda and checked after Run, because the view-model is only
            // reachable while ShowDialog runs.
            LibraryObjectVM loaded = null;
            var load = new RalvoNor.Commands.LibLoadCmd
            {
                ShowDialog = vm =>
                {
                    var root = vm.LibTreeRoot;
                    // Single throws unless exactly one catalogue library is among the root's
                    // items.
                    var catalogue = root.LibTreeItems.OfType<LibraryVM>().Single(l => l.ModelLibrary.SourceType == LibSourceType.Catalogue);
                    Assert.True(root.CmdLoadToCurrentDwg.CanExecute(catalogue));
                    root.CmdLoadToCurrentDwg.Execute(catalogue);
                    // Items walks the first tree item, which the comment above takes as the
                    // drawing's library, and everything below it, so S_CAT is found at whatever
                    // depth its folder lies.
                    loaded = Items(root.LibTreeItems[0]).OfType<LibraryObjectVM>().Single(o => o.Model.Name == "S_CAT");
                    return 0;
                }
            };
            // The finally removes the STAIR catalogue entry even when Run throws, so other tests
            // do not see it.
            try { load.Run(); }
            finally { Main.cfgSet(new[] { "*ATE*", "STAIR" }, null); }
            Assert.True(loaded.IsVisible);
        }

        [Fact]
        public void ath_lib_edit_opens_the_editor_on_no_library_and_changes_nothing()
        {
            ObjUseTests.AddLibraryObject("BAR", "B_EDIT");
            int before = DrawingDefinitions();
            // The editor job answers null, and the drawing's library keeps its definition count.
            Assert.Null(AthJob.Call("ath_lib_edit"));
            Assert.Equal(before, DrawingDefinitions());
        }

        private static System.Collections.Generic.IEnumerable<LibTreeItemVM> Items(LibTreeItemVM item)
        {
            // Children are loaded before AllItems is read, so items only filled on request are
            // part of the walk.
            item.LoadChildren();
            // Yields the item itself, then the same walk for each child, flattening the whole
            // subtree.
            return new[] { item }.Concat(item.AllItems.SelectMany(Items));
        }

        // ath_lib_edit's New: the editor gets a new, empty library file; an object of the drawing's library
        // checked in the load dialog is imported into it, and the library saved as a file holds it.
        [Fact]
        public void ath_lib_edit_New_imports_into_an_empty_library_file_that_Save_as_writes()
        {
            ObjUseTests.AddLibraryObject("BAR", "B_NEWLIB");
            var load = new RalvoNor.Commands.LibLoadCmd
            {
                ShowDialog = vm =>
                {
                    // Searches every library in the dialog's tree for B_NEWLIB and checks it as
                    // the object to import.
                    var item = vm.LibTreeRoot.LibTreeItems.SelectMany(Items).OfType<LibraryObjectVM>().First(o => o.Model.Name == "B_NEWLIB");
                    item.IsChecked = true;
                    int code = 0;
                    // CmdOk reports its result through CompleteAction; capturing it lets
                    // ShowDialog return the code the window would.
                    vm.CompleteAction = c => code = c;
                    vm.CmdOk.Execute(null);
                    return code;
                }
            };
            var factory = LibraryFactory.Create(LibraryType.All);
            // The editor gets the LibLoadCmd above as its load dialog, so selecting an object runs
            // that lambda instead of a window.
            var editor = new LibEditVM(factory.Create(LibSourceType.Full), factory, load, new LibObjectPreviewFactory(), new LibObjectTest());

            editor.CmdNew.Execute(null);
            // New swaps in a library of source type OLBX whose file does not exist yet.
            Assert.Equal(LibSourceType.OLBX, editor.ModelLibrary.SourceType);
            Assert.False(editor.ModelLibrary.File.Exists);
            // Select object runs the load lambda, which imports the checked object, so the model
            // is marked as changed.
            editor.CmdSelectObject.Execute(null);
            Assert.True(editor.ModelHasChanged);
            // Save as proposes the library's name (its title's) in the file dialog, which the test can't
            // answer (the runtime's), then saves the library to the file chosen.
            Assert.EndsWith(" - " + editor.ModelLibrary.File.Name, editor.WindowTitle);
            string file = Path.Combine(Path.GetTempPath(), "libedit_new.olbx");
            // Deleted first so the save writes a new file and the read-back can't see an earlier
            // run's contents.
            File.Delete(file);
            Assert.True(editor.ModelLibrary.SaveAs(new FileInfo(file)));

            // A fresh library over the saved file, loaded from disk, must list exactly B_NEWLIB.
            var saved = factory.Create(new FileInfo(file));
            saved.Load();
            Assert.Equal(new[] { "B_NEWLIB" }, saved.CollectDefinitions().Select(d => d.Name));
        }

        [Fact]
        public void ath_obj_save_dial_on_an_entity_using_no_library_object_ends_cancelled()
        {
            // A plain line with no library-object reference; its handle is fed as console input
            // for the job's entity prompt.
            var id = RalvoNorCommands.StepExportTests.AddToModelSpace(new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(5, 0, 0)));
            string handle;
            using (var tr = id.Database.TransactionManager.StartTransaction())
                handle = tr.GetObject(id, OpenMode.ForRead).Handle.ToString();
            var input = global::CadHost.HostIO.In;
            global::CadHost.HostIO.In = new StringReader(handle + "\n");
            try
            {
                // The picked line uses no library object, so the job returns 0, as a cancelled one
                // does.
                Assert.Equal(0, AthJob.Call("ath_obj_save_dial"));
            }
            finally { global::CadHost.HostIO.In = input; }
        }

        // ath_obj_save_dial on an entity using a library object: the item number button gives the number
        // through the item number dialog, and OK writes it to the library object.
        [Fact]
        public void ath_obj_save_dial_saves_the_item_number_given_in_its_dialog()
        {
            var e = ObjUseTests.AddLibraryObject("BAR", "B_SAVE");
            var id = RalvoNorCommands.StepExportTests.AddToModelSpace(new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(5, 0, 0)));
            Ename rec = null;
            // Gets the record under CPL_LOBJ REF; the data set in it maps the library object e to
            // a list holding the line, so the line counts as using B_SAVE.
            Assert.True(Main.dictXRec(ref rec, new[] { "CPL_LOBJ", "REF" }, true));
            using (var fp = DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite, rec))
                fp.set(e, new[] { new Ename(id) });
            string handle;
            using (var tr = id.Database.TransactionManager.StartTransaction())
                handle = tr.GetObject(id, OpenMode.ForRead).Handle.ToString();
            var cmd = new RalvoNor.Commands.LibSaveCmd
            {
                ShowDialog = vm =>
                {
                    // While the returned object lives, an ObjOrderNewDlg that opens gets IT-42 in
                    // its orderTb text box and btn_OK pressed; CmdSetItemNumber opens that dialog
                    // inside the using.
                    using (Dialogs.LeaderAndPartDialogsTests.PressWhenOpen<QuavaNorSharp.Dialoge.ObjOrderNewDlg>("btn_OK", f => Dialogs.BarAndSheetDialogsTests.Find<System.Windows.Forms.TextBox>(f, "orderTb").Text = "IT-42"))
                        vm.CmdSetItemNumber.Execute(null);
                    // A new name and the target folder F1 are chosen before OK.
                    vm.Name = "B_SAVED";
                    vm.LibTreeRoot.SelectedLibTreeItems.Add(vm.LibTreeRoot.LibTreeItems.SelectMany(l => l.AllItems).OfType<global::NetBase.VMs.Libs.LibTreeVMs.LibraryFolderVM>().First(f => f.ModelLibraryFolder.Name == "F1"));
                    int code = 0;
                    vm.CompleteAction = c => code = c;
                    vm.CmdOk.Execute(null);
                    return code;
                }
            };
            var input = global::CadHost.HostIO.In;
            global::CadHost.HostIO.In = new StringReader(handle + "\n");
            // Run returns 1 here, the OK code, where a cancelled job returns 0.
            try { Assert.Equal(1, cmd.Run()); }
            finally { global::CadHost.HostIO.In = input; }

            string order = null;
            // The item number is read back from the library object's ORDER entry under its empty
            // first key.
            using (var fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e))
                fp.get(new[] { "", "ORDER" }, ref order);
            Assert.Equal("IT-42", order);
        }
    }
}
