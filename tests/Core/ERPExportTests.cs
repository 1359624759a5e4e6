using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Cpl_Net;
using QuavaNorSharp.ERP.Implementations;
using QuavaNorSharp.Models.AthProject;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // The ERP export (ERP/Implementations/Projects): a project tree read from the build records
    // becomes the order XML.
    public class ERPExportTests
    {
        private static readonly DataKey ProjectType = new DataKey(new[] { "", "TYPE" });
        private static long _next = 0x6D32000000;

        private static Ename Record(params object[] keysAndValues)
        {
            var e = new Ename(++_next);
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            for (int i = 0; i < keysAndValues.Length; i += 2)
                fp.set(keysAndValues[i], keysAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
            return e;
        }

        [Fact]
        public void A_project_is_written_with_its_groups_and_one_area_piece_per_insulation_while_empty_groups_are_left_out()
        {
            var insulation = Record(ProjectType, "", "TYPE", "DM", "AREA", 2000000.0, "NBR", 3, "CPOS", "4", "WEIGHT", 1.5);
            var group = Record(ProjectType, "GROUP", "NAME", "G1", "NBR", 2, "EL", new[] { insulation });
            var empty = Record(ProjectType, "GROUP", "NAME", "G2");
            var project = new Operations().ReadItem(Record(ProjectType, "PROJECT", "NAME", " P ", "EL", new[] { group, empty }), null) as Project;

            var projects = new Projects();
            projects.Items.Add(projects.CreateERPlusProject(project, null, true));
            var text = new StringWriter();
            new XmlSerializer(typeof(Projects)).Serialize(text, projects);
            var xml = XDocument.Parse(text.ToString());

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
    }
}
