/*
 * Works out which inner profile sections of a front object's MULLION or TRANSOM set are fixed,
 * which runs of sections can still move, and which neighbouring sections can take up the change
 * when an axis moves. It also provides two size checks. Section and axis numbers are plain
 * integers read from the object through lobjGet under key paths such as typ/LOCK/AXIS,
 * typ/LOCK/DIST and typ/LOCK/DLO; the code pairs section n with the axes n and n+1 that bound it.
 * cpl_front_axis_free_areas calls cpl_front_locked_second in AXIS mode, cpl_front_axis_modifiable
 * builds on those free areas, and the DIST and DLO modes of cpl_front_locked_second call
 * cpl_front_axis_modifiable in turn; this chain ends because AXIS mode never calls back. No state
 * is kept between calls, and each method rereads the object.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {

        /// <summary>
        /// <para>sucht alle festen Profilabschnitte </para>
        /// <para>MULLION-INT-NUM-Attribute sind zwingend zu setzen </para>
        /// </summary>
        /// <param name="obj">CPLEX-Objekt</param>
        /// <param name="typ">"MULLION"/"TRANSOM"</param>
        /// <param name="mode">"AXIS"/"DIST"/"DLO"</param>
        /// <returns>fest gesetzte Profilabschnittsnummern</returns>
        public static int[] cpl_front_locked_second(DtaFilePointer obj,string typ = "MULLION",string mode = "AXIS")
        {
            object[] keys;

            //Rückgabe
            int[] rc = new int[0];

            // Holds the DataItem last fetched in the DLO and DIST branches: first the distribution
            // itself, then the PREV/NEXT result that cpl_front_axis_modifiable returns for each
            // section tested.
            DataItem dlo = null;

            // A null object returns an empty array. A typ other than "MULLION" or "TRANSOM" also
            // falls through to an empty, sorted result.
            if (obj == null) return rc;

            if (typ == "MULLION")
            {
                // maximaler TRANSOM-/Mittelverteilprofilabschnitt
                DataItem dist = cpl_front_dist_to_mode(obj, typ, "AXIS");
                object[] dist_keys = new object[0];
                dist.getKeyList(ref dist_keys);
                // The loop overwrites act_max for every pair whose first key is an int, so act_max
                // ends as the larger of the last two keys. With keys 0,1,2,3 the final step gives
                // Max(2,3)=3. With fewer than two keys the loop body never runs and act_max stays
                // int.MaxValue.
                int act_max = int.MaxValue;
                for (int di = 0; di < dist_keys.Length - 1; di++)
                {
                    // A key of another type is skipped and leaves act_max at its previous value.
                    if (dist_keys[di].GetType() == typeof(int))
                    {
                        act_max = System.Math.Max((int)dist_keys[di], (int)dist_keys[di + 1]);
                    }
                }

                int[] lock_axis = new int[0];
                // Locked axis numbers are stored as doubles and rounded to int by Convert.ToInt32,
                // which rounds to the nearest value and sends halves to the even one. The DIST and
                // DLO lock lists below are read and converted the same way.
                keys = new object[] { "MULLION", "LOCK", "AXIS" };
                double[] temp_axis = new double[0];
                if (obj.lobjGet(keys, ref temp_axis))
                {
                    for (int i = 0; i < temp_axis.Length; i++)
                    {
                        lock_axis = CplArray.Append<int>(lock_axis, System.Convert.ToInt32(temp_axis[i]));
                    }
                }

                int[] lock_dist = new int[0];
                keys = new object[] { "MULLION", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                int[] lock_dlo = new int[0];
                keys = new object[] { "MULLION", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dlo = CplArray.Append<int>(lock_dlo, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                // AXIS mode returns axis numbers, not sections. It starts with the outer axes 0
                // and act_max as fixed, then adds every axis that becomes fixed because a locked
                // section lies next to an axis that is already fixed.
                if (mode == "AXIS")
                {
                    rc = new int[2];
                    rc[0] = 0;
                    rc[1] = act_max;

                    // Section numbers come from the keys of the DIST distribution. The ascending
                    // sort lets the forward pass carry a fixed axis upwards through consecutive
                    // locked sections in a single sweep.
                    dist = cpl_front_dist_to_mode(obj, typ, "DIST");
                    object[] dist_keys_reverse = new object[0];
                    if (dist != null)
                    {
                        //Lock-Array muss wegen cpl_front_axis_free_areas() aufsteigend sortiert sein
                        dist.getKeyList(ref dist_keys_reverse);
                        System.Array.Sort(dist_keys_reverse);
                    }

                    // Forward pass, run on each key unboxed to int: a section locked by DIST or
                    // DLO whose lower axis act is already fixed (in rc or lock_axis) pins its
                    // upper axis act+1, unless act+1 is a locked axis already. Example: lock_dist
                    // {0,1}, no locked axes, act_max 4. Section 0 adds axis 1, then section 1
                    // finds axis 1 in rc and adds axis 2.
                    foreach (int act in dist_keys_reverse)
                    {
                        int[] locked_second = CplArray.Append<int>(lock_dist, lock_dlo);
                        if (locked_second.Length != 0 && System.Array.IndexOf(locked_second, act) != -1)
                        {
                            int[] others = CplArray.Append<int>(rc, lock_axis);
                            if (others.Length != 0 && System.Array.IndexOf(others, act) != -1
                                && System.Array.IndexOf(lock_axis, act + 1) == -1)
                            {
                                // Aufeinanderfolgenden Bereich komplett dazunehmen, wenn Achse noch nicht fest ist
                                if (rc.Length == 0)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act + 1);
                                }
                                else if (rc.Length != 0 && System.Array.IndexOf(rc, act + 1) == -1)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act + 1);
                                }
                            }
                        }
                    }

                    // Backward pass from the highest section down: a locked section whose upper
                    // axis act+1 is fixed pins its lower axis act, unless act is a locked axis.
                    // Example: lock_dist {2,3}, act_max 4. The forward pass adds nothing;
                    // backwards, section 3 sees axis 4 and adds 3, then section 2 sees axis 3 and
                    // adds 2, giving {0,2,3,4}.
                    foreach (int act in CplArray.Reverse<object>(dist_keys_reverse))
                    {
                        int[] locked_second = CplArray.Append<int>(lock_dist, lock_dlo);
                        if (locked_second.Length != 0 && System.Array.IndexOf(locked_second, act) != -1)
                        {
                            int[] others = CplArray.Append<int>(rc, lock_axis);
                            if (others.Length != 0 && System.Array.IndexOf(others, act + 1) != -1
                                && System.Array.IndexOf(lock_axis, act) == -1)
                            {
                                // Aufeinanderfolgenden Bereich komplett dazunehmen, wenn Achse noch nicht fest ist
                                if (rc.Length == 0)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act);
                                }
                                else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act);
                                }
                            }
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    // dlo-Arrays sind nicht gut, sind unsymmetrisch... deshalb aktuell selbst bauen...

                    dlo = cpl_front_dist_to_mode(obj, typ, "DLO");
                    // In DLO mode the section numbers are the keys of the DLO distribution. A null
                    // distribution leaves the key list empty, so rc is just the DIST-locked
                    // sections.
                    object[] dlo_keys = new object[0];
                    if (dlo != null) dlo.getKeyList(ref dlo_keys);

                    // For this test the outer axes 0 and act_max count as fixed, alongside the raw
                    // LOCK AXIS list; the extra axes that AXIS mode derives are not included.
                    lock_axis = CplArray.Append<int>(lock_axis, 0);
                    lock_axis = CplArray.Append<int>(lock_axis, act_max);
                    // rc starts as the DIST-locked sections, which are returned unchanged, sorted
                    // at the end.
                    rc = lock_dist;
                    foreach (int act in dlo_keys)
                    {
                        // A section already in rc is not tested again, and a DLO-locked section is
                        // never added here.
                        if (rc.Length == 0 || System.Array.IndexOf(rc, act) == -1)
                        {
                            if (lock_dlo.Length == 0 || System.Array.IndexOf(lock_dlo, act) == -1)
                            {
                                // When both bounding axes act and act+1 are fixed, the section's
                                // size cannot change, so it counts as locked. Example: locked axis
                                // 1 together with the outer axis 0 makes section 0 locked.
                                if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, act) != -1
                                    && System.Array.IndexOf(lock_axis, act + 1) != -1)
                                {
                                    if (rc.Length == 0)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                    else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                }
                                else
                                {
                                    // Otherwise cpl_front_axis_modifiable is called with the
                                    // section number act. That call runs through
                                    // cpl_front_axis_free_areas and AXIS mode of this method.
                                    // dlo_sum then collects act together with any PREV and NEXT
                                    // sections it returns.
                                    dlo = cpl_front_axis_modifiable(obj, typ, act);
                                    int[] dlo_prev = new int[0];
                                    dlo.get("PREV", ref dlo_prev);
                                    int[] dlo_next = new int[0];
                                    dlo.get("NEXT", ref dlo_next);
                                    int[] dlo_sum = new int[0];
                                    dlo_sum = CplArray.Append<int>(dlo_sum, act);
                                    if (dlo_prev.Length != 0) dlo_sum = CplArray.Append<int>(dlo_sum, dlo_prev);
                                    if (dlo_next.Length != 0) dlo_sum = CplArray.Append<int>(dlo_sum, dlo_next);

                                    // A length of 1 means dlo_sum holds only act, with no movable
                                    // neighbour on either side, so act is added as locked.
                                    if (dlo_sum.Length == 1 && System.Array.IndexOf(rc, act) == -1)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (mode == "DIST")
                {
                    // dist-Arrays sind nicht gut, sind unsymmetrisch... deshalb aktuell selbst bauen...

                    dist = cpl_front_dist_to_mode(obj, typ, "DIST");
                    // DIST mode mirrors DLO mode with the roles swapped. Sections come from the
                    // DIST keys, rc starts as the DLO-locked sections, and DIST-locked sections
                    // are skipped.
                    dist_keys = new object[0];
                    if (dist != null) dist.getKeyList(ref dist_keys);

                    // The outer axes 0 and act_max again count as fixed for the both-axes test.
                    lock_axis = CplArray.Append<int>(lock_axis, 0);
                    lock_axis = CplArray.Append<int>(lock_axis, act_max);
                    rc = lock_dlo;
                    foreach (int act in dist_keys)
                    {
                        if (rc.Length == 0 || System.Array.IndexOf(rc, act) == -1)
                        {
                            if (lock_dist.Length == 0 || System.Array.IndexOf(lock_dist, act) == -1)
                            {
                                if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, act) != -1
                                    && System.Array.IndexOf(lock_axis, act + 1) != -1)
                                {
                                    if (rc.Length == 0)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                    else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                }
                                else
                                {
                                    // A section whose size is still open is locked only if no
                                    // neighbour in its free run can take up the change, tested the
                                    // same way as in the DLO branch.
                                    dlo = cpl_front_axis_modifiable(obj, typ, act);
                                    int[] dlo_prev = new int[0];
                                    dlo.get("PREV", ref dlo_prev);
                                    int[] dlo_next = new int[0];
                                    dlo.get("NEXT", ref dlo_next);
                                    int[] dlo_sum = new int[0];
                                    dlo_sum = CplArray.Append<int>(dlo_sum, act);
                                    if (dlo_prev.Length != 0) dlo_sum = CplArray.Append<int>(dlo_sum, dlo_prev);
                                    if (dlo_next.Length != 0) dlo_sum = CplArray.Append<int>(dlo_sum, dlo_next);

                                    // The Length != 0 part always holds because act is appended
                                    // first. Only the length-1 case (no PREV or NEXT) marks act as
                                    // locked.
                                    if (dlo_sum.Length != 0 && dlo_sum.Length == 1 && System.Array.IndexOf(rc, act) == -1)
                                    {
                                        rc = CplArray.InsertAt<int>(rc, 0, act);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                // maximaler TRANSOM-/Mittelverteilprofilabschnitt
                DataItem dist = cpl_front_dist_to_mode(obj, typ, "AXIS");
                object[] dist_keys = new object[0];
                if (dist != null) dist.getKeyList(ref dist_keys);
                // act_max is derived as in the MULLION branch: the larger of the last two keys, or
                // int.MaxValue when there are fewer than two. Here a null distribution is tested
                // before its keys are read.
                int act_max = int.MaxValue;
                for (int di = 0; di < dist_keys.Length - 1; di++)
                {
                    if (dist_keys[di].GetType() == typeof(int))
                    {
                        act_max = System.Math.Max((int)dist_keys[di], (int)dist_keys[di + 1]);
                    }
                }

                // Locked axes, distributions and DLOs are read under the TRANSOM keys and rounded
                // to int as for MULLION.
                int[] lock_axis = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "AXIS" };
                double[] temp_axis = new double[0];
                if (obj.lobjGet(keys, ref temp_axis))
                {
                    for (int i = 0; i < temp_axis.Length; i++)
                    {
                        lock_axis = CplArray.Append<int>(lock_axis, System.Convert.ToInt32(temp_axis[i]));
                    }
                }

                int[] lock_dist = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                int[] lock_dlo = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dlo = CplArray.Append<int>(lock_dlo, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                // AXIS mode matches the MULLION version: forward and backward passes over the
                // sorted DIST sections, pinning axes next to locked sections.
                if (mode == "AXIS")
                {
                    rc = new int[2];
                    rc[0] = 0;
                    rc[1] = act_max;

                    dist = cpl_front_dist_to_mode(obj, typ, "DIST");
                    object[] dist_keys_reverse = new object[0];
                    if (dist != null)
                    {
                        //Lock-Array muss wegen cpl_front_axis_free_areas() aufsteigend sortiert sein
                        dist.getKeyList(ref dist_keys_reverse);
                        System.Array.Sort(dist_keys_reverse);
                    }

                    foreach (int act in dist_keys_reverse)
                    {
                        int[] locked_second = CplArray.Append<int>(lock_dist, lock_dlo);
                        if (locked_second.Length != 0 && System.Array.IndexOf(locked_second, act) != -1)
                        {
                            int[] others = CplArray.Append<int>(rc, lock_axis);
                            if (others.Length != 0 && System.Array.IndexOf(others, act) != -1
                                && System.Array.IndexOf(lock_axis, act + 1) == -1)
                            {
                                // Aufeinanderfolgenden Bereich komplett dazunehmen, wenn Achse noch nicht fest ist
                                if (rc.Length == 0)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act + 1);
                                }
                                else if (rc.Length != 0 && System.Array.IndexOf(rc, act + 1) == -1)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act + 1);
                                }
                            }
                        }
                    }

                    foreach (int act in CplArray.Reverse<object>(dist_keys_reverse))
                    {
                        int[] locked_second = CplArray.Append<int>(lock_dist, lock_dlo);
                        if (locked_second.Length != 0 && System.Array.IndexOf(locked_second, act) != -1)
                        {
                            int[] others = CplArray.Append<int>(rc, lock_axis);
                            if (others.Length != 0 && System.Array.IndexOf(others, act + 1) != -1
                                && System.Array.IndexOf(lock_axis, act) == -1)
                            {
                                // Aufeinanderfolgenden Bereich komplett dazunehmen, wenn Achse noch nicht fest ist
                                if (rc.Length == 0)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act);
                                }
                                else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                                {
                                    rc = CplArray.InsertAt<int>(rc, 0, act);
                                }
                            }
                        }
                    }
                }
                else if (mode == "DIST")
                {
                    // TRANSOM DIST mode does not skip sections already locked and does not call
                    // cpl_front_axis_modifiable. It adds only DIST sections whose two bounding
                    // axes are both fixed, on top of the DLO-locked sections.
                    dist = cpl_front_dist_to_mode(obj, typ, "DIST");
                    dist_keys = new object[0];
                    if (dist != null) dist.getKeyList(ref dist_keys);

                    lock_axis = CplArray.Append<int>(lock_axis, 0);
                    lock_axis = CplArray.Append<int>(lock_axis, act_max);
                    rc = lock_dlo;
                    foreach (int act in dist_keys)
                    {
                        // Both axes fixed, counting 0 and act_max. Example: locked axis 2 with
                        // act_max 3 makes section 2 locked.
                        if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, act) != -1
                                    && System.Array.IndexOf(lock_axis, act + 1) != -1)
                        {
                            if (rc.Length == 0)
                            {
                                rc = CplArray.InsertAt<int>(rc, 0, act);
                            }
                            else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                            {
                                rc = CplArray.InsertAt<int>(rc, 0, act);
                            }
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    // DLO mode works the same way: the DIST-locked sections plus each DLO section
                    // that lies between two fixed axes.
                    dlo = cpl_front_dist_to_mode(obj, typ, "DLO");
                    object[] dlo_keys = new object[0];
                    if (dlo != null) dlo.getKeyList(ref dlo_keys);

                    lock_axis = CplArray.Append<int>(lock_axis, 0);
                    lock_axis = CplArray.Append<int>(lock_axis, act_max);
                    rc = lock_dist;
                    foreach (int act in dlo_keys)
                    {
                        if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, act) != -1
                                    && System.Array.IndexOf(lock_axis, act + 1) != -1)
                        {
                            if (rc.Length == 0)
                            {
                                rc = CplArray.InsertAt<int>(rc, 0, act);
                            }
                            else if (rc.Length != 0 && System.Array.IndexOf(rc, act) == -1)
                            {
                                rc = CplArray.InsertAt<int>(rc, 0, act);
                            }
                        }
                    }
                }
            }

            // The sort is in place, so callers always get ascending numbers whatever order the
            // front insertions left. rc may still be empty.
            Array.Sort(rc);
            return rc;
        }

        /// <summary>
        /// <para>sucht alle freien Profilabschnitte </para>
        /// <para>MULLION-INT-NUM-Attribute sind zwingend zu setzen </para>
        /// </summary>
        /// <param name="obj">CPLEX-Objekt</param>
        /// <param name="typ">"MULLION"/"TRANSOM"</param>
        /// <param name="all">true = alle Abschnitte / false = nur innenliegende Abschnitte</param>
        /// <returns>freie Profilabschnittsnummern-Bereiche</returns>
        public static int[][] cpl_front_axis_free_areas(DtaFilePointer obj, string typ = "MULLION", bool all = true)
        {
            object[] keys;

            //Rückgabe
            int[][] rc = new int[0][];

            // A null object or an unknown typ gives no runs.
            if (obj == null) return rc;

            if (typ == "MULLION")
            {
                // feste Achslage
                int[] lock_axis = new int[0];
                keys = new object[] { "MULLION", "LOCK", "AXIS" };
                int[] temp_axis = new int[0];
                // Here the locked axes are read directly as an int array, while
                // cpl_front_locked_second reads the same key as doubles.
                if (obj.lobjGet(keys, ref temp_axis))
                {
                    lock_axis = temp_axis;
                }

                //feste Profilabschnitte, die mit der Achse interagieren
                int[] temp_axis_second = cpl_front_locked_second(obj, "MULLION", "AXIS");
                // Adds the axes fixed by AXIS mode of cpl_front_locked_second. These include 0 and
                // act_max, so the outermost axes normally count as fixed. Duplicates do no harm
                // because the list is only searched with IndexOf.
                if (temp_axis_second.Length != 0) lock_axis = CplArray.Append<int>(lock_axis, temp_axis_second);

                // feste Verteilungen
                int[] lock_dist = new int[0];
                keys = new object[] { "MULLION", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                // festes DLO
                keys = new object[] { "MULLION", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                // Collects the current run of consecutive free sections until a section with a
                // fixed upper axis closes it.
                int[] newFreeArea = new int[0];
                object[] dist_keys = new object[0];
                // The DIST keys are sorted ascending, which the run building depends on: a run
                // only grows from one section to the next higher one.
                if (cpl_front_dist_to_mode(obj, typ, "DIST") != null)
                {
                    cpl_front_dist_to_mode(obj, typ, "DIST").getKeyList(ref dist_keys);
                    System.Array.Sort(dist_keys);
                }

                // Section dist_act lies between axes ax1 and ax2. Each key is unboxed to int.
                foreach (int dist_act in dist_keys)
                {
                    int ax1 = dist_act;
                    int ax2 = dist_act + 1;
                    // A section with both axes fixed joins no run and does not end the run in
                    // progress.
                    if (lock_axis.Length == 0 || System.Array.IndexOf(lock_axis, ax1) == -1 || System.Array.IndexOf(lock_axis, ax2) == -1)
                    {
                        // A fixed lower axis with a free upper axis means the section opens a run,
                        // or extends one if a run is already open.
                        if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, ax1) != -1)
                        {
                            //ax1 ist feste Achse
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);
                        }
                        else if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, ax2) != -1)
                        {
                            //ax2 ist feste Achse
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);  //hier hinzufügen, ggf. am Ende leeren
                            // With all set to false, a run of only one section is discarded
                            // instead of being returned.
                            if (!all && newFreeArea.Length <= 1)
                            {
                                //Abschnitt zu klein
                                newFreeArea = new int[0];
                            }

                            // The closed run becomes one entry of rc. Example: fixed axes {0,2,4}
                            // over sections 0 to 3 give runs {0,1} and {2,3}.
                            if (newFreeArea.Length != 0)
                            {
                                //Freien Bereich aufnehmen
                                rc = CplArray.Append(rc, newFreeArea);
                            }

                            //Memory leeren
                            newFreeArea = new int[0];
                        }
                        else
                        {
                            //keine der Achsen ist fest
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);
                        }
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                // feste Achslage
                int[] lock_axis = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "AXIS" };
                int[] temp_axis = new int[0];
                // The TRANSOM branch reads the locks and builds the runs as the MULLION branch
                // does, under TRANSOM keys.
                if (obj.lobjGet(keys, ref temp_axis))
                {
                    lock_axis = temp_axis;
                }

                //feste Profilabschnitte, die mit der Achse interagieren
                int[] temp_axis_second = cpl_front_locked_second(obj, "TRANSOM", "AXIS");
                if (temp_axis_second.Length != 0) lock_axis = CplArray.Append<int>(lock_axis, temp_axis_second);

                // feste Verteilungen
                int[] lock_dist = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                // festes DLO
                keys = new object[] { "TRANSOM", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                int[] newFreeArea = new int[0];
                object[] dist_keys = new object[0];
                if (cpl_front_dist_to_mode(obj, typ, "DIST") != null)
                {
                    cpl_front_dist_to_mode(obj, typ, "DIST").getKeyList(ref dist_keys);
                    System.Array.Sort(dist_keys);
                }


                // The run building matches MULLION, except that the all flag is not applied here,
                // so single-section runs are kept.
                foreach (int dist_act in dist_keys)
                {
                    int ax1 = dist_act;
                    int ax2 = dist_act + 1;
                    if (lock_axis.Length == 0 || System.Array.IndexOf(lock_axis, ax1) == -1 || System.Array.IndexOf(lock_axis, ax2) == -1)
                    {
                        if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, ax1) != -1)
                        {
                            //ax1 ist feste Achse
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);
                        }
                        else if (lock_axis.Length != 0 && System.Array.IndexOf(lock_axis, ax2) != -1)
                        {
                            //ax2 ist feste Achse
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);
                            if (newFreeArea.Length != 0)
                            {
                                //Freien Bereich aufnehmen
                                rc = CplArray.Append(rc, newFreeArea);
                            }

                            //Memory leeren
                            newFreeArea = new int[0];
                        }
                        else
                        {
                            //keine der Achsen ist fest
                            newFreeArea = CplArray.Append<int>(newFreeArea, dist_act);
                        }
                    }
                }
            }

            // A run still open when the loop ends, meaning its last section had no fixed upper
            // axis, is not part of the result.
            return rc;
        }

        /// <summary>
        /// <para>sucht die im Modus modifizierbaren Profilabschnitte</para>
        /// <para>"MULLION/TRANSOM" - INT - WIDTH / OUT - HEIGHT-Attribute sind zwingend zu setzen </para>
        /// </summary>
        /// <param name="obj">CPLEX-Objekt</param>
        /// <param name="typ">"MULLION"/"TRANSOM"</param>
        /// <param name="act">zu bewegende Achse</param>
        /// <returns>freie Profilabschnittsnummern, die beweglich sind</returns>
        public static DataItem cpl_front_axis_modifiable(DtaFilePointer obj, string typ, int act)
        {
            object[] keys;
            // rc stays empty for a null object or when act lies in no free run. PREV and NEXT are
            // set only when non-empty, so callers have to allow either key to be missing.
            DataItem rc = new DataItem();

            if (obj == null) return rc;

            // Passing all=true includes single-section runs in the search.
            int[][] free_areas = cpl_front_axis_free_areas(obj, typ, true);
            int[] act_area = new int[0];
            foreach (int[] a in free_areas)
            {
                // Each section enters at most one run, so at most one run matches. act itself is
                // then removed, leaving the other sections of its run as candidates.
                if (a.Length != 0 && System.Array.IndexOf(a, act) != -1)
                {
                    act_area = new int[a.Length];
                    act_area = a;
                    act_area = CplArray.Remove<int>(a, act);
                }
            }

            if (typ == "MULLION")
            {
                // Sections with a locked distribution or DLO are gathered into one list and then
                // taken out of the candidates.
                int[] lock_dist = new int[0];
                keys = new object[] { "MULLION", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                keys = new object[] { "MULLION", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                // foreach iterates over the array act_area referred to when the loop started.
                // Reassigning act_area inside the loop therefore removes elements without
                // disturbing the iteration.
                foreach (int a in act_area)
                {
                    if (lock_dist.Length != 0 && System.Array.IndexOf(lock_dist, a) != -1)
                    {
                        //act_area ohne feste Verteilungen und DLO-Bereich
                        act_area = CplArray.Remove<int>(act_area, a);
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                int[] lock_dist = new int[0];
                keys = new object[] { "TRANSOM", "LOCK", "DIST" };
                double[] temp_dist = new double[0];
                if (obj.lobjGet(keys, ref temp_dist))
                {
                    for (int i = 0; i < temp_dist.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dist[i]));
                    }
                }

                keys = new object[] { "TRANSOM", "LOCK", "DLO" };
                double[] temp_dlo = new double[0];
                if (obj.lobjGet(keys, ref temp_dlo))
                {
                    for (int i = 0; i < temp_dlo.Length; i++)
                    {
                        lock_dist = CplArray.Append<int>(lock_dist, System.Convert.ToInt32(temp_dlo[i]));
                    }
                }

                foreach (int a in act_area)
                {
                    if (lock_dist.Length != 0 && System.Array.IndexOf(lock_dist, a) != -1)
                    {
                        //act_area ohne feste Verteilungen und DLO-Bereich
                        act_area = CplArray.Remove<int>(act_area, a);
                    }
                }
            }

            int[] prevArea = new int[0];
            int[] nextArea = new int[0];
            // Remaining sections below act go to PREV and the rest to NEXT. Example: run
            // {0,1,2,3}, act 2, lock_dist {0}. The candidates {0,1,3} become {1,3}, giving PREV
            // {1} and NEXT {3}.
            foreach (int a in act_area)
            {
                if (a < act)
                {
                    prevArea = CplArray.Append<int>(prevArea, a);
                }
                else
                {
                    nextArea = CplArray.Append<int>(nextArea, a);
                }
            }

            if (prevArea.Length != 0) rc.set("PREV", prevArea);
            if (nextArea.Length != 0) rc.set("NEXT", nextArea);

            return rc;
        }

        /// <summary>
        /// <para>sucht die im Modus DistDlo/DloDist modifizierbaren Profilabschnitte</para>
        /// <para>"MULLION/TRANSOM" - INT - WIDTH / OUT - HEIGHT-Attribute sind zwingend zu setzen </para>
        /// </summary>
        /// <param name="obj">CPLEX-Objekt</param>
        /// <param name="typ">"MULLION"/"TRANSOM"</param>
        /// <param name="act_axis">zu bewegende Achse</param>
        /// <returns>modifizierbare Profilabschnittsnummern</returns>
        public static DataItem cpl_front_DistDlo_modifiable(DtaFilePointer obj, string typ, int act_axis)
        {
            object[] keys;
            DataItem rc = new DataItem();

            // A null object gives an empty DataItem with neither PREV nor NEXT.
            if (obj == null) return rc;

            // alle Profilabschnitte
            int[] all = new int[0];
            int act = 0;
            // act receives the section count from typ/INT/NBR, and all then lists 0 to act
            // inclusive. For example, NBR 3 gives {0,1,2,3}. Unlike cpl_front_axis_modifiable, the
            // free runs are not consulted.
            obj.lobjGet(new object[] { typ, "INT", "NBR" }, ref act);
            for (int ai = 0; ai <= act; ai++) all = CplArray.Append<int>(all, ai);

            int[] lock_dist = new int[0];
            keys = new object[] { typ, "LOCK", "DIST" };
            // The DIST and DLO lock lists are read here as int arrays, without rounding from
            // doubles.
            obj.lobjGet(keys, ref lock_dist);
            int[] lock_dlo = new int[0];
            keys = new object[] { typ, "LOCK", "DLO" };
            obj.lobjGet(keys, ref lock_dlo);
            int[] locked = new int[0];
            foreach (int l in lock_dist) locked = CplArray.Append<int>(locked, l);
            foreach (int l in lock_dlo) locked = CplArray.Append<int>(locked, l);
            // Removes each locked section, with the same snapshot behaviour of foreach as in
            // cpl_front_axis_modifiable.
            foreach (int ai in all)
            {
                if (locked.Length != 0 && System.Array.IndexOf(locked, ai) != -1)
                {
                    //bewegliche Abschnitte (mit fester Verteilung/DLO als beweglich verbieten)
                    all = CplArray.Remove<int>(all, ai);
                }
            }

            //Anbindungen zurückgeben
            int[] prevArea = new int[0];
            int[] nextArea = new int[0];
            // The split is made around act_axis: a < act_axis goes to PREV and everything else to
            // NEXT. act_axis itself is not removed and lands in NEXT. Example: all {0,1,2,3},
            // locked {1}, act_axis 2 gives PREV {0} and NEXT {2,3}.
            foreach (int a in all)
            {
                if (a < act_axis)
                {
                    prevArea = CplArray.Append<int>(prevArea, a);
                }
                else
                {
                    nextArea = CplArray.Append<int>(nextArea, a);
                }
            }

            if (prevArea.Length != 0) rc.set("PREV", prevArea);
            if (nextArea.Length != 0) rc.set("NEXT", nextArea);

            return rc;
        }

        /// <summary>
        /// <para>Die Werte für Schwelle und Sturz dürfen nicht so groß sein, dass die Flügelprofile keinen Platz mehr haben.</para>
        /// <para>Die korrekte Einhaltung der Mindestflügelmaße wird an anderer Stelle bereits geprüft.</para>
        /// </summary>
        /// <param name="obj">CPLEX-Objekt</param>
        /// <param name="side">"HEAD/SILL/LEFT/RIGHT"</param>
        /// <param name="_new">neuer Wert</param>
        /// <returns>zu prüfender neuer Wert</returns>
        public static double cpl_front_chk_gap_max(DtaFilePointer obj, string side, double _new)
        {
            // A null object returns 0.0, not _new.
            if (obj == null) return 0.0;

            object[] keys;

            // Konstruktion
            string cons = "";
            // Only the construction "FRAME" is checked. Any other CONS value returns _new
            // unchanged.
            obj.lobjGet("CONS", ref cons);

            // Rohbau
            bool equal_gap = false;
            int eg = 0;
            keys = new object[] { "GAP", "EQUAL" };
            // Equal gaps are assumed only when GAP EQUAL reads successfully as exactly 1.
            if (obj.lobjGet(keys, ref eg) && eg == 1) equal_gap = true;

            double rough_w = double.MaxValue;
            keys = new object[] { "ROUGH", "WIDTH" };
            obj.lobjGet(keys, ref rough_w);
            double rough_h = double.MaxValue;
            keys = new object[] { "ROUGH", "HEIGHT" };
            obj.lobjGet(keys, ref rough_h);

            // Rahmenmaß
            if (cons == "FRAME")
            {
                double gap_top = double.MaxValue;
                // The side being edited takes _new. With equal gaps on, every other side also
                // takes _new; otherwise its stored GAP value is read. An unknown side with equal
                // gaps off checks only the stored gaps.
                if (side == "HEAD")
                {
                    // neuer Wert
                    gap_top = _new;
                }
                else
                {
                    if (equal_gap)
                    {
                        gap_top = _new;
                    }
                    else
                    {
                        keys = new object[] { "GAP", "HEAD" };
                        obj.lobjGet(keys, ref gap_top);
                    }
                }

                double gap_bottom = double.MaxValue;
                if (side == "SILL")
                {
                    // neuer Wert
                    gap_bottom = _new;
                }
                else
                {
                    if (equal_gap)
                    {
                        gap_bottom = _new;
                    }
                    else
                    {
                        keys = new object[] { "GAP", "SILL" };
                        obj.lobjGet(keys, ref gap_bottom);
                    }
                }
                double gap_right = double.MaxValue;
                if (side == "RIGHT")
                {
                    // neuer Wert
                    gap_right = _new;
                }
                else
                {
                    if (equal_gap)
                    {
                        gap_right = _new;
                    }
                    else
                    {
                        keys = new object[] { "GAP", "RIGHT" };
                        obj.lobjGet(keys, ref gap_right);
                    }
                }
                double gap_left = double.MaxValue;
                if (side == "LEFT")
                {
                    // neuer Wert
                    gap_left = _new;
                }
                else
                {
                    if (equal_gap)
                    {
                        gap_left = _new;
                    }
                    else
                    {
                        keys = new object[] { "GAP", "LEFT" };
                        obj.lobjGet(keys, ref gap_left);
                    }
                }

                // TRANSOM
                double t_int_w = double.MaxValue;
                keys = new object[] { "TRANSOM", "INT", "WIDTH" };
                obj.lobjGet(keys, ref t_int_w);

                double t_h_w = 0.0;
                keys = new object[] { "TRANSOM", "HEAD", "WIDTH" };
                obj.lobjGet(keys, ref t_h_w);
                double t_h_inset = 0.0;
                keys = new object[] { "TRANSOM", "HEAD", "INSET" };
                obj.lobjGet(keys, ref t_h_inset);

                double t_s_w = 0.0;
                keys = new object[] { "TRANSOM", "SILL", "WIDTH" };
                obj.lobjGet(keys, ref t_s_w);
                double t_s_inset = 0.0;
                keys = new object[] { "TRANSOM", "SILL", "INSET" };
                obj.lobjGet(keys, ref t_s_inset);

                // Space taken at top and bottom: the head and sill transom widths plus their
                // insets.
                double vuls_hor_t = t_h_w + t_h_inset + t_s_w + t_s_inset; //vertikale Überschneidung ohne TRANSOM-Anzahl * TRANSOM-Breite
                int t_n = 0;
                keys = new object[] { "TRANSOM", "INT", "NBR" };
                obj.lobjGet(keys, ref t_n);
                // Three times the total inner transom width, with Max giving at least 3 when there
                // are no inner transoms. Example: width 60 and 2 transoms give 360.
                double vertSize_t = 3.0 * System.Math.Max(1.0, t_int_w * t_n); //3-fache für Sicherheit

                double axisSize_t = gap_top + gap_bottom;

                // Example: head and sill widths 50 each, no insets, 360 from inner transoms, and
                // gaps 10 and 10 give needed_h 480. A rough height of 470 is then rejected.
                double needed_h = vuls_hor_t + vertSize_t + axisSize_t;

                // MULLION
                double m_int_w = double.MaxValue;
                keys = new object[] { "MULLION", "INT", "WIDTH" };
                obj.lobjGet(keys, ref m_int_w);

                double m_out_w = 0.0;
                keys = new object[] { "MULLION", "OUT", "WIDTH" };
                obj.lobjGet(keys, ref m_out_w);

                // The variable is reused for the horizontal sum: the outer mullion width counted
                // twice.
                vuls_hor_t = 2.0 * m_out_w; //horizontale Überschneidung ohne MULLION-Anzahl * MULLION-Breite

                int m_n = 0;
                keys = new object[] { "MULLION", "INT", "NBR" };
                obj.lobjGet(keys, ref m_n);
                // The same rule applies to mullions: three times their total inner width, at least
                // 3.
                vertSize_t = 3.0 * System.Math.Max(1.0, m_int_w * m_n); //3-fache für Sicherheit

                axisSize_t = gap_left + gap_right;

                double needed_w = vuls_hor_t + vertSize_t + axisSize_t;

                // If either the rough height or the rough width is below what is needed, the value
                // is rejected.
                if (rough_h < needed_h || rough_w < needed_w)
                {
                    MessageBox.Show(Cpl_Net.Main.msgGet("PELDETRO_FRONT_089", "Wert nicht zulässig"),
                                            Cpl_Net.Main.MsgBoxTitle(),
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // After the warning, double.MaxValue signals rejection to the caller.
                    // Otherwise _new is returned unchanged; the method never clamps the value.
                    return double.MaxValue;
                }
            }

            return _new;
        }

        /// <summary>
        /// Returns twice the larger of MULLION INT WIDTH and MULLION OUT HEIGHT; for example, 60
        /// and 80 give 160. A null object gives 0.0, and a value that was not read stays 0.0 in the
        /// Max.
        /// </summary>
        public static double cpl_front_lock_size(DtaFilePointer obj)
        {
            if (obj == null) return 0.0;

            double m_int_w = 0.0;
            object[] keys;
            keys = new object[] { "MULLION", "INT", "WIDTH" };
            obj.lobjGet(keys, ref m_int_w);

            double m_out_h = 0.0;
            keys = new object[] { "MULLION", "OUT", "HEIGHT" };
            obj.lobjGet(keys, ref m_out_h);

            //Sicherheit: Faktor 2
            return System.Math.Max(m_int_w, m_out_h) * 2.0;
        }
    }
}
