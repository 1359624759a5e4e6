/*
 * Builds library objects straight in the drawing's CPL_OBJ dictionary and runs the steps of the
 * use commands without their window: libraries from CreateLibraries, a definition picked from
 * them, then ExecuteUseMode called through small subclasses that wrap it. Results are read back
 * from the configuration (*ELEM_USE*, *RESTORE*) or the drawing's dictionaries. Other tests cover
 * the stored last selection, moving an object between folders, reading a library file, and
 * importing a catalogue element before use.
 */
using System;
using System.Linq;
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using RalvoNor.Commands;
using RalvoNor.Model.Libs;
using Xunit;

namespace QuavaNor.Tests.ObjUse
{
    /// <summary>
    /// The object-use jobs (ath_*_use_internal) on a library object kept in the drawing's library
    /// (CPL_OBJ). ObjUseCmd.Run's window closes as cancelled here (the jobs: ObjUseJobsTests), so
    /// these take Run's steps after an OK: the object chosen through the libraries Run makes
    /// (CreateLibraries) and its view-model (ObjUseACADVM), then the use mode carried out.
    /// </summary>
    public class ObjUseTests
    {
        /// <summary>A library object of the type in folder F1 of the drawing's library.</summary>
        internal static Ename AddLibraryObject(string type, string name)
        {
            Ename e = null;
            // dictXRec fills e with the entry named by Main.strLib from type and name under folder
            // F1, and must report success.
            Assert.True(Main.dictXRec(ref e, new[] { "CPL_OBJ", "FOLDER:F1", Main.strLib(type, name) }, true));
            using (var fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e))
            {
                // TYPE and NAME under an empty first key, the same pair the catalogue and file
                // tests write.
                fp.set(new[] { "", "TYPE" }, type);
                fp.set(new[] { "", "NAME" }, name);
            }
            return e;
        }

        /// <summary>
        /// Wraps ExecuteUseMode with a fixed south-west shaded view, so tests pass only the mode
        /// and the definition.
        /// </summary>
        private class ElemUse : ElemUseCmd
        {
            internal void Execute(UseModeType mode, Ename definition)
                => ExecuteUseMode(mode, definition, ViewDirection.SouthWest, ViewType.Shaded);
        }

        private class PanelUse : PanelUseCmd
        {
            internal void Execute(UseModeType mode, Ename definition)
                => ExecuteUseMode(mode, definition, ViewDirection.SouthWest, ViewType.Shaded);
        }

        [Fact]
        public void ath_elem_use_internal_hands_the_chosen_drawing_element_and_mode_to_the_kernel()
        {
            var e = AddLibraryObject("ELEM", "E_USE");
            AddLibraryObject("BAR", "B_OTHER");
            var cmd = new ElemUse();
            var libraries = cmd.CreateLibraries();
            var current = libraries.CurrentLibrary;
            current.Load();
            var definitions = current.CollectDefinitions().ToList();
            // The ELEM command's library lists only ELEM objects: the BAR in the same folder is
            // left out.
            Assert.DoesNotContain(definitions, d => d.Name == "B_OTHER");
            var definition = definitions.Single(d => d.Name == "E_USE");

            // The chosen definition is turned back into its drawing entity through the current
            // library's reader, a CurrentDwgLibReader here.
            cmd.Execute(UseModeType.Attach, ((CurrentDwgLibReader)current.Reader).GetSourceId(definition));

            string mode = null;
            // The mode is handed over as the text ATTACH under *ELEM_USE* 3D_MODE, and the
            // definition's entity under *RESTORE* BGR.
            Main.cfgGet(new[] { "*ELEM_USE*", "3D_MODE" }, ref mode);
            Assert.Equal("ATTACH", mode);
            Ename restored = null;
            Main.cfgGet(new[] { "*RESTORE*", "BGR" }, ref restored);
            Assert.Equal(e, restored);
        }

        [Fact]
        public void ath_panel_use_internal_refuses_a_mode_the_fill_has_not()
        {
            var e = AddLibraryObject("PANEL", "P_USE");
            // Refresh is a mode the panel's use refuses: ExecuteUseMode throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new PanelUse().Execute(UseModeType.Refresh, e));
        }

        [Fact]
        public void the_last_chosen_object_is_found_again_in_the_libraries_of_the_next_call()
        {
            AddLibraryObject("WALL", "W_LAST");
            var cmd = new WallUseCmd();
            var first = cmd.CreateLibraries();
            // A definition is found by folder and name joined with a backslash, here F1\W_LAST.
            var definition = LibraryObjectSelection.FindDefinition(first.CurrentLibrary, "F1\\W_LAST");
            Assert.NotNull(definition);
            var selection = new LibraryObjectSelection();
            // The selection remembers the definition together with the libraries and library it
            // came from.
            selection.StoreSelection(first, first.CurrentLibrary, definition);

            // Looked up by type in fresh libraries from a new call.
            var again = selection.GetLastSelection(cmd.CreateLibraries(), LibraryObjectType.Wall);

            Assert.NotNull(again);
            // A different instance with the same path shows the object was found again rather than
            // the stored one handed back.
            Assert.NotSame(definition, again);
            Assert.Equal(definition.Path, again.Path);
            // Asked for the Bar type, the stored Wall selection yields null.
            Assert.Null(selection.GetLastSelection(cmd.CreateLibraries(), LibraryObjectType.Bar));
        }
    

        // As ath_obj_save_dial saves the picked object's library object under a new name into a folder
        // (CurrentDwgLibReader.Move): it lands in that folder of the drawing's library.
        [Fact]
        public void a_library_object_moved_under_a_new_name_into_a_folder_lands_in_that_folder()
        {
            var e = AddLibraryObject("BAR", "B_MOVE");
            // Folder F2 is made before the libraries are built, so FindFolder can see it.
            Main.dictObj(new[] { "CPL_OBJ", "FOLDER:F2" }, true);
            var current = new BarUseCmd().CreateLibraries().CurrentLibrary;
            current.Load();

            // Move takes the definition, the target folder and a new name.
            current.Reader.Move(current.FindDefinition("F1\\B_MOVE"), current.FindFolder("F2"), "B_NEW");

            // The entry under F2 named BAR:B_NEW is the same entity e that was added under F1.
            Assert.Equal(e, Main.dictObj(new[] { "CPL_OBJ", "FOLDER:F2", "BAR:B_NEW" }));
        }

        [Fact]
        public void a_library_file_lists_its_folders_objects_of_the_type_with_their_data()
        {
            // A fixed name in the temp folder, written over on each run.
            var file = new System.IO.FileInfo(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "objuse_lib.olbx"));
            var data = new DataItem();
            // The file's data nests LIB, folder, object entry, then the object's own keys; a PANEL
            // object sits beside the BAR.
            data.set(new[] { "LIB", "FOLDER:Profiles", "BAR:B_FILE", "", "TYPE" }, "BAR");
            data.set(new[] { "LIB", "FOLDER:Profiles", "BAR:B_FILE", "", "NAME" }, "B_FILE");
            data.set(new[] { "LIB", "FOLDER:Profiles", "PANEL:P_FILE", "", "TYPE" }, "PANEL");
            // d_bwrite writes the DataItem to the file and must report success.
            Assert.True(Main.d_bwrite(null, file.FullName, data));

            var library = LibraryFactory.Create(LibraryType.Bar).Create(file);
            library.Load();

            // A Bar-type library over the file lists only the bar, so Single finds B_FILE and the
            // panel is left out.
            var definition = library.CollectDefinitions().Single();
            Assert.Equal("B_FILE", definition.Name);
            Assert.Equal(LibraryObjectType.Bar, definition.ObjectType);
            string type = null;
            // GetDefinitionData gives the object's own data, whose TYPE reads BAR.
            library.GetDefinitionData(definition).get(new[] { "", "TYPE" }, ref type);
            Assert.Equal("BAR", type);
        }
    

        [Fact]
        public void an_element_chosen_from_the_catalogue_is_imported_into_the_drawing_and_used_from_there()
        {
            var data = new DataItem();
            data.set(new[] { "", "TYPE" }, "ELEM");
            data.set(new[] { "", "NAME" }, "E_CAT");
            // A width is added so the import can be shown to carry the object's data, not only its
            // name.
            data.set(new[] { "GEN", "WIDTH" }, 600);
            Main.cfgSet(new[] { "*ATE*", "ELEM", "FOLDER:Cat", "ELEM:E_CAT" }, data);
            var cmd = new ElemUse();
            var libraries = cmd.CreateLibraries();
            libraries.Catalogue.Load();
            var chosen = libraries.Catalogue.CollectDefinitions().Single(d => d.Name == "E_CAT");

            var vm = cmd.CreateVM(libraries, chosen);
            // CompleteAction is set to a no-op, as no window waits for the result.
            vm.CompleteAction = c => { };
            // Apply imports the catalogue element into the drawing and exposes the new entity as
            // ImportedDefinitionId; the use mode then runs on that entity, not on the catalogue
            // entry.
            vm.CmdApply.Execute(null);
            var id = vm.ImportedDefinitionId;
            cmd.Execute(vm.SelectedUseModeType, id);

            // For an element just brought in, the selected mode is New.
            Assert.Equal(UseModeType.New, vm.SelectedUseModeType);
            Assert.Equal("E_CAT", vm.ImportedDefinition.Name);
            int width = 0;
            using (var fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, id))
                fp.get(new[] { "GEN", "WIDTH" }, ref width);
            // WIDTH 600 read from the imported entity shows its data came along.
            Assert.Equal(600, width);
            Ename restored = null;
            Main.cfgGet(new[] { "*RESTORE*", "BGR" }, ref restored);
            // *RESTORE* BGR names the imported entity.
            Assert.Equal(id, restored);
        }
    }
}
