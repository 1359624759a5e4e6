/*
 * Redistributes a front's distance entries when the width of axis act changes, so that
 * neighbouring distances take up the change according to the lock settings. The distance list
 * comes from cpl_front_dist_to_mode. Its keys are split into groups bounded by locked axes or the
 * last axis. The lock lists then decide which distances around the axis may move. The distance
 * before the axis (act - 1) and the one after it (act) shift by half or all of old minus new, and
 * opposite shifts go to free distances in the same group. The result passes back through
 * cpl_front_dist_from_mode into obj.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
	{
		/// <summary>
		/// Does nothing when obj is null. act counts axes from 0 for the first to last_axis for the
		/// last. old and _new are the axis width before and after the change.
		/// </summary>
		public static void cpl_front_axis_width(DtaFilePointer obj, string typ, int act, double old, double _new)
		{
			if(obj == null) return;
			// delta is positive when the axis narrows. Example: old 60 and new 80 give delta -20,
			// so a term of -0.5 * delta adds 10 and 1.0 * delta subtracts 20.
			double delta = old - _new;
			DataItem mode_list = cpl_front_dist_to_mode(obj, typ, "DIST");
			object[] keys=new object[0];
			if(mode_list != null) mode_list.getKeyList(ref keys);
			// Sorting gives ascending keys, so the grouping below walks the distances from first
			// to last.
			Array.Sort(keys);
			int last_axis = Int32.MaxValue;
			object[] lkeys = new object[]{typ, "INT", "NBR"};
			// If NBR cannot be read, last_axis stays at Int32.MaxValue, and the increment then overflows
			// unless the build checks arithmetic.
			obj.lobjGet(lkeys, ref last_axis);
			// last_axis is the number of axes plus one. The last distance key is last_axis - 1.
			last_axis++;
			int[] axis = new int[0];
			lkeys = new object[]{typ, "LOCK", "AXIS"};
			double[] lock_vals=new double[0];
			// Lock values are stored as doubles, and Convert.ToInt32 rounds each one to the
			// nearest integer.
			if(obj.lobjGet(lkeys, ref lock_vals))
			{
				for (int i=0; i < lock_vals.Length; i++)
				{
					axis = QuavaNorSharp.Basics.CplArray.Append<int>(axis, Convert.ToInt32(lock_vals[i]));
				}
			}
			int[] locked_dist = new int[0];
			// The DLO entries form locked_dist, which drives the main case choice below. The DIST
			// entries form lock_sups.
			lkeys = new object[]{typ, "LOCK", "DLO"};
			lock_vals=new double[0];
			if(obj.lobjGet(lkeys, ref lock_vals))
			{
				for (int i=0; i < lock_vals.Length; i++)
				{
					locked_dist = QuavaNorSharp.Basics.CplArray.Append<int>(locked_dist, Convert.ToInt32(lock_vals[i]));
				}
			}
			int[] lock_sups = new int[0];
			lkeys = new object[]{typ, "LOCK", "DIST"};
			lock_vals=new double[0];
			if(obj.lobjGet(lkeys, ref lock_vals))
			{
				for (int i=0; i < lock_vals.Length; i++)
				{
					lock_sups = QuavaNorSharp.Basics.CplArray.Append<int>(lock_sups, Convert.ToInt32(lock_vals[i]));
				}
			}
			// locks joins both lists and is used to drop distances that must not absorb the
			// change.
			int[] locks = new int[0];
			if(locked_dist != null && locked_dist.Length != 0)
			locks = QuavaNorSharp.Basics.CplArray.Append<int>(locks, locked_dist);
			if(lock_sups != null && lock_sups.Length != 0)
			locks = QuavaNorSharp.Basics.CplArray.Append<int>(locks, lock_sups);
			int[][] group = new int[0][];
			int[] temp = new int[0];
			// Distance key k closes a group when k + 1 is a locked axis or last_axis. Example:
			// keys 0 to 4, last_axis 5 and locked axis 2 give groups {0,1} and {2,3,4}. Keys after
			// the last boundary join no group. Each key is unboxed to int, so the list must use
			// int keys.
			foreach(int key in keys)
			{
				int new_key = key+1;
				if(last_axis == new_key)
				{
					temp = QuavaNorSharp.Basics.CplArray.Append<int>(temp, key);
					group = QuavaNorSharp.Basics.CplArray.Append<int[]>(group, temp);
					temp = new int[0];
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(axis, new_key))
				{
					temp = QuavaNorSharp.Basics.CplArray.Append<int>(temp, key);
					group = QuavaNorSharp.Basics.CplArray.Append<int[]>(group, temp);
					temp = new int[0];
				}
				else temp = QuavaNorSharp.Basics.CplArray.Append<int>(temp, key);
			}
			// Int32.MaxValue marks a side with no distance: pred for the first axis (act 0), succ
			// for the last (act equal to last_axis).
			int pred = Int32.MaxValue;
			if(act != 0) pred = act - 1;
			int succ = Int32.MaxValue;
			if(act != last_axis) succ = act;
			int[] l_pred = new int[0];
			int[] l_succ = new int[0];
			// If pred or succ lies in no group, l_pred or l_succ stays empty.
			foreach(int[] temp_gruppe in group)
			{
				if(pred != Int32.MaxValue && QuavaNorSharp.Basics.CplArray.Contains<int>(temp_gruppe, pred))
				l_pred = temp_gruppe;
				if(succ != Int32.MaxValue && QuavaNorSharp.Basics.CplArray.Contains<int>(temp_gruppe, succ))
				l_succ = temp_gruppe;
			}
			// foreach walks the group as it stood when the loop began, so reassigning l_pred
			// inside skips no entries. l_pred keeps the unlocked distances at or before pred, and
			// l_succ keeps the unlocked ones at or after succ.
			foreach(int t in l_pred)
			{
				if(pred != Int32.MaxValue && t > pred) l_pred = QuavaNorSharp.Basics.CplArray.Remove<int>(l_pred, t);
				if(QuavaNorSharp.Basics.CplArray.Contains<int>(locks, t)) l_pred = QuavaNorSharp.Basics.CplArray.Remove<int>(l_pred, t);
			}
			foreach(int t in l_succ)
			{
				if(succ != Int32.MaxValue && t < succ) l_succ = QuavaNorSharp.Basics.CplArray.Remove<int>(l_succ, t);
				if(QuavaNorSharp.Basics.CplArray.Contains<int>(locks, t)) l_succ = QuavaNorSharp.Basics.CplArray.Remove<int>(l_succ, t);
			}
			// p_succ stays Int32.MinValue when no entry remains. With several entries it ends as
			// the larger of the last two, so l_pred {0,1} gives 1.
			int p_succ = Int32.MinValue;
			if(l_pred.Length == 1) p_succ = l_pred[0];
			else if(l_pred.Length > 1)
			{
				for(int i=0;i<l_pred.Length-1;i++)
				{
					if(l_pred[i].GetType() == typeof(int))
					p_succ = Math.Max(l_pred[i], l_pred[i+1]);
				}
			}
			// s_pred ends as the smallest of the remaining entries. Int32.MaxValue means
			// no unlocked distance is free after the axis.
			int s_pred = Int32.MaxValue;
			if(l_succ.Length == 1) s_pred = l_succ[0];
			if(l_succ.Length > 1)
			{
				for(int i=0;i<l_succ.Length-1;i++)
				{
					if(l_succ[i].GetType() == typeof(int))
					s_pred = Math.Min(s_pred, Math.Min(l_succ[i], l_succ[i+1]));
				}
			}
			// old is overwritten with the sum of all values in the list. A missing list is
			// replaced by an empty DataItem so the updates below have a target.
			old = 0;
			keys=new object[0];
			if(mode_list == null) mode_list = new DataItem();
			mode_list.getKeyList(ref keys);
			for(int i=0; i < keys.Length; i++)
			{
				double list_value = 0;
				if(mode_list.get(keys[i], ref list_value)) old += list_value;
			}
			// Interior axis. If neither pred nor succ is in locked_dist, no branch matches and the
			// list is left as it is.
			if(pred != Int32.MaxValue && succ != Int32.MaxValue)
			{
				if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, pred) &&
					QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, succ) &&
					p_succ != Int32.MinValue &&
					s_pred != Int32.MaxValue)
				{
					// Both neighbours are locked and each side has a free distance. With delta
					// -20, pred and succ each gain 10 and p_succ and s_pred each lose 10, so the
					// total is kept.
					double value = 0;
					if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
					if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
					if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (0.5 * delta));
					if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (0.5 * delta));
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, pred) &&
					QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, succ) &&
					s_pred != Int32.MaxValue)
				{
					// Only the side after the axis has a free distance, so s_pred takes the whole
					// opposite change.
					double value = 0;
					if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
					if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
					if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (1.0 * delta));
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, pred) &&
					QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, succ) &&
					p_succ != Int32.MinValue)
				{
					// Only the side before the axis has a free distance, so p_succ takes the whole
					// opposite change.
					double value = 0;
					if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
					if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
					if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (1.0 * delta));
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, pred))
				{
					// This branch is also reached when both neighbours are in locked_dist but
					// neither side has a free distance, since only pred is tested here.
					if(QuavaNorSharp.Basics.CplArray.Contains<int>(axis, act))
					{
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
						if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (0.5 * delta));
					}
					else if(QuavaNorSharp.Basics.CplArray.Contains<int>(lock_sups, succ))
					{
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
						if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (0.5 * delta));
					}
					else
					{
						// Neither the axis nor succ is locked. pred moves by -0.5 * delta and succ
						// by the opposite amount, so the total is unchanged.
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (0.5 * delta));
					}
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, succ))
				{
					if(QuavaNorSharp.Basics.CplArray.Contains<int>(axis, act))
					{
						double value = 0;
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
						if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (0.5 * delta));
					}
					else if(QuavaNorSharp.Basics.CplArray.Contains<int>(lock_sups, pred))
					{
						double value = 0;
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
						if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (0.5 * delta));
					}
					else
					{
						// This mirrors the pred case: pred takes +0.5 * delta and succ takes -0.5
						// * delta.
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (0.5 * delta));
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
					}
				}
			}
			else if(succ != Int32.MaxValue)
			{
				// First axis. For TRANSOM, only a succ found in locked_dist or lock_sups is
				// changed, and an unlocked succ stays as it is.
				if(typ == "TRANSOM" && act == 0)
				{
					if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, succ))
					{
						double value = 0;
						// With delta -20, succ gains 20 and s_pred loses 20.
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-1 * delta));
						if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (1.0 * delta));
					}
					else if(QuavaNorSharp.Basics.CplArray.Contains<int>(lock_sups, succ))
					{
						double value = 0;
						if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
						if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (0.5 * delta));
					}
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locks, succ))
				{
					// Here succ gets -0.5 * delta while s_pred takes the full delta. With delta
					// -20 that is +10 and -20.
					double value = 0;
					if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (-0.5 * delta));
					value = 0;
					if(mode_list.get(s_pred, ref value)) mode_list.set(s_pred, value + (1.0 * delta));
				}
				else
				{
					// An unlocked succ on a non-TRANSOM first axis moves by 0.5 * delta alone.
					double value = 0;
					if(mode_list.get(succ, ref value)) mode_list.set(succ, value + (0.5 * delta));
				}
			}
			else if(pred != Int32.MaxValue)
			{
				// Last axis. max_num is read from the TRANSOM count whatever typ is, and stays 0
				// if the read fails.
				int max_num = 0;
				lkeys = new object[]{"TRANSOM", "INT", "NBR"};
				obj.lobjGet(lkeys, ref max_num);
				// For TRANSOM this means act equals last_axis, the value computed above, when both
				// reads succeed.
				if(typ == "TRANSOM" && max_num+1 == act)
				{
					if(QuavaNorSharp.Basics.CplArray.Contains<int>(locked_dist, pred))
					{
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-1.0 * delta));
						if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (1.0 * delta));
					}
					else if(QuavaNorSharp.Basics.CplArray.Contains<int>(lock_sups, pred))
					{
						double value = 0;
						if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
						if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (0.5 * delta));
					}
				}
				else if(QuavaNorSharp.Basics.CplArray.Contains<int>(locks, pred))
				{
					double value = 0;
					// With delta -20, pred gains 10 and p_succ loses 20.
					if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (-0.5 * delta));
					value = 0;
					if(mode_list.get(p_succ, ref value)) mode_list.set(p_succ, value + (1.0 * delta));
				}
				else
				{
					// An unlocked pred on a non-TRANSOM last axis moves by 0.5 * delta alone.
					double value = 0;
					if(mode_list.get(pred, ref value)) mode_list.set(pred, value + (0.5 * delta));
				}
			}
			// _new becomes the sum of the list after the changes, the counterpart of the sum taken
			// into old.
			_new = 0;
			keys=new object[0];
			if(mode_list != null) mode_list.getKeyList(ref keys);
			for(int i=0; i < keys.Length; i++)
			{
				double list_value = 0;
				if(mode_list.get(keys[i], ref list_value)) _new += list_value;
			}
			// The converted list replaces the typ, INT, DIST entry only when
			// cpl_front_dist_from_mode returns one.
			mode_list = cpl_front_dist_from_mode(obj, typ, "DIST", mode_list);
			DataKey key_ = new DataKey();
			key_.set(new object[]{typ, "INT", "DIST"});
			if(mode_list != null)
			obj.set(key_, mode_list);
		}
	}
}
