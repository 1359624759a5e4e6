/*
 * Static helpers for the elevation dialog. Each one reads the front object through get, lobjGet
 * and lobjDir and returns a new DataItem, array or number, and none of them writes back to the
 * object. The axis-removal methods rebuild the field, headwall or kneewall cell data keyed by
 * column and row. They use the key list from cpl_front_dist_to_mode to bound the grid and renumber
 * the cells that lie past the removed axes. The image methods map a mouse point to the nearest
 * axis or to the cell whose polygon contains it. The rest build localized label lists, read lock
 * arrays, check spans against the intermediate member counts and flatten a class's cells into an
 * indexed list.
 */
using System;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{

	/// <summary>Elevation views with a custom dialog box
	/// </summary>
	/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Doc/*'/>
	public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
	{

		/// <summary>Remove axis distance item
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_axis_rem_field"]/Doc/*'/>
		public static DataItem cpl_front_axis_rem_field(DtaFilePointer obj, string typ, int act, int nbr) {
			object[]        kl = new object[0];
			// The keys of the DIST entries for typ only serve to work out nbr_class below; dat is
			// then reused for the cell values.
			DataItem dat = cpl_front_dist_to_mode(obj, typ, "DIST");
			if(dat != null)
				dat.getKeyList(ref kl);

			int nbr_class = int.MaxValue;
			// Each pass overwrites nbr_class, so it ends as the larger of the last two keys, for
			// example 3 for keys {0,1,2,3}. With fewer than two keys the loop does not run and
			// nbr_class stays int.MaxValue.
			for(int i = 0; i < kl.Length - 1; ++i) {
				nbr_class = Math.Max((int)kl[i], (int)kl[i + 1]);
			}

			// temp is the whole FIELD subtree, whose cells are looked up below by {column, row}.
			DataKey key = new DataKey();
			key.set(new object[1] {"FIELD"});
			DataItem temp = new DataItem();
			if(obj != null)
				temp = obj.get(key);
			// rdata collects the remapped cells and is the only output. Its keys are {column, row}
			// without the FIELD prefix.
			DataItem rdata = new DataItem();

			if(typ == "MULLION") {

				key = new DataKey();
				key.set(new object[1] {"FIELD"});
				// Column numbers come from the children of FIELD, and row numbers come from the
				// children of each {FIELD, column}.
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"FIELD", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								// Cells whose column is above nbr_class - nbr are left out.
								// Example: nbr_class 4, act 1, nbr 1 keeps columns 0 and 1, drops
								// column 2 (2-1 is not above 1), moves column 3 to 2 and skips
								// column 4.
								if(c <= nbr_class - nbr) {

									// Columns left of the removed axis and the active column keep
									// their key; the nbr columns merged into act are dropped, and
									// those further right are moved left by nbr so the grid stays
									// numbered without gaps.
									if(c < act)
										rdata.set(key, dat);

									else if(c == act)
										rdata.set(key, dat);

									else if(c - nbr >= 0 && c - nbr > act) {
										// The row stays the same; only the column index drops by
										// nbr.
										object[] ro = new object[2] {c - nbr, r};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}
			else if(typ == "TRANSOM") {

				key = new DataKey();
				key.set(new object[1] {"FIELD"});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"FIELD", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								// This is the same keep, drop and shift rule as the mullion
								// branch, applied to the row index, with the column unchanged.
								if(r <= nbr_class - nbr) {

									if(r < act)
										rdata.set(key, dat);

									else if(r == act)
										rdata.set(key, dat);

									else if(r - nbr >= 0 && r - nbr > act) {
										// Example: act 0 and nbr 2 move row 3 to row 1 and drop
										// rows 1 and 2.
										object[] ro = new object[2] {c, r - nbr};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}

			// Any typ other than MULLION or TRANSOM returns an empty item.
			return rdata;
		}

		/// <summary>Remove axis headwall item
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_axis_rem_headwall"]/Doc/*'/>
		public static DataItem cpl_front_axis_rem_headwall(DtaFilePointer obj, string typ, int act, int nbr) {
			object[]        kl = new object[0];
			// Same algorithm as cpl_front_axis_rem_field, reading the HEADWALL subtree instead of
			// FIELD; nbr_class again comes from the last two DIST keys.
			DataItem dat = cpl_front_dist_to_mode(obj, typ, "DIST");
			if(dat != null)
				dat.getKeyList(ref kl);

			int nbr_class = int.MaxValue;
			for(int i = 0; i < kl.Length - 1; ++i) {
				nbr_class = Math.Max((int)kl[i], (int)kl[i + 1]);
			}

			DataKey key = new DataKey();
			key.set(new object[1] {"HEADWALL"});
			DataItem temp = new DataItem();
			if(obj != null)
				temp = obj.get(key);
			DataItem rdata = new DataItem();

			if(typ == "MULLION") {

				key = new DataKey();
				key.set(new object[1] {"HEADWALL"});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"HEADWALL", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								// Example: nbr_class 3, act 0, nbr 1 keeps column 0, drops column
								// 1 and moves column 2 to 1.
								if(c <= nbr_class - nbr) {

									if(c < act)
										rdata.set(key, dat);

									else if(c == act)
										rdata.set(key, dat);

									else if(c - nbr >= 0 && c - nbr > act) {
										object[] ro = new object[2] {c - nbr, r};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}
			else if(typ == "TRANSOM") {

				key = new DataKey();
				key.set(new object[1] {"HEADWALL"});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"HEADWALL", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								if(r <= nbr_class - nbr) {

									if(r < act)
										rdata.set(key, dat);

									else if(r == act)
										rdata.set(key, dat);

									else if(r - nbr >= 0 && r - nbr > act) {
										object[] ro = new object[2] {c, r - nbr};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}

			return rdata;
		}

		/// <summary>Remove axis knewall item
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_axis_rem_knewall"]/Doc/*'/>
		public static DataItem cpl_front_axis_rem_knewall(DtaFilePointer obj, string typ, int act, int nbr) {
			object[]        kl = new object[0];
			// Same algorithm as cpl_front_axis_rem_field, reading the KNEWALL subtree; the result
			// is keyed by {column, row}.
			DataItem dat = cpl_front_dist_to_mode(obj, typ, "DIST");
			if(dat != null)
				dat.getKeyList(ref kl);

			int nbr_class = int.MaxValue;
			for(int i = 0; i < kl.Length - 1; ++i) {
				nbr_class = Math.Max((int)kl[i], (int)kl[i + 1]);
			}

			DataKey key = new DataKey();
			key.set(new object[1] {"KNEWALL"});
			DataItem temp = new DataItem();
			if(obj != null)
				temp = obj.get(key);
			DataItem rdata = new DataItem();

			if(typ == "MULLION") {

				key = new DataKey();
				key.set(new object[1] {"KNEWALL"});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"KNEWALL", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								if(c <= nbr_class - nbr) {

									if(c < act)
										rdata.set(key, dat);

									else if(c == act)
										rdata.set(key, dat);

									else if(c - nbr >= 0 && c - nbr > act) {
										object[] ro = new object[2] {c - nbr, r};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}
			else if(typ == "TRANSOM") {

				key = new DataKey();
				key.set(new object[1] {"KNEWALL"});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0)
					foreach(int c in cl) {   // scan column field

						key = new DataKey();
						key.set(new object[2] {"KNEWALL", c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0)
							foreach(int r in rl) {    // scan row field

								key = new DataKey();
								key.set(new object[2] {c, r});
								if(temp != null)
									dat = temp.get(key);

								if(r <= nbr_class - nbr) {

									if(r < act)
										rdata.set(key, dat);

									else if(r == act)
										rdata.set(key, dat);

									else if(r - nbr >= 0 && r - nbr > act) {
										object[] ro = new object[2] {c, r - nbr};
										rdata.set(ro, dat);
									}
								}
							}
					}
			}

			return rdata;
		}

		/// <summary>Stored receptor types
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_receptor_types"]/Doc/*'/>
		public static DataItem cpl_front_receptor_types() {
			// Four side keys, each mapped to the text Main.msgGet returns for its message id.
			DataItem data = new DataItem();

			data.set("HEAD", Main.msgGet("ATH_FRONT_171", "Oben"));
			data.set("SILL", Main.msgGet("ATH_FRONT_172", "Unten"));
			data.set("LEFT", Main.msgGet("ATH_FRONT_173", "Links"));
			data.set("RIGHT", Main.msgGet("ATH_FRONT_174", "Rechts"));

			return data;
		}

		/// <summary>Get dialog control item by mouse position
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_img_get_axis"]/Doc/*'/>
		public static int cpl_front_img_get_axis(DtaFilePointer obj, string typ, Point3d px) {

			// dist maps each axis key to its distance from the mouse point. It stays empty for any
			// typ other than MULLION or TRANSOM, which leads to the -1 result.
			DataItem dist = new DataItem();
			object[] kl = new object[0];

			if(typ == "MULLION") {

				// For mullions only the x coordinate is compared with the AXIS positions. Example:
				// axes at 0, 1000 and 2500 with px.x 1200 give distances 1200, 200 and 1300.
				DataItem temp = cpl_front_dist_to_mode(obj, "MULLION", "AXIS");
				double tpx = px.x;

				kl = new object[0];
				if(temp != null)
					temp.getKeyList(ref kl);

				foreach(int key in kl) {

					double x_dist = 0.0;
					temp.get(key, ref x_dist);

					double diff = Math.Abs(tpx - x_dist);

					dist.set(new object[1] {key}, diff);
				}
			}
			else if(typ == "TRANSOM") {

				// For transoms only the y coordinate is compared with the AXIS positions.
				DataItem temp = cpl_front_dist_to_mode(obj, "TRANSOM", "AXIS");
				double tpy = px.y;

				kl = new object[0];
				if(temp != null)
					temp.getKeyList(ref kl);

				foreach(int key in kl) {

					double y_dist = 0.0;
					temp.get(key, ref y_dist);

					double diff = Math.Abs(tpy - y_dist);

					dist.set(new object[1] {key}, diff);
				}
			}

			// store array by index
			var items = new System.Collections.Generic.SortedList<int, double>();

			kl = new object[0];
			if(dist != null)
				dist.getKeyList(ref kl);

			// The SortedList orders entries by axis key. A repeated key would make Add throw, so
			// the keys from dist are expected to be distinct.
			if(kl.Length > 0) {
				for(int i = 0; i < kl.Length; ++i) {

					double val = double.MaxValue;
					dist.get(kl[i], ref val);
					items.Add((int)kl[i], val);
				}
			}

			// sort array
			var values = items.Values;
			// The copied distances are sorted so that tval[0] is the smallest one.
			var tval = new double[values.Count];
			values.CopyTo(tval, 0);
			Array.Sort(tval);

			// get by index
			if(tval.Length == 0)
				return -1;
			// IndexOfValue returns the first match in key order, so a tie between two axes yields
			// the lower key. In the example above the result is axis 1.
			int ind = items.IndexOfValue(tval[0]);
			int nbr = items.Keys[ind];

			return nbr;
		}

		/// <summary>Get dialog control item by mouse position
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_img_get_column"]/Doc/*'/>
		public static int cpl_front_img_get_column(DataItem data, Point3d px) {
			// A null data item returns 0, while a point outside every cell returns -1.
			if(data == null)
				return 0;

			int[]     range = null;

			DataKey key = new DataKey();
			key.set("FIELD");
			DataItem temp = data.get(key);
			object[] kl = new object[0];
			if(temp != null)
				temp.getKeyList(ref kl);

			foreach(int col in kl) {

				key = new DataKey();
				key.set(new object[2] {"FIELD", col});
				DataItem temp2 = new DataItem();
				temp2 = data.get(key);
				object[] kl2 = new object[0];
				if(temp2 != null)
					temp2.getKeyList(ref kl2);

				foreach(int row in kl2) {

					VertexArray  vl = new VertexArray();

					// Each cell's outline is read from {FIELD, column, row, VL} and tested against
					// the point.
					data.get(new object[4] {"FIELD", col, row, "VL"}, ref vl);

					// The loop does not stop at a hit, so if outlines overlap, the last matching
					// cell in key order wins.
					if(Main.gVlPtInside(vl, px)) {
						range = new int[2] {col, row};
					}
				}
			}

			int nbr = -1;

			if(range != null && range.Length > 0)
				nbr = range[0];

			return nbr;
		}

		/// <summary>Get dialog control item by mouse position
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_img_get_row"]/Doc/*'/>
		public static int cpl_front_img_get_row(DataItem data, Point3d px) {
			// Same search as cpl_front_img_get_column, but the row of the hit cell is returned.
			if(data == null)
				return 0;

			int[]     range = null;

			DataKey key = new DataKey();
			key.set("FIELD");
			DataItem temp = data.get(key);
			object[] kl = new object[0];
			if(temp != null)
				temp.getKeyList(ref kl);

			foreach(int col in kl) {

				key = new DataKey();
				key.set(new object[2] {"FIELD", col});
				DataItem temp2 = new DataItem();
				temp2 = data.get(key);
				object[] kl2 = new object[0];
				if(temp2 != null)
					temp2.getKeyList(ref kl2);

				foreach(int row in kl2) {

					VertexArray  vl = new VertexArray();

					data.get(new object[4] {"FIELD", col, row, "VL"}, ref vl);

					if(Main.gVlPtInside(vl, px)) {
						range = new int[2] {col, row};
					}
				}
			}

			int nbr = -1;

			if(range != null && range.Length > 0)
				nbr = range[1];

			return nbr;
		}

		/// <summary>Get dialog control item by mouse position
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_img_get_field"]/Doc/*'/>
		public static int[] cpl_front_img_get_field(DataItem data, Point3d px) {
			// Returns null both for a null data item and when no cell contains the point;
			// otherwise it returns {column, row}.
			int[]     range = null;

			if(data == null)
				return range;

			DataKey key = new DataKey();
			key.set("FIELD");
			DataItem temp = data.get(key);
			object[] kl = new object[0];
			if(temp != null)
				temp.getKeyList(ref kl);

			foreach(int col in kl) {

				key = new DataKey();
				key.set(new object[2] {"FIELD", col});
				DataItem temp2 = new DataItem();
				temp2 = data.get(key);
				object[] kl2 = new object[0];
				if(temp2 != null)
					temp2.getKeyList(ref kl2);

				foreach(int row in kl2) {

					VertexArray  vl = new VertexArray();

					data.get(new object[4] {"FIELD", col, row, "VL"}, ref vl);

					if(Main.gVlPtInside(vl, px)) {
						range = new int[2] {col, row};
					}
				}
			}

			return range;
		}

		/// <summary>Stored type mullion items
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="ath_front_field_mullions"]/Doc/*'/>
		public static DataItem ath_front_field_mullions(DtaFilePointer obj) {

			// Entry 0 is always present, even with a null object, and holds the ATH_FRONT_065
			// label.
			int      key = 0;
			DataItem data = new DataItem();
			data.set(key, Main.msgGet("ATH_FRONT_065", "Aussenpfosten"));

			if(obj == null)
				return data;

			int nbr = 0;
			obj.lobjGet(new object[3] {"MULLION", "INT", "NBR"}, ref nbr);

			// Entries 1 to the MULLION/INT/NBR count each get the ATH_FRONT_002 label plus the
			// number. Example: count 2 gives keys 0, 1 and 2.
			for(key = 1; key <= nbr; key++) {     // mullion numbering starts from 1

				string msgtxt = Main.msgGet("ATH_FRONT_002", "Pfosten") + " " + key.ToString();  // "Pfosten"
				data.set(key, msgtxt);

			}

			return data;
		}

		/// <summary>Stored type transom items
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="ath_front_field_transoms"]/Doc/*'/>
		public static DataItem ath_front_field_transoms(DtaFilePointer obj) {

			int      key = 0;
			DataItem data = new DataItem();
			// As with mullions, key 0 holds a fixed label (ATH_FRONT_013), and keys 1 to the
			// TRANSOM/INT/NBR count follow.
			data.set(key, Main.msgGet("ATH_FRONT_013", "Fusspunktriegel"));

			if(obj == null)
				return data;

			int nbr = 0;
			obj.lobjGet(new object[3] {"TRANSOM", "INT", "NBR"}, ref nbr);

			for(key = 1; key <= nbr; key++) {     // transom numbering starts from 1

				string msgtxt = Main.msgGet("ATH_FRONT_003", "Riegel") + " " + key.ToString();   // "Riegel"
				data.set(key, msgtxt);

			}

			return data;
		}

		/// <summary>Stored type dialog items
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_mullion_types"]/Doc/*'/>
		public static DataItem cpl_front_mullion_types(DtaFilePointer obj) {

			DataItem data = new DataItem();

			// A null object gives an empty item, so even the OUT entry is missing.
			if(obj == null)
				return data;

			int nbr = 0;
			obj.lobjGet(new object[3] {"MULLION", "INT", "NBR"}, ref nbr);

			// INT is offered only when at least one intermediate mullion exists, while OUT is
			// always added for a non-null object.
			if(nbr > 0) {
				string msgtxt = Main.msgGet("ATH_FRONT_064", "Zwischenpfosten");
				data.set("INT", msgtxt);
			}

			string msgtext = Main.msgGet("ATH_FRONT_065", "Aussenpfosten");
			data.set("OUT", msgtext);

			return data;
		}

		/// <summary>Stored type dialog items
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_transom_types"]/Doc/*'/>
		public static DataItem cpl_front_transom_types(DtaFilePointer obj) {

			DataItem data = new DataItem();

			if(obj == null)
				return data;

			// Each transom kind is listed only when its own count is positive, so the result may
			// be empty. Unlike the mullion list there is no outer entry.
			int nbr = 0, nbr2 = 0, nbr3 = 0;
			obj.lobjGet(new object[3] {"TRANSOM", "INT", "NBR"}, ref nbr);
			obj.lobjGet(new object[3] {"TRANSOM", "HEAD", "NBR"}, ref nbr2);
			obj.lobjGet(new object[3] {"TRANSOM", "SILL", "NBR"}, ref nbr3);

			if(nbr > 0) {
				string msgtxt = Main.msgGet("ATH_FRONT_003", "Riegel"); //"Riegel"
				data.set("INT", msgtxt);
			}

			if(nbr2 > 0) {
				string msgtxt2 = Main.msgGet("ATH_FRONT_012", "Kopfpunktriegel");    //"Kopfpunktriegel"
				data.set("HEAD", msgtxt2);
			}

			if(nbr3 > 0) {
				string msgtxt3 = Main.msgGet("ATH_FRONT_013", "Fusspunktriegel");    //"Fusspunktriegel"
				data.set("SILL", msgtxt3);
			}

			return data;
		}

		/// <summary>Get actual opening/fixed axis locked state
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_axis_locked"]/Doc/*'/>
		public static int[] cpl_front_axis_locked(DtaFilePointer obj, string typ) {
			// The array starts empty and is returned as it is when obj is null. Otherwise it holds
			// what lobjGet reads from {typ, LOCK, AXIS}.
			int[] locked = new int[0];
			if(obj != null)
				obj.lobjGet(new object[3] {typ, "LOCK", "AXIS"}, ref locked);

			return locked;
		}

		/// <summary>Get actual distance locked state
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_dist_locked"]/Doc/*'/>
		public static int[] cpl_front_dist_locked(DtaFilePointer obj, string typ) {
			// Same as cpl_front_axis_locked, but reads {typ, LOCK, DIST}.
			int[] locked = new int[0];

			if(obj != null)
				obj.lobjGet(new object[3] {typ, "LOCK", "DIST"}, ref locked);

			return locked;
		}

		/// <summary>Get actual mullion type locked state
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_dlo_locked"]/Doc/*'/>
		public static int[] cpl_front_dlo_locked(DtaFilePointer obj, string typ) {
			// Same as cpl_front_axis_locked, but reads {typ, LOCK, DLO}.
			int[] locked = new int[0];

			if(obj != null)
				obj.lobjGet(new object[3] {typ, "LOCK", "DLO"}, ref locked);

			return locked;
		}

		/// <summary>Check item which already exists
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_field_chk"]/Doc/*'/>
		public static string[] cpl_front_field_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			int nbr = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"MULLION", "INT", "NBR"}, ref nbr);

			// The horizontal limit is the intermediate mullion count plus one. Example: 2 mullions
			// give a limit of 3.
			nbr++;

			int nbr2 = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"TRANSOM", "INT", "NBR"}, ref nbr2);

			// A span's end is its start plus its size. Example: left 2 and hor 2 give 4, which
			// exceeds 3, so HOR is reported.
			int hmullion = left + hor, htransom = sill + vert;

			System.Collections.ArrayList chk_mode = new System.Collections.ArrayList();
			if(hmullion > nbr)
				chk_mode.Insert(0, "HOR");

			// For fields the vertical limit is the transom count plus one; the kneewall and
			// headwall checks use the count alone.
			if(htransom > nbr2 + 1)
				chk_mode.Insert(0, "VER");

			// Insert(0) puts VER before HOR when both fail. An empty array means the span fits.
			string[] mode = new string[chk_mode.Count];

			if(chk_mode.Count > 0)
				chk_mode.CopyTo(mode, 0);

			return mode;
		}

		/// <summary>Check item which already exists
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_knewall_chk"]/Doc/*'/>
		public static string[] cpl_front_knewall_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			int nbr = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"MULLION", "INT", "NBR"}, ref nbr);

			// Same horizontal check as cpl_front_field_chk, with the limit at the mullion count
			// plus one.
			nbr++;

			int nbr2 = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"TRANSOM", "INT", "NBR"}, ref nbr2);

			int hmullion = left + hor, htransom = sill + vert;

			System.Collections.ArrayList chk_mode = new System.Collections.ArrayList();
			if(hmullion > nbr)
				chk_mode.Insert(0, "HOR");

			// Here the vertical end must not exceed the plain transom count. Example: 2 transoms
			// with sill 1 and vert 2 give 3, which exceeds 2, so VER is reported.
			if(htransom > nbr2)
				chk_mode.Insert(0, "VER");

			string[] mode = new string[chk_mode.Count];

			if(chk_mode.Count > 0)
				chk_mode.CopyTo(mode, 0);

			return mode;
		}

		/// <summary>Check item which already exists
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_headwall_chk"]/Doc/*'/>
		public static string[] cpl_front_headwall_chk(DtaFilePointer obj, int left, int sill, int hor, int vert) {
			int nbr = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"MULLION", "INT", "NBR"}, ref nbr);

			nbr++;

			int nbr2 = 0;
			if(obj != null)
				obj.lobjGet(new object[3] {"TRANSOM", "INT", "NBR"}, ref nbr2);

			int hmullion = left + hor, htransom = sill + vert;

			System.Collections.ArrayList chk_mode = new System.Collections.ArrayList();
			if(hmullion > nbr)
				chk_mode.Insert(0, "HOR");

			// Same limits as cpl_front_knewall_chk: mullion count plus one horizontally and the
			// transom count vertically.
			if(htransom > nbr2)
				chk_mode.Insert(0, "VER");

			string[] mode = new string[chk_mode.Count];

			if(chk_mode.Count > 0)
				chk_mode.CopyTo(mode, 0);

			return mode;
		}

		/// <summary>Get DtaFilePointer data
		/// </summary>
		/// <include file='..\component_5region.xml' path='File/Class[@name="FrontDlg"]/Function[@name="cpl_front_field_lst"]/Doc/*'/>
		public static DataItem cpl_front_field_lst(DtaFilePointer obj, string _class) {
			// A null object or an empty _class yields an empty item.
			DataItem data = new DataItem();

			if(obj == null)
				return data;

			// iter numbers the output rows 0, 1, 2 and so on, in the order lobjDir returns columns
			// and then rows.
			int iter = 0;

			if(_class.Length > 0) {

				DataKey key = new DataKey();
				key.set(new object[1] {_class});
				object[] cl = Main.lobjDir(obj, key);

				if(cl != null && cl.Length > 0) {
					foreach(int c in cl) {

						// The same key object is reset per column to list that column's rows.
						key.set(new object[2] {_class, c});
						object[] rl = Main.lobjDir(obj, key);

						if(rl != null && rl.Length > 0) {
							foreach(int r in rl) {

								// var holds the cell's VER value and vsr its HOR value; both stay
								// 0 if lobjGet leaves them unchanged.
								int var = 0, vsr = 0;
								object[] ro;

								ro = new object[4] {_class, c, r, "VER"};
								obj.lobjGet(ro, ref var);

								ro = new object[4] {_class, c, r, "HOR"};
								obj.lobjGet(ro, ref vsr);

								// Each output row records its source column as LEFT and its row as
								// SILL, matching the left and sill parameters of the check
								// methods.
								ro = new object[2] {iter, "LEFT"};
								data.set(ro, c);

								ro = new object[2] {iter, "SILL"};
								data.set(ro, r);

								ro = new object[2] {iter, "HOR"};
								data.set(ro, vsr);

								ro = new object[2] {iter, "VER"};
								data.set(ro, var);

								//additional mullion and transom extra
								//--------------------------------------
								ro = new object[4] {_class, c, r, "IS_HEAD"};
								// The five flags are copied from the cell under the same names
								// into the output row.
								int is_head = 0;
								obj.lobjGet(ro, ref is_head);

								ro = new object[2] {iter, "IS_HEAD"};
								data.set(ro, is_head);

								ro = new object[4] {_class, c, r, "IS_SILL"};
								int is_sill = 0;
								obj.lobjGet(ro, ref is_sill);

								ro = new object[2] {iter, "IS_SILL"};
								data.set(ro, is_sill);

								ro = new object[4] {_class, c, r, "IS_EXTEND"};
								int is_extend = 0;
								obj.lobjGet(ro, ref is_extend);

								ro = new object[2] {iter, "IS_EXTEND"};
								data.set(ro, is_extend);

								ro = new object[4] {_class, c, r, "IS_EXTEND_FULL"};
								int is_extend_full = 0;
								obj.lobjGet(ro, ref is_extend_full);

								ro = new object[2] {iter, "IS_EXTEND_FULL"};
								data.set(ro, is_extend_full);

								ro = new object[4] {_class, c, r, "IS_TRANSOM_CONT"};
								int is_transom_connect = 0;
								obj.lobjGet(ro, ref is_transom_connect);

								ro = new object[2] {iter, "IS_TRANSOM_CONT"};
								data.set(ro, is_transom_connect);
								//--------------------------------------

								string txt = c.ToString() + "-" + r.ToString() + " " + vsr.ToString() + "x" + var.ToString();
								// The text is column-row followed by HORxVER. Example: column 2,
								// row 1, HOR 1 and VER 3 give "2-1 1x3".
								ro = new object[2] {iter, "TXT"};
								data.set(ro, txt);

								iter++;
							}
						}
					}
				}
			}

			return data;
		}
	}
}
