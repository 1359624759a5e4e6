using Cpl_Net;
using NetBase.Model.Assembly;
using NetBase.Model.General;
using QuavaNorSharp.Models.AsmDefEditor;
using Xunit;

namespace QuavaNor.Tests.AsmCmds
{
    // What ATH_BGR_EDIT_STD's writes rest on: a part the editor adds is stored without rotation
    // angles, and writing the assembly back stores it unturned.
    public class AsmDefReaderTests
    {
        [Fact]
        public void A_new_part_without_rotation_angles_is_written_back_unturned()
        {
            var reader = new AsmDefReader(new Ename(0x6173330031));
            reader.LoadDefaultData();
            var added = reader.AddPart(typeof(ExtrusionDefinition), null);

            reader.WriteToSource(reader.ReadFromSource());

            var part = (ExtrusionDefinition)reader.ReadFromSource().GetComponent(added.Name);
            Assert.Equal(0, part.RotationX.Value);
            Assert.Equal(0, part.RotationZ.Value);
        }
    }
}
