/*
 * Static helpers read a frame grid from a Cpl_Net data file, using key paths such as MULLION,
 * TRANSOM, GAP and RECEPTOR, and derive layout values from it. cpl_front_dist_to_mode turns the
 * stored mullion or transom spacings into axis positions, plain spacings or clear openings between
 * member faces. The cell methods describe grid occupancy as [column, row] int pairs.
 * cpl_front_cell_own builds the pairs for one entry, and cpl_front_cell_locked gathers them for
 * every FIELD, KNEWALL and HEADWALL entry. cpl_front_cell_islocked checks an entry's old and new
 * cells against that list. The continuity and *_full checks compare covered columns with MULLION
 * INT NBR plus one.
 */
using System;
using System.Linq;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg: CplForm
    {
        /// <param name="mode">AXIS, DIST, DLO</param>
        public static Cpl_Net.DataItem cpl_front_dist_to_mode(Cpl_Net.DtaFilePointer obj, string typ, string mode)
        {
            // A null obj or an unknown typ returns an empty DataItem. MULLION values are counted
            // from the left side and TRANSOM values from the sill upward. In both cases AXIS gives
            // absolute axis positions, DIST gives spacings between neighbouring axes, and DLO
            // gives those spacings minus half the width of each member that bounds them.
            object[] key;

            // dist1 holds the stored spacings, dist2 the TRANSOM axis list and dist3 the MULLION
            // axis list or the per-span TRANSOM result; erg is what the method returns.
            Cpl_Net.DataItem dist1 = new Cpl_Net.DataItem();
            Cpl_Net.DataItem dist2 = new Cpl_Net.DataItem();
            Cpl_Net.DataItem dist3 = new Cpl_Net.DataItem();
            Cpl_Net.DataItem erg = new Cpl_Net.DataItem();
            if (obj == null)
                return erg;

            // Any other mode value, null included, is replaced by AXIS before the branches run.
            if ((mode != "AXIS") &&
                (mode != "DIST") &&
                (mode != "DLO"))
            {
                mode = "AXIS";
            }

            if (typ == "MULLION")
            {
                Cpl_Net.DataKey attribut = new Cpl_Net.DataKey();
                attribut.set(new object[] {"MULLION",
                               "INT",
                               "DIST"});

                // Stored mullion spacings are read below by index 0 to count - 1. A missing entry
                // is replaced by an empty item, so the key list below comes out empty and no loop
                // runs.
                dist1 = obj.get(attribut);

                if (dist1 == null)
                    dist1 = new Cpl_Net.DataItem();

                // In DLO mode, e marks the spacing whose right-hand member is the outer mullion.
                // With a single key, e is that key. With more keys, each pass overwrites e, so
                // integer keys 0, 1, 2 leave e = Max(1, 2) = 2.
                int  e = 0;

                object[] raster = new object[0];
                if (dist1 != null) 
                    dist1.getKeyList(ref raster);


                if (raster.Length == 1)
                {

                    e = (int)raster[0];
                }
                else if (raster.Length > 1)
                {
                    for (int j = 0; j < (raster.Length - 1); j++)
                    {
                        if (raster[j].GetType() == e.GetType())
                        {
                            e = Math.Max((int)(raster[j]), (int)(raster[j + 1]));
                        }
                    }
                }

                // f is the outer mullion width, f2 the interior mullion width and cgr the gap on
                // the left; each starts at 0 before its lobjGet.
                double f = 0;
                key = new object[]
                  {
                "MULLION",
                "OUT",
                "WIDTH"
                  };
                obj.lobjGet(key, ref f);

                double f2 = 0;
                key = new object[]
                  {
                "MULLION",
                "INT",
                "WIDTH"
                  };
                obj.lobjGet(key, ref f2);

                double cgr = 0;
                key = new object[]
                   {
                "GAP",
                "LEFT",
                   };
                obj.lobjGet(key, ref cgr);

                // DIST returns dist1 as read, which is an empty item when nothing was stored.
                if (mode == "DIST")
                {
                    erg = dist1;
                }
               else if (mode == "DLO")
                {
                    // DLO writes each reduced value back into dist1, using the loop index jl as
                    // the key, and then returns dist1.
                    raster = new object[0];
                    if (dist1 != null)
                        dist1.getKeyList(ref raster);

                    // Member jl bounds spacing jl on the left and member jl + 1 bounds it on the
                    // right; member 0 is the left outer mullion.
                    for (int jl = 0; jl < raster.Length; jl++)
                   {

                        attribut = new Cpl_Net.DataKey();
                        attribut.set(new object[] {"MULLION",
                               "DIFFER",
                               jl});

                        // A MULLION DIFFER jl entry supplies its own width. Without one, the left
                        // member takes the outer width f when jl is 0 and the inner width f2
                        // otherwise.
                        object[] exsit = Cpl_Net.Main.lobjDir(obj, attribut);
                        double fmpnacht = 0;
                        if ((exsit != null)
                              && (exsit.Length > 0))
                        {
                            key = new object[]
                          {
                            "MULLION",
                           "DIFFER",
                           jl,
                          "WIDTH"
                          };
                            obj.lobjGet(key, ref fmpnacht);
                        }
                        else
                        {

                            if (jl == 0)
                            {
                                fmpnacht = f;
                            }
                            else
                            {
                                fmpnacht = f2;
                            }
                        }


                        attribut = new Cpl_Net.DataKey();
                        attribut.set(new object[] {"MULLION",
                               "DIFFER",
                               (jl+1)});

                        // Without a DIFFER entry, the right member uses the outer width f only
                        // when jl equals e, so the last opening ends at the right outer mullion.
                        exsit = Cpl_Net.Main.lobjDir(obj, attribut);
                        double nachher = 0;
                        if ((exsit != null)
                              && (exsit.Length > 0))
                        {
                            key = new object[]
                          {
                            "MULLION",
                           "DIFFER",
                           (jl+1),
                          "WIDTH"
                          };
                            obj.lobjGet(key, ref nachher);
                        }
                        else
                        {

                            if (e == jl)
                            {
                                nachher = f;
                            }
                            else
                            {
                                nachher = f2;
                            }
                        }

                        double pondus = 0;
                        dist1.get(jl, ref pondus);
                        // Example: a spacing of 1000 between the left outer mullion (f = 60) and
                        // an interior one (f2 = 80) becomes 1000 - 30 - 40 = 930.
                        pondus = pondus - 0.5 * fmpnacht - 0.5 * nachher;
                        dist1.set(jl, pondus);
                    }
                    erg = dist1;
                }
                else if (mode == "AXIS"
                         || mode == "PROP")
                {

                    // AXIS starts at the left outer mullion axis: the left gap, plus the left
                    // receptor deduction, plus half the width of member 0 (its DIFFER width, or
                    // f).
                    attribut = new Cpl_Net.DataKey();
                    attribut.set(new object[] {"MULLION",
                               "DIFFER",
                               0});

                    object[] exsit = Cpl_Net.Main.lobjDir(obj, attribut);
                    double fmpgleich = double.MaxValue;
                    if ((exsit != null)
                          && (exsit.Length > 0))
                    {
                        key = new object[]
                      {
                        "MULLION",
                       "DIFFER",
                       0,
                      "WIDTH"
                      };
                        obj.lobjGet(key, ref fmpgleich);
                    }
                    else
                        fmpgleich = f;

                    double ded = double.MaxValue;
                    key = new object[]
                    {
                        "RECEPTOR",
                        "LEFT",
                        "NBR"
                    };
                    // ded starts at double.MaxValue but becomes 0 whenever RECEPTOR LEFT NBR reads
                    // false; it keeps the stored DEDUCTION only when the flag is true.
                    bool boo = false;

                    obj.lobjGet(key, ref boo);

                    if (boo)
                    {
                        key = new object[]
                        {
                            "RECEPTOR",
                            "LEFT",
                            "DEDUCTION"
                        };
                        obj.lobjGet(key, ref ded);
                    }
                    else
                        ded = 0;

                    // With cgr 10, ded 5 and a member width of 60, the first axis is 10 + 5 + 30 =
                    // 45.
                    double ddd = cgr + ded + (0.5 * fmpgleich);
                    dist3 = new Cpl_Net.DataItem();
                    dist3.set(0, ddd);

                    raster = new object[0];
                    if (dist1 != null)
                        dist1.getKeyList(ref raster);

                    // Each stored spacing is added to the running axis and written one key higher.
                    // Starting from 45, spacings 1000 and 900 give keys 0, 1, 2 = 45, 1045, 1945.
                    for (int j = 0; j < raster.Length; j++)
                    {

                        double adf = 0;
                        dist1.get(j, ref adf);
                        ddd = ddd + adf;

                        dist3.set(j + 1, ddd);
                    }

                    erg = dist3;
                }
            }
            else if (typ == "TRANSOM")
            {

                // ncht starts as the interior transom count plus one, which is the head's index in
                // the DIFFER numbering, where 0 is the sill.
                double ncht = 0;
                key = new object[]
                     {
                "TRANSOM",
                "INT",
                "NBR"
                     };
                obj.lobjGet(key, ref ncht);

                ncht = ncht + 1;

                Cpl_Net.DataKey attribut = new Cpl_Net.DataKey();
                attribut.set(new object[] {"TRANSOM",
                               "INT",
                               "DIST"});
                // Here a missing DIST entry leaves dist1 null. The null check before getKeyList
                // then gives an empty key list, and the spacing loop does not run.
                if (obj != null)
                    dist1 = obj.get(attribut);


                attribut = new Cpl_Net.DataKey();
                attribut.set(new object[] {"TRANSOM",
                               "DIFFER",
                               0});

                // A TRANSOM DIFFER 0 width, when present, is used for the sill instead of TRANSOM
                // SILL WIDTH.
                object[] exsitSill = Cpl_Net.Main.lobjDir(obj, attribut);
                double fmpUnten = double.MaxValue;
                if ((exsitSill != null)
                        && (exsitSill.Length > 0))
                {
                    key = new object[]
                        {
                        "TRANSOM",
                        "DIFFER",
                        0,
                        "WIDTH"
                        };
                    obj.lobjGet(key, ref fmpUnten);
                }
                else
                {
                    key = new object[]
                       {
                    "TRANSOM",
                    "SILL",
                    "WIDTH"
                       };
                    obj.lobjGet(key, ref fmpUnten);
                }

                // attribut is reused with its key replaced. The head width comes from TRANSOM
                // DIFFER ncht, or else from TRANSOM HEAD WIDTH.
                attribut.set(new object[] {"TRANSOM",
                               "DIFFER",
                              ncht});
                object[] exsitHead = Cpl_Net.Main.lobjDir(obj, attribut);
                double fmpOben = 0;
                if ((exsitHead != null)
                        && (exsitHead.Length > 0))
                {
                    key = new object[]
                        {
                        "TRANSOM",
                        "DIFFER",
                        ncht,
                        "WIDTH"
                        };
                    obj.lobjGet(key, ref fmpOben);
                }
                else
                {
                    key = new object[]
                       {
                    "TRANSOM",
                    "HEAD",
                    "WIDTH"
                       };
                    obj.lobjGet(key, ref fmpOben);
                }

                // fmp is the default width of an interior transom, used in DLO for any member
                // without its own DIFFER entry.
                double fmp = 0;
                key = new object[]
                     {
                "TRANSOM",
                "INT",
                "WIDTH"
                     };
                obj.lobjGet(key, ref fmp);
                bool sill1 = false;
                int nbrSill = 0;
                key = new object[]
                     {
                        "TRANSOM",
                        "SILL",
                        "NBR"
                     };
                // sill1 is true only when TRANSOM SILL NBR is read successfully and equals 1; a
                // STYLE of STORE also sets isStore.
                if ((obj.lobjGet(key, ref nbrSill)) && (nbrSill == 1))
                {
                    sill1 = true;
                }

                key = new object[]
                     {
                        "TRANSOM",
                        "SILL",
                        "STYLE",
                     };
                string wse = "";
                obj.lobjGet(key, ref wse);
                bool isStore = (wse == "STORE");

                double cgrUnten = 0;
                key = new object[]
                     {
                        "GAP",
                       "SILL"
                     };
                obj.lobjGet(key, ref cgrUnten);

                double jcdrUnten = 0;
                key = new object[]
                     {
                        "TRANSOM",
                        "SILL",
                        "INSET"
                     };
                obj.lobjGet(key, ref jcdrUnten);

                bool head1 = false;
                key = new object[]
                     {
                        "TRANSOM",
                        "HEAD",
                        "NBR"
                     };
                // nbrSill is reused as a scratch variable, here for the head count and below for
                // both receptor counts.
                if ((obj.lobjGet(key, ref nbrSill)) && (nbrSill == 1))
                {
                    head1 = true;
                }

                key = new object[]
                     {
                        "TRANSOM",
                        "HEAD",
                        "STYLE",
                     };
                wse = "";
                obj.lobjGet(key, ref wse);
                bool isStoreOben = (wse == "STORE");

                double cgrOben = 0;
                key = new object[]
                     {
                        "GAP",
                       "HEAD"
                     };
                obj.lobjGet(key, ref cgrOben);

                double jcdrOben = 0;
                key = new object[]
                     {
                        "TRANSOM",
                        "HEAD",
                        "INSET"
                     };
                obj.lobjGet(key, ref jcdrOben);

                // The head axis is measured down from esgHoehe, the rough height.
                double esgHoehe = 0;
                key = new object[]
                     {
                "ROUGH",
                "HEIGHT"
                     };
                obj.lobjGet(key, ref esgHoehe);

                nbrSill = 0;

                // The head receptor deduction ded and the sill receptor deduction ded2 apply only
                // when their NBR reads 1.
                key = new object[]
                  {
                        "RECEPTOR",
                        "HEAD",
                        "NBR"
                  };
                obj.lobjGet(key, ref nbrSill);
                double ded = 0;
                if (nbrSill == 1)
                {
                    key = new object[]
                     {
                        "RECEPTOR",
                        "HEAD",
                        "DEDUCTION"
                        };
                    obj.lobjGet(key, ref ded);
                }
                else
                    ded = 0;


                nbrSill = 0;
                key = new object[]
                     {
                        "RECEPTOR",
                        "SILL",
                        "NBR"
                     };
                obj.lobjGet(key, ref nbrSill);
                double ded2 = 0;
                if (nbrSill == 1)
                {
                    key = new object[]
                     {
                        "RECEPTOR",
                        "SILL",
                        "DEDUCTION"
                        };
                    obj.lobjGet(key, ref ded2);
                }
                else
                    ded2 = 0;

                object[] raster = new object[0];
                if (dist1 != null)
                    dist1.getKeyList(ref raster);

                // dist0 is the sill axis. A STORE sill adds the gap, the deduction and half the
                // sill width; any other present sill also adds the inset; with no sill only the
                // gap counts. Gap 10, deduction 5, inset 20 and width 80 give 75 for a plain sill.
                double dist0 = 0;
                if (sill1 & isStore)
                    dist0 = cgrUnten + ded2 + 0.5 * fmpUnten;
                else
                    if (sill1)
                    dist0 = cgrUnten + ded2 + jcdrUnten + 0.5 * fmpUnten;
                else
                    dist0 = cgrUnten;

                // aushoe mirrors dist0 for the head axis, measured down from the rough height.
                // With the same sizes, a plain head in a 2500 opening gives 2500 - 10 - 5 - 20 -
                // 40 = 2425.
                double aushoe = 0;
                if (head1 & isStoreOben)
                    aushoe = esgHoehe - cgrOben - ded - (0.5 * fmpOben);
                else
                    if (head1)
                    aushoe = esgHoehe - cgrOben - ded - jcdrOben - (0.5 * fmpOben);
                else
                    aushoe = esgHoehe - cgrOben - ded;



                // dist2 keys its axes as 0 for the sill, 1 to n for the n stored spacings, and n +
                // 1 for the head.
                dist2 = new Cpl_Net.DataItem();

                int f = 0;
                dist2.set(f, dist0);

                double axis_sum = 0;

                // The running sum axis_sum starts from the base the stored spacings are counted from
                // (cpl_front_recalc_transom, cpl_front_dist_from_mode): the sill gap and receptor
                // deduction, plus half the sill width for the STORE style only. The first spacing
                // of a fixed sill therefore includes its inset and half its width.
                if (sill1 & isStore)
                    axis_sum = cgrUnten + ded2 + 0.5 * fmpUnten;
                else
                    axis_sum = cgrUnten + ded2;



                f = 0;
                // When get fails for a key, nothing is added, and that key's axis equals the
                // previous one.
                while (f < raster.Length)
                {

                    double spacing = 0;
                    if (dist1.get(f, ref spacing))
                        axis_sum = axis_sum + spacing;

                    dist2.set(f + 1, axis_sum);
                    f = f + 1;
                }

                // After the loop f equals n, so ++f stores the head axis at n + 1; with no stored
                // spacings the head sits at key 1.
                dist2.set(++f, aushoe);


                raster = new object[0];
                if (dist2 != null)
                    dist2.getKeyList(ref raster);


                // Each pass overwrites ncht, so with integer keys it ends as the larger of the
                // last two dist2 keys, n + 1, which marks the head in DLO mode. The type test
                // reads raster[f], the key at index n + 1.
                for (int j = 0; j < raster.Length - 1; j++)
                {
                    if (raster[f].GetType() == typeof(int))
                    {
                        ncht = Math.Max((int)(raster[j]), (int)(raster[j + 1]));
                    }
                }


                // DLO walks each pair of neighbouring axes in dist2 and stores the clear span in
                // dist3 under the lower key of the pair.
                if (mode == "DLO")
                {
                    f = 0;
                    while (f < raster.Length - 1)
                    {

                        double axis_upper = 0;
                        dist2.get(f + 1, ref axis_upper);

                        double axis_lower = 0;
                        dist2.get(f, ref axis_lower);

                        double span = axis_upper - axis_lower;

                        bool istDif = false;
                        attribut = new Cpl_Net.DataKey();
                        attribut.set(new object[] {"TRANSOM",
                               "DIFFER",
                               f});


                        // lobjDir is called twice with the same key; a non-empty result means
                        // member f has its own DIFFER entry.
                        if ((Cpl_Net.Main.lobjDir(obj, attribut) != null)
                             && (Cpl_Net.Main.lobjDir(obj, attribut).Length > 0))
                            istDif = true;
                        double Breite_unten = 0;
                        // The lower member of span 0 is the sill, and its width counts only when
                        // sill1; other members use their DIFFER width or the default fmp.
                        if (f == 0)
                        {
                            if (sill1)
                                Breite_unten = fmpUnten;
                            else
                                Breite_unten = 0;
                        }
                        else
                            if (istDif)
                        {
                            key = new object[]
                                {
                                        "TRANSOM",
                                        "DIFFER",
                                        f,
                                        "WIDTH"
                                };
                            obj.lobjGet(key, ref Breite_unten);
                        }
                        else
                            Breite_unten = fmp;


                        istDif = false;
                        attribut = new Cpl_Net.DataKey();
                        attribut.set(new object[] {"TRANSOM",
                               "DIFFER",
                              f + 1});


                        if ((Cpl_Net.Main.lobjDir(obj, attribut) != null)
                            && (Cpl_Net.Main.lobjDir(obj, attribut).Length > 0))
                            istDif = true;

                        double Breite_oben = 0;

                        // The upper member is the head when f + 1 equals ncht, and its width
                        // counts only when head1.
                        if (ncht == (f + 1))
                        {
                            if (head1)
                                Breite_oben = fmpOben;
                            else
                                Breite_oben = 0;
                        }
                        else
                            if (istDif)
                        {
                            key = new object[]
                                {
                                        "TRANSOM",
                                        "DIFFER",
                                        f + 1,
                                        "WIDTH"
                                };
                            obj.lobjGet(key, ref Breite_oben);
                        }
                        else
                            Breite_oben = fmp;

                        // Example: with axes 75 and 1075, a sill of width 80 and an interior
                        // transom of width 60, span 0 is 1000 - 40 - 30 = 930.
                        span = span - (0.5 * Breite_unten) - (0.5 * Breite_oben);

                        dist3.set(f, span);

                        f = f + 1;
                    }

                    erg = dist3;
                }

                else if (mode == "DIST")
                {
                    // DIST keeps the raw axis differences, so it includes the spans from the sill
                    // to the first transom and from the last transom to the head.
                    f = 0;
                    while (f < raster.Length - 1)
                    {

                        double axis_upper = 0;
                        dist2.get(f + 1, ref axis_upper);

                        double axis_lower = 0;
                        dist2.get(f, ref axis_lower);

                        double span = axis_upper - axis_lower;

                        dist3.set(f, span);

                        f = f + 1;
                    }

                    erg = dist3;
                }
                else if (mode == "AXIS"
                         || mode == "PROP")
                {
                    // AXIS returns dist2 with the sill and head axes included.
                    erg = dist2;
                }
            }


            // An unknown typ arrives here with the empty erg created at the start.
            return erg;
        }

        /// <summary>
        /// Builds the [column, row] cells of one entry spanning hor columns from left and vert
        /// rows, column by column. For HEADWALL, rows run down from TRANSOM INT NBR and sill is
        /// ignored; otherwise rows run up from sill. Example: left 2, sill 1, hor 2, vert 2 gives
        /// [2,1], [2,2], [3,1], [3,2]; as a HEADWALL with 3 transoms it gives [2,3], [2,2], [3,3],
        /// [3,2].
        /// </summary>
        public static int[][] cpl_front_cell_own(Cpl_Net.DtaFilePointer obj,
            string _class,
            int left,
            int sill,
            int hor,
            int vert)
        {
            // int.MaxValue in any position argument means unset and returns null, not an empty
            // array. Zero or negative hor or vert gives an empty array.
            if ((obj == null) ||
                (left == int.MaxValue) ||
                (sill == int.MaxValue) ||
                (hor == int.MaxValue) ||
                (vert == int.MaxValue))
                return null;



            int vnum;
            object[] key;

            int[][] erg = new int[0][];
            int hnum = left;


            int maxHigh = 0;
            key = new object[]
                     {
                        "TRANSOM",
                        "INT",
                        "NBR"
                     };
            // maxHigh, the interior transom count, is the first row of every HEADWALL column.
            obj.lobjGet(key, ref maxHigh);

            if (_class == "HEADWALL")
            {
                for (int i = 0; i < hor; i++)
                {
                    vnum = maxHigh;
                    for (int j = 0; j < vert; j++)
                    {
                        int[] szHold = new int[] { hnum, vnum };
                        erg = CplArray.Append(erg, szHold);
                        vnum--;
                    }
                    hnum++;
                }
            }
            else
            {
                for (int i = 0; i < hor; i++)
                {
                    vnum = sill;
                    for (int j = 0; j < vert; j++)
                    {
                        int[] szHold = new int[] { hnum, vnum };
                        erg = CplArray.Append(erg, szHold);
                        vnum++;
                    }
                    hnum++;
                }
            }

            return erg;

        }

        /// <summary>
        /// Gathers the cells of every entry stored under FIELD, KNEWALL and HEADWALL, in that class
        /// order. The first key below the class is the left column and the second is the sill row.
        /// Each entry is expanded with its HOR and VER values in the same way cpl_front_cell_own
        /// does.
        /// </summary>
        public static int[][] cpl_front_cell_locked(Cpl_Net.DtaFilePointer obj)
        {

            if (obj == null)
                return null;

            object[] key;


            int maxHigh = 0;
            key = new object[]
                     {
                        "TRANSOM",
                        "INT",
                        "NBR"
                     };
            obj.lobjGet(key, ref maxHigh);


            int[][] erg = new int[0][];


            string[] klasse = new string[]
                {
                "FIELD",
                    "KNEWALL",
                    "HEADWALL"
                };




            for (int i = 0; i < klasse.Length; i++)
            {
                Cpl_Net.DataKey attribut = new Cpl_Net.DataKey();
                attribut.set(new object[] { klasse[i] });
                object[] podios = Cpl_Net.Main.lobjDir(obj, attribut);

                if ((podios != null)
                        && (podios.Length > 0))
                {
                    for (int j = 0; j < podios.Length; j++)
                    {
                        // Directory keys are unboxed as int; a key of any other type throws
                        // InvalidCastException.
                        int nova = (int)podios[j];

                        // Headwall rows count down from maxHigh, so the second key only addresses
                        // HOR and VER and does not set the start row.
                        if (klasse[i] == "HEADWALL")
                        {
                            Cpl_Net.DataKey _attribut = new Cpl_Net.DataKey();
                            _attribut.set(new object[] { klasse[i], nova });
                            object[] _podios = Cpl_Net.Main.lobjDir(obj, _attribut);

                            if ((_podios != null)
                                  && (_podios.Length > 0))
                            {
                                for (int _j = 0; _j < _podios.Length; _j++)
                                {
                                    int _nova = (int)_podios[_j];

                                    int hor = 0;
                                    key = new object[]
                                        {
                                              klasse[i],
                                              nova,
                                              _nova,
                                            "HOR"
                                        };
                                    obj.lobjGet(key, ref hor);

                                    int vert = 0;
                                    key = new object[]
                                        {
                                              klasse[i],
                                              nova,
                                              _nova,
                                            "VER"
                                        };
                                    obj.lobjGet(key, ref vert);

                                    int hnum = nova;

                                    for (int k = 0; k < hor; k++)
                                    {
                                        int vnum = maxHigh;
                                        for (int l = 0; l < vert; l++)
                                        {

                                            erg = CplArray.Append(erg,
                                                             new int[]
                                                             {
                                                                    hnum,
                                                                    vnum
                                                             });
                                            vnum--;
                                        }
                                        hnum++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Cpl_Net.DataKey _attribut = new Cpl_Net.DataKey();
                            _attribut.set(new object[] { klasse[i], nova });
                            object[] _podios = Cpl_Net.Main.lobjDir(obj, _attribut);

                            if ((_podios != null)
                                  && (_podios.Length > 0))
                            {
                                for (int _j = 0; _j < _podios.Length; _j++)
                                {
                                    int _nova = (int)_podios[_j];

                                    int hor = 0;
                                    key = new object[]
                                        {
                                              klasse[i],
                                              nova,
                                              _nova,
                                            "HOR"
                                        };
                                    obj.lobjGet(key, ref hor);

                                    int vert = 0;
                                    key = new object[]
                                        {
                                              klasse[i],
                                              nova,
                                              _nova,
                                            "VER"
                                        };
                                    obj.lobjGet(key, ref vert);

                                    int hnum = nova;

                                    for (int k = 0; k < hor; k++)
                                    {
                                        // For FIELD and KNEWALL, rows count upward from the stored
                                        // second key.
                                        int vnum = _nova;
                                        for (int l = 0; l < vert; l++)
                                        {

                                            erg = CplArray.Append(erg,
                                                             new int[]
                                                             {
                                                                    hnum,
                                                                    vnum
                                                             });
                                            vnum++;
                                        }
                                        hnum++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return erg;
        }

        /// <summary>
        /// Returns the key of the cpl_front_field_lst entry whose LEFT and SILL equal left and
        /// sill. It returns -1 when nothing matches or the list is null. The loop does not stop at
        /// a match, so the last matching key in list order wins.
        /// </summary>
        public static int cpl_front_field_act(Cpl_Net.DtaFilePointer obj,
            string _class,
            int left,
            int sill)
        {
            int erg = -1;

            Cpl_Net.DataItem fliste = cpl_front_field_lst(obj, _class);

            object[] key;
            object[] raster = new object[0];


            if (fliste != null)
                fliste.getKeyList(ref raster);

            for (int i = 0; i < raster.Length; i++)
            {

                // Both positions start at int.MaxValue before fliste.get reads them.
                int lpos = int.MaxValue;
                key = new object[]
                        {
                        raster[i],
                        "LEFT"
                        };
                fliste.get(key, ref lpos);

                int spos = int.MaxValue;
                key = new object[]
                        {
                        raster[i],
                        "SILL"
                        };
                fliste.get(key, ref spos);


                if ((left == lpos) &&
                    (sill == spos))
                {
                    erg = (int)raster[i];
                }
            }

            return erg;
        }


        /// <summary>
        /// Reports whether moving an entry from cells old to cells _new would hit cells held in
        /// cpl_front_cell_locked. Removing old with SetDiff first keeps the entry from conflicting
        /// with itself. SetSect with _new leaves the clashing cells in erg. If any argument is
        /// null, false is returned and erg is left as passed.
        /// </summary>
        public static bool cpl_front_cell_islocked(Cpl_Net.DtaFilePointer obj,
                                                   Int32[][] old,
                                                   Int32[][] _new,
                                                   ref Int32[][] erg)
        {
            if (obj == null)
            {
                return false;
            }
            if (old == null)
            {
                return false;
            }
            if (_new == null)
                return false;



            erg = CplArray.SetSect<Int32>(CplArray.SetDiff<Int32>(cpl_front_cell_locked(obj),
                                                        old), _new);

           
            if (erg.Length != 0)
                return true;
             else
                return false;        
        }


        /// <summary>
        /// Counts columns as interior mullions plus one and sums the HOR of each knee wall entry
        /// stored under row key 0; the wall is continuous once the sum reaches the column count.
        /// With 2 interior mullions there are 3 columns, so entries with HOR 2 and 1 qualify.
        /// Overlapping entries are summed twice.
        /// </summary>
        public static bool isKnewallContinuous(Cpl_Net.DtaFilePointer obj)
        {

            if (obj == null)
                return false;



            object[] key;


            int numPfosten = 0;

            key = new object[]
                     {
                        "MULLION",
                        "INT",
                        "NBR"
                     };
            obj.lobjGet(key, ref numPfosten);

            numPfosten++;



            int sum = 0;

            Cpl_Net.DataKey attribut = new Cpl_Net.DataKey("KNEWALL");
            object[] podios = Cpl_Net.Main.lobjDir(obj, attribut);

            if ((podios != null)
                    && (podios.Length > 0))
            {

                for (int i = 0; i < podios.Length; i++)
                {
                    int nova = (int)podios[i];

                    int hor = 0;
                    key = new object[]
                        {
                              "KNEWALL",
                              nova,
                              0,
                            "HOR"
                        };

                    // HOR is added only when its read succeeds; entries under other row keys are
                    // never read.
                    if (obj.lobjGet(key, ref hor))
                    {
                        sum = sum + hor;
                    }
                }
            }

            if (sum >= numPfosten)
                return true;




            return false;
        }

        /// <summary>
        /// Applies the same column count as isKnewallContinuous to HEADWALL entries under row key
        /// 0.
        /// </summary>
        public static bool isHeadwallContinuous(Cpl_Net.DtaFilePointer obj)
        {

            if (obj == null)
                return false;




            object[] key;


            int numPfosten = 0;

            key = new object[]
                     {
                        "MULLION",
                        "INT",
                        "NBR"
                     };
            obj.lobjGet(key, ref numPfosten);

            numPfosten++;


            int sum = 0;
            Cpl_Net.DataKey attribut = new Cpl_Net.DataKey("HEADWALL");
            object[] podios = Cpl_Net.Main.lobjDir(obj, attribut);

            if ((podios != null)
                    && (podios.Length > 0))
            {

                for (int i = 0; i < podios.Length; i++)
                {
                    int nova = (int)podios[i];

                    int hor = 0;
                    key = new object[]
                        {
                              "HEADWALL",
                              nova,
                              0,
                            "HOR"
                        };

                    if (obj.lobjGet(key, ref hor))
                    {
                        sum = sum + hor;
                    }
                }
            }

            if (sum >= numPfosten)
                return true;




            return false;
        }


        /// <summary>
        /// Removes one occurrence of each distinct column in remove from source and returns the
        /// remaining distinct columns.
        /// </summary>
        private static Int32[] RemoveColumnsOnce(Int32[] source, Int32[] remove)
        {
            // List.Remove drops only the first match, so source [1, 1, 2] minus [1, 3] keeps one 1
            // and gives [1, 2]; values absent from source are ignored.
            System.Collections.Generic.List<Int32> rest = source.ToList();
            foreach (Int32 r in remove.Distinct())
                rest.Remove(r);
            return rest.Distinct().ToArray();
        }

        /// <summary>
        /// Tells whether the knee walls would cover every column after an entry moves from cells
        /// old to cells _new. Only the column, element 0, of each cell is compared.
        /// </summary>
        public static bool cpl_front_knewall_full(Cpl_Net.DtaFilePointer obj,
                                                         Int32[][] old,
                                                         Int32[][] _new)
            {
            if (obj == null)
            {
                return false;
            }
            if (old == null)
            {
                return false;
            }
            if (_new == null)
                return false;





            Int32[] alleRegister = new Int32[0];


            object[] key;


            int numPfosten = 0;

            key = new object[]
                     {
                        "MULLION",
                        "INT",
                        "NBR"
                     };
            obj.lobjGet(key, ref numPfosten);

            // numPfosten becomes the column count: interior mullions plus one.
            numPfosten++;

            Cpl_Net.DataKey attribut = new Cpl_Net.DataKey();
            attribut.set(new object[] { "KNEWALL" });
            object[] podios = Cpl_Net.Main.lobjDir(obj, attribut);

            if ((podios != null)
                  && (podios.Length > 0))
            {

                for (int i = 0; i < podios.Length; i++)
                {
                    int nova = (int)podios[i];

                    attribut = new Cpl_Net.DataKey();

                    attribut.set(new object[] { "KNEWALL",
                                    nova });
                    object[] podias = Cpl_Net.Main.lobjDir(obj, attribut);

                    if ((podias != null)
                            && (podias.Length > 0))
                    {

                        for (int j = 0; j < podias.Length; j++)
                        {
                            int nove = (int)podias[j];

                            int hor = 0;
                            key = new object[]
                                        {
                                              "KNEWALL",
                                              nova,
                                              nove,
                                            "HOR"
                                        };
                            obj.lobjGet(key, ref hor);

                            // vert 1 makes cpl_front_cell_own return one cell per column, so p
                            // lists the columns nova to nova + hor - 1.
                            int vert = 1;

                            int[][] p = cpl_front_cell_own(obj, "KNEWALL", nova, nove, hor, vert);

                            Int32[] alleRegisterNeu = new Int32[p.GetLength(0)];

                            for (int k = 0; k < (p.GetLength(0)); k++)
                            {
                                alleRegisterNeu[k] = p[k][0];
                            }


                            // Columns are collected with repeats, once for each entry that covers
                            // them, so the removal below can drop a single coverage.
                            alleRegister = CplArray.Append(alleRegister, alleRegisterNeu);
                        }
                    }
                }
            }

            // old may list a column once for each of its rows; RemoveColumnsOnce uses only the
            // distinct values.
            Int32[] alt = new Int32[old.GetLength(0)];

            for (int i = 0; i < (old.GetLength(0)); i++)
            {
                    alt[i] = old[i][0];
            }

            // The old cells' columns are removed once before the new ones are added, so a column
            // that another knee wall still covers stays counted.
            alleRegister = RemoveColumnsOnce(alleRegister, alt);



            Int32[] neu = new Int32[_new.GetLength(0)];

            for (int i = 0; i < (_new.GetLength(0)); i++)
            {
                neu[i] = _new[i][0];
            }
            // Example: with 3 columns, entries over [0, 1] and [1, 2] give [0, 1, 1, 2]. Removing
            // old columns 1 and 2 once leaves [0, 1], and adding new column 2 makes three columns,
            // so the check returns true.
            alleRegister = CplArray.SetUnion<Int32>(alleRegister, neu);

           

            // The count is compared with interior mullions plus one, as in isKnewallContinuous.
            if (alleRegister.GetLength(0) >= numPfosten)
                return true;
            else
                return false;



        }

        /// <summary>
        /// Runs the same column check as cpl_front_knewall_full over HEADWALL entries.
        /// cpl_front_cell_own ignores the row for HEADWALL, which does not matter here because only
        /// columns are compared.
        /// </summary>
        public static bool cpl_front_headwall_full(Cpl_Net.DtaFilePointer obj,
                                                         Int32[][] old,
                                                         Int32[][] _new)
        {
            if (obj == null)
            {
                return false;
            }
            if (old == null)
            {
                return false;
            }
            if (_new == null)
                return false;





            Int32[] alleRegister = new Int32[0];


            object[] key;


            int numPfosten = 0;

            key = new object[]
                     {
                        "MULLION",
                        "INT",
                        "NBR"
                     };
            obj.lobjGet(key, ref numPfosten);

            numPfosten++;

            Cpl_Net.DataKey attribut = new Cpl_Net.DataKey();
            attribut.set(new object[] { "HEADWALL" });
            object[] podios = Cpl_Net.Main.lobjDir(obj, attribut);

            if ((podios != null)
                    && (podios.Length > 0))
            {

                for (int i = 0; i < podios.Length; i++)
                {
                    int nova = (int)podios[i];


                    attribut = new Cpl_Net.DataKey();

                    attribut.set(new object[] { "HEADWALL",
                                    nova });
                    object[] podias = Cpl_Net.Main.lobjDir(obj, attribut);

                    if ((podias != null)                           
                            && (podias.Length > 0))
                    {
                        for (int j = 0; j < podias.Length; j++)
                        {
                            int nove = (int)podias[j];

                            int hor = 0;
                            key = new object[]
                                        {
                                              "HEADWALL",
                                              nova,
                                              nove,
                                            "HOR"
                                        };
                            obj.lobjGet(key, ref hor);

                            int vert = 1;


                            int[][] p = cpl_front_cell_own(obj, "HEADWALL", nova, nove, hor, vert);

                            Int32[] alleRegisterNeu = new Int32[p.GetLength(0)];

                            for (int k = 0; k < (p.GetLength(0)); k++)
                            {                                    
                            alleRegisterNeu[k] = p[k][0];
                            }

                            alleRegister = CplArray.Append(alleRegister, alleRegisterNeu);
                        }
                    }
                }
            }

            Int32[] alt = new Int32[old.GetLength(0)];

            for (int i = 0; i < (old.GetLength(0)); i++)
            {
                alt[i] = old[i][0];
            }

            // Removing the old columns once before the union keeps any column that another
            // headwall entry still covers.
            alleRegister = RemoveColumnsOnce(alleRegister, alt);
           


            Int32[] neu = new Int32[_new.GetLength(0)];

            for (int i = 0; i < (_new.GetLength(0)); i++)
            {
                neu[i] = _new[i][0];
            }

           
            alleRegister = CplArray.SetUnion<Int32>(alleRegister, neu);

           

            if (alleRegister.GetLength(0) >= numPfosten)
                return true;
            else
                return false;



        }



    }


}
