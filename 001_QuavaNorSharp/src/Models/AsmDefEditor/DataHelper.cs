/*
 * Extension methods that write and read typed values under a DataKey on two stores, DtaFilePointer
 * and DataItem, with a matching set of overloads for each. Writers hand the value to set, first
 * turning lUnit into an int, CutClass into its Name and Radians into its double Value. Readers
 * pass a default-initialised local to get by ref and return get's success flag. Most of them reset
 * the out value to a default when the key is not found. The CutClass and RotationAngles readers
 * are built on the string and Point3d readers. A country-code list, filled once in the static
 * constructor, drives GenToLabel.
 */
using System;
using System.Collections.Generic;
using NetBase.Model.General;
using NetBase.Model.Hull;
using Cpl_Net;

namespace QuavaNorSharp.Models.AsmDefEditor
{
    public static  class DataHelper
    {
        /// <summary>
        /// Writes null under the key through the same set call that the SetValue overloads use;
        /// there is no separate removal call.
        /// </summary>
        public static void Remove(this DtaFilePointer fp, DataKey key)
        {
            fp.set(key,null);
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

        /// <summary>
        /// The lUnit is stored as its int value, and the lUnit reader gets it back through the get
        /// overload that takes an lUnit by ref.
        /// </summary>
        public static void SetValue(this DtaFilePointer fp, DataKey key, lUnit value)
        {
            fp.set(key, (int)value);
        }

        public static void SetValue(this DtaFilePointer fp, DataKey key, Ename value)
        {
            fp.set(key, value);
        }

        public static void SetValue(this DtaFilePointer fp, DataKey key, DateTime value)
        {
            fp.set(key, value);
        }

        /// <summary>
        /// Only the Name is stored, and a null CutClass writes null, the same value Remove writes.
        /// </summary>
        public static void SetValue(this DtaFilePointer fp, DataKey key, CutClass value)
        {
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

        /// <summary>
        /// Only the bare double from Value is stored; the Radians reader wraps it in a Radians
        /// again.
        /// </summary>
        public static void SetValue(this DtaFilePointer fp, DataKey key, Radians value)
        {
            fp.set(key, value.Value);
        }


        /// <summary>
        /// The local starts at zero and is copied to result only when get reports success, so a
        /// missing key gives 0 and a false return.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out int result)
        {
            int val = 0;
            bool res = fp.get(key, ref val);
            result = res ? val : 0;
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out double result)
        {
            double val = 0.0;
            bool res = fp.get(key, ref val);
            result = res ? val : 0.0;
            return res;
        }


        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out string result)
        {
            string val = null;
            bool res = fp.get(key, ref val);
            result = res ? val : null;
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out lUnit result)
        {
            lUnit val = 0;
            bool res = fp.get(key, ref val);
            result = res ? val : 0;
            return res;
        }

        /// <summary>
        /// Reads the stored Name through the string reader. A found blank string gives
        /// CutClass.None, a found name such as "A" gives new CutClass("A"), and a missing key gives
        /// null with false.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out CutClass result)
        {
            bool res = fp.TryGetValue(key, out string val);
            result = res ? String.IsNullOrWhiteSpace(val) ? CutClass.None : new CutClass(val) : null;
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Ename result)
        {
            Ename val = null;
            bool res = fp.get(key, ref val);
            result = res ? val : null;
            return res;
        }


        /// <summary>
        /// new DateTime() is DateTime.MinValue, and that is what a missing key returns.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out DateTime result)
        {
            DateTime val = new DateTime();
            bool res = fp.get(key, ref val);
            result = res ? val : new DateTime();
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out bool result)
        {
            bool val = false;
            bool res = fp.get(key, ref val);
            result = res ? val : false;
            return res;
        }
        /// <summary>
        /// Unlike the readers above, result is always built from val, so a missing key still gives
        /// a Radians of 0.0 while the method returns false.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Radians result)
        {
            double val = 0.0;
            bool res = fp.get(key, ref val);
            result = new Radians(val);
            return res;
        }

        /// <summary>
        /// The result is whatever get leaves in val, which starts as null; it is not reset on
        /// failure.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Vector3d result)
        {
            Vector3d val = null;
            bool res = fp.get(key, ref val);
            result = val;
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Point3d result)
        {
            Point3d val = null;
            bool res = fp.get(key, ref val);
            result = val;
            return res;
        }

        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out Matrix3d result)
        {
            Matrix3d val = null;
            bool res = fp.get(key, ref val);
            result = val;
            return res;
        }


        /// <summary>
        /// Tries a stored Point3d of three angles first and falls back to an axis-name string only
        /// if that fails. Either way, the x, y and z components become the three Radians of a
        /// RotationAngles.
        /// </summary>
        public static bool TryGetValue(this DtaFilePointer fp, DataKey key, out RotationAngles result)
        {
            bool res = fp.TryGetValue(key, out Point3d val);
            if(!res)
            {
                res = fp.TryGetValue(key, out string val2);
                if(res)
                {
                    // Maps an axis token to an angle triple. For example, "-Y" gives (π/2, 0, 0),
                    // so result becomes RotationAngles(π/2, 0, 0). "Z" and any unknown string give
                    // all zeros while res stays true, so an unrecognised token is still reported
                    // as found.
                    switch(val2)
                    {
                        case "X":
                            val = new Point3d(Math.PI / 2, Math.PI / 2, 0);
                            break;
                        case "-X":
                            val = new Point3d(-Math.PI / 2,-Math.PI / 2, 0);
                            break;
                        case "Y":
                            val = new Point3d(-Math.PI / 2, 0,0);
                            break;
                        case "-Y":
                            val = new Point3d(Math.PI / 2, 0, 0);
                            break;
                        case "Z":
                            val = new Point3d(0, 0, 0);
                            break;
                        case "-Z":
                            val = new Point3d(Math.PI, Math.PI, 0);
                            break;
                        default:
                            val = new Point3d(0, 0, 0);
                            break;
                    }
                }
            }
            // When neither read succeeds, result is default(RotationAngles) and false is returned;
            // val.x, val.y and val.z are read only when res is true.
            result = !res ? default(RotationAngles) : new RotationAngles(new Radians(val.x), new Radians(val.y), new Radians(val.z));
            return res;
        }

        /// <summary>
        /// String keys of the country dictionary, used by GenToLabel as the codes to look up; the
        /// list is empty when the dictionary or its key list is missing.
        /// </summary>
        static List<string> _CountryCodes;
        /// <summary>
        /// Runs once before the first use of DataHelper, so the code list is fixed for the rest of
        /// the process.
        /// </summary>
        static DataHelper()
        {
            _CountryCodes = new List<string>();
            // dta may be null, in which case the null-conditional call leaves keys null and the
            // list stays empty.
            var dta = Dlg.countrys();
            Object[] keys = null;
            dta?.getKeyList(ref keys);
            if (keys != null)
            {
                foreach (var key in keys)
                {
                    // Non-string keys are skipped, so only string codes reach the label lookup.
                    if (key is string)
                        _CountryCodes.Add(key as string);
                }
            }
        }


        /// <summary>
        /// Builds a Label with one entry for each country code whose objLabel text for gen is not
        /// blank. A null gen, or an empty code list, returns an empty Label.
        /// </summary>
        public static Label GenToLabel(DataItem gen)
        {
            Label label = new Label();
            if (gen == null)
                return label;
            foreach (var code in _CountryCodes)
            {
                var val = Main.objLabel(gen, code);
                // Blank texts are left out rather than stored as empty entries.
                if (!String.IsNullOrWhiteSpace(val))
                {
                    label[code] = val;
                }
            }
            return label;
        }

        /// <summary>
        /// The DataItem overloads from here on mirror the DtaFilePointer ones above, each
        /// forwarding to data.set or data.get.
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

        /// <summary>
        /// The lUnit is stored as int here too, matching the DtaFilePointer writer.
        /// </summary>
        public static void SetValue(this DataItem data,DataKey key, lUnit value)
        {
            data.set(key, (int)value);
        }

        public static void SetValue(this DataItem data, DataKey key, Ename value)
        {
            data.set(key, value);
        }

        public static void SetValue(this DataItem data, DataKey key, DateTime value)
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


        /// <summary>
        /// The zeroed local is copied out only on success; a missing key gives 0 and false.
        /// </summary>
        public static bool TryGetValue(this DataItem data, DataKey key, out int result)
        {
            int val = 0;
            bool res = data.get(key, ref val);
            result = res ? val : 0;
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out double result)
        {
            double val = 0.0;
            bool res = data.get(key, ref val);
            result = res ? val : 0.0;
            return res;
        }


        public static bool TryGetValue(this DataItem data, DataKey key, out string result)
        {
            string val = null;
            bool res = data.get(key, ref val);
            result = res ? val : null;
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out lUnit result)
        {
            lUnit val = 0;
            bool res = data.get(key, ref val);
            result = res ? val : 0;
            return res;
        }

        /// <summary>
        /// A found blank string gives CutClass.None, a found name gives a new CutClass, and a
        /// missing key gives null.
        /// </summary>
        public static bool TryGetValue(this DataItem data, DataKey key, out CutClass result)
        {
            bool res = data.TryGetValue(key, out string val);
            result = res ? String.IsNullOrWhiteSpace(val) ? CutClass.None : new CutClass(val) : null;
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out Ename result)
        {
            Ename val = null;
            bool res = data.get(key, ref val);
            result = res ? val : null;
            return res;
        }


        public static bool TryGetValue(this DataItem data, DataKey key, out DateTime result)
        {
            DateTime val = new DateTime();
            bool res = data.get(key, ref val);
            result = res ? val : new DateTime();
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out bool result)
        {
            bool val = false;
            bool res = data.get(key, ref val);
            result = res ? val : false;
            return res;
        }
        /// <summary>
        /// result is always built from val, so a missing key yields Radians(0.0) with a false
        /// return.
        /// </summary>
        public static bool TryGetValue(this DataItem data, DataKey key, out Radians result)
        {
            double val = 0.0;
            bool res = data.get(key, ref val);
            result = new Radians(val);
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out Vector3d result)
        {
            Vector3d val = null;
            bool res = data.get(key, ref val);
            result = val;
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out Point3d result)
        {
            Point3d val = null;
            bool res = data.get(key, ref val);
            result = val;
            return res;
        }

        public static bool TryGetValue(this DataItem data, DataKey key, out Matrix3d result)
        {
            Matrix3d val = null;
            bool res = data.get(key, ref val);
            result = val;
            return res;
        }


        /// <summary>
        /// Uses the same Point3d-then-axis-string lookup as the DtaFilePointer version, so the two
        /// axis tables must be kept identical.
        /// </summary>
        public static bool TryGetValue(this DataItem data, DataKey key, out RotationAngles result)
        {
            bool res = data.TryGetValue(key, out Point3d val);
            if (!res)
            {
                res = data.TryGetValue(key, out string val2);
                if (res)
                {
                    switch (val2)
                    {
                        case "X":
                            val = new Point3d(Math.PI / 2, Math.PI / 2, 0);
                            break;
                        case "-X":
                            val = new Point3d(-Math.PI / 2, -Math.PI / 2, 0);
                            break;
                        case "Y":
                            val = new Point3d(-Math.PI / 2, 0, 0);
                            break;
                        case "-Y":
                            val = new Point3d(Math.PI / 2, 0, 0);
                            break;
                        case "Z":
                            val = new Point3d(0, 0, 0);
                            break;
                        case "-Z":
                            val = new Point3d(Math.PI, Math.PI, 0);
                            break;
                        default:
                            val = new Point3d(0, 0, 0);
                            break;
                    }
                }
            }
            // The default RotationAngles is used only when both the Point3d read and the string
            // read fail.
            result = !res ? default(RotationAngles) : new RotationAngles(new Radians(val.x), new Radians(val.y), new Radians(val.z));
            return res;
        }
    }
}
