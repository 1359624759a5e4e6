/*
 * Tests IfcReader.ReadObjects against a small IFC4 file that each test writes to its own temp
 * file, which Dispose deletes. WriteIfc stores one unit-cube faceted brep that a wall, a slab and
 * a door share through two placements; only the header's authorization field changes between
 * tests. With an ordinary authorization, the reader returns triangulated meshes for the requested
 * types only, moved by their placements and coloured from the xBIM product type colour map. With
 * the other authorization, it returns the brep once with its faces untriangulated, whatever types
 * are asked for. Those faces are white unless a surface style colours them, and a missing path
 * throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PRIBEREN.GeometryModel.Reader;
using PRIBEREN.GeometryModel.Reader.Impl;
using Xbim.Common.Geometry;
using Xunit;

namespace QuavaNor.Tests.GeometryModel
{
    public class IfcReaderTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file; xUnit builds a new instance for each test, so no
        /// two tests share this file.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public void Dispose() => File.Delete(_file);

        // A unit cube as a faceted brep, used by a wall placed at x=10, a slab placed at z=5 and a door.
        private void WriteIfc(string authorization)
        {
            // The six polyloops are the cube's quad faces over corners 0..1; #62 places the wall
            // and the door at x = 10, and #65 places the slab at z = 5, all sharing shape #53.
            File.WriteAllText(_file, @"ISO-10303-21;
HEADER;
FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');
FILE_NAME('t.ifc','2026-12-13T10:00:00',('a'),('b'),'p','s','" + authorization + @"');
FILE_SCHEMA(('IFC4'));
ENDSEC;
DATA;
#1=IFCCARTESIANPOINT((0.,0.,0.));
#2=IFCCARTESIANPOINT((1.,0.,0.));
#3=IFCCARTESIANPOINT((1.,1.,0.));
#4=IFCCARTESIANPOINT((0.,1.,0.));
#5=IFCCARTESIANPOINT((0.,0.,1.));
#6=IFCCARTESIANPOINT((1.,0.,1.));
#7=IFCCARTESIANPOINT((1.,1.,1.));
#8=IFCCARTESIANPOINT((0.,1.,1.));
#11=IFCPOLYLOOP((#1,#4,#3,#2));
#12=IFCPOLYLOOP((#5,#6,#7,#8));
#13=IFCPOLYLOOP((#1,#2,#6,#5));
#14=IFCPOLYLOOP((#2,#3,#7,#6));
#15=IFCPOLYLOOP((#3,#4,#8,#7));
#16=IFCPOLYLOOP((#4,#1,#5,#8));
#31=IFCFACEOUTERBOUND(#11,.T.);
#32=IFCFACEOUTERBOUND(#12,.T.);
#33=IFCFACEOUTERBOUND(#13,.T.);
#34=IFCFACEOUTERBOUND(#14,.T.);
#35=IFCFACEOUTERBOUND(#15,.T.);
#36=IFCFACEOUTERBOUND(#16,.F.);
#41=IFCFACE((#31));
#42=IFCFACE((#32));
#43=IFCFACE((#33));
#44=IFCFACE((#34));
#45=IFCFACE((#35));
#46=IFCFACE((#36));
#50=IFCCLOSEDSHELL((#41,#42,#43,#44,#45,#46));
#51=IFCFACETEDBREP(#50);
#52=IFCSHAPEREPRESENTATION($,'Body','Brep',(#51));
#53=IFCPRODUCTDEFINITIONSHAPE($,$,(#52));
#60=IFCCARTESIANPOINT((10.,0.,0.));
#61=IFCAXIS2PLACEMENT3D(#60,$,$);
#62=IFCLOCALPLACEMENT($,#61);
#63=IFCCARTESIANPOINT((0.,0.,5.));
#64=IFCAXIS2PLACEMENT3D(#63,$,$);
#65=IFCLOCALPLACEMENT($,#64);
#70=IFCWALL('0a',$,'Wall',$,$,#62,#53,$,$);
#71=IFCSLAB('0b',$,'Slab',$,$,#65,#53,$,$);
#72=IFCDOOR('0c',$,'Door',$,$,#62,#53,$,$,$,$,$,$);
ENDSEC;
END-ISO-10303-21;
");
        }

        /// <summary>
        /// Converts the map's 0..1 components to 0..255 by multiplying and truncating, e.g. 0.5 *
        /// 255 = 127.5 becomes 127.
        /// </summary>
        private static Color MapColour(string typeName)
        {
            var c = new XbimColourMap(StandardColourMaps.IfcProductTypeMap)[typeName];
            return Color.FromArgb((int)(c.Alpha * 255), (int)(c.Red * 255), (int)(c.Green * 255), (int)(c.Blue * 255));
        }

        [Fact]
        public void ReadsTheAskedElementsAsPlacedTrianglesInTheirTypeColour()
        {
            WriteIfc("none");
            var progress = new List<int>();

            // The door is not requested, hence two meshes, wall first; the progress callback
            // records each first argument.
            var data = new IfcReader().ReadObjects(_file, new[] { IfcObjectType.Wall, IfcObjectType.Slab }, (p, _) => progress.Add(p));

            Assert.Equal(2, data.Meshes.Count);
            var wall = data.Meshes[0];
            var slab = data.Meshes[1];
            // Each of the cube's 6 quads splits into 2 triangles, giving 12 faces.
            Assert.Equal(12, wall.Faces.Count);
            Assert.All(wall.Faces, f => Assert.Equal(3, f.Indices.Count));
            // The cube's 0..1 span shifted by the placement's x = 10 gives 10..11; the slab's z
            // likewise gives 5..6.
            Assert.All(wall.Vertices, v => Assert.InRange(v.X, 10, 11));
            Assert.All(slab.Vertices, v => Assert.InRange(v.Z, 5, 6));
            Assert.All(wall.Faces, f => Assert.Equal(MapColour("IfcWall"), f.Color));
            Assert.All(slab.Faces, f => Assert.Equal(MapColour("IfcSlab"), f.Color));
            Assert.NotEmpty(progress);
        }

        [Fact]
        public void FilesOfThatAuthorizationGiveEveryBrepUntriangulatedWhateverTheTypes()
        {
            WriteIfc("CAD-PLAN GmbH");

            // An empty type list and a null progress callback still yield the brep with this
            // authorization.
            var data = new IfcReader().ReadObjects(_file, new IfcObjectType[0], null);

            var mesh = Assert.Single(data.Meshes);
            // The 6 quads stay whole, and each has its own 4 corners: 6 * 4 = 24 vertices.
            Assert.Equal(6, mesh.Faces.Count);
            Assert.Equal(24, mesh.Vertices.Count);
            Assert.All(mesh.Faces, f => Assert.Equal(Color.White, f.Color));
            // Placed as the wall, the first product that holds the cube.
            Assert.All(mesh.Vertices, v => Assert.InRange(v.X, 10, 11));
        }

        [Fact]
        public void AStyledBrepOfThatAuthorizationTakesItsSurfaceColour()
        {
            WriteIfc("CAD-PLAN GmbH");
            // Inserts a colour, rendering, surface style and styled item for brep #51 just before
            // the data section's closing ENDSEC.
            File.WriteAllText(_file, File.ReadAllText(_file).Replace("ENDSEC;\nEND-ISO", @"#80=IFCCOLOURRGB($,0.2,0.4,0.6);
#81=IFCSURFACESTYLERENDERING(#80,0.,$,$,$,$,$,$,.NOTDEFINED.);
#82=IFCSURFACESTYLE('Steel',.BOTH.,(#81));
#83=IFCSTYLEDITEM(#51,(#82),$);
ENDSEC;
END-ISO"));

            var data = new IfcReader().ReadObjects(_file, new IfcObjectType[0], null);

            var mesh = Assert.Single(data.Meshes);
            // The RGB 0.2, 0.4, 0.6 times 255 gives 51, 102, 153, with full alpha.
            Assert.All(mesh.Faces, f => Assert.Equal(Color.FromArgb(255, 51, 102, 153), f.Color));
        }

        [Fact]
        public void AMissingFileIsRefused()
        {
            // Appending ".none" names a path that was never created.
            Assert.Throws<ArgumentException>(() => new IfcReader().ReadObjects(_file + ".none", new[] { IfcObjectType.Wall }, null));
        }
    }
}
