/*
 * Validates edits to a front built from mullion and transom bars. The checks make sure every clear
 * opening (DLO) stays at least the minimum width returned by cpl_front_get_width. Several checks
 * write the proposed value first, run a *_sub check that reads the data back, and then write the
 * saved item back again. cpl_front_chk_bar, _dist, _width and _axis show the shared invalid-entry
 * message box when a check fails; the *_sub methods only compute the result. The redundancy checks
 * walk the spans of FIELD, KNEWALL and HEADWALL cells so that no mullion or transom ends up
 * crossed by cells on every row or column. Two drawing helpers redraw the front preview and draw a
 * lock symbol.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using NetBase.GdxFolder;
using QuavaNorSharp.VMs.GdxFolder;



namespace QuavaNorSharp.Dialoge
{
	//***********************************************************************
	//  class FrontDlg
	//***********************************************************************
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// Spreads a change in receptor deduction over the bar distances. For each receptor side,
		/// the difference between the requested value and the stored DEDUCTION (zero when NBR is
		/// not set) must be taken up by one unlocked opening that stays at least mwid wide. With
		/// only_chk true nothing is written and negative differences are skipped. Otherwise the
		/// first fitting INT DIST entry is reduced by the difference. Returns false as soon as one
		/// side finds no fitting opening.
		/// </summary>
		public static bool cpl_front_chk_receptor(DtaFilePointer obj, CplMap<string, double> rec_vals, bool only_chk)
		{
			bool retval = true;
			for (int i = 0; i < rec_vals.Count; i++)
			{
				double ded = 0.0;
				bool nbr = false;
				if (obj.lobjGet(new string[3] { "RECEPTOR", rec_vals.Keys[i], "NBR" }, ref nbr) && nbr)
				{
					_ = obj.lobjGet(new string[3] { "RECEPTOR", rec_vals.Keys[i], "DEDUCTION" }, ref ded);
				}
				// Example: requested 15 with stored deduction 10 gives ded 5, so only this extra
				// amount has to be absorbed by an opening.
				ded = rec_vals.Values[i] - ded;
				// A negative ded only widens an opening, so a check-only pass skips it; in write
				// mode it still goes through the loop and grows a distance.
				if (ded == 0.0 || (ded < 0.0 && only_chk))
				{
					continue;
				}

				// HEAD and SILL shift transom distances, and any other key shifts mullion
				// distances. HEAD and RIGHT walk down from index nbr_bars; the others walk up from
				// 0.
				string elem_type = ((rec_vals.Keys[i] == "HEAD" || rec_vals.Keys[i] == "SILL") ? "TRANSOM" : "MULLION");
				bool step_reverse = (elem_type == "TRANSOM" && rec_vals.Keys[i] == "HEAD") || (elem_type == "MULLION" && rec_vals.Keys[i] == "RIGHT");
				int nbr_bars = 0;
				_ = obj.lobjGet(new string[3] { elem_type, "INT", "NBR" }, ref nbr_bars);
				int[] distlocks = new int[0];
				int[] dlolocks = new int[0];
				_ = obj.lobjGet(new string[3] { elem_type, "LOCK", "DIST" }, ref distlocks);
				_ = obj.lobjGet(new string[3] { elem_type, "LOCK", "DLO" }, ref dlolocks);
				// Without axis locks the walk covers indices 0 to nbr_bars. With locks, upward
				// walks end before the lowest locked axis, and downward walks stop after the
				// highest one.
				int maxtr = 0;
				int mintr = nbr_bars + 1;
				int[] trlocks = new int[0];
				if (obj.lobjGet(new string[3] { elem_type, "LOCK", "AXIS" }, ref trlocks) && trlocks.Length != 0)
				{
					Array.Sort(trlocks);
					maxtr = trlocks[trlocks.Length - 1];
					mintr = trlocks[0];
				}

				double[] widths = new double[0];
				double mwid = 0.0;
				double gap = 0.0;
				cpl_front_get_width(obj, elem_type, ref widths, ref mwid, ref gap);
				bool absorbed = false;
				DataItem dlos = cpl_front_dist_to_mode(obj, elem_type, "DLO");
				int j = (step_reverse ? nbr_bars : 0);

				// Example: ded 10, mwid 50, openings 55 and 80 at j 0 and 1. Since 55 - 10 = 45 is
				// below mwid, j moves on, and opening 1 takes the deduction (80 - 10 = 70).
				while (((!step_reverse) ? (j < mintr) : (j >= maxtr)))
				{
					// Openings whose distance or DLO is locked are never altered.
					if (Array.IndexOf(distlocks, j) == -1 && Array.IndexOf(dlolocks, j) == -1)
					{
						double opening = 0.0;
						dlos.get(j, ref opening);
						if (!(opening - ded < mwid))
						{
							if (!only_chk)
							{
								double act_dist = 0.0;
								if (obj.get(new object[4] { elem_type, "INT", "DIST", j }, ref act_dist))
								{
									obj.set(new object[4] { elem_type, "INT", "DIST", j }, act_dist - ded);
								}
							}
							absorbed = true;
							break;
						}
					}
					if (step_reverse)
					{
						j--;
					}
					else
					{
						j++;
					}
				}
				// No opening on this side could take the change, so the whole check fails and the
				// remaining sides are not looked at; in write mode, sides handled earlier keep
				// their changed distances.
				if (!absorbed)
				{
					retval = false;
					break;
				}
			}
			// Only the check-only pass reports the failure to the user.
			if (only_chk && !retval)
			{
				_ = MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retval;
		}

		/// <summary>
		/// Writes val at key on trial, checks bar width against gap with cpl_front_chk_bar_sub,
		/// then writes back the item read before the write. Shows the invalid-entry message on
		/// failure.
		/// </summary>
		public static bool cpl_front_chk_bar(DtaFilePointer obj, object[] key, object val)
		{
			if (obj == null)
			{
				return false;
			}
			// The item read here is what gets written back after the check. When EQUAL applies it
			// is replaced by the whole bar type item, since every bar type entry is then changed.
			DataKey gen_key = new DataKey();
			gen_key.set(key);
			DataItem gen_orig = obj.get(gen_key);
			bool b = false;
			// With the EQUAL flag set, a WIDTH or GAP edit is copied into every mullion or transom
			// type in the type list so all of them stay alike.
			if (key.Length == 3 && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM") && (key[2].ToString() == "WIDTH" || key[2].ToString() == "GAP") && obj.lobjGet(new object[2] { key[0].ToString(), "EQUAL" }, ref b) && b)
			{
				gen_key.set(new object[1] { key[0].ToString() });
				gen_orig = obj.get(gen_key);
				object[] keys = new object[0];
				((key[0].ToString() == "MULLION") ? cpl_front_mullion_types(obj) : cpl_front_transom_types(obj)).getKeyList(ref keys);
				foreach (object bar_type in keys)
				{
					_ = obj.lobjSet(new object[3] { key[0].ToString(), bar_type, key[2].ToString() }, val);
				}
			}
			else if (!obj.lobjSet(key, val))
			{
				// A failed plain write returns at once, with no check, no restore and no message.
				return false;
			}
			// The restore must come after this call, because the sub check reads the values just
			// written.
			bool retval = cpl_front_chk_bar_sub(obj, key);
			obj.set(gen_key, gen_orig);
			if (!retval)
			{
				_ = MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retval;
		}

		/// <summary>
		/// Reads the WIDTH and GAP that belong to key: [type, DIFFER, index, ...] for a single bar,
		/// [type, name, ...] for a named entry, or the INT values when key[1] is EQUAL. Width must
		/// exceed gap. When width is at most twice the gap, it is accepted only for a DIFFER index
		/// outside 1..nbr_bars, or for a named entry other than INT while EQUAL is off.
		/// </summary>
		public static bool cpl_front_chk_bar_sub(DtaFilePointer obj, object[] key)
		{
			if (obj == null || key.Length <= 1 || (!(key[0].ToString() == "MULLION") && !(key[0].ToString() == "TRANSOM")))
			{
				return false;
			}
			string type = key[0].ToString();
			double width = 0.0;
			double gap = 0.0;
			if (key[1].ToString() == "DIFFER" && key.Length == 4)
			{
				_ = obj.lobjGet(new object[4] { type, "DIFFER", key[2], "WIDTH" }, ref width);
				_ = obj.lobjGet(new object[4] { type, "DIFFER", key[2], "GAP" }, ref gap);
			}
			else if (key.Length == 3)
			{
				_ = obj.lobjGet(new object[3] { type, key[1], "WIDTH" }, ref width);
				_ = obj.lobjGet(new object[3] { type, key[1], "GAP" }, ref gap);
			}
			else
			{
				if (key[1].ToString() != "EQUAL")
				{
					return false;
				}
				_ = obj.lobjGet(new object[3] { type, "INT", "WIDTH" }, ref width);
				_ = obj.lobjGet(new object[3] { type, "INT", "GAP" }, ref gap);
			}
			// Example: width 40 with gap 15 passes both tests (40 > 30); width 25 with gap 15
			// passes this one but falls into the stricter rules below.
			if (width <= gap)
			{
				return false;
			}
			if (width <= 2.0 * gap)
			{
				if (key[1].ToString() == "DIFFER")
				{
					// A DIFFER index that is not a boxed int cannot be compared with the bar count
					// and is rejected.
					if (key[2].GetType() != typeof(int))
					{
						return false;
					}
					int nbr_bars = 0;
					_ = obj.lobjGet(new object[3] { type, "INT", "NBR" }, ref nbr_bars);
					if ((int)key[2] > 0 && (int)key[2] < nbr_bars + 1)
					{
						return false;
					}
				}
				else
				{
					bool equal = false;
					_ = obj.lobjGet(new object[2] { type, "EQUAL" }, ref equal);
					if (equal || key[1].ToString() == "INT")
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Runs cpl_front_chk_dist_sub and shows the invalid-entry message when it fails.
		/// </summary>
		public static bool cpl_front_chk_dist(DtaFilePointer obj, string type, string mode, int act, double old, double val)
		{
			bool retval = cpl_front_chk_dist_sub(obj, type, mode, act, old, val);
			if (!retval)
			{
				_ = MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retval;
		}

		/// <summary>
		/// Checks whether changing a value of bar act from old to val keeps every affected opening
		/// at least mwid wide. DLO and DIST edits push the difference into the nearest modifiable
		/// openings before and after act. Any other mode shrinks the nearest unlocked opening below
		/// act when the value drops, or at or above act when it rises.
		/// </summary>
		public static bool cpl_front_chk_dist_sub(DtaFilePointer obj, string type, string mode, int act, double old, double val)
		{
			if (old == val)
			{
				return true;
			}
			// distances is filled in the key-list order of the DLO item and then indexed by bar
			// position below.
			DataItem dlos = cpl_front_dist_to_mode(obj, type, "DLO");
			object[] keys = new object[0];
			dlos.getKeyList(ref keys);
			double[] distances = new double[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				_ = dlos.get(keys[i], ref distances[i]);
			}
			double[] widths = new double[0];
			double mwid = 0.0;
			double gap = 0.0;
			if (!cpl_front_get_width(obj, type, ref widths, ref mwid, ref gap))
			{
				return false;
			}
			double dval = val - old;
			if (mode == "DLO" || mode == "DIST")
			{
				if (mode == "DIST")
				{
					// A DIST value runs axis to axis, so half of each neighbouring bar width is
					// removed to get the clear opening. Example: 1000 with widths 50 and 60 gives
					// 945. Widths for act and act + 1 must exist.
					if (widths.Length <= act + 1)
					{
						return false;
					}
					val -= 0.5 * widths[act];
					val -= 0.5 * widths[act + 1];
				}
				// The edited opening itself must not fall below the minimum.
				if (val < mwid)
				{
					return false;
				}
				// The highest PREV index and the lowest NEXT index are the closest openings that
				// may change to compensate.
				DataItem area = cpl_front_axis_modifiable(obj, type, act);
				int last_mod = -1;
				int next_mod = -1;
				int[] prev_ind = new int[0];
				int[] next_ind = new int[0];
				if (area.get("PREV", ref prev_ind) && prev_ind.Length != 0)
				{
					Array.Sort(prev_ind);
					last_mod = prev_ind[prev_ind.Length - 1];
				}
				if (area.get("NEXT", ref next_ind) && next_ind.Length != 0)
				{
					Array.Sort(next_ind);
					next_mod = next_ind[0];
				}
				// With both sides available, each takes half of dval. Example: dval 20, neighbour
				// 60 and mwid 50 give 50, which passes, while a single side would drop to 40 and
				// fail. With no side available the edit is rejected.
				if (last_mod >= 0 && next_mod >= 0)
				{
					if (distances[last_mod] - 0.5 * dval < mwid)
					{
						return false;
					}
					if (distances[next_mod] - 0.5 * dval < mwid)
					{
						return false;
					}
				}
				else if (last_mod >= 0)
				{
					if (distances[last_mod] - dval < mwid)
					{
						return false;
					}
				}
				else if (next_mod >= 0)
				{
					if (distances[next_mod] - dval < mwid)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				// Axis moves skip openings locked by distance or by DLO.
				int[] distlocks = cpl_front_dist_locked(obj, type);
				int[] dlolocks = cpl_front_dlo_locked(obj, type);
				if (val < old)
				{
					int j;
					// Example: act 3 with opening 2 locked checks opening 1. Here dval is
					// negative, so distances[j] + dval is the shrunken opening.
					for (j = act - 1; CplArray.Contains(distlocks, j) || CplArray.Contains(dlolocks, j); j--)
					{
					}
					if (j < 0)
					{
						return false;
					}
					if (distances[j] + dval < mwid)
					{
						return false;
					}
				}
				else
				{
					int k;
					// A rising value shrinks the first unlocked opening from act upward by dval.
					for (k = act; CplArray.Contains(distlocks, k) || CplArray.Contains(dlolocks, k); k++)
					{
					}
					if (k >= distances.Length)
					{
						return false;
					}
					if (distances[k] - dval < mwid)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Only a growing width can make an opening too small, so a shrink passes at once. The new
		/// width is written as a DIFFER entry, cpl_front_axis_width adjusts the layout, every
		/// opening is checked, and the saved type item is written back.
		/// </summary>
		public static bool cpl_front_chk_width(DtaFilePointer obj, string type, int act, double old, double val)
		{
			if (old >= val)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			DataKey type_key = new DataKey();
			type_key.set(type);
			DataItem parm_orig = obj.get(type_key);
			_ = obj.lobjSet(new object[4] { type, "DIFFER", act, "WIDTH" }, val);
			cpl_front_axis_width(obj, type, act, old, val);
			bool retval = cpl_front_chk_width_sub(obj, type);
			// This must run even when the check fails, or the trial width would stay in the data.
			obj.set(type_key, parm_orig);
			if (!retval)
			{
				_ = MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retval;
		}

		/// <summary>
		/// Passes only when each DLO opening is at least mwid; with no openings it returns true.
		/// Fails if the widths cannot be read.
		/// </summary>
		public static bool cpl_front_chk_width_sub(DtaFilePointer obj, string type)
		{
			double[] widths = new double[0];
			double mwid = 0.0;
			double gap = 0.0;
			if (!cpl_front_get_width(obj, type, ref widths, ref mwid, ref gap))
			{
				return false;
			}
			DataItem dlos = cpl_front_dist_to_mode(obj, type, "DLO");
			object[] key = new object[0];
			dlos.getKeyList(ref key);
			double[] distances = new double[key.Length];
			for (int i = 0; i < key.Length; i++)
			{
				_ = dlos.get(key[i], ref distances[i]);
			}
			for (int j = 0; j < distances.Length; j++)
			{
				if (distances[j] < mwid)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Requires opening act to hold two minimum openings plus one INT bar width. Example: mwid
		/// 50 and INT width 60 need a DLO of at least 160. Returns false without a message if obj
		/// is null or the opening cannot be read.
		/// </summary>
		public static bool cpl_front_chk_axis(DtaFilePointer obj, string type, int act)
		{
			bool retval = true;
			if (obj == null)
			{
				return false;
			}
			double dlo = 0.0;
			if (!cpl_front_dist_to_mode(obj, type, "DLO").get(act, ref dlo))
			{
				return false;
			}
			double[] widths = new double[0];
			double mwid = 0.0;
			double gap = 0.0;
			_ = cpl_front_get_width(obj, type, ref widths, ref mwid, ref gap);
			double iwid = 0.0;
			_ = obj.lobjGet(new object[3] { type, "INT", "WIDTH" }, ref iwid);
			if (dlo < 2.0 * mwid + iwid)
			{
				retval = false;
			}
			if (!retval)
			{
				_ = MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retval;
		}

		/// <summary>
		/// Checks that placing, moving or resizing a FIELD, HEADWALL or KNEWALL cell at (x, y)
		/// leaves no mullion or transom crossed by cells on every row or column. With no new values
		/// only wall-cell edges are checked; x_new and y_new describe a move, and hor_new and
		/// ver_new a resize. Each bar index goes to front_chk_bar_redundant with the rows or
		/// columns the cell will cover, which it ignores.
		/// </summary>
		public static bool cpl_front_chk_bar_redundant(DtaFilePointer obj, string elem_type, int x, int y, int? x_new, int? y_new, int? hor_new, int? ver_new)
		{
			if (obj == null)
			{
				return false;
			}
			if (!CplArray.Contains(new string[3] { "FIELD", "HEADWALL", "KNEWALL" }, elem_type))
			{
				return false;
			}
			// Both counts stay 1 when they cannot be read.
			int nbr_transoms = 1;
			int nbr_mullions = 1;
			_ = obj.lobjGet(new object[3] { "TRANSOM", "INT", "NBR" }, ref nbr_transoms);
			_ = obj.lobjGet(new object[3] { "MULLION", "INT", "NBR" }, ref nbr_mullions);
			if (!x_new.HasValue && !y_new.HasValue && !hor_new.HasValue && !ver_new.HasValue)
			{
				if (elem_type == "FIELD")
				{
					return true;
				}
				ArrayList plus = new ArrayList();
				plus.Add(y);
				int i = x + 1;
				// i = x + 1 and max_mx = x make an empty range. A one-row neighbour on the left
				// adds mullion x, and one on the right adds mullion x + 1, so only those bars are
				// checked.
				int max_mx = x;
				if (elem_type != "FIELD")
				{
					if (x > 0)
					{
						int[] prev_act = cpl_front_cell_base(obj, elem_type, x - 1, y);
						if (prev_act.Length == 2)
						{
							int ver2 = 1;
							if (obj.lobjGet(new object[4] { elem_type, prev_act[0], prev_act[1], "VER" }, ref ver2) && ver2 == 1)
							{
								i--;
							}
						}
					}
					if (x < nbr_mullions)
					{
						int[] next_act = cpl_front_cell_base(obj, elem_type, x + 1, y);
						if (next_act.Length == 2)
						{
							int ver2 = 1;
							if (obj.lobjGet(new object[4] { elem_type, next_act[0], next_act[1], "VER" }, ref ver2) && ver2 == 1)
							{
								max_mx++;
							}
						}
					}
				}
				for (int j = i; j <= max_mx; j++)
				{
					if (!front_chk_bar_redundant(obj, "MULLION", j, plus))
					{
						return false;
					}
				}
			}
			else
			{
				if (obj.get(new DataKey(new object[3] { elem_type, x, y })) == null)
				{
					return false;
				}
				int hor_act = 1;
				int ver_act = 1;
				_ = obj.lobjGet(new object[4] { elem_type, x, y, "HOR" }, ref hor_act);
				_ = obj.lobjGet(new object[4] { elem_type, x, y, "VER" }, ref ver_act);
				// An outer span reaches past the last bar. Example: x 3, hor_act 2 and 3 mullions
				// give 3 + 2 - 1 = 4 > 3.
				bool hor_outer = x + hor_act - 1 > nbr_mullions;
				bool ver_outer = y + ver_act - 1 > nbr_transoms;
				// HEADWALL rows are counted from the other end. With 3 transoms and a height of 2,
				// the cell starts at row max(3 - 1, 0) = 2, and y_new follows it.
				if (elem_type == "HEADWALL")
				{
					y = Math.Max(nbr_transoms - (((!ver_new.HasValue) ? ver_act : ver_new.Value) - 1), 0);
					if (y_new.HasValue)
					{
						y_new = y;
					}
				}
				if (x_new.HasValue && y_new.HasValue)
				{
					if (hor_act == 1 && ver_act == 1 && elem_type == "FIELD")
					{
						return true;
					}
					// Horizontal part of a move: each mullion inside the new column span must
					// still border some cell outside the new rows. Interior mullions of the old
					// position (minus) are skipped when the cell lies inside the grid.
					if (hor_act > 1 || elem_type != "FIELD")
					{
						if (x_new.Value != x || hor_outer)
						{
							ArrayList plus = new ArrayList();
							for (int i2 = y_new.Value; i2 < y_new.Value + ver_act; i2++)
							{
								plus.Add(i2);
							}
							int i = x_new.Value + 1;
							int max_mx = x_new.Value + hor_act - 1;
							ArrayList minus = new ArrayList();
							if (!hor_outer)
							{
								for (int j2 = x + 1; j2 < x + hor_act; j2++)
								{
									minus.Add(j2);
								}
							}
							if (elem_type != "FIELD")
							{
								if (x_new.Value > 0)
								{
									int[] prev_act2 = cpl_front_cell_base(obj, elem_type, x_new.Value - 1, y_new.Value);
									// A neighbour that is the moved cell itself is ignored; for
									// HEADWALL its stored row is compared as nbr_transoms - y.
									if (prev_act2.Length == 2 && (prev_act2[0] != x || prev_act2[1] != ((!(elem_type == "HEADWALL")) ? y : (nbr_transoms - y))))
									{
										int tmp = 1;
										if (obj.lobjGet(new object[4] { elem_type, prev_act2[0], prev_act2[1], "VER" }, ref tmp) && ver_act == tmp)
										{
											i--;
										}
									}
								}
								if (x_new.Value + hor_act - 1 < nbr_mullions)
								{
									int[] next_act2 = cpl_front_cell_base(obj, elem_type, x_new.Value + hor_act, y_new.Value);
									if (next_act2.Length == 2 && (next_act2[0] != x || next_act2[1] != ((!(elem_type == "HEADWALL")) ? y : (nbr_transoms - y))))
									{
										int tmp = 1;
										if (obj.lobjGet(new object[4] { elem_type, next_act2[0], next_act2[1], "VER" }, ref tmp) && ver_act == tmp)
										{
											max_mx++;
										}
									}
								}
							}
							for (int k = i; k <= max_mx; k++)
							{
								if (!minus.Contains(k) && !front_chk_bar_redundant(obj, "MULLION", k, plus))
								{
									return false;
								}
							}
						}
					}
					// Vertical part of a move: transoms inside the new row span are checked with
					// the new columns left out, skipping the old interior transoms collected in
					// plus.
					if (ver_act > 1 && (y_new.Value != y || ver_outer))
					{
						ArrayList minus = new ArrayList();
						for (int l = x_new.Value; l < x_new.Value + hor_act; l++)
						{
							minus.Add(l);
						}
						ArrayList plus = new ArrayList();
						if (!ver_outer)
						{
							for (int m = y + 1; m < y + ver_act; m++)
							{
								plus.Add(m);
							}
						}
						for (int n = y_new.Value + 1; n < y_new.Value + ver_act; n++)
						{
							if (!plus.Contains(n) && !front_chk_bar_redundant(obj, "TRANSOM", n, minus))
							{
								return false;
							}
						}
					}
				}
				else
				{
					// A resize passes unless both new sizes are given and at least one of them
					// grows.
					if (!hor_new.HasValue || !ver_new.HasValue)
					{
						return true;
					}
					if (hor_new.Value <= hor_act && ver_new.Value <= ver_act)
					{
						return true;
					}
					ArrayList minus = new ArrayList();
					// Example: x 2, y 1, hor_new 3 and ver_new 2 check mullions 3 and 4 against
					// rows other than 1 and 2, then transom 2 against columns other than 2 to 4.
					for (int i3 = y; i3 < y + ver_new.Value; i3++)
					{
						minus.Add(i3);
					}
					int i = x + 1;
					int max_mx = x + hor_new.Value - 1;
					if (elem_type != "FIELD")
					{
						if (x > 0)
						{
							int[] prev_act3 = cpl_front_cell_base(obj, elem_type, x - 1, y);
							if (prev_act3.Length == 2)
							{
								int ver2 = 1;
								if (obj.lobjGet(new object[4] { elem_type, prev_act3[0], prev_act3[1], "VER" }, ref ver2) && ver_new.Value == ver2)
								{
									i--;
								}
							}
						}
						if (x + hor_new.Value - 1 < nbr_mullions)
						{
							int[] next_act3 = cpl_front_cell_base(obj, elem_type, x + hor_new.Value, y);
							if (next_act3.Length == 2)
							{
								int ver2 = 1;
								if (obj.lobjGet(new object[4] { elem_type, next_act3[0], next_act3[1], "VER" }, ref ver2) && ver_new.Value == ver2)
								{
									max_mx++;
								}
							}
						}
					}
					for (int o = i; o <= max_mx; o++)
					{
						if (!front_chk_bar_redundant(obj, "MULLION", o, minus))
						{
							return false;
						}
					}
					ArrayList plus = new ArrayList();
					for (int p = x; p < x + hor_new.Value; p++)
					{
						plus.Add(p);
					}
					for (int q = y + 1; q < y + ver_new.Value; q++)
					{
						if (!front_chk_bar_redundant(obj, "TRANSOM", q, plus))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true when bar act still separates cells. It scans each crossing row (MULLION) or
		/// column (TRANSOM) not listed in plus and looks at the cell at index act - 1 beside the
		/// bar, trying FIELD, then KNEWALL, then HEADWALL. A spot with none of these, or an index
		/// outside 1..nbr_bars, also returns true.
		/// </summary>
		public static bool front_chk_bar_redundant(DtaFilePointer obj, string type, int act, ArrayList plus)
		{
			if (obj == null || (!(type == "MULLION") && !(type == "TRANSOM")))
			{
				return false;
			}
			bool horizontal = type == "MULLION";
			int nbr_bars = 0;
			int nbr_trbars = 0;
			_ = obj.lobjGet(new object[3] { type, "INT", "NBR" }, ref nbr_bars);
			_ = obj.lobjGet(new object[3] { horizontal ? "TRANSOM" : "MULLION", "INT", "NBR" }, ref nbr_trbars);
			if (act <= 0 || act > nbr_bars)
			{
				return true;
			}
			for (int i = 0; i <= nbr_trbars; i++)
			{
				if (plus.Contains(i))
				{
					continue;
				}

				int ind_mx = (horizontal ? (act - 1) : i);
				int ind_tr = (horizontal ? i : (act - 1));
				string elem_type;
				int[] elem_act = cpl_front_cell_base(obj, elem_type = "FIELD", ind_mx, ind_tr);
				if (elem_act.Length != 2)
				{
					elem_act = cpl_front_cell_base(obj, elem_type = "KNEWALL", ind_mx, ind_tr);
				}
				if (elem_act.Length != 2)
				{
					elem_act = cpl_front_cell_base(obj, elem_type = "HEADWALL", ind_mx, ind_tr);
				}
				if (elem_act.Length != 2)
				{
					return true;
				}
				int size = 1;
				_ = obj.lobjGet(new object[4] { elem_type, elem_act[0], elem_act[1], (!horizontal) ? "VER" : "HOR" }, ref size);

				// For mullions, a FIELD ending at the bar is enough. A wall cell ending there
				// counts only if the cell after it differs in height.
				if (horizontal)
				{
					if (size == 1 && elem_type == "FIELD")
					{
						return true;
					}
					if (elem_act[0] + size <= act)
					{
						if (elem_type == "FIELD")
						{
							return true;
						}
						int[] next_act = cpl_front_cell_base(obj, elem_type, elem_act[0] + size, (!(elem_type == "HEADWALL")) ? elem_act[1] : (nbr_trbars - elem_act[1] - 1));
						if (next_act.Length != 2)
						{
							return true;
						}

						int ver_elem = 1;
						int ver_next = 1;
						_ = obj.lobjGet(new object[4] { elem_type, elem_act[0], elem_act[1], "VER" }, ref ver_elem);
						_ = obj.lobjGet(new object[4] { elem_type, next_act[0], next_act[1], "VER" }, ref ver_next);
						if (ver_elem != ver_next)
						{
							return true;
						}
					}
				}
				else
				{
					// For transoms, a cell of height 1 counts at once; a taller non-HEADWALL cell
					// counts only if it ends at or before act.
					if (size == 1)
					{
						return true;
					}
					if (elem_type != "HEADWALL" && elem_act[1] + size <= act)
					{
						return true;
					}
				}
				// Jumps over the rows or columns the found cell spans, so each cell is tested
				// once. Example: span 3 at i 1 continues with i 4.
				int span = 1;
				_ = obj.lobjGet(new object[4] { elem_type, elem_act[0], elem_act[1], horizontal ? "VER" : "HOR" }, ref span);
				if (span > 1)
				{
					i += span - 1;
				}
			}
			// Every remaining row or column has a cell crossing the bar.
			return false;
		}

		/// <summary>
		/// Clears the gdx of displayImage1 before drawing, so the previous front is not drawn over,
		/// then Invalidate requests a repaint.
		/// </summary>
		public void cpl_dcl_image_front1(DtaFilePointer obj, DataItem parm)
		{
			if (obj == null)
			{
				return;
			}
			displayImage1.gdx().clear();
			cpl_dcl_image_front(displayImage1.gdx(), obj, parm, m_infill_gen);
			displayImage1.Invalidate();
		}

		/// <summary>
		/// Draws a lock symbol. A frame outline goes through imageVl, and a second outline,
		/// transformed by setToSRM with (1, -1, 1), goes through imageReg as a region. Both use the
		/// parm matrix MTX and a flag made from the colour mode CMODE; when parm is null nothing is
		/// drawn.
		/// </summary>
		public static void cpl_gdx_image_lock(Gdx gdx, DataItem parm)
		{
			if (parm == null)
			{
				return;
			}
			VertexArray r = Main.gOutline(13, new Vector3d(-0.5, 0.0), new double[3] { 1.0, 0.6, 0.1 });
			VertexArray lock1 = Main.gOutline(1, new Vector3d(-0.5, 0.0), new double[2] { 1.0, 0.6 });
			Matrix3d mtx3 = new Matrix3d();
			mtx3.setToSRM(new Point3d(1.0, -1.0, 1.0));
			lock1.transformBy(mtx3);
			int cmode = 0;
			Matrix3d mtx = new Matrix3d();
			parm.get("CMODE", ref cmode);
			parm.get("MTX", ref mtx);
			uint flag = AthGdxBasics.flag_make((Cpl_Net.Gdx.color)cmode);
			Color col = new Color();
			gdx.imageVl(null, flag, r, col, mtx);
			gdx.imageReg(null, 1 | flag, new Vertex2Array(lock1), col, mtx);
		}
	}
}
