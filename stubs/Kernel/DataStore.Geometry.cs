// Part of the kernel stand-in's data files (DataStore): the geometry values a tree holds (points,
// vectors, matrices, angles, vertex chains, lists of chains and regions) are kept as their numbers
// (t="g:<type>"), so that they come back as the same values: an entity's data (an assembly's part
// placement and outline, a bar's contours) is kept through the drawing this way.
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Cpl_Net
{
    internal static partial class DataStore
    {
        private static string Numbers(params double[] values) => string.Join(" ", values.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));

        private static double[] Numbers(string text) => text.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();

        private static XElement Chain(VertexArray chain) => new XElement("vl", chain.vx.Select(v => new XElement("v", Numbers(v.p1.x, v.p1.y, v.p1.z, v.p2.x, v.p2.y, v.p2.z, v.bulg))));

        private static VertexArray Chain(XElement el)
        {
            var chain = new VertexArray();
            foreach (var v in el.Elements("v").Select(x => Numbers(x.Value)))
                chain.append(new Vertex(new Point3d(v[0], v[1], v[2]), new Point3d(v[3], v[4], v[5]), v[6]));
            return chain;
        }

        private static XElement Chains(Vertex2Array chains) => new XElement("vll", chains.Select(Chain));

        private static Vertex2Array Chains(XElement el)
        {
            var chains = new Vertex2Array();
            foreach (var c in el.Elements("vl"))
                chains.append(Chain(c));
            return chains;
        }

        private static bool WriteGeometry(object v, XElement el)
        {
            string t;
            switch (v)
            {
                case Point3d p: t = "Point3d"; el.Add(new XText(Numbers(p.x, p.y, p.z))); break;
                case Vector3d p: t = "Vector3d"; el.Add(new XText(Numbers(p.x, p.y, p.z))); break;
                case Radians r: t = "Radians"; el.Add(new XText(Numbers(r.Value))); break;
                case Matrix3d m: t = "Matrix3d"; el.Add(new XText(Numbers(Enumerable.Range(0, 16).Select(i => m[i / 4, i % 4]).ToArray()))); break;
                case VertexArray c: t = "VertexArray"; el.Add(Chain(c)); break;
                case Vertex2Array c: t = "Vertex2Array"; el.Add(Chains(c)); break;
                case Vertex3Array c: t = "Vertex3Array"; el.Add(new XElement("reg", c.Select(Chains))); break;
                default: return false;
            }
            el.SetAttributeValue("t", "g:" + t);
            return true;
        }

        private static object ReadGeometry(string t, XElement el)
        {
            switch (t.Substring(2))
            {
                case "Point3d": { var n = Numbers(el.Value); return new Point3d(n[0], n[1], n[2]); }
                case "Vector3d": { var n = Numbers(el.Value); return new Vector3d(n[0], n[1], n[2]); }
                case "Radians": return new Radians(Numbers(el.Value)[0]);
                case "Matrix3d":
                    {
                        var n = Numbers(el.Value);
                        var m = new Matrix3d();
                        for (int i = 0; i < 16; i++)
                            m[i / 4, i % 4] = n[i];
                        return m;
                    }
                case "VertexArray": return Chain(el.Element("vl"));
                case "Vertex2Array": return Chains(el.Element("vll"));
                case "Vertex3Array":
                    {
                        var regions = new Vertex3Array();
                        foreach (var c in el.Element("reg").Elements("vll"))
                            regions.append(Chains(c));
                        return regions;
                    }
                default: return el.Value;
            }
        }
    }
}
