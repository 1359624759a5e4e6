/*
 * These tests write project records through DtaFilePointer, each on a fresh Ename, then read them
 * through Factory, Operations and Model.Requester. Group and project records list their children
 * under EL as arrays of Enames, so the tree is built by following those references.
 */
using System.Linq;
using Cpl_Net;
using QuavaNorSharp.Models.AthProject;
using QuavaNorSharp.Models.AthProject.Interfaces;
using Xunit;

namespace QuavaNor.Tests.Models
{
    /// <summary>The project tree as the project browser reads it from the build records.</summary>
    public class ProjectModelTests
    {
        private static readonly DataKey ProjectType = new DataKey(new[] { "", "TYPE" });
        private static readonly DataKey SubType = new DataKey(new[] { "", "SUBTYPE" });
        /// <summary>
        /// The counter is static and pre-incremented, so every record in the run gets its own
        /// Ename, starting at one past this value.
        /// </summary>
        private static long _next = 0x6D31000000;

        private static Ename Record(params object[] keysAndValues)
        {
            var e = new Ename(++_next);
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            // Arguments are taken as key, value pairs, with keys given as strings or DataKeys. An
            // odd count throws on i + 1.
            for (int i = 0; i < keysAndValues.Length; i += 2)
                fp.set(keysAndValues[i], keysAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
            return e;
        }

        [Fact]
        public void Factory_maps_the_element_codes_to_their_model_types()
        {
            var e = Record("TYPE", "X");
            Assert.IsType<Insulation>(Factory.CreateObject(e, "dm", true));
            Assert.IsType<Spacer>(Factory.CreateObject(e, "KLOTZ", true));
            Assert.IsType<Sheet>(Factory.CreateObject(e, "BLECH", true));
            Assert.IsType<Weld>(Factory.CreateObject(e, "WELD_CS", true));
            Assert.IsType<Block>(Factory.CreateObject(e, "BLK_LDR", true));
            // An unmapped code gives null.
            Assert.Null(Factory.CreateObject(e, "SCREW", true));
            var lot = Factory.CreateObject(e, "LOT", true) as Project;
            // LOT yields a Project that is not a root; PROJECT without a GUID yields a root
            // Project.
            Assert.False(lot.IsRoot);
        }

        [Fact]
        public void A_project_with_a_GUID_is_read_as_a_logikal_project()
        {
            Assert.IsType<LogiProject>(Factory.CreateObject(Record("GUID", "{1}"), "PROJECT", true));
            var plain = Factory.CreateObject(Record("NAME", "P"), "PROJECT", true);
            Assert.IsType<Project>(plain);
            Assert.True(((Project)plain).IsRoot);
        }

        [Fact]
        public void ReadItem_builds_the_tree_and_counts_through_the_groups()
        {
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LEN", 1200.0, "NBR", 3, "CPOS", "7");
            var group = Record(ProjectType, "GROUP", "NAME", "G1", "NBR", 2, "EL", new[] { bar });
            var project = new Operations().ReadItem(Record(ProjectType, "PROJECT", "NAME", "P", "EL", new[] { group }), null) as Project;

            Assert.Equal("P", project.Name);
            var g = Assert.IsType<Group>(project.Items.Single());
            Assert.Equal("G1", g.Name);
            var b = Assert.IsType<Bar>(g.Items.Single());
            Assert.Same(g, b.Parent);
            Assert.Equal(1200.0, b.Length);
            Assert.Equal("7", b.PosNumber);
            Assert.True(b.SolidBinding);
            // The total count is the bar's NBR times the group's NBR: 3 × 2 = 6.
            Assert.Equal(6u, new Operations().GetTotalCount(b));
        }

        [Fact]
        public void An_xref_piece_takes_type_and_sizes_from_its_original_and_keeps_its_own_count()
        {
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LEN", 800.0, "NBR", 1);
            // The piece refers to the bar through XREF. The assertions expect it to take the bar's
            // type and length of 800 but keep its own count of 5.
            var piece = Record(ProjectType, "PIECE", SubType, "XREF", "XREF", bar, "NBR", 5);

            var item = Assert.IsType<Bar>(new Operations().ReadItem(piece, null));

            Assert.True(item.IsReference);
            Assert.Equal(bar, item.OrigId);
            Assert.False(item.SolidBinding);
            Assert.Equal(800.0, item.Length);
            Assert.Equal(5u, item.Count);
        }

        [Fact]
        public void The_requester_refuses_to_remove_a_node_holding_an_elevation()
        {
            var elevation = Record(ProjectType, "ELEVATION", "TYPE", "ELEVATION");
            var group = Record(ProjectType, "GROUP", "EL", new[] { elevation });
            var g = (Group)new Operations().ReadItem(group, null);

            Assert.IsType<Elevation>(g.Items.Single());
            // CanRemove is given the group, which holds an elevation, and must refuse with
            // IsElevation.
            Assert.Equal(PBErrorStatus.IsElevation, Model.Requester.CanRemove(new System.Collections.Generic.HashSet<TreeItem> { g }));
            Assert.Equal("DM", Model.Requester.GetGenType(new Insulation(elevation, true)));
        }
    }
}
