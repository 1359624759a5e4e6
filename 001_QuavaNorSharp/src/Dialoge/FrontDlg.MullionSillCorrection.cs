/*
 * Corrects the mullion ends where they meet a sill and builds a full outer contour from per-edge
 * offsets. cpl_front_mullion_sill_korr reads sill settings and the field layout from obj, and
 * collects the mullion indices whose lower end stands on a sill. For each of these it moves the
 * mullion's axis start onto the frame's first edge. It then merges a thickened stub of sill height
 * into the mullion outlines, which it writes back into erg under MULLION. apply_offset stands
 * apart: it copies a contour and offsets each edge by a value chosen from the vertex count and the
 * edge octants.
 */
using System;
using System.Collections;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        #region front

        /// <summary>
        /// Korrigiert den Pfostenanschluss an der Schwelle
        /// </summary>
        public static void cpl_front_mullion_sill_korr(DtaFilePointer obj, ref DataItem erg)
        {
            // Both the input tree obj and the result tree erg are needed; either one being null
            // leaves erg unchanged.
            if (obj == null || erg == null)
                return;

            bool b = false;

            // The correction only runs when the transom sill flag NBR is set.
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref b);

            if (!b)
                return;

            bool is_store = false;
            double inset = 0.0;
            string s = "";
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref s);

            
            is_store = s == "STORE";
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref inset);

            

            // Continues only for a STORE style sill or for a sill whose inset is exactly zero.
            if (!is_store && inset != 0.0)
                return;

            // a holds the field indices returned by cpl_front_cell_sill_not; with an empty list
            // there is nothing to correct.
            ArrayList a = cpl_front_cell_sill_not(obj);

            if (a.Count == 0)
                return;

            int maxn = 0;

            DataKey key = new DataKey();

            key.set("MULLION");

            DataItem pobj = erg.get(key);

            object[] o = new object[0];

            if (pobj != null && pobj.isDir())
                pobj.getKeyList(ref o);

            // maxn becomes the highest integer key under erg MULLION, so it is the index of the
            // last mullion; non-integer keys are ignored.
            foreach (object oo in o)
            {
                if (oo.GetType() == typeof(int))
                {
                    if (maxn < (int)oo)
                        maxn = (int)oo;
                }
            }

            // idx and sp are parallel lists: the mullion index and, at the same position, the
            // IS_EXTEND_FULL flag of the field that first named it.
            ArrayList idx = new ArrayList();
            ArrayList sp = new ArrayList();

            key.set("FIELD");

            DataItem item = obj.get(key);

            o = new object[0];

            if (item != null && item.isDir())
                item.getKeyList(ref o);

            for (int i = 0; i < o.Length; i++)
            {
                if (o[i].GetType() != typeof(int))
                    continue;

                int idx1 = (int)o[i];

                key.set(idx1);

                DataItem itemi = item.get(key);

                if (itemi == null || !itemi.isDir())
                    continue;

                object[] o1 = new object[0];

                itemi.getKeyList(ref o1);

                for (int j = 0; j < o1.Length; j++)
                {
                    if (o1[j].GetType() != typeof(int))
                        continue;

                    int idx2 = (int)o1[j];

                    // Only sub-entry 0 of each field is read; fields marked IS_SILL are skipped.
                    if (idx2 != 0)
                        continue;

                    key.set(idx2);

                    DataItem itemj = itemi.get(key);

                    if (itemj == null || !itemj.isDir())
                        continue;

                    bool doit = false;

                    // A missing IS_SILL key leaves doit false, so the field is processed.
                    itemj.get("IS_SILL", ref doit);

                    if (doit)
                        continue;

                    int ver = 0;
                    int hor = 0;

                    itemj.get("VER", ref ver);
                    itemj.get("HOR", ref hor);

                    // The right-hand mullion of a field is its left index plus its HOR span,
                    // capped at maxn. For example, idx1 = 2, hor = 3 and maxn = 4 give min(5, 4) =
                    // 4.
                    int idx2_ = Math.Min(idx1 + hor, maxn);

                    bool is_extend = false;

                    bool is_extend_full = false;

                    itemj.get("IS_EXTEND", ref is_extend);

                    if (is_extend)
                        itemj.get("IS_EXTEND_FULL", ref is_extend_full);

                    // The left mullion qualifies when it is the first mullion or when the previous
                    // field index is in a.
                    if (idx1 == 0 || a.Contains(idx1 - 1))
                    {
                        if (!idx.Contains(idx1))
                        {
                            idx.Add(idx1);
                            sp.Add(is_extend_full);
                        }
                    }

                    // The right mullion qualifies when it is the last mullion or when its own
                    // index is in a. A mullion named twice keeps the flag from its first field.
                    if (idx2_ == maxn || a.Contains(idx2_))
                    {
                        if (!idx.Contains(idx2_))
                        {
                            idx.Add(idx2_);
                            sp.Add(is_extend_full);
                        }
                    }
                }
            }

            if (idx.Count == 0)
                return;

            VertexArray vla = new VertexArray();

            // The first vertex of the frame contour FRAME VL serves as the sill line that the
            // mullion axes are cut against.
            erg.get(new object[] { "FRAME", "VL" }, ref vla);

            Vertex vx00 = vla.getVertex(0);

            double w = 0.0;

            key.set(new object[] { "TRANSOM", "DIFFER", 0 });

            // The stub height comes from the first differing transom width if TRANSOM DIFFER 0
            // exists, otherwise from the sill width.
            if (obj.get(key) != null)
                obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref w);
            else
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref w);

            // Mullions are processed in ascending index order. sp is looked up through an unsorted
            // copy of idx, so the sort does not break the pairing.
            ArrayList idx0 = new ArrayList(idx);
            idx.Sort();

            foreach (int idx1 in idx)
            {
                VertexArray axis = new VertexArray();
                Vertex axis0 = new Vertex();
                Vertex2Array vll = new Vertex2Array();

                double pr = 0.0;

                erg.get(new object[] { "MULLION", idx1, "AXIS" }, ref axis);
                erg.get(new object[] { "MULLION", idx1, "AXIS0" }, ref axis0);
                erg.get(new object[] { "MULLION", idx1, "VLL" }, ref vll);
                erg.get(new object[] { "MULLION", idx1, "WIDTH" }, ref pr);

                // With the duplicate check, each index appears once in idx0, so IndexOf finds this
                // mullion's own flag.
                bool is_extend_full = (bool)sp[idx0.IndexOf(idx1)];

                vx00 = new Vertex(vla.getVertex(0));

                if (is_extend_full)
                {
                    double gap = 0.0;

                    obj.lobjGet(new object[] { "GAP", "SILL" }, ref gap);

                    // For full extension the sill line is moved to the sill gap height. vx00 is
                    // a new copy for each mullion, so this applies only to the current mullion.
                    vx00.p1.y = vx00.p2.y = gap;
                }

                Point3d p1 = new Point3d();

                // p1 is the point on the sill line near the old axis start; without an
                // intersection the axis keeps its start point.
                if (!vx00.intNear(axis0, axis0.p1, ref p1))
                    p1 = axis0.p1;

                Vertex vx0 = axis.getVertex(0);
                // Both the drawn axis (its first vertex) and AXIS0 get the same new start point,
                // so the two stay consistent.
                vx0.setStartPoint(p1, false);
                axis.setVertexAt(0, vx0);

                axis0.setStartPoint(p1, false);

                Point3d p2 = new Point3d(p1);

                // The stub reaches from p1 up by sill width plus inset, and also by the receptor
                // deduction for fully extended mullions. For example, w = 50 and inset = 0 give
                // p2.y = p1.y + 50.
                p2.y += w + inset;

                // Anpassung bei voller Verlängerung mit Deduction (Anschlag)
                if (is_extend_full)
                {
                    bool is_deduction = false;

                    obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref is_deduction);

                    if (is_deduction)
                    {
                        double ded = 0.0;

                        obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref ded);

                        p2.y += ded;
                    }
                }

                // The vertical stub p1 to p2 is thickened to the mullion width pr; the first
                // contour of the result is the stub outline m.
                VertexArray m = Cpl_Net.Main.gVlThick(new VertexArray(new Vertex(p1, p2)), pr).getVertexArray(0);

                for (int j = 0; j < vll.len(); j++)
                {
                    VertexArray part = vll.getVertexArray(j);

                    // Only outline parts that the stub actually touches are merged; parts it does
                    // not touch stay as they are.
                    if (m.intersectWith(part, Cpl_Net.VertexIntFlag.BOUNDED).len() > 0)
                    {
                        VertexArray vl = new VertexArray();

                        Vertex3Array _vl = new Vertex3Array();

                        // The first contour of the union replaces the part. When gRegionUnion
                        // returns false, the part is replaced by the empty vl.
                        if (Cpl_Net.Main.gRegionUnion(new Vertex2Array(m), new Vertex2Array(part), ref _vl))
                            vl = _vl.getVertex2Array(0).getVertexArray(0);

                        vll.setVertexArrayAt(j, vl);
                    }
                }

                // The changed outlines and both axes are written back under the same mullion index
                // they were read from.
                erg.set(new object[] { "MULLION", idx1, "VLL" }, vll);

                erg.set(new object[] { "MULLION", idx1, "AXIS" }, axis);
                erg.set(new object[] { "MULLION", idx1, "AXIS0" }, axis0);
            }
        }



        /// <summary>
        /// Bilden der kompletten Aussenkontur
        /// </summary>
        public static VertexArray apply_offset(VertexArray vl0, double bot, double right, double top, double left, double head)
        {
            // The offset works on a copy, so the caller's vl0 is not changed.
            VertexArray vl01 = new VertexArray(vl0);

            int n = vl01.len();

            switch (n)
            {
                case 4:

                    // For four edges, the third edge takes head instead of top when its octant is
                    // not 4 or when it is bulged, that is, an arc.
                    if (Cpl_Net.Main.gVxOktant(vl01.getVertex(2)) != 4 || vl01.getVertex(2).bulg != 0.0)
                        vl01.offset(new double[] { bot, right, head, left });
                    else
                        vl01.offset(new double[] { bot, right, top, left });

                    break;

                case 2:
                    // For two edges, the first edge takes bot and the second takes head.
                    vl01.offset(new double[] { bot, head });
                    break;

                case 3:
                    // For three edges, the octant of the second edge decides whether the slanted
                    // edge sits on the right or the left side.
                    if (Cpl_Net.Main.gVxOktant(vl01.getVertex(1)) == 2)
                        vl01.offset(new double[] { bot, right, head });
                    else
                        vl01.offset(new double[] { bot, head, left });
                    break;

                case 5:
                    int[] oct = new int[n];

                    for (int i = 0; i < n; i++)
                        oct[i] = Cpl_Net.Main.gVxOktant(vl01.getVertex(i));

                    // Five edges are offset only for the two octant sequences checked here; any
                    // other shape is returned unchanged.
                    if (oct[0] == 0 && oct[1] == 2 && oct[4] == 6)
                    {
                        if (oct[2] == 3 && oct[3] == 4)
                            vl01.offset(new double[] { bot, right, head, top, left });
                        else if (oct[2] == 4 && oct[3] == 5)
                            vl01.offset(new double[] { bot, right, top, head, left });
                    }

                    break;

                case 6:
                    int[] oct1 = new int[n];

                    for (int i = 0; i < n; i++)
                        oct1[i] = Cpl_Net.Main.gVxOktant(vl01.getVertex(i));

                    // Six edges are offset only for the exact octant sequence 0, 2, 3, 4, 5, 6,
                    // with head applied to both edges around top.
                    if (oct1[0] == 0 && oct1[1] == 2 && oct1[2] == 3 && oct1[3] == 4 && oct1[4] == 5 && oct1[5] == 6)
                        vl01.offset(new double[] { bot, right, head, top, head, left });

                    break;

                // Any other vertex count returns the copy without offsets.
                default:
                    break;
            }

            return vl01;
        }

        #endregion
    }
}
