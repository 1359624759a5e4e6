/*
 * Writes project build records into the Project data store, reads them back as a Project tree
 * through Operations.ReadItem, and exports that tree to XML. The XML is produced by
 * CreateERPlusProject and XmlSerializer. One case checks groups and area pieces. The other checks
 * bar profiles looked up by position in separately supplied additional data.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Cpl_Net;
using QuavaNorSharp.ERP.Implementations;
using QuavaNorSharp.ERP.Implementations.AthERPData;
using QuavaNorSharp.Models.AthProject;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // The ERP export (ERP/Implementations/Projects): a project tree read from the build records
    // becomes the order XML.
    public class ERPExportTests
    {
        private static readonly DataKey ProjectType = new DataKey(new[] { "", "TYPE" });
        /// <summary>
        /// Each Record call takes the next entity name from this counter, so records never
        /// overwrite one another within a run.
        /// </summary>
        private static long _next = 0x6D32000000;

        /// <summary>
        /// Arguments alternate key and value; an odd count would index past the end of the array.
        /// </summary>
        private static Ename Record(params object[] keysAndValues)
        {
            var e = new Ename(++_next);
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            for (int i = 0; i < keysAndValues.Length; i += 2)
                fp.set(keysAndValues[i], keysAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
            return e;
        }

        /// <summary>
        /// Serializing and parsing the result back lets the assertions read the attributes exactly
        /// as the serializer writes them.
        /// </summary>
        private static XDocument Export(Project project, project additionalData)
        {
            var projects = new Projects();
            projects.Items.Add(projects.CreateERPlusProject(project, additionalData, true));
            var text = new StringWriter();
            new XmlSerializer(typeof(Projects)).Serialize(text, projects);
            return XDocument.Parse(text.ToString());
        }

        [Fact]
        public void A_project_is_written_with_its_groups_and_one_area_piece_per_insulation_while_empty_groups_are_left_out()
        {
            // AREA 2000000 comes out as quantity 2 "qmeter", a factor of one million. NBR 3 yields
            // three separate PIECE elements rather than one with an amount.
            var insulation = Record(ProjectType, "", "TYPE", "DM", "AREA", 2000000.0, "NBR", 3, "CPOS", "4", "WEIGHT", 1.5);
            var group = Record(ProjectType, "GROUP", "NAME", "G1", "NBR", 2, "EL", new[] { insulation });
            // A group without EL children produces no GROUP element, so only G1 is expected.
            var empty = Record(ProjectType, "GROUP", "NAME", "G2");
            // The name " P " is expected back trimmed to "P".
            var project = new Operations().ReadItem(Record(ProjectType, "PROJECT", "NAME", " P ", "EL", new[] { group, empty }), null) as Project;

            var xml = Export(project, null);

            var p = xml.Root.Elements("PROJECT").Single();
            Assert.Equal("P", (string)p.Attribute("label"));
            var g = p.Elements("GROUP").Single();
            Assert.Equal("G1", (string)g.Attribute("label"));
            Assert.Equal("2", (string)g.Attribute("amount"));
            var pieces = g.Elements("PIECE").ToList();
            Assert.Equal(3, pieces.Count);
            Assert.All(pieces, piece =>
            {
                Assert.Equal("qmeter", (string)piece.Attribute("unit"));
                Assert.Equal(2.0, (double)piece.Attribute("quantity"), 6);
                Assert.Equal("4", (string)piece.Attribute("position"));
            });
        }
    
        [Fact]
        public void A_bar_takes_its_profiles_from_the_additional_data_by_position_one_per_cut_with_its_end_angles()
        {
            // CPOS " 7 " keeps its spaces in the position attribute, yet still matches the
            // additional bar whose position is "7".
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LEN", 1200.0, "NBR", 1, "CPOS", " 7 ");
            var model = new Operations().ReadItem(Record(ProjectType, "PROJECT", "NAME", "P", "EL", new[] { bar }), null) as Project;
            var profile = new profile { item = "A-1", label = "Riegel", material = "ALU" };
            profile.cuts.Add(new cut { length = "1200", weight = "2.5", left1angle = "45", left2angle = "0", right1angle = "90", right2angle = "0" });
            profile.cuts.Add(new cut { length = "800", weight = "1.5", left1angle = "0", left2angle = "0", right1angle = "0", right2angle = "0" });
            var additional = new project { name = "P" };
            additional.Items.Add(new bar { position = "7", profiles = { profile } });

            var profiles = Export(model, additional).Root.Element("PROJECT").Elements("PROFILE").ToList();

            // One PROFILE is written per cut, each with the cut's own length, so 1200 and 800
            // rather than the bar's LEN alone.
            Assert.Equal(new[] { 1200.0, 800.0 }, profiles.Select(p => (double)p.Attribute("length")));
            Assert.All(profiles, p =>
            {
                Assert.Equal("1", (string)p.Attribute("amount"));
                Assert.Equal(" 7 ", (string)p.Attribute("position"));
                Assert.Equal("A-1", (string)p.Attribute("item"));
            });
            var cuts = profiles[0].Elements("MACHINING").ToList();
            // The four machinings appear in the order left1, left2, right1, right2 of the cut's
            // angle fields.
            Assert.Equal(new[] { "CUT_LEFT", "TILT_LEFT", "CUT_RIGHT", "TILT_RIGHT" }, cuts.Select(c => (string)c.Attribute("name")));
            Assert.Equal(new[] { 45.0, 0.0, 90.0, 0.0 }, cuts.Select(c => (double)c.Attribute("angle")));
        }
    }
}
