/*
 * Holds one static model: an ATH_STD_Beam, an ATH_STD_Material and an ATH_STD_CrossSection, plus
 * lists of ATH_STD_Support and ATH_STD_Load entries, and edits that model for callers that address
 * values by type, art, index or table row. Supports are kept ordered by position when added
 * through addSupport. Loads stay in insertion order and are reached either by list index or,
 * through getRow and the find*index helpers, as the nth load of one Lastfall type. Changing the
 * beam through modifyBeam refreshes m_laenge, then moves or drops supports and loads that sat at
 * or beyond the old end. set copies a whole model by clearing both lists and re-adding each entry,
 * and isStable shows a message box when a model check fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Models.Static
{
    public class ATH_STD_Statik
    {
        #region statik member

        /// <summary>
        /// Inside this class, most fields from here to m_country1_gen are only copied by set.
        /// m_laenge, m_euler and the three sub-objects also drive the edit and add methods below.
        /// </summary>
        public int m_index_lastfall = 0;
        public string m_lastfall = "";
        public string m_lastfall_name = "";
        public string m_lastfall_label = "";
        /// <summary>
        /// Mirrors m_beam.get() and is refreshed by setBeam and modifyBeam. modifyData and
        /// modifyLoad2 use it as the limit that load positions and spans are mirrored or clamped
        /// against. It stays at 0 until one of those runs, because the constructor does not read
        /// the new beam.
        /// </summary>
        public double m_laenge;
        /// <summary>
        /// addPointLoad reads this flag when it creates the first point load. At 0 the load goes to
        /// half of m_beam.get(); any other value puts it at the full value.
        /// </summary>
        public int m_euler;
        /// <summary>
        /// These four factors default to 1.0, 1.0, 1.0 and 4.0. set carries them across, and
        /// nothing else in this class reads them.
        /// </summary>
        public double m_material_sicherheit = 1.0;
        public double m_nz_sicherheit = 1.0;
        public double m_dz_sicherheit = 1.0;
        public double m_euler_sicherheit = 4.0;
        public double m_lambda0 = 0.0;
        /// <summary>
        /// The defaults 150 and 200 are copied by set and are not read anywhere else in this class.
        /// </summary>
        public double m_max_durchbiegung_konsole = 150.0;
        public double m_max_durchbiegung_balken = 200.0;
        /// <summary>
        /// The constructor creates these three objects. The set* methods fill them through their
        /// own set calls instead of keeping the caller's reference.
        /// </summary>
        public ATH_STD_Beam m_beam;
        public ATH_STD_Material m_material;
        public ATH_STD_CrossSection m_section;
        public string m_country_gen = "";
        public string m_country1_gen = "";

        #endregion


        /// <summary>
        /// Loads are kept in insertion order. Each entry is an ATH_STD_Load created here by
        /// addLoad, set or one of the add*Load methods.
        /// </summary>
        public List<ATH_STD_Load> m_all_loads = new List<ATH_STD_Load>();
        /// <summary>
        /// addSupport keeps this list sorted by position, so index 0 is the leftmost support.
        /// modifySupport with art 1 rewrites a position in place without moving the entry in the
        /// list.
        /// </summary>
        public List<ATH_STD_Support> m_all_supports = new List<ATH_STD_Support>();

        /// <summary>
        /// Creating the sub-objects up front lets the set* and get* methods call set on them
        /// without null checks. m_laenge keeps its default of 0 here.
        /// </summary>
        public ATH_STD_Statik()
        {
            m_beam = new ATH_STD_Beam();
            m_material = new ATH_STD_Material();
            m_section = new ATH_STD_CrossSection();
        }

        #region set

        /// <summary>
        /// m_laenge is read from beam.get() before the copy, keeping the two in step. Unlike
        /// modifyBeam, this does not check existing supports or loads against the new value.
        /// </summary>
        public void setBeam(ATH_STD_Beam beam)
        {
            this.m_laenge = beam.get();
            this.m_beam.set(beam);
        }

        /// <summary>
        /// Copies the caller's cross section into the owned m_section object rather than storing
        /// the reference.
        /// </summary>
        public void setCrossSection(ATH_STD_CrossSection cross_section)
        {
            m_section.set(cross_section);
        }

        /// <summary>
        /// Copies the caller's material into the owned m_material object rather than storing the
        /// reference.
        /// </summary>
        public void setMaterial(ATH_STD_Material material)
        {
            this.m_material.set(material);
        }

        /// <summary>
        /// Inserts a new ATH_STD_Support, filled through setSupport, in front of the first support
        /// whose position is strictly greater, so the list stays sorted. A new support at the same
        /// position as an existing one goes after it. Example: with supports at 0, 500 and 1000, a
        /// new one at 500 lands at index 2, and one at 1200 is appended.
        /// </summary>
        public void addSupport(ATH_STD_Support support)
        {
            // zaehler stays -1 when no stored support lies further out, and that means append.
            int zaehler = -1;
            string name = "";
            double support_posx = 0.0;
            support_type st = support_type.gelenkig;
            support.get(ref name, ref support_posx, ref st);

            string name2 = "";
            double support_posx2 = 0.0;
            support_type st2 = support_type.gelenkig;

            ATH_STD_Support new_support = new ATH_STD_Support();
            new_support.setSupport(support);
            // Setting i to Count ends the scan at the first greater position; later entries are
            // all greater anyway, because the list is sorted.
            for (int i = 0; i < m_all_supports.Count; i++)
            {
                m_all_supports[i].get(ref name2, ref support_posx2, ref st2);
                if (support_posx2 > support_posx)
                {
                    zaehler = i;
                    i = m_all_supports.Count;
                }
            }
            if (zaehler == -1)
            {
                m_all_supports.Add(new_support);
            }
            else
            {
                m_all_supports.Insert(zaehler, new_support);
            }
        }

        /// <summary>
        /// Stores a new ATH_STD_Load filled through setLoad, not the caller's object. The caller
        /// can therefore reuse its instance for the next add, as set does.
        /// </summary>
        public void addLoad(ATH_STD_Load load)
        {
            ATH_STD_Load new_load = new ATH_STD_Load();
            new_load.setLoad(load);
            m_all_loads.Add(new_load);
        }

        /// <summary>
        /// Removes only the first load whose name matches exactly, then stops. The return value
        /// tells whether any load matched.
        /// </summary>
        public bool removeLoadByName(string name)
        {
            bool ret_wert = false;
            string name2 = "";
            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoadName(ref name2);
                if (name2 == name)
                {
                    m_all_loads.RemoveAt(i);
                    i = m_all_loads.Count;
                    ret_wert = true;
                }
            }
            return ret_wert;
        }

        /// <summary>
        /// Index -1 stands for the last load. Any other negative value, an index past the end, or
        /// -1 on an empty list leaves the list alone and returns false.
        /// </summary>
        public bool removeLoadByIndex(int index)
        {
            bool ret_wert = false;
            if (index >= 0)
            {
                if (index < m_all_loads.Count)
                {
                    m_all_loads.RemoveAt(index);
                    ret_wert = true;
                }
            }
            else
            {
                if (index == -1)
                {
                    if (m_all_loads.Count > 0)
                    {
                        m_all_loads.RemoveAt(m_all_loads.Count - 1);
                        ret_wert = true;
                    }
                }
            }
            return ret_wert;
        }

        /// <summary>
        /// Same rules as removeLoadByName: only the first support with the exact name is removed,
        /// and the return value tells whether one matched.
        /// </summary>
        public bool removeSupportByName(string name)
        {
            bool ret_wert = false;
            string name2 = "";
            for (int i = 0; i < m_all_supports.Count; i++)
            {
                m_all_supports[i].getSupportName(ref name2);
                if (name2 == name)
                {
                    m_all_supports.RemoveAt(i);
                    i = m_all_supports.Count;
                    ret_wert = true;
                }
            }
            return ret_wert;
        }

        /// <summary>
        /// Index rules match removeLoadByIndex: -1 removes the last support, and other out-of-range
        /// values return false without changing anything.
        /// </summary>
        public bool removeSupportByIndex(int index)
        {
            bool ret_wert = false;
            if (index >= 0)
            {
                if (index < m_all_supports.Count)
                {
                    m_all_supports.RemoveAt(index);
                    ret_wert = true;
                }
            }
            else
            {
                if (index == -1)
                {
                    if (m_all_supports.Count > 0)
                    {
                        m_all_supports.RemoveAt(m_all_supports.Count - 1);
                        ret_wert = true;
                    }
                }
            }
            return ret_wert;
        }

        #endregion

        #region get

        /// <summary>
        /// Fills the caller's object through set; the ref parameter is never reassigned. The caller
        /// must pass an existing instance, or the call on a null reference throws.
        /// </summary>
        public void getBeam(ref ATH_STD_Beam beam)
        {
            beam.set(m_beam);
        }

        public void getCrossSection(ref ATH_STD_CrossSection cross_section)
        {
            cross_section.set(m_section);
        }

        public void getMaterial(ref ATH_STD_Material material)
        {
            material.set(m_material);
        }

        /// <summary>
        /// The parameterless overload returns the load count; the overload below copies one load
        /// out.
        /// </summary>
        public int getLoad()
        {
            return m_all_loads.Count;
        }

        /// <summary>
        /// Copies load index into the caller's object, or the last load for index -1. Any other
        /// out-of-range index leaves the caller's object untouched and gives no error.
        /// </summary>
        public void getLoad(int index, ref ATH_STD_Load load)
        {
            if (index >= 0)
            {
                if (index < m_all_loads.Count)
                {
                    load.setLoad(m_all_loads[index]);
                }
            }
            else
            {
                if (index == -1)
                {
                    if (m_all_loads.Count > 0)
                    {
                        load.setLoad(m_all_loads[m_all_loads.Count - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// The parameterless overload returns the support count, which addSupport() uses to size
        /// its position array.
        /// </summary>
        public int getSupport()
        {
            return m_all_supports.Count;
        }

        /// <summary>
        /// Copies support index into the caller's object, or the last support for -1. Out-of-range
        /// values leave it unchanged.
        /// </summary>
        public void getSupport(int index, ref ATH_STD_Support support)
        {
            if (index >= 0)
            {
                if (index < m_all_supports.Count)
                {
                    support.setSupport(m_all_supports[index]);
                }
            }
            else
            {
                if (index == -1)
                {
                    if (m_all_supports.Count > 0)
                    {
                        support.setSupport(m_all_supports[m_all_supports.Count - 1]);
                    }
                }
            }
        }

        #endregion


        #region remove

        /// <summary>
        /// Empties both lists by removing from the front until each is empty. The outer Count
        /// checks only skip the loops when a list is already empty.
        /// </summary>
        public void remove()
        {
            if (m_all_supports.Count > 0)
            {
                while (m_all_supports.Count > 0)
                {
                    m_all_supports.RemoveAt(0);
                }
            }

            if (m_all_loads.Count > 0)
            {
                while (m_all_loads.Count > 0)
                {
                    m_all_loads.RemoveAt(0);
                }
            }
        }

        #endregion


        #region statik set

        /// <summary>
        /// Turns this object into a copy of statik: scalar fields are assigned, the sub-objects are
        /// copied through get/set pairs, and every support and load is re-added. If statik is this
        /// object, its lists are emptied by remove before they are read, so the copy ends up with
        /// no supports or loads.
        /// </summary>
        public void set(ATH_STD_Statik statik)
        {
            // Clearing first keeps the re-added supports and loads from being appended to the old
            // ones.
            this.remove();
            this.m_index_lastfall = statik.m_index_lastfall;
            this.m_lastfall = statik.m_lastfall;
            this.m_lastfall_name = statik.m_lastfall_name;
            this.m_lastfall_label = statik.m_lastfall_label;
            this.m_euler = statik.m_euler;
            this.m_max_durchbiegung_konsole = statik.m_max_durchbiegung_konsole;
            this.m_max_durchbiegung_balken = statik.m_max_durchbiegung_balken;
            this.m_material_sicherheit = statik.m_material_sicherheit;
            this.m_nz_sicherheit = statik.m_nz_sicherheit;
            this.m_dz_sicherheit = statik.m_dz_sicherheit;
            this.m_euler_sicherheit = statik.m_euler_sicherheit;
            this.m_country_gen = statik.m_country_gen;
            this.m_country1_gen = statik.m_country1_gen;

            // The beam goes through setBeam rather than m_beam.set, so m_laenge is refreshed as
            // well.
            ATH_STD_Beam beam = new ATH_STD_Beam();
            statik.getBeam(ref beam);
            this.setBeam(beam);

            ATH_STD_CrossSection cross_section = new ATH_STD_CrossSection();
            statik.getCrossSection(ref cross_section);
            this.setCrossSection(cross_section);

            ATH_STD_Material material = new ATH_STD_Material();
            statik.getMaterial(ref material);
            this.setMaterial(material );


            // One temporary support is reused for every entry. This works because addSupport
            // stores its own new object each time. addSupport also re-sorts, so the order follows
            // position rather than the source order.
            string support_name = "";

            double support_pos_x = 0;
            support_type support_type = support_type.fest;
            ATH_STD_Support new_support = new ATH_STD_Support();
            for (int i = 0; i < statik.m_all_supports.Count; i++)
            {
                statik.m_all_supports[i].get(ref support_name, ref support_pos_x, ref support_type);
                new_support.set(support_name, support_pos_x, support_type);
                this.addSupport(new_support);
            }

            // As with supports, one temporary load is reused because addLoad creates a fresh entry
            // per call. The eight getLoad values are passed straight back to setLoad in the same
            // order.
            ATH_STD_Load new_load = new ATH_STD_Load();
            Lastfall load_type = Lastfall.Punktlast;
            double pos = 0.0;
            double support_dist = 0.0;
            double support_dist2 = 0.0;
            Lastart load_progression = Lastart.Nutzlast;

            double load_max = 0.0;
            double load_min = 0.0;
            for (int i = 0; i < statik.m_all_loads.Count; i++)
            {
                statik.m_all_loads[i].getLoad(ref support_name, ref load_type, ref pos, ref support_dist, ref support_dist2, ref load_progression, ref load_max, ref load_min);
                new_load.setLoad(support_name, load_type, pos, support_dist, support_dist2, load_progression, load_max, load_min);
                this.addLoad(new_load);
            }
            // m_lambda0 is assigned last, after the lists are rebuilt; nothing before it reads the
            // value.
            this.m_lambda0 = statik.m_lambda0;
        }

        #endregion



        /// <summary>
        /// Scans the loads in order and stops at the first one whose Lastfall equals searchtype. It
        /// returns false on an empty list. The other getLoad outputs are read and then discarded.
        /// </summary>
        public bool hasTypeLoad(Lastfall searchtype)
        {
            Lastart load_progression = Lastart.Dauerlast;
            double support_dist = 0.0;
            double support_dist1 = 0.0;
            double fz = 0.0;
            Lastfall load_type = Lastfall.Punktlast;
            double load_max = 0.0;
            double load_min = 0.0;
            string support_name = "";

            bool ret_wert = false;
            for (int l = 0; l < m_all_loads.Count; l++)
            {
                // Setting l to Count ends the loop once a match is found.
                m_all_loads[l].getLoad(ref support_name, ref load_type, ref fz, ref support_dist, ref support_dist1, ref load_progression, ref load_max, ref load_min);
                if (load_type == searchtype)
                {
                    l = (int)m_all_loads.Count;
                    ret_wert = true;
                }
            }
            return ret_wert;
        }

        /// <summary>
        /// Returns the largest value found in the fifth getLoad slot across all loads. For
        /// Asymmetrisch loads the eighth slot is compared too. The running maximum starts at 0.0,
        /// so an empty list or all-negative values give 0. Example: loads with fifth values 300 and
        /// 500, plus an Asymmetrisch load whose eighth value is 800, return 800.
        /// </summary>
        public double getMaximumFz()
        {
            Lastfall load_type = Lastfall.Punktlast;
            double support_dist = 0.0;
            double support_dist1 = 0.0;
            double fz = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double load_max = 0.0;
            double load_min = 0.0;
            string support_name = "";
            double fmax = 0.0;
            for (int l = 0; l < m_all_loads.Count; l++)
            {
                m_all_loads[l].getLoad(ref support_name, ref load_type, ref fz, ref support_dist, ref support_dist1, ref load_progression, ref load_max, ref load_min);
                if (fmax < support_dist1)
                {
                    fmax = support_dist1;
                }
                if (load_type == Lastfall.Asymmetrisch)
                {
                    if (fmax < load_min)
                    {
                        fmax = load_min;
                    }
                }
            }
            return fmax;
        }

        /// <summary>
        /// These four wrappers only pick the Lastfall value that hasTypeLoad searches for.
        /// </summary>
        public bool hasPointLoad()
        {
            Lastfall load_type = Lastfall.Punktlast;
            return hasTypeLoad(load_type);
        }

        public bool hasDistributedLoad()
        {
            Lastfall load_type = Lastfall.VerteilteLast;
            return hasTypeLoad(load_type);
        }

        public bool hasTriangleLoad()
        {
            Lastfall search_load_type = Lastfall.Dreieckslast;
            return hasTypeLoad(search_load_type);
        }

        public bool hasTrapezLoad()
        {
            Lastfall search_load_type = Lastfall.Trapezlast;
            return hasTypeLoad(search_load_type);
        }

        /// <summary>
        /// Returns the fourth value of m_material.get (f) and discards the other outputs.
        /// </summary>
        public double getSigma()
        {
            string name = "";
            double E = 0.0;
            double Num = 0.0;
            double f = 0.0;
            double max_durchbiegung = 0.0;
            double rho = 0.0;
            m_material.get(ref name, ref E, ref Num, ref f, ref max_durchbiegung, ref rho);
            return f;
        }

        /// <summary>
        /// Writes the fourth and sixth values of m_section.get straight into the caller's ix and
        /// wx. The remaining outputs are thrown away.
        /// </summary>
        public void getIxWx(ref double ix, ref double wx)
        {
            string name = "";
            double max_durchbiegung = 0.0;
            double A = 0.0;
            double D = 0.0;
            section_rotation sr = section_rotation.rotation_0;
            int set_nmuber = 0; //number in a set
            m_section.get(ref name, ref max_durchbiegung, ref A, ref ix, ref D, ref wx, ref sr, ref set_nmuber);
        }

        /// <summary>
        /// Routes one edited number by mode and type. With mode 0, type picks beam (0), material
        /// (1), cross section (2) or loads (4). With any other mode, type picks beam (0), support
        /// (3) or load (4). Type values not listed for a mode do nothing.
        /// </summary>
        public void modifyData(double new_data, int type, int art, int index, int mode)
        {
            if (mode == 0)
            {
                switch (type)
                {
                    case 0:
                        modifyBeam(new_data, art, mode);
                        break;
                    case 1:
                        modifyMaterial(new_data, art, mode);
                        break;
                    case 2:
                        modifyCrosssection(new_data, art, mode);
                        break;
                    case 4:
                        // With art 0 and more than one load, two loads are moved together so they
                        // mirror each other about the ends of m_laenge. Index 0 pairs with load 1;
                        // any other index pairs with the load before it.
                        if (art == 0)
                        {
                            if(m_all_loads.Count > 1)
                            {
                                //erste dreieckslast 
                                if(index==0)
                                {
                                    //erste punktlast am Anfang abziehen
                                    modifyLoad(new_data, art, index);
                                    // Example: with m_laenge 1000 and new_data 200 at index 0,
                                    // load 0 moves to 200 and load 1 to 800.
                                    new_data = m_laenge - new_data;
                                    //zweite Punktlast vom Ende abziehen
                                    modifyLoad(new_data, art, index + 1);
                                    break;
                                }
                                //zweite punktlast am Ende abziehen
                                modifyLoad(new_data, art, index);
                                // Example: with m_laenge 1000, new_data 700 and index 1, load 1
                                // moves to 700 and load 0 to |700 - 1000| = 300.
                                new_data = Math.Abs(new_data - m_laenge);
                                //erste dreieckslast vor der zweiten Punktlast abziehen
                                modifyLoad(new_data, art, index-1);
                                break;
                            }
                            modifyLoad(new_data, art, index);
                        }
                        else
                        {
                            for (int i = 0; i < m_all_loads.Count;i++)
                            {
                                modifyLoad(new_data, art,index);
                            }
                        }

                        break;
                }
            }
            else
            {
                // Outside mode 0, supports and loads are changed one entry at a time by index.
                switch (type)
                {
                    case 0:
                        modifyBeam(new_data, art, mode);
                        break;
                    case 3:
                        modifySupport(new_data, art, index);
                        break;
                    case 4:
                        modifyLoad(new_data, art, index);
                        break;
                }
            }
        }

        /// <summary>
        /// Negative values are ignored. Only input_type 0 changes anything: it stores the new value
        /// in m_beam and m_laenge, then lets checkSupport and checkLoad adapt the lists. A warning
        /// box appears for each list that one of them reports as changed.
        /// </summary>
        public void modifyBeam(double new_data, int art, int input_type)
        {
            double alte_laenge = 0.0;
            if (new_data < 0.0)
            {
                return;
            }
            switch (input_type)
            {
                case 0:
                    alte_laenge = m_beam.get();
                    m_beam.set(new_data);
                    // m_laenge is updated before the checks run, so later clamping code already
                    // sees the new value.
                    m_laenge = new_data;
                    if (checkSupport(alte_laenge, new_data))
                    {
                        MessageBox.Show(Main.msgGet("ATH_FS_STATIK_179", "Warnung Auflager werden geändert."),
                            "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    if (checkLoad(alte_laenge, new_data))
                    {
                        MessageBox.Show(Main.msgGet("ATH_FS_STATIK_180", "Warnung Lasten werden geändert."),
                            "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adapts supports to a changed value of m_laenge. A support that sat at alte_laenge
        /// (within 0.00001) moves to new_data. One beyond new_data is removed. Only removals make
        /// the result true. Example: old 1000, new 800, supports at 0, 900 and 1000 give 0 and 800
        /// and return true. Growing to 1200 only moves the end support and returns false.
        /// </summary>
        public bool checkSupport(double alte_laenge, double new_data)
        {
            bool geaendert = false;
            double support_posx = 0;
            string name = "";
            support_type st = support_type.fest;
            for (int i = 0; i < m_all_supports.Count; i++)
            {
                m_all_supports[i].get(ref name, ref support_posx, ref st);
                // The tolerance absorbs floating-point noise, so an end support still counts as
                // sitting at the end.
                if (Math.Abs(support_posx - alte_laenge) < 0.00001)
                {
                    m_all_supports[i].set(name, new_data, st);
                }
                else if (support_posx > new_data)
                {
                    m_all_supports.RemoveAt(i);
                    // Stepping i back after RemoveAt makes the next pass read the entry that moved
                    // into slot i.
                    i--;
                    geaendert = true;
                }
            }
            return geaendert;
        }

        /// <summary>
        /// Applies the same end logic to loads, per Lastfall. A load that ended at alte_laenge is
        /// stretched or shrunk so it ends at new_data. A load starting beyond new_data is removed.
        /// A load crossing new_data is trimmed. Loads of other types, such as Asymmetrisch, fall
        /// through the switch unchanged. Returns true when any load was removed or adapted, apart
        /// from the cases that only move a point load or stretch a VerteilteLast.
        /// </summary>
        public bool checkLoad(double alte_laenge, double new_data)
        {
            bool geaendert = false;
            string labelname = "";
            double support_posx = 0.0;
            Lastfall labeltyp = Lastfall.Punktlast;
            Lastart load_progression = Lastart.Nutzlast;
            double support_posx2 = 0.0;
            double support_posy = 0.0;
            double load_max = 0.0;
            double load_min = 0.0;
            for (int i = 0; i < m_all_loads.Count; i++)
            {
                // The names here follow the slot order of this method: the third slot is the
                // start, and the seventh is added to it to form the end. The eighth slot,
                // support_posy, is later limited to half of the remaining length.
                m_all_loads[i].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                switch (labeltyp)
                {
                    // A point load at the old end moves with it without setting geaendert. One
                    // beyond the new value is dropped.
                    case Lastfall.Punktlast:
                        if (Math.Abs(support_posx - alte_laenge) < 0.00001)
                        {
                            m_all_loads[i].setLoad(labelname, labeltyp, new_data, load_min, load_max, load_progression, support_posx2, support_posy);
                        }
                        else if (support_posx > new_data)
                        {
                            m_all_loads.RemoveAt(i);
                            i--;
                            geaendert = true;
                        }
                        break;
                    // A VerteilteLast whose start plus span equalled the old value gets span
                    // new_data - start. For example, start 200 and old 1000 become span 600 when
                    // the new value is 800.
                    case Lastfall.VerteilteLast:
                        if (Math.Abs(support_posx + support_posx2 - alte_laenge) < 0.00001)
                        {
                            if (support_posx > new_data)
                            {
                                m_all_loads.RemoveAt(i);
                                i--;
                                geaendert = true;
                            }
                            else
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max,
                                    load_progression, new_data - support_posx, support_posy);
                            }
                        }
                        else
                        {
                            // break after the removal skips the trimming checks for an entry that
                            // no longer exists at index i.
                            if (support_posx > new_data)
                            {
                                m_all_loads.RemoveAt(i);
                                i--;
                                geaendert = true;
                                break;
                            }
                            if (support_posx + support_posx2 > new_data)
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data - (support_posx), support_posy);
                                geaendert = true;
                            }
                            // The eighth slot must not exceed half of the remaining length.
                            // Example: start 200, new 600 and an eighth value of 300 give a span
                            // of 400 and an eighth value of 200.
                            if (support_posy * 2.0 > (new_data - support_posx))
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data - (support_posx), (new_data - support_posx) / 2.0);
                                geaendert = true;
                            }
                        }
                        break;
                    // A Dreieckslast that ended at the old value is stretched or shrunk to the new
                    // one, which always sets geaendert. Otherwise it is only removed when it
                    // starts past the new value.
                    case Lastfall.Dreieckslast:
                        if (Math.Abs(support_posx + support_posx2 - alte_laenge) < 0.00001)
                        {
                            if (support_posx > new_data)
                            {
                                m_all_loads.RemoveAt(i);
                                i--;
                                geaendert = true;
                            }
                            else
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data - support_posx, support_posy);
                                geaendert = true;
                            }
                        }
                        else if (support_posx > new_data)
                        {
                            m_all_loads.RemoveAt(i);
                            i--;
                            geaendert = true;
                        }
                        break;
                    // A Trapezlast ending at the old value is extended or cut to end at new_data,
                    // and its eighth value is capped at half the new span. Example: start 200,
                    // span 800, eighth 300, old 1000 and new 600 give span 400 and eighth 200.
                    case Lastfall.Trapezlast:
                        if (Math.Abs(support_posx + support_posx2 - alte_laenge) < 0.00001)
                        {
                            if (support_posx > new_data)
                            {
                                m_all_loads.RemoveAt(i);
                                i--;
                                geaendert = true;
                            }
                            else if (support_posy * 2.0 > (new_data - support_posx))
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max,
                                    load_progression, new_data - support_posx, (new_data - support_posx) / 2.0);
                                geaendert = true;
                            }
                            else
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max,
                                    load_progression, new_data - support_posx, support_posy);
                                geaendert = true;
                            }
                        }
                        else if (support_posx > new_data)
                        {
                            m_all_loads.RemoveAt(i);
                            i--;
                            geaendert = true;
                        }
                        else
                        {
                            // This is the same crossing trim as for VerteilteLast: the span is cut
                            // at new_data, then the eighth value is capped at half of new_data -
                            // start.
                            if (support_posx + support_posx2 > new_data)
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max,
                                    load_progression, new_data - support_posx, support_posy);
                                geaendert = true;
                            }
                            if (support_posy * 2.0 > new_data - support_posx)
                            {
                                m_all_loads[i].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data - (support_posx), (new_data - (support_posx)) / 2.0);
                                geaendert = true;
                            }
                        }
                        break;
                }
            }
            return geaendert;
        }

        /// <summary>
        /// Reads all material values, replaces the one selected by art and writes them back. art 7
        /// sets the second value multiplied by 1000, art 8 sets the third value unchanged, art 9
        /// sets the fourth multiplied by 1,000,000, art 10 sets the fifth, and art 11 sets rho. Any
        /// other art changes nothing. input_type is not read.
        /// </summary>
        public void modifyMaterial(double new_data, int art, int input_type)
        {
            string Bezeichnung = "";
            double E_Modul = 0.0;
            double Num = 0.0;
            double Festigkeit = 0.0;
            double max_durchbiegung = 0.0;
            // get gives no value for this slot, so every write here passes 1.0 for it.
            double Reduktionsfaktor = 1.0;
            double rho = 0.0;
            m_material.get(ref Bezeichnung, ref E_Modul, ref Num, ref Festigkeit, ref max_durchbiegung, ref rho);

            switch (art)
            {
                    case 7:
                    // Example: an input of 210 is stored as 210000.
                    new_data = new_data * 1000;
                    m_material.set(Bezeichnung, new_data, Num, Festigkeit, max_durchbiegung, Reduktionsfaktor, rho);
                    break;
                    case 8:
                    m_material.set(Bezeichnung, E_Modul, new_data, Festigkeit, max_durchbiegung, Reduktionsfaktor, rho);
                    break;
                    case 9:
                    new_data = new_data * 1000000;
                    m_material.set(Bezeichnung, E_Modul, Num, new_data, max_durchbiegung, Reduktionsfaktor, rho);
                    break;
                case 10:
                    m_material.set(Bezeichnung, E_Modul, Num, Festigkeit, new_data, Reduktionsfaktor, rho);
                    break;
                case 11:
                    m_material.set(Bezeichnung, E_Modul, Num, Festigkeit, max_durchbiegung, Reduktionsfaktor, new_data);
                    break;
            }
        }

        /// <summary>
        /// Reads the cross-section values and writes them back with one replaced. art 7 and 8 set
        /// the third and fourth values multiplied by 100,000,000, art 9 and 10 set the fifth and
        /// sixth multiplied by 1,000,000, and art 11 sets the second value as given. Example: 2.5
        /// with art 7 is stored as 250000000.
        /// </summary>
        public void modifyCrosssection(double new_data, int art, int input_type)
        {
            string Bezeichnung = "";
            double Ix = 0.0;
            double Iy = 0.0;
            double A = 0.0;
            double D = 0.0;
            double max_durchbiegung1 = 0.0;
            section_rotation sr = section_rotation.rotation_0;
            int set_nmuber=0; //number in a set
            m_section.get(ref Bezeichnung, ref max_durchbiegung1, ref Iy, ref Ix, ref A, ref D,ref sr , ref set_nmuber);

            switch (art)
            {
                case 7:
                    new_data = new_data * 100000000;
                    m_section.set(Bezeichnung, max_durchbiegung1, new_data, Ix, A, D,sr,set_nmuber);
                    break;
                    case 8:
                    new_data = new_data * 100000000;
                    m_section.set(Bezeichnung, max_durchbiegung1, Iy, new_data, A, D, sr, set_nmuber);
                    break;
                    case 9:
                    new_data = new_data * 1000000;
                    m_section.set(Bezeichnung, max_durchbiegung1, Iy, Ix, new_data, D, sr, set_nmuber);
                    break;
                case 10:
                    new_data = new_data * 1000000;
                    m_section.set(Bezeichnung, max_durchbiegung1, Iy, Ix, A, new_data, sr, set_nmuber);
                    break;
                case 11:
                    m_section.set(Bezeichnung, new_data, Iy, Ix, A, D, sr, set_nmuber);
                    break;
            }
        }

        /// <summary>
        /// Only art 0 renames, keeping position and type. index is not range-checked, so it must be
        /// a valid support index.
        /// </summary>
        public void modifySupportName(string new_data, int art, int index)
        {
            string name = "";
            double support_posx = 0.0;
            support_type st = support_type.fest;
            if (art == 0)
            {
                m_all_supports[index].get(ref name, ref support_posx, ref st);
                m_all_supports[index].set(new_data, support_posx, st);
            }
        }

        /// <summary>
        /// Writes the position of the support at index into new_data. If index is not below Count,
        /// new_data keeps its value. art is not read.
        /// </summary>
        public void getSupport(ref double new_data, int art, int index)
        {
            string name = "";
            support_type st = support_type.fest;
            if (index < m_all_supports.Count)
            {
                m_all_supports[index].get(ref name, ref new_data, ref st);
            }
        }

        /// <summary>
        /// art 1 rewrites the position only. art 4 sets the type from a coded number: below -0.5
        /// toggles between fest and gelenkig, above 0.5 selects fest, and anything in between
        /// selects gelenkig. Example: -1 on a gelenkig support makes it fest.
        /// </summary>
        public void modifySupport(double new_data, int art, int index)
        {
            string name = "";
            double support_posx = 0.0;
            support_type st = support_type.fest;
            support_type new_st = support_type.fest;
            switch (art)
            {
                case 1:
                    m_all_supports[index].get(ref name, ref support_posx, ref st);
                    m_all_supports[index].set(name, new_data, st);
                    break;
                case 4:
                    m_all_supports[index].get(ref name, ref support_posx, ref st);
                    if (new_data < -0.5)
                    {
                        // Only fest and gelenkig are toggled; any other stored type becomes fest,
                        // because new_st starts as fest.
                        if (st == support_type.fest)
                        {
                            new_st = support_type.gelenkig;
                        }
                        else if (st == support_type.gelenkig)
                        {
                            new_st = support_type.fest;
                        }
                    }
                    else if (new_data > 0.5)
                    {
                        new_st = support_type.fest;
                    }
                    else
                    {
                        new_st = support_type.gelenkig;
                    }
                    m_all_supports[index].set(name, support_posx, new_st);
                    break;
            }
        }

        /// <summary>
        /// Changes one field of load index, chosen by art, by reading all eight values and writing
        /// them back with one or two replaced. index must be a valid list index.
        /// </summary>
        public void modifyLoad(double new_data, int art, int index)
        {
            string labelname = "";
            Lastfall labeltyp = Lastfall.Punktlast;
            double support_posx = 0;
            double load_min = 0.0;
            double load_max = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            Lastart load_progression1 = Lastart.Dauerlast;
            double support_posx2 = 0;
            double support_posy = 0.0;
            switch (art)
            {
                case 0:
                    m_all_loads[index].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                    if (labeltyp == Lastfall.Punktlast)
                    {
                        m_all_loads[index].setLoad(labelname, labeltyp, new_data, load_min, load_max, load_progression, support_posx2, support_posy);
                    }
                    else
                    {
                        // For loads other than point loads, the start moves and the span shrinks
                        // by the same shift, so the end stays put. Example: start 100 and span 400
                        // moved to 150 give span 350, still ending at 500.
                        m_all_loads[index].setLoad(labelname, labeltyp, new_data, load_min, load_max, load_progression, support_posx2 - (new_data - support_posx), support_posy);
                    }
                    break;
                case 1:
                    m_all_loads[index].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                    m_all_loads[index].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data, support_posy);
                    break;
                case 2:
                    m_all_loads[index].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                    m_all_loads[index].setLoad(labelname, labeltyp, support_posx, load_min, new_data, load_progression, support_posx2, support_posy);
                    break;
                case 3:
                    m_all_loads[index].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                    // art 3 writes new_data into both the fifth and the eighth slot and resets the
                    // sixth to Dauerlast, because load_progression1 is never read from the load.
                    m_all_loads[index].setLoad(labelname, labeltyp, support_posx, load_min, new_data, load_progression1, support_posx2, new_data);
                    break;
                // A value above 0.5 selects Dauerlast; anything else selects Nutzlast.
                case 4:
                    if (new_data > 0.5)
                    {
                        load_progression1 = Lastart.Dauerlast;
                    }
                    else
                    {
                        load_progression1 = Lastart.Nutzlast;
                    }
                    m_all_loads[index].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                    m_all_loads[index].setLoad(labelname, labeltyp, support_posx, load_min, new_data, load_progression1, support_posx2, support_posy);
                    break;
            }
        }

        /// <summary>
        /// Maps a table row number to a list index. loadtype 0 counts point loads, 1 counts
        /// Asymmetrisch loads and 2 counts Trapezlast loads. An unknown loadtype, or a row beyond
        /// that type's count, gives -1.
        /// </summary>
        public int getRow(int zeile, int loadtype)
        {
            int pointindex = -1;
            switch (loadtype)
            {
                case 0:
                    pointindex = findPointindex(zeile);
                    break;
                case 1:
                    pointindex = findDistributedindex(zeile);
                    break;

                case 2:
                    pointindex = findTrapezindex(zeile);
                    break;
            }
            return pointindex;
        }

        /// <summary>
        /// Renames the load found through getRow and keeps all its other values. The row from
        /// getRow is used without a -1 check, so zeile must exist for that loadtype.
        /// </summary>
        public void modifyLoadName(string new_data, int zeile, int loadtype)
        {
            int row = 0;
            string labelname = "";
            Lastfall labeltyp = Lastfall.Punktlast;
            double support_posx = 0;
            double load_min = 0.0;
            double load_max = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double support_posx2 = 0;
            double support_posy = 0.0;
            row = getRow(zeile, loadtype);
            m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
            m_all_loads[row].setLoad(new_data, labeltyp, support_posx, load_min, load_max, load_progression, support_posx2, support_posy);
        }

        /// <summary>
        /// Reads one value of a table row into new_data: art 0 gives the start, 1 the seventh slot,
        /// 2 the fifth and 3 the eighth. An unknown row or art leaves new_data as it was.
        /// </summary>
        public void getLoad2(ref double new_data, int art, int zeile, int loadtype)
        {
            int row = 0;
            string labelname = "";
            Lastfall labeltyp = Lastfall.Punktlast;
            double support_posx = 0;
            double load_min = 0.0;
            double load_max = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double support_posx2 = 0;
            double support_posy = 0.0;
            row = getRow(zeile, loadtype);
            if (row >= 0)
            {
                switch (art)
                {
                    case 0:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                        new_data = support_posx;
                        break;
                    case 1:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                        new_data = support_posx2;
                        break;
                    case 2:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                        new_data = load_max;
                        break;
                    case 3:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression, ref support_posx2, ref support_posy);
                        new_data = support_posy;
                        break;
                }
            }
        }

        /// <summary>
        /// Edits one value of a table row and keeps loads inside m_laenge. It returns true, and
        /// shows the warning box, when the trapezoid value or a span had to be clamped. Row -1
        /// changes nothing and returns false.
        /// </summary>
        public bool modifyLoad2(double new_data, int art, int zeile, int loadtype)
        {
            int row = 0;
            string labelname = "";
            Lastfall labeltyp = Lastfall.Punktlast;
            double support_posx = 0;
            double load_min = 0.0;
            double load_max = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            Lastart load_progression1 = Lastart.Dauerlast;
            double support_posx2 = 0;
            double support_posy = 0.0;

            row = getRow(zeile, loadtype);
            bool changed = false;
            if (row >= 0)
            {
                switch (art)
                {
                    case 0:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        if (labeltyp == Lastfall.Punktlast)
                        {
                            m_all_loads[row].setLoad(labelname, labeltyp, new_data, load_min, load_max, load_progression, support_posx2, support_posy);
                        }
                        else
                        {
                            // Moving the start of a load other than a point load shortens its span
                            // so it still ends no later than m_laenge. For Trapezlast rows the
                            // eighth value is then capped at half the span. Example: length 1000,
                            // span 400 and new start 800 give span 200; an eighth value of 150
                            // becomes 100.
                            if (new_data + support_posx2 > m_laenge)
                            {
                                support_posx2 = m_laenge - new_data;
                                changed = true;
                            }
                            if (loadtype == 2)
                            {
                                if (support_posy * 2.0 > support_posx2)
                                {
                                    support_posy = support_posx2 / 2.0;
                                    changed = true;
                                }
                            }
                            m_all_loads[row].setLoad(labelname, labeltyp, new_data, load_min, load_max, load_progression, support_posx2, support_posy);
                        }
                        break;
                    case 1:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        // A span running past m_laenge is cut to m_laenge - start. Only the
                        // trapezoid cap sets changed here; cutting the span by itself shows no
                        // warning.
                        if (support_posx + new_data > m_laenge)
                        {
                            if (loadtype == 2)
                            {
                                if (support_posy * 2.0 > m_laenge - support_posx)
                                {
                                    support_posy = (m_laenge - support_posx)/2.0;
                                    changed = true;
                                }
                            }
                            m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, m_laenge - support_posx, support_posy);
                        }
                        else
                        {
                            if (loadtype == 2)
                            {
                                if (support_posy * 2.0 > new_data)
                                {
                                    support_posy = new_data/2.0;
                                    changed = true;
                                }
                            }
                            m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, new_data, support_posy);
                        }
                        break;
                    case 2:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, new_data, load_progression, support_posx2, support_posy);
                        break;
                    case 3:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, support_posx2, new_data);
                        break;
                    case 4:
                        if (new_data > 0.5)
                        {
                            load_progression1 = Lastart.Dauerlast;
                        }
                        else
                        {
                            load_progression1 = Lastart.Nutzlast;
                        }
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression1, support_posx2, support_posy);
                        break;
                    // Switches the load type from a coded number: above 2.5 selects Asymmetrisch,
                    // above 1.5 Trapezlast, above 0.5 Dreieckslast, and anything else
                    // VerteilteLast. The stored progression is kept.
                    case 5:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        if (new_data > 2.5)
                        {
                            labeltyp = Lastfall.Asymmetrisch;
                        }
                        else if (new_data > 1.5)
                        {
                            labeltyp = Lastfall.Trapezlast;
                        }
                        else if (new_data > 0.5)
                        {
                            labeltyp = Lastfall.Dreieckslast;
                        }
                        else
                        {
                            labeltyp = Lastfall.VerteilteLast;
                        }
                        load_progression1 = Lastart.Nutzlast;
                        // The eighth value is reset to fit the new type: a tenth of the start for
                        // Trapezlast, the fifth value for Asymmetrisch, and 0 otherwise.
                        if (labeltyp == Lastfall.Trapezlast)
                        {
                            support_posy = support_posx / 10.0;
                        }
                        else
                        {
                            support_posy = 0.0;
                        }
                        if (new_data > 2.5)
                        {
                            support_posy = load_max;
                        }
                        m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, support_posx2, support_posy);
                        break;
                    case 6:
                        m_all_loads[row].getLoad(ref labelname, ref labeltyp, ref support_posx, ref load_min, ref load_max, ref load_progression,
                            ref support_posx2, ref support_posy);
                        m_all_loads[row].setLoad(labelname, labeltyp, support_posx, load_min, load_max, load_progression, support_posx2, new_data);
                        break;
                }
                // The warning appears before returning, so callers see it even when they ignore
                // the return value.
                if (changed)
                {
                    MessageBox.Show(Main.msgGet("ATH_FS_STATIK_180", "Warnung Lasten werden geändert."),
                        "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return changed;
        }

        /// <summary>
        /// Returns the list index of the index-th point load, counting from 0, or -1 when there are
        /// fewer. Example: for loads [Punktlast, Trapezlast, Punktlast], findPointindex(1) returns
        /// 2.
        /// </summary>
        public int findPointindex(int index)
        {
            int pointindex = -1;
            int fcounter = 0;

            string name = "";
            Lastfall load_type = Lastfall.Punktlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double load_max = 0.0;
            double load_min = 0.0;

            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);
                if (load_type == Lastfall.Punktlast)
                {
                    if (fcounter == index)
                    {
                        pointindex = i;
                        i = m_all_loads.Count;
                    }
                    fcounter++;
                }
            }
            return pointindex;
        }

        /// <summary>
        /// Same counting as findPointindex, restricted to Trapezlast entries.
        /// </summary>
        public int findTrapezindex(int index)
        {
            int pointindex = -1;
            int fcounter = 0;

            string name = "";
            Lastfall load_type = Lastfall.Punktlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double load_max = 0.0;
            double load_min = 0.0;

            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);

                if (load_type == Lastfall.Trapezlast)
                {
                    if (fcounter == index)
                    {
                        pointindex = i;
                        i = m_all_loads.Count;
                    }
                    fcounter++;
                }
            }
            return pointindex;
        }

        /// <summary>
        /// Despite the method name, this counts only Asymmetrisch entries; VerteilteLast loads are
        /// skipped.
        /// </summary>
        public int findDistributedindex(int index)
        {
            int pointindex = -1;
            int fcounter = 0;

            string name = "";
            Lastfall load_type = Lastfall.Punktlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Dauerlast;
            double load_max = 0.0;
            double load_min = 0.0;

            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);
                if (load_type == Lastfall.Asymmetrisch)
                {
                    if (fcounter == index)
                    {
                        pointindex = i;
                        i = m_all_loads.Count;
                    }
                    fcounter++;
                }
            }
            return pointindex;
        }

        /// <summary>
        /// Appends a point load. If one already exists, the first one's third to fifth values and
        /// progression are reused under a fresh numeric name. Otherwise defaults are built from
        /// m_beam.get().
        /// </summary>
        public void addPointLoad()
        {
            string name = "";
            Lastfall load_type = Lastfall.Punktlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Nutzlast;
            Lastart load_progression1 = Lastart.Nutzlast;
            double load_max = 0.0;
            double load_min = 0.0;
            bool firstpointload = true;
            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);
                if (load_type == Lastfall.Punktlast)
                {
                    firstpointload = false;
                    ATH_STD_Load new_load = new ATH_STD_Load();
                    this.getNextDistributedname(ref name);
                    new_load.setPointLoad(name, fz, fy, fx, load_progression);
                    m_all_loads.Add(new_load);
                    // Setting i to Count stops the scan right after the first append, so the new
                    // entry is not visited and only one load is added.
                    i = m_all_loads.Count;
                }
            }
            if (firstpointload)
            {
                this.getNextDistributedname(ref name);
                ATH_STD_Load new_load = new ATH_STD_Load();
                // The first point load gets 1000 and 0 in the fifth and fourth positions and,
                // depending on m_euler, half or all of m_beam.get() as its position value.
                fx = 1000.0;
                fy = 0.0;
                fz = m_beam.get();
                if (m_euler == 0)
                {
                    new_load.setPointLoad(name, fz/2.0, fy, fx, load_progression1);
                }
                else
                {
                    new_load.setPointLoad(name, fz, fy, fx, load_progression1);
                }
                m_all_loads.Add(new_load);
            }
        }

        /// <summary>
        /// Gives name the localized prefix followed by the smallest number from 1 to 9999 that no
        /// support uses as m_name. Example: with names prefix1 and prefix3, it yields prefix2. If
        /// all are taken, name is left as it was.
        /// </summary>
        public void getNextSupportname(ref string name)
        {
            bool found = false;
            string new_name = "";
            new_name = Main.msgGet("ATH_FS_STATIK_098", "Auflager");
            int i = 0;
            for (i = 1; i < 10000; i++)
            {
                found = false;
                string cci = "";
                cci = new_name + i.ToString(CultureInfo.InvariantCulture);
                for (int j = 0; j < m_all_supports.Count; j++)
                {
                    if (cci == m_all_supports[j].m_name)
                    {
                        found = true;
                        j = m_all_supports.Count;
                    }
                }
                if (!found)
                {
                    name = cci;
                    i = 10000;
                }
            }
        }

        /// <summary>
        /// Same search without a prefix, over load names. Example: loads named "1", "2" and "4"
        /// give "3". Point loads and distributed loads share this numbering.
        /// </summary>
        public void getNextDistributedname(ref string name)
        {
            bool found = false;
            for (int i = 1; i < 10000; i++)
            {
                found = false;
                string cci = i.ToString(CultureInfo.InvariantCulture);
                for (int j = 0; j < m_all_loads.Count; j++)
                {
                    if (cci == m_all_loads[j].m_name)
                    {
                        found = true;
                        j = m_all_loads.Count;
                    }
                }
                if (!found)
                {
                    name = cci;
                    i = 10000;
                }
            }
        }

        /// <summary>
        /// Appends a copy of the first Asymmetrisch load under a new numeric name. When there is
        /// none, it creates an asymmetric load from 0 over m_beam.get() with 1000 in both load
        /// positions.
        /// </summary>
        public void addDistributedLoad()
        {
            string name = "";
            Lastfall load_type = Lastfall.Punktlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Nutzlast;
            Lastart load_progression1 = Lastart.Nutzlast;
            double load_max = 0.0;
            double load_min = 0.0;
            bool firstdistributedload = true;
            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);
                if (load_type == Lastfall.Asymmetrisch)
                {
                    firstdistributedload = false;
                    ATH_STD_Load new_load = new ATH_STD_Load();
                    name = "";
                    new_load.setLoad(m_all_loads[i]);
                    this.getNextDistributedname(ref name);
                    new_load.m_name = name;
                    m_all_loads.Add(new_load);
                    i = m_all_loads.Count;
                }
            }
            if (firstdistributedload)
            {
                this.getNextDistributedname(ref name);
                ATH_STD_Load new_load = new ATH_STD_Load();
                fx = 1000.0;
                fy = 0.0;
                fz = m_beam.get();
                new_load.setAssymetricDistributedLoad(name, 0.0, fz, fy, fx, load_progression1, fx);
                m_all_loads.Add(new_load);
            }
        }

        /// <summary>
        /// Works like addDistributedLoad for Trapezlast. The default load spans from 0 over
        /// m_beam.get() and gets a tenth of that value as its last argument.
        /// </summary>
        public void addTrapezLoad()
        {
            string name = "";
            Lastfall load_type = Lastfall.Trapezlast;
            double fz = 0.0;
            double fy = 0.0;
            double fx = 0.0;
            Lastart load_progression = Lastart.Nutzlast;
            Lastart load_progression1 = Lastart.Nutzlast;
            double load_max = 0.0;
            double load_min = 0.0;
            bool firsttrapezload = true;
            for (int i = 0; i < m_all_loads.Count; i++)
            {
                m_all_loads[i].getLoad(ref name, ref load_type, ref fz, ref fy, ref fx, ref load_progression, ref load_max, ref load_min);
                if (load_type == Lastfall.Trapezlast)
                {
                    firsttrapezload = false;
                    ATH_STD_Load new_load = new ATH_STD_Load();
                    name = "";
                    new_load.setLoad(m_all_loads[i]);
                    this.getNextDistributedname(ref name);
                    new_load.m_name = name;
                    m_all_loads.Add(new_load);
                    i = m_all_loads.Count;
                }
            }
            if (firsttrapezload)
            {
                this.getNextDistributedname(ref name);
                ATH_STD_Load new_load = new ATH_STD_Load();
                fx = 1000.0;
                fy = 0.0;
                fz = m_beam.get();
                load_max = fz / 10.0;
                new_load.setTrapezDistributedLoad(name, 0.0, fz, fy, fx, load_progression1, load_max);
                m_all_loads.Add(new_load);
            }
        }

        /// <summary>
        /// Proposes a new support position. Without a support at 0 it goes to 0. With one at 0 but
        /// none flagged at the end, it goes to m_beam.get(). Otherwise it goes midway between the
        /// first two stored positions. Example: a beam of 1000 with supports at 0 and 1000 gets a
        /// new one at 500. The first support created is fest; later ones are gelenkig.
        /// </summary>
        public void addSupport()
        {
            double pos = 0.0;
            double support_max = m_beam.get();

            // The positions are copied in list order, which is sorted, so indexes 0 and 1 hold the
            // two leftmost supports.
            double[] sameposition = new double[getSupport()];
            int sposi = getSupport();
            ATH_STD_Support sup = new ATH_STD_Support();
            string name = "";
            double support_posx = 0;
            bool samepos = false;
            bool maxpos = false;

            support_type st = support_type.gelenkig;
            for (int i = 0; i < sposi; i++)
            {
                ATH_STD_Support support = new ATH_STD_Support();
                this.getSupport(i, ref support);
                support.get(ref name, ref support_posx, ref st);
                sameposition[i] = support_posx;
                if (support_posx < 0.00001)
                {
                    samepos = true;
                }
                else if ((support_posx - support_max) < 0.000001)
                {
                    maxpos = true;
                }
                else if ((support_posx - pos) < 0.00001)
                {
                    pos = pos / 2.0;
                }
            }
            support_type new_st = support_type.gelenkig;
            if (sposi == 0)
            {
                new_st = support_type.fest;
            }
            this.getNextSupportname(ref name);
            if (!samepos)
            {
                pos = 0.0;
            }
            else if (!maxpos)
            {
                pos = support_max;
            }
            else
            {
                pos = (sameposition[0] + sameposition[1]) / 2.0;
            }
            sup.set(name, pos, new_st);
            // addSupport inserts the new support in sorted position, so a midpoint support ends up
            // between the two it was derived from.
            this.addSupport(sup);

        }

        /// <summary>
        /// Divides by 1000, and umrechnenreverse multiplies back. Example: 2500 becomes 2.5 and
        /// then 2500 again.
        /// </summary>
        public double umrechnen(double value)
        {
            return value / 1000;
        }

        public double umrechnenreverse(double value)
        {
            return value * 1000;
        }


        /// <summary>
        /// 4.4482216153 is the number of newtons in one pound-force. Example: 100 N gives about
        /// 22.48 lbf.
        /// </summary>
        public double computeNinLBF(double newton)
        {
            return newton / 4.4482216153;
        }

        public double computeLBFinN(double LBF)
        {
            return LBF * 4.4482216153;
        }


        /// <summary>
        /// Divides by 1000 exactly like the single-argument overload; the two lUnit arguments are
        /// not read.
        /// </summary>
        public double umrechnen(lUnit vonunit, lUnit inunit, double value)
        {
            return value / 1000;
        }

        public void saveXMLStatik()
        {

        }

        /// <summary>
        /// Checks the model in order and stops at the first failure. At least one support is
        /// required; a single support must be fest. Any two or more supports pass. Then
        /// m_section.m_Iy, m_section.m_Wx, m_material.m_E and m_material.m_fy must not be exactly
        /// 0.0, so negative values pass. On failure, the matching localized message is shown in a
        /// box and false is returned.
        /// </summary>
        public bool isStable()
        {
            string err = "";
            bool stability = false;

            if (m_all_supports.Count < 1)
            {
                err = Main.msgGet("ATH_FS_STATIK_141", "Anzahl der Auflager muß mindestens 1 sein.");
            }
            else if (m_all_supports.Count == 1)
            {
                if (m_all_supports[0].m_type == support_type.fest)
                {
                    stability = true;
                }
                else
                {
                    err = Main.msgGet("ATH_FS_STATIK_142", "Auflagertyp muß fest sein.");
                }
            }
            else
            {
                // Two or more supports pass here whatever their types, so the property checks
                // below decide the result.
                stability = true;
            }

            if (stability)
            {
                if (m_section.m_Iy == 0.0)
                {
                    stability = false;
                    err = Main.msgGet("ATH_FS_STATIK_144", "Ix muß größer 0 sein.");
                }
                else if (m_section.m_Wx == 0.0)
                {
                    stability = false;
                    err = Main.msgGet("ATH_FS_STATIK_145", "Wx muß größer 0 sein.");
                }
                else if (m_material.m_E == 0.0)
                {
                    stability = false;
                    err = Main.msgGet("ATH_FS_STATIK_146", "E-Modul muß größer 0 sein.");
                }
                else if (m_material.m_fy == 0.0)
                {
                    stability = false;
                    err = Main.msgGet("ATH_FS_STATIK_147", "Streckgrenze(Sigma) muß größer 0 sein.");
                }
            }

            // Only the message of the first failed check is shown, because each check runs only
            // while stability is still true.
            if (!stability)
            {
                MessageBox.Show(err, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return stability;
        }
    }
}
