/*
 * Runs the Teltedex commands end to end. Each test builds drawings and spreadsheets in a Work
 * folder, passes their paths as prompt answers through Work.Run, and reads the written drawings
 * back to check texts, attributes, block names and the command's log. The failure cases are a row
 * that names an unreadable file and an edit that meets an existing block name: the file is still
 * moved under its new name, the error is logged with a code and the status window counts it. The
 * last test checks the demand-loading registry key and TRUSTEDPATHS after a run, and that the
 * unregister command removes the key.
 */
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Microsoft.Win32;
using Xunit;
using Tx = global::Teltedex;

namespace QuavaNor.Tests.Teltedex
{
    /// <summary>The five Teltedex commands, each run through the host shell's dispatch on files made for the run.</summary>
    [Collection("HostShell")]
    public class TeltedexCommandTests
    {
        [Fact]
        public void Teltedex_exports_each_block_renamed_with_its_row_as_attributes_into_the_template()
        {
            using (var w = new Work())
            {
                Work.Drawing(w.At("main.dwg"), (db, tr, ms) => Work.Block(db, tr, ms, "B1"));
                // The template's TITLE block has an empty MATERIAL attribute, which the export
                // must fill from the row.
                Work.Drawing(w.At("tpl.dwg"), (db, tr, ms) => Work.Block(db, tr, ms, "TITLE", "MATERIAL", ""));
                // The single row gives the export's name in Filename. Its other columns come back
                // as attributes, upper-cased as PART_NUMBER and MATERIAL in the checks below.
                Work.Xlsx(w.At("data.xlsx"), "Tabelle1", new[] { "Part_Number", "Filename", "Material" }, new[] { "B1.001", "NEWB1", "S235" });
                Directory.CreateDirectory(w.At("out"));

                // The data file, the template and the output folder are passed in the order the
                // command asks for them.
                Work.Run(w.At("main.dwg"), "_Teltedex", w.At("data.xlsx"), w.At("tpl.dwg"), w.At("out"));

                // The exported drawing's TITLE block takes the row's Material. The block renamed
                // to NEWB1 carries the row's values as its own attributes.
                Database exp = Work.Read(Work.Find(w.Dir, "out\\NEWB1.dwg"));
                Assert.Equal("S235", Work.Attributes(exp, "TITLE")["MATERIAL"]);
                var atts = Work.Attributes(exp, "NEWB1");
                Assert.Equal("B1.001", atts["PART_NUMBER"]);
                Assert.Equal("S235", atts["MATERIAL"]);
                // The renamed block stays in the drawing the command ran on.
                var main = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                Assert.True(((BlockTable)main.BlockTableId.GetObject(OpenMode.ForRead)).Has("NEWB1"));
            }
        }

        [Fact]
        public void DrawingDerivate_stops_without_a_configuration_and_writes_the_derived_drawing_with_replaced_texts_and_index_values()
        {
            using (var w = new Work())
            {
                // The first run writes the standard configuration and stops, as does a cancelled prompt.
                File.Delete(Tx.DerivateDaten.StandardConfigFullName);
                // With the last used configuration cleared and the standard file deleted, the
                // command has no configuration to load.
                Tx.Properties.Settings.Default.LastConfigFile = "";
                string first = Work.Run(null, "_DrawingDerivate");
                Assert.Contains("Can't find the configuration-file!", first);
                // A second run, whose prompt is answered with a cancel, must also stop without
                // error text. The outputs of both runs are searched together.
                Assert.DoesNotContain("Fehler", first + Work.Run(null, "_DrawingDerivate", "*cancel*"));

                string cfg = w.At("cfg.xml");
                // This creates the configuration at cfg, and making it the last used one lets the
                // next run load it without a prompt.
                new Tx.DerivateDaten(true, cfg);
                Tx.Properties.Settings.Default.LastConfigFile = cfg;
                Directory.CreateDirectory(w.At("dwgs"));
                // The name holds P1-15 and the index 03. The checks expect the derived copy under
                // P1-17 as X-P1-17-00, with the text Plan P1-15 rewritten to Plan P1-17.
                Work.Drawing(w.At("dwgs/X-P1-15-03.dwg"), (db, tr, ms) =>
                {
                    // NAME_1 holds a value and NAME_1a is empty. After the run, DATE_1 and NAME_1a
                    // are expected to be XXX and YYY.
                    Work.Block(db, tr, ms, "REVISION ENGLISH_01", "DATE_1", "", "NAME_1", "keep", "NAME_1a", "");
                    Work.Block(db, tr, ms, "PBEC_titleblock_fabr", "m_DATE2", "");
                    ms.AppendEntity(new DBText { TextString = "Plan P1-15" });
                });
                // A drawing without the title block, and one without the index block, are derived all the same.
                Work.Drawing(w.At("dwgs/Y-P1-15-03.dwg"), (db, tr, ms) =>
                {
                    Work.Block(db, tr, ms, "REVISION ENGLISH_01", "DATE_1", "");
                    ms.AppendEntity(new DBText { TextString = "Plan P1-15" });
                });
                Work.Drawing(w.At("dwgs/Z-P1-15-03.dwg"), (db, tr, ms) =>
                {
                    Work.Block(db, tr, ms, "PBEC_titleblock_fabr", "m_DATE2", "");
                    ms.AppendEntity(new DBText { TextString = "Plan P1-15" });
                });

                // Ja confirms the prompt. The second answer sets the dialog's folder box and
                // subfolder check box by control name, separated by a semicolon.
                Work.Run(null, "_DrawingDerivate", "Ja", "txtSelectFolder=" + w.At("dwgs") + ";chbSubdirec=false");

                Database d = Work.Read(Work.Find(w.Dir, "P1-17\\X-P1-17-00.dwg"));
                Assert.Equal(new[] { "Plan P1-17" }, Work.Texts(d));
                var index = Work.Attributes(d, "REVISION ENGLISH_01");
                Assert.Equal("XXX", index["DATE_1"]);
                Assert.Equal("YYY", index["NAME_1a"]);
                Assert.Equal("XXX", Work.Attributes(d, "PBEC_titleblock_fabr")["m_DATE2"]);
                Database y = Work.Read(Work.Find(w.Dir, "P1-17\\Y-P1-17-00.dwg"));
                Assert.Equal(new[] { "Plan P1-17" }, Work.Texts(y));
                Assert.Equal("XXX", Work.Attributes(y, "REVISION ENGLISH_01")["DATE_1"]);
                Database z = Work.Read(Work.Find(w.Dir, "P1-17\\Z-P1-17-00.dwg"));
                Assert.Equal(new[] { "Plan P1-17" }, Work.Texts(z));
                Assert.Equal("XXX", Work.Attributes(z, "PBEC_titleblock_fabr")["m_DATE2"]);
            }
        }

        [Fact]
        public void NewByCopy_moves_and_renames_the_drawing_writes_the_row_into_it_and_logs_and_shows_an_edit_error()
        {
            using (var w = new Work())
            {
                // OLD1 has the index block, the TB title block and a text. OLD2 lacks the index
                // block, OLD3 is not a drawing, and OLD4's block name collides after the rename.
                Work.Drawing(w.Dir + "\\OLD1.dwg", (db, tr, ms) =>
                {
                    Work.Block(db, tr, ms, "REVISION ENGLISH_01", "DATE_1", "", "NAME_1", "keep", "NAME_1a", "");
                    Work.Block(db, tr, ms, "TB", "PROJECT", "");
                    ms.AppendEntity(new DBText { TextString = "Plan P1-15" });
                });
                Work.Drawing(w.Dir + "\\OLD2.dwg", (db, tr, ms) =>  // no index block
                {
                    Work.Block(db, tr, ms, "TB", "PROJECT", "");
                    ms.AppendEntity(new DBText { TextString = "Plan P1-15" });
                });
                File.WriteAllText(w.Dir + "\\OLD3.dwg", "unreadable");
                // Renaming "Det P1-15" to "Det P1-17" meets the block of that name: the edit fails.
                Work.Drawing(w.Dir + "\\OLD4.dwg", (db, tr, ms) =>
                {
                    Work.Block(db, tr, ms, "Det P1-15");
                    Work.Block(db, tr, ms, "Det P1-17");
                });
                // The new name joins Filename, SHEET and M_REV: NEW1, 01 and A give NEW1-01-A.dwg.
                // OLD and NEW drive the text replacement, while PROJECT and Date_1 fill the
                // matching attributes.
                Work.Xlsx(w.At("list.xlsx"), "OUTPUT",
                    new[] { "OLD_FILENAME", "Filename", "SHEET", "M_REV", "OLD", "NEW", "PROJECT", "Date_1" },
                    new[] { "OLD1", "NEW1", "01", "A", "P1-15", "P1-17", "Hall 3", "13.12.2026" },
                    new[] { "OLD2", "NEW2", "01", "A", "P1-15", "P1-17", "Hall 4", "13.12.2026" },
                    new[] { "OLD3", "NEW3", "01", "A", "P1-15", "P1-17", "Hall 5", "13.12.2026" },
                    new[] { "OLD4", "NEW4", "01", "A", "P1-15", "P1-17", "Hall 6", "13.12.2026" });

                Work.Run(null, "_NewByCopy", w.Dir, w.At("list.xlsx"));

                // The old file is gone, so the command moves the drawing rather than copying it.
                Assert.False(File.Exists(w.Dir + "\\OLD1.dwg"));
                Database d = Work.Read(Work.Find(w.Dir, "\\NEW1-01-A.dwg"));
                Assert.Equal(new[] { "Plan P1-17" }, Work.Texts(d));
                Assert.Equal("Hall 3", Work.Attributes(d, "TB")["PROJECT"]);
                Assert.Equal("13.12.2026", Work.Attributes(d, "REVISION ENGLISH_01")["DATE_1"]);
                Database d2 = Work.Read(Work.Find(w.Dir, "\\NEW2-01-A.dwg"));
                Assert.Equal(new[] { "Plan P1-17" }, Work.Texts(d2));
                Assert.Equal("Hall 4", Work.Attributes(d2, "TB")["PROJECT"]);
                // The log has one line per row, in row order. A successful row's line holds just
                // the new path; a failed row's line holds the path, a tab and an error code.
                string[] log = File.ReadAllLines(Work.Find(w.Dir, "\\log.txt"));
                Assert.EndsWith("\\NEW1-01-A.dwg", log[0]);
                Assert.EndsWith("\\NEW2-01-A.dwg", log[1]);
                Assert.Contains("\\NEW3-01-A.dwg\t*ERROR*[001]: ", log[2]);
                Assert.Contains("\\NEW4-01-A.dwg\t*ERROR*[W01]: ", log[3]);
                // The unreadable file is renamed with its content untouched.
                Assert.Equal("unreadable", File.ReadAllText(Work.Find(w.Dir, "\\NEW3-01-A.dwg")));
                // The status window marks both failed drawings, NEW3 and NEW4.
                Assert.Equal(2, StatusWindow().ErrorCount);
            }
        }

        private static global::AcObjectExtensions.StatusDialog.StatusWindow StatusWindow()
        {
            // The status window is held in a private static field of acMain, so it is read by
            // reflection.
            return (global::AcObjectExtensions.StatusDialog.StatusWindow)typeof(global::acMain.acMain)
                .GetField("_StatusDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void CreateByCopy_moves_the_drawing_and_fills_its_attributes_from_the_row()
        {
            using (var w = new Work())
            {
                // PROJECT is empty and DRAWN is set, so the check shows that the row fills PROJECT
                // and leaves DRAWN alone.
                Work.Drawing(w.Dir + "\\A-100.dwg", (db, tr, ms) => Work.Block(db, tr, ms, "TB", "PROJECT", "", "DRAWN", "me"));
                File.WriteAllText(w.Dir + "\\A-101.dwg", "unreadable");
                // The sheet's first line holds only a title, so the column headers are on the
                // second line.
                Work.Xlsx(w.At("list.xlsx"), "OUTPUT",
                    new[] { "created by list" },
                    new[] { "Filename_from_Folder", "New_Filename", "PROJECT" },
                    new[] { "A-100", "B-200", "Hall 3" },
                    new[] { "A-101", "B-201", "Hall 4" });

                Work.Run(null, "_CreateByCopy", w.Dir, w.At("list.xlsx"));

                var atts = Work.Attributes(Work.Read(Work.Find(w.Dir, "\\B-200.dwg")), "TB");
                Assert.Equal("Hall 3", atts["PROJECT"]);
                Assert.Equal("me", atts["DRAWN"]);
                Assert.Equal("unreadable", File.ReadAllText(Work.Find(w.Dir, "\\B-201.dwg")));
            }
        }

        [Fact]
        public void Initialize_registers_demand_loading_and_Unregister_removes_it()
        {
            string apps = HostApplicationServices.Current.UserRegistryProductRootKey + "\\Applications\\Teltedex";
            // Running an expression through the shell produces output that must contain the
            // plug-in's banner.
            string output = Work.Run(null, "(h1_nothing)");
            Assert.Contains("Teltedex - ...", output);
            // The assembly's folder, with a trailing backslash, must appear in TRUSTEDPATHS.
            string folder = Path.GetDirectoryName(typeof(Tx.ToolMain.Commands).Assembly.Location) + "\\";
            Assert.Contains(folder, (string)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("TRUSTEDPATHS"));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(apps + "\\Commands"))
                Assert.Equal("_Teltedex", k.GetValueNames().Single(n => n == "_Teltedex"));

            Work.Run(null, "_Unregister-Teltedex");

            // After unregistering, the whole Teltedex key is gone, not just its Commands subkey.
            Assert.Null(Registry.CurrentUser.OpenSubKey(apps));
        }
    }
}
