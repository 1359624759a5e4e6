/*
 * Tests reading typed values from a DataItem under one key: a CutClass kept by name, a blank
 * string read back as CutClass.None, and an axis code read as rotation angles.
 */
using System;
using Cpl_Net;
using NetBase.Model.General;
using Xunit;

namespace QuavaNor.Tests.NetBase
{
    public class DataHelperTests
    {
        /// <summary>
        /// Each test builds its own DataItem, so reusing this key carries no state between them.
        /// </summary>
        private static readonly DataKey Key = new DataKey("PART", "CUT");

        [Fact]
        public void ACutClassIsKeptByNameAndABlankNameReadsAsNone()
        {
            var data = new DataItem();
            Assert.False(data.TryGetValue(Key, out CutClass missing));
            Assert.Null(missing);

            data.SetValue(Key, new CutClass("ALU"));
            Assert.True(data.TryGetValue(Key, out CutClass alu));
            Assert.Equal("ALU", alu.Name);

            data.SetValue(Key, " ");
            Assert.True(data.TryGetValue(Key, out CutClass none));
            Assert.Same(CutClass.None, none);
        }

        [Fact]
        public void RotationAnglesReadFromAnAxisCode()
        {
            var data = new DataItem();
            data.SetValue(Key, "-X");

            // The code "-X" reads as -π/2 about both X and Y and 0 about Z, compared to nine
            // decimal places.
            Assert.True(data.TryGetValue(Key, out RotationAngles angles));
            Assert.Equal(-Math.PI / 2, angles.X.Value, 9);
            Assert.Equal(-Math.PI / 2, angles.Y.Value, 9);
            Assert.Equal(0, angles.Z.Value, 9);
        }
    }
}
