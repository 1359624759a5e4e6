/*
 * Adds typed get, set and remove extension methods to DtaFilePointer and DataItem, keyed by
 * DataKey, plus a helper that builds a Label from a DataItem. Both target types get the same
 * overloads with matching bodies, most of which forward straight to the target's own set or get. A
 * few setters convert before storing: lUnit goes in as int, CutClass as its Name, and Radians as
 * its Value. Most readers return get's success flag and put a fixed default in the out value on
 * failure, while the Radians and reference-type geometry readers pass on whatever r holds. The
 * static constructor fills a list of string keys once, and GenToLabel later walks that list.
 */
using System.Collections.Generic;
using Cpl_Net;

namespace NetBase.Model.General
{
	public static class DataHelper
	{
		/// <summary>
		/// Filled only by the static constructor and read only by GenToLabel. It keeps the strings
		/// in the order the key list gave them, and stays empty if Dlg.countrys() returns null or
		/// the list holds no strings.
		/// </summary>
		private static readonly List<string> _CountryCodes;

		static DataHelper()
		{
			_CountryCodes = new List<string>();

			// The null-conditional call and the null check below stop a missing source from
			// throwing here. An exception inside a static constructor would make every later use
			// of DataHelper fail with a TypeInitializationException.
			var cs = Dlg.countrys();
			object[] keys = null;
			cs?.getKeyList(ref keys);
			if (keys != null)
			{
				foreach (var key in keys)
				{
					// Entries that are not strings are skipped, so the list holds strings only.
					if (key is string s)
					{
						_CountryCodes.Add(s);
					}
				}
			}
		}

		public static void Remove(this DtaFilePointer fp, DataKey key)
		{
			// Removal is written as storing null under the key. SetValue with a null CutClass
			// sends the same null to set.
			fp.set(key, null);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, bool value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, int value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, double value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, string value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, lUnit value)
		{
			// lUnit is stored as its int value, while the lUnit reader passes a lUnit, not an int,
			// by ref to get.
			fp.set(key, (int)value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, Ename value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, System.DateTime value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, CutClass value)
		{
			// Only the Name string is written, and a null CutClass becomes null. Any other state
			// of the object is not stored, because the reader rebuilds it from that string alone.
			fp.set(key, value?.Name);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, Point3d value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, Vector3d value)
		{
			fp.set(key, value);
		}
		public static void SetValue(this DtaFilePointer fp, DataKey key, Radians value)
		{
			// The raw double inside Radians is stored, and the Radians reader reads it back as a
			// double.
			fp.set(key, value.Value);
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out int result)
		{
			var r = 0;
			var success = fp.get(key, ref r);
			// On failure the out value is set to 0 rather than to whatever get left in r.
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out double result)
		{
			var r = 0d;
			var success = fp.get(key, ref r);
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out string result)
		{
			string r = null;
			var success = fp.get(key, ref r);
			result = success ? r : null;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out lUnit result)
		{
			var r = (lUnit)0;
			var success = fp.get(key, ref r);
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out CutClass result)
		{
			var success = TryGetValue(fp, key, out string s);
			// There are three outcomes. A failed read gives null, and a successful read of an
			// empty or whitespace string gives CutClass.None. Any other string gives new
			// CutClass(s), so a stored "  " yields None rather than a CutClass named with spaces.
			result = !success ? null : (string.IsNullOrWhiteSpace(s) ? CutClass.None : new CutClass(s));
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Ename result)
		{
			Ename r = null;
			var success = fp.get(key, ref r);
			result = success ? r : null;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out System.DateTime result)
		{
			var r = new System.DateTime();
			var success = fp.get(key, ref r);
			result = success ? r : new System.DateTime();
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out bool result)
		{
			var r = false;
			var success = fp.get(key, ref r);
			result = success ? r : false;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Radians result)
		{
			var r = 0d;
			var success = fp.get(key, ref r);
			// Unlike the readers above, result is built from r whatever the flag is. A failed read
			// therefore still gives a Radians built from r, which starts at 0d.
			result = new Radians(r);
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Vector3d result)
		{
			Vector3d r = null;
			var success = fp.get(key, ref r);
			// result takes r regardless of success, so on failure it is whatever get left in r,
			// starting from null. Callers need to check the flag or test for null before using it.
			result = r;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Point3d result)
		{
			Point3d r = null;
			var success = fp.get(key, ref r);
			result = r;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Matrix3d result)
		{
			Matrix3d r = null;
			var success = fp.get(key, ref r);
			result = r;
			return success;
		}
		public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out RotationAngles result)
		{
			// A Point3d read is tried first. Only if that fails is the same key read again as a
			// string holding an axis code.
			var success = TryGetValue(fp, key, out Point3d r);
			if (!success)
			{
				success = TryGetValue(fp, key, out string s);
				if (success)
				{
					// Axis codes map to fixed angle triples in radians: "Y" gives (-π/2, 0, 0),
					// about (-1.5708, 0, 0), and "-Z" gives (π, π, 0). The switch is
					// case-sensitive, so "x" or any other unmatched string still counts as success
					// and yields all zero angles, the same as "Z".
					switch (s)
					{
						case "X": r = new Point3d(System.Math.PI * 0.5, System.Math.PI * 0.5, 0); break;
						case "-X": r = new Point3d(-System.Math.PI * 0.5, -System.Math.PI * 0.5, 0); break;
						case "Y": r = new Point3d(-System.Math.PI * 0.5, 0, 0); break;
						case "-Y": r = new Point3d(+System.Math.PI * 0.5, 0, 0); break;
						case "Z": r = new Point3d(0, 0, 0); break;
						case "-Z": r = new Point3d(System.Math.PI, System.Math.PI, 0); break;
						default: r = new Point3d(0, 0, 0); break;
					}
				}
			}
			// A failed read returns the parameterless RotationAngles. On success the x, y and z of
			// r each become one Radians, in that order.
			result = !success ? new RotationAngles() : new RotationAngles(new Radians(r.x), new Radians(r.y), new Radians(r.z));
			return success;
		}
		/// <summary>
		/// The DataItem overloads below repeat the DtaFilePointer ones body for body. Any change to
		/// a conversion in one group needs the same change in the other, or the two stores will
		/// encode values differently.
		/// </summary>
		public static void Remove(this DataItem data, DataKey key)
		{
			data.set(key, null);
		}
		public static void SetValue(this DataItem data, DataKey key, bool value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, int value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, double value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, string value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, lUnit value)
		{
			// Stored as int, matching the DtaFilePointer lUnit setter.
			data.set(key, (int)value);
		}
		public static void SetValue(this DataItem data, DataKey key, Ename value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, System.DateTime value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, CutClass value)
		{
			data.set(key, value?.Name);
		}
		public static void SetValue(this DataItem data, DataKey key, Point3d value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, Vector3d value)
		{
			data.set(key, value);
		}
		public static void SetValue(this DataItem data, DataKey key, Radians value)
		{
			data.set(key, value.Value);
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out int result)
		{
			var r = 0;
			var success = data.get(key, ref r);
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out double result)
		{
			var r = 0d;
			var success = data.get(key, ref r);
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out string result)
		{
			string r = null;
			var success = data.get(key, ref r);
			result = success ? r : null;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out lUnit result)
		{
			var r = (lUnit)0;
			var success = data.get(key, ref r);
			result = success ? r : 0;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out CutClass result)
		{
			var success = TryGetValue(data, key, out string s);
			// Same mapping as the DtaFilePointer version: failure gives null, a blank string gives
			// CutClass.None, and anything else gives new CutClass(s).
			result = !success ? null : (string.IsNullOrWhiteSpace(s) ? CutClass.None : new CutClass(s));
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out Ename result)
		{
			Ename r = null;
			var success = data.get(key, ref r);
			result = success ? r : null;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out System.DateTime result)
		{
			var r = new System.DateTime();
			var success = data.get(key, ref r);
			result = success ? r : new System.DateTime();
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out bool result)
		{
			var r = false;
			var success = data.get(key, ref r);
			result = success ? r : false;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out Radians result)
		{
			var r = 0d;
			var success = data.get(key, ref r);
			// As with DtaFilePointer, a failed read still yields a Radians built from r, which
			// starts at 0d.
			result = new Radians(r);
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out Vector3d result)
		{
			Vector3d r = null;
			var success = data.get(key, ref r);
			result = r;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out Point3d result)
		{
			Point3d r = null;
			var success = data.get(key, ref r);
			result = r;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out Matrix3d result)
		{
			Matrix3d r = null;
			var success = data.get(key, ref r);
			result = r;
			return success;
		}
		public static bool TryGetValue(this DataItem data, DataKey key, out RotationAngles result)
		{
			// A Point3d is tried first, then an axis-code string under the same key.
			var success = TryGetValue(data, key, out Point3d r);
			if (!success)
			{
				success = TryGetValue(data, key, out string s);
				if (success)
				{
					// This axis table has to stay identical to the one in the DtaFilePointer
					// reader, or the two readers will turn the same code into different angles.
					switch (s)
					{
						case "X": r = new Point3d(System.Math.PI * 0.5, System.Math.PI * 0.5, 0); break;
						case "-X": r = new Point3d(-System.Math.PI * 0.5, -System.Math.PI * 0.5, 0); break;
						case "Y": r = new Point3d(-System.Math.PI * 0.5, 0, 0); break;
						case "-Y": r = new Point3d(+System.Math.PI * 0.5, 0, 0); break;
						case "Z": r = new Point3d(0, 0, 0); break;
						case "-Z": r = new Point3d(System.Math.PI, System.Math.PI, 0); break;
						default: r = new Point3d(0, 0, 0); break;
					}
				}
			}
			result = !success ? new RotationAngles() : new RotationAngles(new Radians(r.x), new Radians(r.y), new Radians(r.z));
			return success;
		}

		/// <summary>
		/// A null item yields an empty Label. Otherwise the Label gets one entry per collected code
		/// whose objLabel text is not null, empty or whitespace, so it may hold fewer entries than
		/// the list, or none when the list is empty.
		/// </summary>
		public static Label GenToLabel(DataItem gen)
		{
			Label label = new Label();
			if (gen == null) return label;
			foreach (var key in _CountryCodes)
			{
				var s = Main.objLabel(gen, key);
				if (!string.IsNullOrWhiteSpace(s))
				{
					label[key] = s;
				}
			}
			return label;
		}
	}
}
