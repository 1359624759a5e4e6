/*
 * Checks single rules under the Teltedex commands: how blocks are matched to spreadsheet rows and
 * named on export, how RunNewByCopy fills index attributes from a row under the standard
 * configuration, how the attribute-tag block search treats wildcards, and how a missing
 * configuration file is loaded. One test runs a command through Work.Run on files in a Work
 * folder. The others build an in-memory Database or call the library directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;
using Tx = global::Teltedex;

namespace QuavaNor.Tests.Teltedex
{
    /// <summary>The rules the Teltedex commands rest on.</summary>
    [Collection("HostShell")]
    public class TeltedexRuleTests
    {
        [Fact]
        public void Blocks_match_rows_by_base_name_and_blocks_of_one_name_merge()
        {
            using (var w = new Work())
            {
                // B1 and B1(2) share the base name B1 and match the row, so they give the one
                // export NEWB1. C7$0$x has no row and is exported under its base name, C7.
                Work.Drawing(w.At("main.dwg"), (db, tr, ms) =>
                {
                    Work.Block(db, tr, ms, "B1");
                    Work.Block(db, tr, ms, "B1(2)");
                    Work.Block(db, tr, ms, "C7$0$x");
                });
                Work.Drawing(w.At("tpl.dwg"), (db, tr, ms) => { });
                Work.Xlsx(w.At("data.xlsx"), "Tabelle1", new[] { "Part_Number", "Filename" }, new[] { "B1.001", "NEWB1" });
                Directory.CreateDirectory(w.At("out"));

                Work.Run(w.At("main.dwg"), "_Teltedex", w.At("data.xlsx"), w.At("tpl.dwg"), w.At("out"));

                // The exported files are picked out by their out\ prefix and sorted, so the
                // comparison does not depend on listing order.
                var names = Directory.GetFiles(w.Dir).Select(Path.GetFileName).Where(n => n.StartsWith("out\\")).OrderBy(n => n);
                Assert.Equal(new[] { "out\\C7.dwg", "out\\NEWB1.dwg" }, names);
            }
        }

        [Fact]
        public void Index_values_BYDATA_take_the_row_value_or_the_bare_name_and_star_keeps_the_value()
        {
            var db = new Database(true, true);
            using (var tr = db.TransactionManager.StartTransaction())
            {
                Work.Block(db, tr, (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite),
                    "REVISION ENGLISH_01", "DATE_1", "old", "NAME_1", "keep", "NAME_1a", "old");
                tr.Commit();
            }
            // The row's Date_1 differs in case from the block's DATE_1 tag and must still be
            // matched.
            var row = new Tx.NewByCopy.Objects.CopyDatensatz
            {
                Datarow = new List<Tx.ExcelValue>
                {
                    new Tx.ExcelValue { Attribute = "OLD", Value = "P1-15" },
                    new Tx.ExcelValue { Attribute = "NEW", Value = "P1-17" },
                    new Tx.ExcelValue { Attribute = "Date_1", Value = "13.12.2026" },
                }
            };
            var cfg = new Tx.DerivateDaten();
            cfg.FillStandardDatas();

            Tx.Tool.RunNewByCopy(db, "x.dwg", row, cfg);

            var atts = Work.Attributes(db, "REVISION ENGLISH_01");
            Assert.Equal("13.12.2026", atts["DATE_1"]);
            Assert.Equal("keep", atts["NAME_1"]);
            // NAME_1 keeps its value, while NAME_1a, which has no column in the row, becomes the
            // bare name Name_1a.
            Assert.Equal("Name_1a", atts["NAME_1a"]);
        }

        [Fact]
        public void The_all_tags_block_search_needs_a_match_for_each_wildcard_and_keeps_the_list()
        {
            var db = new Database(true, true);
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                Work.Block(db, tr, ms, "C", "POS", "");
                Work.Block(db, tr, ms, "A", "POS", "", "HEIGHTMAX", "");
                Work.Block(db, tr, ms, "B", "POS", "", "HEIGHT", "");
                tr.Commit();
            }
            // Block C has POS but no tag matching Height*, so it is left out. A matches the
            // wildcard through HEIGHTMAX and B through HEIGHT, and the mixed-case tags still
            // match.
            var tags = new List<string> { "Pos", "Height*" };

            Assert.Equal(new[] { "A", "B" }, AcObjectExtensions._Database.dtGetBlocksWithAttribute(db, tags, true));
            // The search must leave the caller's tag list as it was, neither upper-cased nor
            // trimmed.
            Assert.Equal(new[] { "Pos", "Height*" }, tags);
        }

        [Fact]
        public void A_missing_configuration_gives_none_and_is_written_where_asked_with_defaults()
        {
            using (var w = new Work())
            {
                File.Delete(Tx.DerivateDaten.StandardConfigFullName);

                // The first load of a path that does not exist gives null and does not create the
                // standard file.
                Assert.Null(Tx.DerivateDaten.Load(w.At("none.xml")));

                Assert.False(File.Exists(Tx.DerivateDaten.StandardConfigFullName));
                // A second load of the same path gives a configuration whose default assignments
                // start from P1-15 and P1-18.
                Assert.Equal(new[] { "P1-15", "P1-18" }, Tx.DerivateDaten.Load(w.At("none.xml")).Assignments.Select(a => a.Old));
            }
        }
    }
}
