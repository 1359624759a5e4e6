using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Cpl_Net;
using NetBase.GdxFolder;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Drawing helpers of CplDisplayImage: the view matrix that fits a box into the window, arcs
	/// split into chords, lines cut into the dashes of their linetype, regions filled by scan
	/// lines and hatched by the lines of a hatch pattern (read from acad.pat).
	/// </summary>
	public static class GdxBasics
	{
		/// <summary>
		/// Largest angle one chord of a split arc may span.
		/// </summary>
		private const double kArcStep = Math.PI / 18;

		/// <summary>
		/// Hatch lines closer than this many pixels are drawn as a fill instead.
		/// </summary>
		private const double kMinPatternPixels = 2.0;

		/// <summary>
		/// The colour mode of a display-list flag (bits 8 to 11, as AthGdxBasics.flag_make puts it).
		/// </summary>
		public static Gdx.color color_index(uint? flag)
		{
			return (Gdx.color)(((flag ?? 0u) >> 8) & 0xF);
		}

		/// <summary>
		/// Maps the box min..max centred into a window of width x height pixels, 5 % margin on
		/// each side, y pointing down as on screen.
		/// </summary>
		public static Matrix3d getViewMtx(Point3d min, Point3d max, int height, int width)
		{
			double dx = Math.Abs(max.x - min.x);
			double dy = Math.Abs(max.y - min.y);
			if (dx < 1e-12) dx = 1.0;
			if (dy < 1e-12) dy = 1.0;
			double s = 0.9 * Math.Min(width / dx, height / dy);
			if (s <= 0) s = 1.0;
			double cx = (min.x + max.x) / 2;
			double cy = (min.y + max.y) / 2;
			return new Matrix3d().setCoordSystem(new Point3d(width / 2.0 - cx * s, height / 2.0 + cy * s, 0),
				new Vector3d(s, 0, 0), new Vector3d(0, -s, 0), new Vector3d(0, 0, s));
		}

		/// <summary>
		/// Replaces every arc of vl by chords of at most 10 degrees.
		/// </summary>
		public static void cpl_gdx_image_vl_split(ref VertexArray vl)
		{
			if (vl == null)
				return;
			VertexArray res = new VertexArray();
			foreach (Vertex v in vl)
			{
				if (!v.isArc())
				{
					res.append(new Vertex(v));
					continue;
				}
				Point3d c = v.center();
				double r = v.radius();
				double a0 = Math.Atan2(v.p1.y - c.y, v.p1.x - c.x);
				double sweep = v.arcAngle();
				int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / kArcStep));
				Point3d last = new Point3d(v.p1);
				for (int i = 1; i <= n; i++)
				{
					Point3d p = i == n ? new Point3d(v.p2)
						: new Point3d(c.x + r * Math.Cos(a0 + sweep * i / n), c.y + r * Math.Sin(a0 + sweep * i / n), v.p1.z);
					res.append(new Vertex(last, p));
					last = p;
				}
			}
			vl = res;
		}

		/// <summary>
		/// Cuts vl into the dashes of linetype: positive entries are drawn, negative ones are gaps;
		/// the pattern starts again at the start of vl and runs on over its vertices.
		/// </summary>
		public static void cpl_gdx_image_vl_measure(ref VertexArray vl, double[] linetype)
		{
			if (vl == null || linetype == null || linetype.Length == 0)
				return;
			double period = 0;
			foreach (double d in linetype)
				period += Math.Abs(d);
			if (period <= 0)
				return;
			VertexArray path = vl;
			cpl_gdx_image_vl_split(ref path);
			VertexArray res = new VertexArray();
			int idx = 0;
			double left = Math.Abs(linetype[0]);
			foreach (Vertex v in path)
			{
				double len = v.p1.distanceTo(v.p2);
				double pos = 0;
				while (pos < len)
				{
					double step = Math.Min(left, len - pos);
					if (linetype[idx] >= 0)
						res.append(new Vertex(pointAt(v, pos / len), pointAt(v, (pos + step) / len)));
					pos += step;
					left -= step;
					if (left <= 1e-12)
					{
						idx = (idx + 1) % linetype.Length;
						left = Math.Abs(linetype[idx]);
						// A zero entry is a dot: drawn as a piece of no length.
						if (left == 0)
						{
							res.append(new Vertex(pointAt(v, pos / len), pointAt(v, pos / len)));
							idx = (idx + 1) % linetype.Length;
							left = Math.Abs(linetype[idx]);
						}
					}
				}
			}
			vl = res;
		}

		/// <summary>
		/// Replaces the arcs of every loop of regl by chords.
		/// </summary>
		public static void cpl_gdx_image_reg_split(ref Vertex2Array regl)
		{
			if (regl == null)
				return;
			Vertex2Array res = new Vertex2Array();
			foreach (VertexArray loop in regl)
			{
				VertexArray l = loop;
				cpl_gdx_image_vl_split(ref l);
				res.append(l);
			}
			regl = res;
		}

		/// <summary>
		/// The fill of regl (screen coordinates, even-odd rule) as horizontal strokes, one per
		/// pixel row.
		/// </summary>
		public static Vertex2Array cpl_gdx_image_reg_fill(Vertex2Array regl)
		{
			Vertex2Array res = new Vertex2Array();
			if (regl == null)
				return res;
			Vertex2Array reg = regl;
			cpl_gdx_image_reg_split(ref reg);
			double ymin = double.MaxValue, ymax = double.MinValue;
			foreach (VertexArray loop in reg)
				foreach (Vertex v in loop)
				{
					ymin = Math.Min(ymin, Math.Min(v.p1.y, v.p2.y));
					ymax = Math.Max(ymax, Math.Max(v.p1.y, v.p2.y));
				}
			if (ymin > ymax)
				return res;
			VertexArray strokes = new VertexArray();
			for (double y = Math.Floor(ymin) + 0.5; y <= ymax; y += 1.0)
			{
				List<double> xs = new List<double>();
				foreach (VertexArray loop in reg)
					foreach (Vertex v in loop)
					{
						if ((v.p1.y <= y) == (v.p2.y <= y))
							continue;
						xs.Add(v.p1.x + (y - v.p1.y) * (v.p2.x - v.p1.x) / (v.p2.y - v.p1.y));
					}
				xs.Sort();
				for (int i = 0; i + 1 < xs.Count; i += 2)
					strokes.append(new Vertex(new Point3d(xs[i], y), new Point3d(xs[i + 1], y)));
			}
			res.append(strokes);
			return res;
		}

		/// <summary>
		/// Reads the lines of hatch's pattern into pattern (once; a pattern already read is kept)
		/// and tells whether they can be drawn through mtx: false for SOLID, an unknown pattern, or
		/// lines closer than two pixels on screen, which are then filled instead.
		/// Each line is { angle, x0, y0, dx, dy, dash … } as in a .pat file.
		/// </summary>
		public static bool cpl_gdx_pattern_test(HatchPropGdx hatch, Matrix3d mtx, ref List<double[]> pattern)
		{
			if (hatch == null)
				return false;
			if (pattern == null)
				pattern = readPattern(hatch.pattern);
			if (pattern.Count == 0)
				return false;
			double pixels = mtx == null ? 1.0 : mtx.axis(0).length();
			double scale = hatch.scale > 0 ? hatch.scale : 1.0;
			foreach (double[] line in pattern)
			{
				if (line.Length < 5)
					return false;
				double spacing = Math.Abs(line[4]) * scale * pixels;
				if (spacing < kMinPatternPixels)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The hatch lines of pattern (turned by hatch.angle, scaled by hatch.scale, crossed at 90
		/// degrees with hatch.cross) inside regl, dashed as the pattern says.
		/// </summary>
		public static VertexArray cpl_gdx_image_reg_hatch2(Vertex2Array regl, HatchPropGdx hatch, List<double[]> pattern)
		{
			VertexArray res = new VertexArray();
			if (regl == null || hatch == null || pattern == null)
				return res;
			Vertex2Array reg = regl;
			cpl_gdx_image_reg_split(ref reg);
			double scale = hatch.scale > 0 ? hatch.scale : 1.0;
			double turn = hatch.angle * Math.PI / 180.0;
			List<double> turns = new List<double> { turn };
			if (hatch.cross)
				turns.Add(turn + Math.PI / 2);
			foreach (double t in turns)
				foreach (double[] line in pattern)
				{
					if (line.Length >= 5)
						hatchFamily(reg, line, scale, t, res);
				}
			return res;
		}

		private static void hatchFamily(Vertex2Array reg, double[] line, double scale, double turn, VertexArray res)
		{
			double ang = line[0] * Math.PI / 180.0 + turn;
			double cos = Math.Cos(ang), sin = Math.Sin(ang);
			double ct = Math.Cos(turn), st = Math.Sin(turn);
			// Base point turned with the hatch; the offset (dx along, dy across) in the line's frame.
			double bx = (line[1] * ct - line[2] * st) * scale;
			double by = (line[1] * st + line[2] * ct) * scale;
			double along = line[3] * scale;
			double across = line[4] * scale;
			if (Math.Abs(across) < 1e-9)
				return;
			double[] dashes = new double[line.Length - 5];
			for (int i = 0; i < dashes.Length; i++)
				dashes[i] = line[i + 5] * scale;
			// Range of line numbers k whose line crosses the region: across distances of the
			// region's points from the base line, divided by the spacing.
			double nmin = double.MaxValue, nmax = double.MinValue;
			foreach (VertexArray loop in reg)
				foreach (Vertex v in loop)
				{
					double d = -(v.p1.x - bx) * sin + (v.p1.y - by) * cos;
					nmin = Math.Min(nmin, d);
					nmax = Math.Max(nmax, d);
				}
			if (nmin > nmax)
				return;
			long k0 = (long)Math.Floor(Math.Min(nmin, nmax) / across);
			long k1 = (long)Math.Ceiling(Math.Max(nmin, nmax) / across);
			if (k1 < k0) { long t = k0; k0 = k1; k1 = t; }
			if (k1 - k0 > 100000)
				return;
			for (long k = k0; k <= k1; k++)
			{
				// Line k starts at base + k * (along, across) in the line's frame.
				double ox = bx + k * (along * cos - across * sin);
				double oy = by + k * (along * sin + across * cos);
				List<double> ts = new List<double>();
				foreach (VertexArray loop in reg)
					foreach (Vertex v in loop)
					{
						double d1 = -(v.p1.x - ox) * sin + (v.p1.y - oy) * cos;
						double d2 = -(v.p2.x - ox) * sin + (v.p2.y - oy) * cos;
						if ((d1 < 0) == (d2 < 0))
							continue;
						double f = d1 / (d1 - d2);
						double px = v.p1.x + f * (v.p2.x - v.p1.x);
						double py = v.p1.y + f * (v.p2.y - v.p1.y);
						ts.Add((px - ox) * cos + (py - oy) * sin);
					}
				ts.Sort();
				for (int i = 0; i + 1 < ts.Count; i += 2)
					addDashed(res, ox, oy, cos, sin, ts[i], ts[i + 1], dashes);
			}
		}

		/// <summary>
		/// Adds the drawn pieces of the line o + t * dir between t0 and t1; the dash pattern runs
		/// from t = 0.
		/// </summary>
		private static void addDashed(VertexArray res, double ox, double oy, double cos, double sin, double t0, double t1, double[] dashes)
		{
			double period = 0;
			foreach (double d in dashes)
				period += Math.Abs(d);
			if (dashes.Length == 0 || period <= 0)
			{
				res.append(new Vertex(new Point3d(ox + t0 * cos, oy + t0 * sin), new Point3d(ox + t1 * cos, oy + t1 * sin)));
				return;
			}
			double start = Math.Floor(t0 / period) * period;
			for (double p = start; p < t1; p += period)
			{
				double pos = p;
				foreach (double d in dashes)
				{
					double a = pos, b = pos + Math.Abs(d);
					if (d >= 0)
					{
						double s = Math.Max(a, t0), e = Math.Min(b, t1);
						if (s <= e)
							res.append(new Vertex(new Point3d(ox + s * cos, oy + s * sin), new Point3d(ox + e * cos, oy + e * sin)));
					}
					pos = b;
				}
			}
		}

		private static Point3d pointAt(Vertex v, double f)
		{
			return new Point3d(v.p1.x + f * (v.p2.x - v.p1.x), v.p1.y + f * (v.p2.y - v.p1.y), v.p1.z + f * (v.p2.z - v.p1.z));
		}

		/// <summary>
		/// The lines of pattern name from acad.pat (found by the kernel's file search); empty for
		/// SOLID or a pattern the file lacks.
		/// </summary>
		private static List<double[]> readPattern(string name)
		{
			List<double[]> lines = new List<double[]>();
			if (string.IsNullOrEmpty(name) || name.Equals("SOLID", StringComparison.OrdinalIgnoreCase))
				return lines;
			string file = "";
			if (!Main.cpl_file_find("acad.pat", ref file) || !File.Exists(file))
				return lines;
			bool inPattern = false;
			foreach (string raw in File.ReadAllLines(file))
			{
				string l = raw.Trim();
				int semi = l.IndexOf(';');
				if (semi >= 0)
					l = l.Substring(0, semi).Trim();
				if (l.Length == 0)
					continue;
				if (l[0] == '*')
				{
					if (inPattern)
						break;
					string head = l.Substring(1).Split(',')[0].Trim();
					inPattern = head.Equals(name, StringComparison.OrdinalIgnoreCase);
					continue;
				}
				if (!inPattern)
					continue;
				string[] parts = l.Split(',');
				double[] vals = new double[parts.Length];
				bool ok = parts.Length >= 5;
				for (int i = 0; i < parts.Length && ok; i++)
					ok = double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out vals[i]);
				if (ok)
					lines.Add(vals);
			}
			return lines;
		}
	}
}
