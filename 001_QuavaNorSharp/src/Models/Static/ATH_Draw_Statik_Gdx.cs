/*
 * Draws a beam model (the beam, its supports and its loads) into a Gdx canvas as lines, vertex
 * lists and text, with dimension chains that show the spacing along the beam. DrawGdxStatik is the
 * entry point. It clears the canvas and then picks one of two layouts from the model's m_euler
 * value: a horizontal beam with full load shapes, or a vertical beam with fixed-length arrows. The
 * beam is always drawn first, because that step sets m_bar_length and m_gdw_window_height, and
 * every later shape, arrow, text height and dimension offset is scaled from them. setAktiv chooses
 * one element to highlight, and the shared m_actuell flag is switched on just before that
 * element's primitives are drawn. The unit fields set at the start of each draw decide how
 * computeText formats distances and whether force labels are converted.
 */
using QuavaNorSharp.VMs.GdxFolder;
using Cpl_Net;
using System;

namespace QuavaNorSharp.Models.Static
{
    public class ATH_Draw_Statik_Gdx
    {
        /// <summary>
        /// Height-to-width ratio of the drawing area. The horizontal layout uses height =
        /// L*1.2*ratio, and the vertical layout uses width = L*1.2/ratio. For L = 10 the horizontal
        /// height is 12*0.4286 ≈ 5.143.
        /// </summary>
        public double m_verhaeltnis = 37.5 / 87.5;
        /// <summary>
        /// Force that maps to the full arrow length. Arrows scale by force/maximal_fz. The
        /// horizontal layout refreshes this value from getMaximumFz on every draw. The vertical
        /// layout keeps the last value, and DrawGdxLoad replaces anything below 0.001 with 1000 so
        /// that the division stays finite.
        /// </summary>
        private double maximal_fz = 500;

        /// <summary>
        /// Highlight selector flags. After setAktiv runs with type 0 to 4, exactly one of them is
        /// true. At start-up the beam is the selected element.
        /// </summary>
        private bool m_beam_act = true;

        /// <summary>
        /// Default divisor for text height, so text height is m_gdw_window_height / divisor. Each
        /// text call starts from this value and lets Main.cfgGet with the "*STIKGDX*" key overwrite
        /// it through the ref argument.
        /// </summary>
        private double m_text_teiler = 24;

        /// <summary>
        /// Colour for ordinary lines. DrawGdxLine uses it when neither m_actuell nor m_beam is set.
        /// </summary>
        private Gdx.color m_standard_color = Gdx.color.COLOR_YELLOW;
        /// <summary>
        /// Colour for the beam line itself. It applies only while m_beam is true and the beam is
        /// not highlighted.
        /// </summary>
        private Gdx.color m_beam_color = Gdx.color.COLOR_GREEN;

        /// <summary>
        /// Beam length read from the model. Every position along the beam, the end tests for
        /// supports and the size of the dimension chains use it.
        /// </summary>
        private double m_bar_length;

        /// <summary>
        /// Drawing-area extents derived from the beam length in drawGdxTraeger or
        /// drawGdxTraegerEuler. Most offsets (arrow heads, support symbols, dimension gaps and text
        /// height) are fractions of the height field, so symbols grow with the beam.
        /// </summary>
        private double m_gdx_window_width;
        private double m_gdw_window_height;

        /// <summary>
        /// Scratch colour that each draw method overwrites just before it passes a colour flag to
        /// the canvas.
        /// </summary>
        private Gdx.color mycolor = Gdx.color.COLOR_YELLOW;

        private bool m_support_act = false;
        private bool m_pointload_act = false;
        private bool m_distributedload_act = false;
        private bool m_trapezload_act = false;

        /// <summary>
        /// Highlight flag read by DrawGdxLine, DrawGdxVl and the text methods. Callers set it per
        /// element and reset it to false before drawing dimensions, so those stay in the normal
        /// colour.
        /// </summary>
        private bool m_actuell = false;
        /// <summary>
        /// True only while the beam line is drawn, so that DrawGdxLine picks m_beam_color for it.
        /// </summary>
        private bool m_beam = false;

        /// <summary>
        /// Index of the selected element within its category, as passed to setAktiv.
        /// </summary>
        private int m_index_welche = 0;
        /// <summary>
        /// Output unit and format for dimension text. DrawGdxStatik sets them on each call: inch
        /// with architectural format when the drawing is imperial, and metre with decimal format
        /// otherwise.
        /// </summary>
        private lUnit m_ausgabeeinheit = lUnit.lUnitMeter;
        private lFormat m_ausgabeformat = lFormat.lFormatDecimal;

        /// <summary>
        /// Imperial flag refreshed on each DrawGdxStatik call. It selects the unit pair above,
        /// whether force labels are converted, and whether computeText trims the formatted number.
        /// </summary>
        private bool m_is_imperial = false;

        public void test(ATH_STD_Statik mystatik)
        {
        }

        /// <summary>
        /// Picks the element to highlight. Type 0 is the beam, 1 a support, 2 a point load, 3 a
        /// distributed load and 4 a trapezoid load, and each case clears the other four flags. For
        /// example, setAktiv(1, 2) highlights the third support drawn. Any other type leaves the
        /// flags as they were but still stores the index.
        /// </summary>
        public void setAktiv(int type, int index)
        {
            switch (type)
            {
                case 0:
                    m_beam_act = true;
                    m_support_act = false;
                    m_pointload_act = false;
                    m_distributedload_act = false;
                    m_trapezload_act = false;
                    break;

                case 1:
                    m_beam_act = false;
                    m_support_act = true;
                    m_pointload_act = false;
                    m_distributedload_act = false;
                    m_trapezload_act = false;
                    break;

                case 2:
                    m_beam_act = false;
                    m_support_act = false;
                    m_pointload_act = true;
                    m_distributedload_act = false;
                    m_trapezload_act = false;
                    break;

                case 3:
                    m_beam_act = false;
                    m_support_act = false;
                    m_pointload_act = false;
                    m_distributedload_act = true;
                    m_trapezload_act = false;
                    break;

                case 4:
                    m_beam_act = false;
                    m_support_act = false;
                    m_pointload_act = false;
                    m_distributedload_act = false;
                    m_trapezload_act = true;
                    break;

                default:
                    break;
            }

            // The index is stored for every type. For loads, DrawGdxStatik turns it into a
            // combined load index through the model's find methods.
            m_index_welche = index;
        }

        /// <summary>
        /// Renders the whole model. It clears the canvas, then branches on m_euler: zero gives the
        /// horizontal layout with dimension chains, and any other value gives the vertical layout.
        /// Both branches first refresh the unit fields that are read later by computeText and the
        /// force-label conversion.
        /// </summary>
        public void DrawGdxStatik(Gdx mygdx, ATH_STD_Statik mystatik)
        {
            // The canvas is emptied first, so each call redraws the complete model from scratch.
            mygdx.clear();
            if (mystatik.m_euler == 0)
            {
                // Arrow lengths across the whole horizontal drawing are scaled against this
                // maximum, so it is read before any load is drawn.
                maximal_fz = mystatik.getMaximumFz();
                Main.acadUnitGet();
                m_is_imperial = Main.acad_unit_imperial(Main.acadUnitGet());
                if (m_is_imperial)
                {
                    m_ausgabeeinheit = lUnit.lUnitInch;
                    m_ausgabeformat = lFormat.lFormatArchitectural;
                }
                else
                {
                    m_ausgabeformat = lFormat.lFormatDecimal;
                    m_ausgabeeinheit = lUnit.lUnitMeter;
                }

                // The beam has to be drawn before supports and loads, because drawGdxTraeger sets
                // m_bar_length and the window height that every later call reads.
                ATH_STD_Beam beam = new ATH_STD_Beam();
                mystatik.getBeam(ref beam);
                m_actuell = false;
                if (m_beam_act)
                {
                    m_actuell = true;
                }

                drawGdxTraeger(mygdx, beam);

                // Reset so that the first support is not drawn highlighted just because the beam
                // was.
                m_actuell = false;

                // Collects the distinct support positions in ascending order. addValue skips
                // duplicates within 0.00001, so the count can be smaller than the number of
                // supports, and an array sized to the support count is always large enough.
                int anzahl_value = 0;
                ATH_STD_Support support = new ATH_STD_Support();
                long anzahl = mystatik.getSupport();
                double[] all_values = new double[anzahl];
                for (int ii = 0; ii < anzahl; ii++)
                {
                    // The highlight is cleared for each support and set only when supports are the
                    // selected category and this is the selected index.
                    m_actuell = false;
                    if (m_support_act)
                    {
                        if (m_index_welche == ii)
                        {
                            m_actuell = true;
                        }
                    }

                    mystatik.getSupport(ii, ref support);
                    if (addValue(all_values, anzahl_value, support.m_distance_from_the_left))
                    {
                        anzahl_value++;
                    }

                    DrawGdxsupport(mygdx, support);
                }
                // Cleared so that the dimension lines below are not drawn in the highlight colour
                // left by the last support.
                m_actuell = false;
                // With more than two distinct support positions, one dimension is drawn between
                // each pair of neighbours, with the dimension line at -h/4. This case adds no
                // segment to the beam ends.
                if (anzahl_value > 2)
                {
                    for (int ii = 1; ii < anzahl_value; ii++)
                    {
                        Cpl_Net.Point3d acp1 = new Point3d();
                        Cpl_Net.Point3d acp2 = new Point3d();
                        Cpl_Net.Point3d acp3 = new Point3d();

                        acp1.set(all_values[ii - 1], 0, 0);
                        acp2.set(all_values[ii], 0, 0);
                        acp3.set(all_values[ii], -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                    }
                }
                else if (anzahl_value == 2)
                {
                    if (all_values[0] > 0.0)
                    {
                        Cpl_Net.Point3d acp1 = new Point3d();
                        Cpl_Net.Point3d acp2 = new Point3d();
                        Cpl_Net.Point3d acp3 = new Point3d();

                        acp1.set(0, 0, 0);
                        acp2.set(all_values[0], 0, 0);
                        acp3.set(all_values[0], -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                        acp1.set(all_values[0], 0, 0);
                        acp2.set(all_values[1], 0, 0);
                        acp3.set(all_values[1], -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                    }
                    else if (all_values[1] < m_bar_length)
                    {
                        Cpl_Net.Point3d acp1 = new Point3d();
                        Cpl_Net.Point3d acp2 = new Point3d();
                        Cpl_Net.Point3d acp3 = new Point3d();

                        acp1.set(all_values[0], 0, 0);
                        acp2.set(all_values[1], 0, 0);
                        acp3.set(all_values[0], -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                        acp1.set(all_values[1], 0, 0);
                        acp2.set(m_bar_length, 0, 0);
                        acp3.set(0, -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                    }
                }
                else if (anzahl_value == 1)
                {
                    if (all_values[0] > 0.00001 && all_values[0] < m_bar_length - 0.00001)
                    {
                        Cpl_Net.Point3d acp1 = new Point3d();
                        Cpl_Net.Point3d acp2 = new Point3d();
                        Cpl_Net.Point3d acp3 = new Point3d();

                        acp1.set(0, 0, 0);
                        acp2.set(all_values[0], 0, 0);
                        acp3.set(all_values[0], -m_gdw_window_height * 2 / 8, 0);
                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                        acp1.set(all_values[0], 0, 0);
                        acp2.set(m_bar_length, 0, 0);
                        acp3.set(all_values[0], -m_gdw_window_height * 2 / 8, 0);

                        drawGdxSupportDimension(mygdx, acp1, acp2, acp3);
                    }
                }

                // The load chain always contains the beam ends 0 and m_bar_length. Each load adds
                // at most four positions (a trapezoid adds its start plus three more), so the
                // array size load count*4+2 always has room.
                m_actuell = false;
                ATH_STD_Load lload = new ATH_STD_Load();
                long anzahl_mit_teilung_load = mystatik.getLoad();

                int anzahl_value_load = 2;
                double[] all_values_load = new double[anzahl_mit_teilung_load * 4 + 2];
                all_values_load[0] = 0;
                all_values_load[1] = m_bar_length;
                int welche = 0;
                // The selected index counts only loads of one kind, so the model's find methods
                // map it to the position in the combined load list that the loop below walks.
                if (m_pointload_act)
                {
                    welche = mystatik.findPointindex(m_index_welche);
                }
                else if (m_distributedload_act)
                {
                    welche = mystatik.findDistributedindex(m_index_welche);
                }
                else if (m_trapezload_act)
                {
                    welche = mystatik.findTrapezindex(m_index_welche);
                }

                for (int ii = 0; ii < (int)anzahl_mit_teilung_load; ii++)
                {
                    mystatik.getLoad(ii, ref lload);
                    m_actuell = false;
                    // A load is highlighted only when a load category is selected and its combined
                    // index matches welche. When no load category is selected, welche stays 0 but
                    // is never compared.
                    if (m_pointload_act || m_distributedload_act || m_trapezload_act)
                    {
                        if (welche == ii)
                        {
                            m_actuell = true;
                        }
                    }

                    string acname = "";
                    Lastfall adlast = Lastfall.Punktlast;
                    double abstand = 0.0;
                    double force = 0.0;
                    double force_unten = 0.0;
                    double length = 0.0;
                    double start_length = 0.0;
                    Lastart artlast = Lastart.Nutzlast;
                    lload.getLoad(ref acname, ref adlast, ref abstand, ref force, ref force_unten, ref artlast, ref length, ref start_length);
                    // Every load adds its start position to the load dimension chain. Duplicates
                    // within 0.00001 are skipped, so a load that starts at 0 adds nothing.
                    if (addValue(all_values_load, anzahl_value_load, abstand))
                    {
                        anzahl_value_load++;
                    }

                    // Extra chain points depend on the load shape. A distributed load adds its
                    // end. A triangle load adds its peak at the midpoint and its end. A trapezoid
                    // adds the end of its rising part, the start of its falling part and its end.
                    // An asymmetric load adds its end.
                    switch (adlast)
                    {
                        case Lastfall.VerteilteLast:
                            if (addValue(all_values_load, anzahl_value_load, abstand + length))
                            {
                                anzahl_value_load++;
                            }

                            break;

                        case Lastfall.Dreieckslast:
                            if (addValue(all_values_load, anzahl_value_load, abstand + length / 2))
                            {
                                anzahl_value_load++;
                            }

                            if (addValue(all_values_load, anzahl_value_load, abstand + length))
                            {
                                anzahl_value_load++;
                            }

                            break;

                        case Lastfall.Trapezlast:
                            // For a trapezoid, start_length is the length of each sloped end. With
                            // abstand 2, length 4 and start_length 1, the points added are 2, 3, 5
                            // and 6.
                            if (addValue(all_values_load, anzahl_value_load, abstand + start_length))
                            {
                                anzahl_value_load++;
                            }

                            if (addValue(all_values_load, anzahl_value_load, abstand + length - start_length))
                            {
                                anzahl_value_load++;
                            }

                            if (addValue(all_values_load, anzahl_value_load, abstand + length))
                            {
                                anzahl_value_load++;
                            }

                            break;

                        case Lastfall.Asymmetrisch:
                            if (addValue(all_values_load, anzahl_value_load, abstand + length))
                            {
                                anzahl_value_load++;
                            }

                            break;
                    }

                    DrawGdxLoad(mygdx, lload);
                }
                // Cleared so that the load dimensions are not drawn highlighted when the last load
                // was the selected one.
                m_actuell = false;
                // One dimension is drawn between each pair of neighbouring sorted positions,
                // placed above the beam at 3h/8. With L = 10 and one distributed load from 2 to 6,
                // the chain is 0→2, 2→6 and 6→10.
                for (int ii = 1; ii < anzahl_value_load; ii++)
                {
                    Cpl_Net.Point3d acp1 = new Point3d();
                    Cpl_Net.Point3d acp2 = new Point3d();
                    Cpl_Net.Point3d acp3 = new Point3d();

                    acp1.set(all_values_load[ii - 1], 0, 0);
                    acp2.set(all_values_load[ii], 0, 0);
                    acp3.set(all_values_load[ii], m_gdw_window_height * 3 / 8, 0);
                    drawGdxLoadDimension(mygdx, acp1, acp2, acp3);
                }
            }
            else
            {
                // Vertical layout. The beam runs along y, and supports and loads are drawn by
                // separate methods that read the model directly. No support or load dimension
                // chains are built here.
                m_is_imperial = Main.acad_unit_imperial(Main.acadUnitGet());
                m_ausgabeeinheit = m_is_imperial ? lUnit.lUnitInch : lUnit.lUnitMeter;
                m_ausgabeformat = m_is_imperial ? lFormat.lFormatArchitectural : lFormat.lFormatDecimal;
                ATH_STD_Beam beam_ = new ATH_STD_Beam();
                mystatik.getBeam(ref beam_);
                m_actuell = false;
                if (m_beam_act)
                {
                    m_actuell = true;
                }

                drawGdxTraegerEuler(mygdx, beam_);
                drawGdxSupportEuler(mygdx, mystatik);
                drawGdxLoadEuler(mygdx, mystatik);
            }
        }

        /// <summary>
        /// Inserts value_new into the first anzahl entries of an ascending array and returns true,
        /// or returns false when a value within 0.00001 is already present. The caller increments
        /// its own count only on true and must size the array for the largest possible count.
        /// Example: with [1, 3, 5] and anzahl 3, inserting 2 gives [1, 2, 3, 5] and true, while
        /// inserting 3.000001 returns false and leaves the array unchanged.
        /// </summary>
        public bool addValue(double[] all_values, int anzahl, double value_new)
        {
            // An empty list simply takes the value at position 0.
            if (anzahl == 0)
            {
                all_values[0] = value_new;
                return true;
            }

            // The duplicate check runs over the whole used range before any insertion, so the
            // array is never modified when the result is false.
            for (int ii = 0; ii < anzahl; ii++)
            {
                if (Math.Abs(all_values[ii] - value_new) < 0.00001)
                {
                    return false;
                }
            }

            int place = -1;
            // Finds the first entry larger than the new value. Setting ii to anzahl stops the loop
            // at that first match.
            for (int ii = 0; ii < anzahl; ii++)
            {
                if (all_values[ii] > value_new)
                {
                    place = ii;
                    ii = anzahl;
                }
            }

            // When nothing is larger, the value is appended at index anzahl, which needs one free
            // slot beyond the used range.
            if (place == -1)
            {
                all_values[anzahl] = value_new;
            }
            else
            {
                // Entries from place upward are shifted one slot to the right, starting from the
                // end so that none is overwritten before it moves.
                for (int ii = anzahl - 1; ii >= place; ii--)
                {
                    all_values[ii + 1] = all_values[ii];
                }

                all_values[place] = value_new;
            }

            return true;
        }

        /// <summary>
        /// Draws a prepared vertex list, which the pinned-support triangles use. The list is white
        /// when highlighted and yellow otherwise, and it passes 1u to flag_make where DrawGdxLine
        /// passes 0u.
        /// </summary>
        public void DrawGdxVl(Gdx mygdx, VertexArray vl)
        {
            if (m_actuell)
            {
                mycolor = Gdx.color.COLOR_WHITE;
            }
            else
            {
                mycolor = Gdx.color.COLOR_YELLOW;
            }

            mygdx.imageVl(null, AthGdxBasics.flag_make(1u, mycolor), vl);
        }

        /// <summary>
        /// Draws one segment by wrapping it in a single-vertex array. The colour priority is:
        /// highlight white first, then the beam colour while m_beam is set, then the standard
        /// colour.
        /// </summary>
        public void DrawGdxLine(Gdx mygdx, Point3d start, Point3d end)
        {
            Vertex vertex = new Vertex();
            VertexArray vertexArray = new VertexArray();
            vertex.setStartPoint(start);
            vertex.setEndPoint(end);
            vertexArray.append(vertex);

            if (m_actuell)
            {
                mycolor = Gdx.color.COLOR_WHITE;
            }
            else if (m_beam)
            {
                mycolor = m_beam_color;
            }
            else
            {
                mycolor = m_standard_color;
            }

            mygdx.imageVl(null, AthGdxBasics.flag_make(0u, mycolor), vertexArray);
            // The vertex is taken out of the array again once it has been passed to the canvas.
            vertexArray.remove(0);
        }

        /// <summary>
        /// Draws a force arrow whose tip lies at start. The shaft runs upward to pfeil_end, and a
        /// triangular head sits h/32 above the tip with a half-width of h/128.
        /// </summary>
        public void DrawGdx_stik_Pfeil(Gdx mygdx, Point3d start, double kraft, bool euler)
        {
            double pfeil_end = 0;
            double pfeil_plus_y;
            double pfeil_plus_x;

            // In the vertical layout every arrow has the same length, L*1.2*ratio/2. With L = 10
            // that is 12*0.4286/2 ≈ 2.57, regardless of kraft.
            if (euler)
            {
                pfeil_end = m_bar_length * 1.2 * m_verhaeltnis / 2.0;
                pfeil_plus_y = m_gdw_window_height / 32.0;
                pfeil_plus_x = m_gdw_window_height / 128.0;

                Point3d end;
                Point3d cr1;
                Point3d cr2;
                end = new Point3d();
                cr1 = new Point3d();
                cr2 = new Point3d();
                end.set(start.x, pfeil_end + start.y, 0);
                DrawGdxLine(mygdx, start, end);

                cr1.set(start.x - pfeil_plus_x, pfeil_plus_y + start.y);
                cr2.set(start.x + pfeil_plus_x, pfeil_plus_y + start.y);
                DrawGdxLine(mygdx, cr1, cr2);
                DrawGdxLine(mygdx, cr2, start);
                DrawGdxLine(mygdx, start, cr1);
            }
            else
            {
                // In the horizontal layout the length is proportional to the force:
                // kraft/maximal_fz * h/4. With kraft 250, maximal_fz 500 and h = 5.143, the shaft
                // ends at y ≈ 0.643. The shaft end and the head use absolute y, which matches
                // start only because horizontal-layout loads sit at y = 0.
                pfeil_end = kraft / maximal_fz * m_bar_length * 1.2 * m_verhaeltnis / 4.0;
                pfeil_plus_y = m_gdw_window_height / 32.0;
                pfeil_plus_x = m_gdw_window_height / 128.0;

                Point3d end;
                Point3d cr1;
                Point3d cr2;
                end = new Point3d();
                cr1 = new Point3d();
                cr2 = new Point3d();
                end.set(start.x, pfeil_end, 0);
                DrawGdxLine(mygdx, start, end);

                cr1.set(start.x - pfeil_plus_x, pfeil_plus_y);
                cr2.set(start.x + pfeil_plus_x, pfeil_plus_y);
                DrawGdxLine(mygdx, cr1, cr2);
                DrawGdxLine(mygdx, cr2, start);
                DrawGdxLine(mygdx, start, cr1);
            }
        }

        /// <summary>
        /// Converts a point-load value in place, and only when the drawing is imperial. The metric
        /// value passes through unchanged.
        /// </summary>
        public void getKraft(ref double force)
        {
            if(m_is_imperial )
            {
                force = force * 0.2248089431;
            }

        }
        /// <summary>
        /// Converts a distributed-load value in place by a fixed factor and /1000, and only when
        /// the drawing is imperial.
        /// </summary>
        public void getDistributed(ref Double force)
        {
            if (m_is_imperial)
            {
                force = force * 5.710147162 / 1000;
            }
        }
        /// <summary>
        /// Converts the force for display, then hands it to DrawGdx_Text. DrawGdx_Text undoes the
        /// conversion again to size the label position, so text and arrow stay aligned.
        /// </summary>
        public void DrawGdx_TextForce(Gdx mygdx, Point3d start, double kraft, bool euler)
        {
            double force = kraft;
            getKraft(ref force);

            DrawGdx_Text( mygdx,  start,  force, euler);
        }
        public void DrawGdx_TextDistributed(Gdx mygdx, Point3d start, double kraft, bool euler)
        {
            double force = kraft;
            getDistributed(ref force);

            DrawGdx_TextDistributed_1(mygdx, start, force, euler);
        }

        /// <summary>
        /// Draws a force label next to the matching arrow. The text is the value formatted with one
        /// decimal, with ".0" dropped, so 12.0 becomes "12" while 22.48 becomes "22.5". The label
        /// is left-bottom aligned, and its height is h divided by the configured divisor.
        /// </summary>
        public void DrawGdx_Text(Gdx mygdx, Point3d start, double kraft, bool euler)
        {
            double pfeil_end = 0;
            double kraft_;

            kraft_ = kraft;

            // The vertical-layout label sits h/32 to the right of the load point, at a fixed
            // quarter-length height.
            if (euler)
            {
                pfeil_end = m_bar_length * 1.2 * m_verhaeltnis / 4.0;
                String esl = kraft.ToString("F1");

                Matrix3d matrix;
                Point3d end;
                double aHeight;
                string text_;
                DataItem sa;
                Cpl_Net.Color color;

                matrix = new Matrix3d();
                end = new Point3d();

                end.set(start.x + m_gdw_window_height / 32.0, pfeil_end + start.y, 0);

                aHeight = m_text_teiler;
                // cfgGet may replace the default divisor of 24. With h = 5.143 and the default,
                // the text height is about 0.214.
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                text_ = esl.Replace(".0", "");
                sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", end);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "LB");
                color = new Cpl_Net.Color();
                color.setColorIndex(0);

                if (m_actuell)
                {
                    mycolor = Gdx.color.COLOR_WHITE;
                }
                else
                {
                    mycolor = Gdx.color.COLOR_YELLOW;
                }

                mygdx.imageTxt(null, AthGdxBasics.flag_make(0u, mycolor), sa, color, matrix);
            }
            else
            {
                // The incoming value was converted for display. Dividing by the same factor brings
                // it back to the stored force, so the label height matches the arrow length
                // computed from maximal_fz.
                if (m_is_imperial)
                {
                    kraft_ = kraft /  0.2248089431;
                }
                pfeil_end = kraft_ / maximal_fz * m_bar_length * 1.2 * m_verhaeltnis / 4.0;

                double aHeight;
                aHeight = m_text_teiler;
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                String esl = kraft.ToString("F1");

                Matrix3d matrix;
                Point3d end;

                matrix = new Matrix3d();
                end = new Point3d();

                // The label sits just above the arrow end, raised by h/(divisor*5). That lift is a
                // fifth of the text height.
                end.set(start.x, pfeil_end + m_gdw_window_height / (aHeight * 5), 0);

                string text_ = esl.Replace(".0", "");
                DataItem sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", end);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "LB");
                Cpl_Net.Color color = new Cpl_Net.Color();
                color.setColorIndex(0);

                if (m_actuell)
                {
                    mycolor = Gdx.color.COLOR_WHITE;
                }
                else
                {
                    mycolor = Gdx.color.COLOR_YELLOW;
                }

                mygdx.imageTxt(null, AthGdxBasics.flag_make(0u, mycolor), sa, color, matrix);
            }
        }

        /// <summary>
        /// Same as DrawGdx_Text, but for distributed loads. It undoes the other conversion factor
        /// from getDistributed when placing the label in imperial drawings.
        /// </summary>
        public void DrawGdx_TextDistributed_1(Gdx mygdx, Point3d start, double kraft, bool euler)
        {
            double pfeil_end = 0;
            double kraft_;

            kraft_ = kraft;

            if (euler)
            {
                pfeil_end = m_bar_length * 1.2 * m_verhaeltnis / 4.0;
                String esl = kraft.ToString("F1");

                Matrix3d matrix;
                Point3d end;
                double aHeight;
                string text_;
                DataItem sa;
                Cpl_Net.Color color;

                matrix = new Matrix3d();
                end = new Point3d();

                end.set(start.x + m_gdw_window_height / 32.0, pfeil_end + start.y, 0);

                aHeight = m_text_teiler;
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                text_ = esl.Replace(".0", "");
                sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", end);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "LB");
                color = new Cpl_Net.Color();
                color.setColorIndex(0);

                if (m_actuell)
                {
                    mycolor = Gdx.color.COLOR_WHITE;
                }
                else
                {
                    mycolor = Gdx.color.COLOR_YELLOW;
                }

                mygdx.imageTxt(null, AthGdxBasics.flag_make(0u, mycolor), sa, color, matrix);
            }
            else
            {
                pfeil_end = kraft_ / maximal_fz * m_bar_length * 1.2 * m_verhaeltnis / 4.0;

                if (m_is_imperial)
                {
                    // Imperial branch: multiplying by 1000 and dividing by the factor reverses
                    // getDistributed, so the label height matches the arrows drawn from the stored
                    // value.
                    pfeil_end = kraft_ *1000 / (5.710147162 * maximal_fz) * m_bar_length * 1.2 * m_verhaeltnis / 4.0;
                }

                double aHeight;
                aHeight = m_text_teiler;
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                String esl = kraft.ToString("F1");

                Matrix3d matrix;
                Point3d end;

                matrix = new Matrix3d();
                end = new Point3d();

                end.set(start.x, pfeil_end + m_gdw_window_height / (aHeight * 5), 0);

                string text_ = esl.Replace(".0", "");
                DataItem sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", end);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "LB");
                Cpl_Net.Color color = new Cpl_Net.Color();
                color.setColorIndex(0);

                if (m_actuell)
                {
                    mycolor = Gdx.color.COLOR_WHITE;
                }
                else
                {
                    mycolor = Gdx.color.COLOR_YELLOW;
                }

                mygdx.imageTxt(null, AthGdxBasics.flag_make(0u, mycolor), sa, color, matrix);
            }
        }

        /// <summary>
        /// Draws one load in the horizontal layout. Its fifth getLoad value is the main force, and
        /// its start_length doubles as the ramp length of a trapezoid and as the end force of an
        /// asymmetric load. Each shape uses arrows whose lengths follow the local force, plus
        /// outline lines at the scaled force height.
        /// </summary>
        public void DrawGdxLoad(Gdx mygdx, ATH_STD_Load lload)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();
            Point3d cp3 = new Point3d();
            Point3d cp4 = new Point3d();

            String acname = "";
            Lastfall adlast = Lastfall.Punktlast;
            double abstand = 0.0;
            double reserve = 0.0;
            double force = 0.0;
            double load_force = 0.0;
            double force_unten = 0.0;
            double length = 0.0;
            double start_length = 0.0;
            Lastart artlast = Lastart.Nutzlast;
            lload.getLoad(ref acname, ref adlast, ref abstand, ref reserve, ref load_force, ref artlast, ref length, ref start_length);
            force = load_force;
            // For asymmetric loads start_length holds the force at the right end, which is why it
            // is also scaled into length_diff below.
            force_unten = start_length;

            double force_diff = 0;
            double length_diff = 0;
            // Guards the division in the scaling lines below. A model with no force above 0.001
            // gets a fallback maximum of 1000.
            if (maximal_fz < 0.001)
            {
                maximal_fz = 1000;
            }

            // Converts a force into a drawing height: force/maximal_fz * h/4. Forces equal to the
            // maximum reach a quarter of the window height.
            force_diff = (force / maximal_fz) * m_bar_length * 1.2 * m_verhaeltnis / 4.0;
            length_diff = (start_length / maximal_fz) * m_bar_length * 1.2 * m_verhaeltnis / 4.0;
            Point3d start = new Point3d();

            start.set(abstand, 0, 0);

            switch (adlast)
            {
                case Lastfall.Punktlast:

                    DrawGdx_stik_Pfeil(mygdx, start, force, false);
                    DrawGdx_TextForce(mygdx, start, force, false);
                    break;

                case Lastfall.VerteilteLast:

                    // A distributed load draws a flat top line at the force height from start to
                    // end, arrows at both ends and its label at the right end.
                    cp2.set(start.x, start.y + force_diff);
                    cp3.set(abstand + length, cp2.y);
                    DrawGdxLine(mygdx, cp2, cp3);
                    cp4.set(abstand + length, start.y);
                    DrawGdx_stik_Pfeil(mygdx, start, force, false);
                    DrawGdx_stik_Pfeil(mygdx, cp4, force, false);
                    DrawGdx_TextDistributed(mygdx, cp4, force, false);

                    double range;
                    // Inner arrows are spaced from the beam length: one arrow per L/30 of load
                    // length, with at least 3. With L = 10 and a load length of 4, that gives 12
                    // arrows spaced 4/13 ≈ 0.308 apart; a load length of 0.5 gives 3 arrows 0.125
                    // apart. Dividing by count+1 keeps them off the end arrows.
                    range = m_bar_length / 30;
                    double anz1 = length / range;
                    int anzahl = 10;
                    if (anz1 < 2)
                    {
                        anzahl = 3;
                    }
                    else
                    {
                        anzahl = (int)anz1;
                    }
                    double dist = length / (anzahl + 1);
                    double the_current_dist = dist;
                    for (long ii = 0; ii < anzahl; ii++)
                    {
                        cp1.set(start.x + the_current_dist, start.y);
                        cp2.set(cp1.x, cp1.y + force_diff);

                        DrawGdx_stik_Pfeil(mygdx, cp1, force, false);
                        the_current_dist = the_current_dist + dist;
                    }
                    break;

                // A triangle load rises from 0 at its start to the full force at its midpoint,
                // then falls back to 0 at its end. The outline is two lines, start→peak and
                // peak→end.
                case Lastfall.Dreieckslast:
                    cp1.set(start.x, start.y, start.z);
                    cp1.x = abstand;
                    cp2.set(abstand + length / 2, cp2.y + force_diff);
                    DrawGdxLine(mygdx, cp1, cp2);
                    cp3.set(abstand + length, start.y);
                    DrawGdxLine(mygdx, cp2, cp3);
                    double range_;

                    range_ = m_bar_length / 30.0;
                    double anz1_ = length / range_;
                    int anzahl_ = 10;
                    if(anz1_  < 2)
                    {
                        anzahl_ = 3;
                    }
                    else
                    {
                        anzahl_ = (int)anz1_;
                    }
                    double dist_ = length / (anzahl_ + 1);
                    double the_current_dist_ = dist_;
                    double the_current_force = 0;
                    for ( int ii = 0; ii < anzahl_; ii++)
                    {
                        cp1.set(start.x + the_current_dist_, start.y);
                        cp2.set(cp1.x, cp1.y + force_diff);
                        // Inner arrow heights follow the triangle. With force 10 and length 4, d =
                        // 1 gives 2*10*1/4 = 5, d = 2 takes the falling branch and gives 10, and d
                        // = 3 gives 2*10*1/4 = 5. cp1.x is absolute, so it is compared with
                        // abstand plus half the length.
                        if (cp1.x < (abstand + length / 2))
                        {
                            the_current_force = (2.0 * force * the_current_dist_) / length;
                        }
                        else
                        {
                            the_current_force = (2.0 * force * (length -  the_current_dist_)) / length;
                        }

                        DrawGdx_stik_Pfeil(mygdx, cp1,the_current_force , false);
                        the_current_dist_ = the_current_dist_ + dist_;
                    }

                    cp2.set(abstand + length / 2,  cp2.y + force_diff);
                    DrawGdx_TextDistributed(mygdx, cp2, force, false);
                    break;

                // A trapezoid load ramps up over start_length, stays flat at the full force, then
                // ramps down over the last start_length. Its outline is three lines, and the label
                // is placed at the start of the falling ramp.
                case Lastfall.Trapezlast:
                    cp1.set(start.x, start.y);
                    cp2.set(abstand + start_length, start.y + force_diff);
                    DrawGdxLine(mygdx, cp1, cp2);
                    cp3.set(abstand - start_length + length, start.y + force_diff);
                    DrawGdxLine(mygdx, cp2, cp3);
                    cp4.set(abstand + length, start.y);
                    DrawGdxLine(mygdx, cp3, cp4);
                    cp2.set(abstand + length / 2, cp2.y + force_diff);
                    DrawGdx_TextDistributed(mygdx, cp3, force, false);

                    double range_2;
                    range_2 = m_bar_length / 30.0;
                    double anz1_2 = length / range_2;
                    int anzahl_2 = 10;
                    if (anz1_2 < 2)
                    {
                        anzahl_2 = 3;
                    }
                    else
                    {
                        anzahl_2 = (int)anz1_2;
                    }
                    double dist_2 = length / (anzahl_2 + 1);
                    double the_current_dist_2 = dist_2;
                    double the_current_force_2 = 0;
                    for (int ii = 0; ii < anzahl_2; ii++)
                    {
                        cp1.set(start.x + the_current_dist_2, start.y);
                        cp2.set(cp1.x, cp1.y + force_diff);
                        // Inner arrow heights follow the trapezoid. With force 10, start_length 1
                        // and length 4, d = 0.5 gives 5, d = 2 gives 10, and d = 3.5 gives
                        // 10*0.5/1 = 5. A start_length of 0 would divide by zero only if an arrow
                        // fell inside a ramp.
                        if (cp1.x < (start_length + abstand))
                        {
                            the_current_force_2 = (force * the_current_dist_2) / start_length;
                        }
                        else if (cp1.x > (abstand + length - start_length))
                        {
                            the_current_force_2 = (force * (length - the_current_dist_2)) / start_length;
                        }
                        else
                        {
                            the_current_force_2 = force;
                        }

                        DrawGdx_stik_Pfeil(mygdx, cp1, the_current_force_2, false);
                        the_current_dist_2 = the_current_dist_2 + dist_2;
                    }
                    break;

                // An asymmetric load varies linearly from force at its start to force_unten at its
                // end. It draws end arrows for both values, a sloped top line between their scaled
                // heights, and a label at each end.
                case Lastfall.Asymmetrisch:
                    cp1.set(start.x, start.y, start.z);
                    DrawGdx_stik_Pfeil(mygdx, cp1, force, false);
                    cp1.x = abstand;
                    cp2.set(abstand + length, start.y);
                    DrawGdx_stik_Pfeil(mygdx, cp2, force_unten, false);
                    cp1.set(start.x, start.y + force_diff, start.z);
                    cp3.set(abstand + length, start.y + length_diff);
                    DrawGdxLine(mygdx, cp1, cp3);

                    double range_1;
                    range_1 = m_bar_length / 30.0;
                    double anz1_1 = length / range_1;
                    int anzahl_1 = 10;
                    if (anz1_1 < 2)
                    {
                        anzahl_1 = 3;
                    }
                    else
                    {
                        anzahl_1 = (int)anz1_1;
                    }
                    double dist_1 = length / (anzahl_1 + 1);
                    double the_current_dist_1 = dist_1;
                    double the_current_force_1 = 0;

                    for (long ii = 0; ii < anzahl_1; ii++)
                    {
                        cp1.set(start.x + the_current_dist_1, start.y);
                        cp2.set(cp1.x, start.y + length_diff);
                        if (cp1.x < (abstand + length))
                        {
                            // Linear interpolation: force - (force - force_unten)*d/length. With
                            // force 10, force_unten 4, length 6 and d = 3, the arrow height is 10
                            // - 6*3/6 = 7.
                            the_current_force_1 = ((force - force_unten) * the_current_dist_1) / length;
                            the_current_force_1 = force - the_current_force_1;
                        }
                        else
                        {
                            the_current_force_1 = ((force - force_unten) * the_current_dist_1) / length;
                            the_current_force_1 = force - the_current_force_1;
                        }

                        DrawGdx_stik_Pfeil(mygdx, cp1, the_current_force_1, false);
                        the_current_dist_1 = the_current_dist_1 + dist_1;
                    }

                    cp2.set(abstand, cp2.y + force_diff);
                    DrawGdx_TextDistributed(mygdx, cp2, force, false);

                    cp2.set(abstand + length, cp2.y + length_diff);
                    DrawGdx_TextDistributed(mygdx, cp2, force_unten, false);

                    break;

                // Bending moments and any other load kind draw nothing in this layout.
                case Lastfall.Biegemoment:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Draws one support symbol in the horizontal layout at its distance along the beam. Types
        /// other than the pinned and fixed cases below draw nothing.
        /// </summary>
        public void DrawGdxsupport(Gdx mygdx, ATH_STD_Support support)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();
            Point3d cp3 = new Point3d();
            Point3d cp4 = new Point3d();
            Point3d start = new Point3d();

            String name = "";
            double abstand = 0;
            support_type typ = support_type.fest;
            support.get(ref name, ref abstand, ref typ);
            start.set(abstand, 0, 0);

            switch (typ)
            {
                // A pinned support is a triangle with its apex on the beam and its base h/16
                // below, h/8 wide. With h = 5.143 that is about 0.321 each side. It is drawn as
                // one vertex list through DrawGdxVl.
                case support_type.gelenkig:
                    cp1 = start;
                    cp2.set(start.x - m_gdw_window_height / 16, start.y - m_gdw_window_height / 16);
                    cp3.set(start.x + m_gdw_window_height / 16, start.y - m_gdw_window_height / 16);
                    Vertex vertex;
                    VertexArray vertexArray;

                    vertex = new Vertex();
                    vertexArray = new VertexArray();
                    vertex.setStartPoint(cp1);
                    vertex.setEndPoint(cp2);
                    vertexArray.append(vertex);
                    vertex = new Vertex();
                    vertex.setStartPoint(cp2);
                    vertex.setEndPoint(cp3);
                    vertexArray.append(vertex);
                    vertex = new Vertex();
                    vertex.setStartPoint(cp3);
                    vertex.setEndPoint(cp1);
                    vertexArray.append(vertex);
                    DrawGdxVl(mygdx, vertexArray);
                    break;

                case support_type.fest:
                    // A fixed support within 0.001 of either beam end is drawn as a vertical wall
                    // h/4 tall centred on the beam, with six hatch strokes spaced h/20 apart. The
                    // strokes point outward: left at the start, right at the end.
                    if (start.x < 0.001 || start.x > (m_bar_length - 0.001))
                    {
                        cp2.set(start.x, start.y - m_gdw_window_height / 8);
                        cp3.set(start.x, start.y + m_gdw_window_height / 8);
                        DrawGdxLine(mygdx, cp2, cp3);
                        if (start.x < 0.001)
                        {
                            for (int ii = 0; ii < 6; ii++)
                            {
                                cp2.set(start.x, start.y + m_gdw_window_height / 8 - ii * m_gdw_window_height / 20);
                                cp3.set(start.x - m_gdw_window_height / 20, start.y + m_gdw_window_height / 8 - (ii + 1) * m_gdw_window_height / 20);
                                DrawGdxLine(mygdx, cp2, cp3);
                            }
                        }
                        else
                        {
                            for (int ii = 0; ii < 6; ii++)
                            {
                                cp2.set(start.x, start.y + m_gdw_window_height / 8 - ii * m_gdw_window_height / 20);
                                cp3.set(start.x + m_gdw_window_height / 20, start.y + m_gdw_window_height / 8 - (ii + 1) * m_gdw_window_height / 20);
                                DrawGdxLine(mygdx, cp2, cp3);
                            }
                        }
                    }
                    else
                    {
                        // A fixed support inside the span is drawn as a closed rectangle h/24 wide
                        // and h/4 tall, centred on the support point.
                        cp1.set(start.x + m_gdw_window_height / (16 * 3), start.y + 2 * m_gdw_window_height / 16);
                        cp2.set(start.x - m_gdw_window_height / (16 * 3), start.y + 2 * m_gdw_window_height / 16);
                        cp3.set(start.x - m_gdw_window_height / (16 * 3), start.y - 2 * m_gdw_window_height / 16);
                        cp4.set(start.x + m_gdw_window_height / (16 * 3), start.y - 2 * m_gdw_window_height / 16);
                        DrawGdxLine(mygdx, cp1, cp2);
                        DrawGdxLine(mygdx, cp2, cp3);
                        DrawGdxLine(mygdx, cp3, cp4);
                        DrawGdxLine(mygdx, cp4, cp1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the horizontal beam from 0 to its length and its overall dimension below it. It
        /// also sets the length and window fields that all later drawing depends on. With L = 10
        /// the width is 12 and the height is about 5.143.
        /// </summary>
        public void drawGdxTraeger(Gdx mygdx, ATH_STD_Beam beam)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();

            m_bar_length = beam.get();
            m_gdx_window_width = m_bar_length * 1.2;
            m_gdw_window_height = m_bar_length * 1.2 * m_verhaeltnis;
            cp1.set(0, 0, 0);
            cp2.set(m_bar_length, 0, 0);
            // m_beam is raised only around this line, so the beam takes m_beam_color while
            // everything else keeps the standard colour. A highlighted beam still shows white,
            // because m_actuell is checked first.
            m_beam = true;
            DrawGdxLine(mygdx, cp1, cp2);
            m_beam = false;
            // Cleared so that the beam's overall dimension is never drawn in the highlight colour.
            m_actuell = false;

            Point3d acp1;
            Point3d acp2;
            Point3d acp3 = new Point3d();

            Vector3d dimension = new Vector3d();
            dimension.set(0, m_bar_length / 5, 0);
            acp1 = cp1; acp2 = cp2;

            // The overall dimension line sits at -3h/8, below the support chain at -h/4. Because
            // the vector's x is 0, the dimension starts at the beam's x.
            acp3.set(cp1.x - dimension.x, cp1.y - m_gdw_window_height * 3 / 8, cp1.z);
            drawGdxBeamDimension(mygdx, acp1, acp2, acp3, false);
        }

        /// <summary>
        /// Draws a linear dimension between acp1 and acp2, with acp3 giving the offset of the
        /// dimension line. The horizontal form offsets along y, and the euler form offsets along x
        /// for a vertical beam. Each form draws two extension lines, the dimension line, 45° tick
        /// marks of half-size h/64 at both ends, and centred text from computeText.
        /// </summary>
        public void drawGdxBeamDimension(Gdx mygdx, Point3d acp1, Point3d acp2, Point3d acp3, bool euler)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();

            String text_align = "";
            Matrix3d matrix;
            Cpl_Net.Color color;
            double aHeight;
            string text_;
            DataItem sa;

            if (euler)
            {
                // In the vertical form the extension lines run horizontally from h/7 right of the
                // measured points out to acp3.x.
                cp1.set(acp1.x + m_gdw_window_height / 7, acp1.y, 0);
                cp2.set(acp3.x, acp1.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);
                cp1.set(acp2.x + m_gdw_window_height / 7, acp2.y, 0);
                cp2.set(acp3.x, acp2.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                cp1.set(acp3.x, acp1.y, 0);
                cp2.set(acp3.x, acp2.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                cp1.set(acp3.x - m_gdw_window_height / 64, acp1.y - m_gdw_window_height / 64, 0);
                cp2.set(acp3.x + m_gdw_window_height / 64, acp1.y + m_gdw_window_height / 64, 0);
                DrawGdxLine(mygdx, cp1, cp2);
                cp1.set(acp3.x - m_gdw_window_height / 64, acp2.y - m_gdw_window_height / 64, 0);
                cp2.set(acp3.x + m_gdw_window_height / 64, acp2.y + m_gdw_window_height / 64, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                text_align = "";
                // The measured distance is the y difference, and the text is centred on the
                // dimension line at acp3.x.
                computeText(acp2.y - acp1.y, ref text_align);
                matrix = new Matrix3d();
                acp3.set(acp3.x, (acp1.y + acp2.y) / 2, 0);

                aHeight = m_text_teiler;
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                text_ = text_align;
                sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", acp3);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "BC");
                color = new Cpl_Net.Color();
                color.setColorIndex(7);
                mycolor = Gdx.color.COLOR_GRAY;
                mygdx.imageTxt(null,16, sa, color, matrix);
            }
            else
            {
                // The extension lines start at -h/7, so they leave a gap below the beam and
                // support symbols, and run down to the dimension line at acp3.y.
                cp1.set(acp1.x, -m_gdw_window_height / 7, 0);
                cp2.set(acp1.x, acp3.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);
                cp1.set(acp2.x, -m_gdw_window_height / 7, 0);
                cp2.set(acp2.x, acp3.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                cp1.set(acp1.x, acp3.y, 0);
                cp2.set(acp2.x, acp3.y, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                cp1.set(acp1.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
                cp2.set(acp1.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
                DrawGdxLine(mygdx, cp1, cp2);
                cp1.set(acp2.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
                cp2.set(acp2.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
                DrawGdxLine(mygdx, cp1, cp2);

                double hp3, hp1;

                hp3 = acp2.x; hp1 = acp1.x;

                text_align = "";
                computeText(acp2.x - acp1.x, ref text_align);
                matrix = new Matrix3d();
                // The text sits at the midpoint of the span, raised h/64 above the dimension line.
                acp3.set((hp3 + hp1) / 2, acp3.y + m_gdw_window_height / 64);

                aHeight = m_text_teiler;
                Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

                text_ = text_align;
                sa = new DataItem();
                sa.set("TEXT", text_);
                sa.set("Position", acp3);
                sa.set("HEIGHT", m_gdw_window_height / aHeight);
                sa.set("ALIGN", "BC");
                color = new Cpl_Net.Color();
                color.setColorIndex(7);
                mycolor = Gdx.color.COLOR_GRAY;
                mygdx.imageTxt(null, 16, sa, color, matrix);
            }
        }

        /// <summary>
        /// Draws one segment of the load chain above the beam. The extension lines run from 2h/7 up
        /// to acp3.y, which is 3h/8 from the caller; with h = 5.143 that is from about 1.469 to
        /// 1.929. The text comes from computeText.
        /// </summary>
        public void drawGdxLoadDimension(Gdx mygdx, Point3d acp1, Point3d acp2, Point3d acp3)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();

            cp1.set(acp1.x, m_gdw_window_height * 2 / 7, 0);
            cp2.set(acp1.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);
            cp1.set(acp2.x, m_gdw_window_height * 2 / 7, 0);
            cp2.set(acp2.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            cp1.set(acp1.x, acp3.y, 0);
            cp2.set(acp2.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            cp1.set(acp1.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
            cp2.set(acp1.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
            DrawGdxLine(mygdx, cp1, cp2);
            cp1.set(acp2.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
            cp2.set(acp2.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            String text_align = "";
            computeText(acp2.x - acp1.x, ref text_align);
            double hp3, hp1;
            hp3 = acp2.x; hp1 = acp1.x;

            Matrix3d matrix = new Matrix3d();
            acp3.set((hp3 + hp1) / 2, acp3.y + m_gdw_window_height / 64);

            double aHeight;
            aHeight = m_text_teiler;
            Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

            String text_ = text_align;
            DataItem sa = new DataItem();
            sa.set("TEXT", text_);
            sa.set("Position", acp3);
            sa.set("HEIGHT", m_gdw_window_height / aHeight);
            sa.set("ALIGN", "BC");
            Cpl_Net.Color color = new Cpl_Net.Color();
            color.setColorIndex(7);
            mycolor = Gdx.color.COLOR_GRAY;
            mygdx.imageTxt(null, 16, sa, color, matrix);
        }

        /// <summary>
        /// Formats a distance for dimension text. It gets a scale factor from millimetres to the
        /// output unit, lets Main.cplRtoS produce the string with precision 3, and in metric trims
        /// trailing zeros.
        /// </summary>
        public void computeText(double abstand, ref string text)
        {
            int precision = 3;
            double factor = 1.0;
            lUnit unit_from = lUnit.lUnitMM;
            lUnit unit_to = m_ausgabeeinheit;
            lFormat format = m_ausgabeformat;
            Main.acad_unit_cv(ref factor, unit_from, unit_to);

            switch (format)
            {
                // Architectural and fractional formats cap the precision at 8. Non-zero distances
                // below 1/2^precision, which with precision 3 means below 0.125, switch to
                // engineering or decimal format instead. The test uses the unscaled distance.
                case lFormat.lFormatArchitectural:
                    precision = Math.Min(8, precision);
                    if (Math.Abs(abstand) > 0.0 && Math.Abs(abstand) < 1.0 / (1 << precision))
                    {
                        format = lFormat.lFormatEngineering;
                    }
                    break;

                case lFormat.lFormatFractional:
                    precision = Math.Min(8, precision);
                    if (Math.Abs(abstand) > 0.0 && Math.Abs(abstand) < 1.0 / (1 << precision))
                    {
                        format = lFormat.lFormatDecimal;
                    }
                    break;
            }

            string result = "";
            Main.cplRtoS(ref result, abstand * factor, format, precision);
            // Metric results are reparsed as decimal and written with G29, which drops trailing
            // zeros, so "2.500" becomes "2.5". Imperial strings are kept exactly as formatted.
            if (result.Length > 0 && !m_is_imperial)
            {
                text = decimal.Parse(result).ToString("G29");
                return;
            }

            text = result;
        }

        /// <summary>
        /// Draws one segment of the support chain below the beam. Its extension lines run from -h/7
        /// down to acp3.y, which is -h/4 from the caller, so the chain sits between the beam and
        /// the overall dimension at -3h/8.
        /// </summary>
        public void drawGdxSupportDimension(Gdx mygdx, Point3d acp1, Point3d acp2, Point3d acp3)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();

            cp1.set(acp1.x, -m_gdw_window_height / 7, 0);
            cp2.set(acp1.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);
            cp1.set(acp2.x, -m_gdw_window_height / 7, 0);
            cp2.set(acp2.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            cp1.set(acp1.x, acp3.y, 0);
            cp2.set(acp2.x, acp3.y, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            cp1.set(acp1.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
            cp2.set(acp1.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
            DrawGdxLine(mygdx, cp1, cp2);
            cp1.set(acp2.x - m_gdw_window_height / 64, acp3.y - m_gdw_window_height / 64, 0);
            cp2.set(acp2.x + m_gdw_window_height / 64, acp3.y + m_gdw_window_height / 64, 0);
            DrawGdxLine(mygdx, cp1, cp2);

            String text_align = "";
            computeText(acp2.x - acp1.x, ref text_align);
            double hp3, hp1;
            hp3 = acp2.x; hp1 = acp1.x;

            Matrix3d matrix = new Matrix3d();
            acp3.set((hp3 + hp1) / 2, acp3.y + m_gdw_window_height / 64);

            double aHeight;
            aHeight = m_text_teiler;
            Main.cfgGet(new object[] { "*STIKGDX*" }, ref aHeight);

            String text_ = text_align;
            DataItem sa = new DataItem();
            sa.set("TEXT", text_);
            sa.set("Position", acp3);
            sa.set("HEIGHT", m_gdw_window_height / aHeight);
            sa.set("ALIGN", "BC");
            Cpl_Net.Color color = new Cpl_Net.Color();
            color.setColorIndex(7);
            mycolor = Gdx.color.COLOR_GRAY;
            mygdx.imageTxt(null, 16, sa, color, matrix);
        }

        /// <summary>
        /// Draws the beam vertically from y = 0 to its length and sets the window fields for the
        /// vertical layout. Here the height is L*1.2 and the width is L*1.2/ratio, so with L = 10
        /// they are 12 and 28 and every h-based symbol is larger than in the horizontal layout.
        /// </summary>
        public void drawGdxTraegerEuler(Gdx mygdx, ATH_STD_Beam beam)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();

            m_bar_length = beam.get();
            m_gdx_window_width = m_bar_length * 1.2 / m_verhaeltnis;
            m_gdw_window_height = m_bar_length * 1.2;
            cp1.set(0, 0, 0);
            cp2.set(0, m_bar_length, 0);
            m_beam = true;
            DrawGdxLine(mygdx, cp1, cp2);
            m_beam = false;
            m_actuell = false;

            Point3d acp1;
            Point3d acp2;
            Point3d acp3 = new Point3d();

            Vector3d dimension = new Vector3d();
            dimension.set(m_bar_length / 3, 0, 0);
            acp1 = cp1; acp2 = cp2;

            // The overall dimension is placed L/3 to the right of the beam. Only its x is used by
            // the vertical branch of drawGdxBeamDimension.
            acp3.set(cp1.x + dimension.x, cp1.y - m_gdw_window_height * 3 / 8, cp1.z);

            drawGdxBeamDimension(mygdx, acp1, acp2, acp3, true);
        }

        /// <summary>
        /// Draws one support for the vertical beam, placing it at its distance along y. A pinned
        /// support is a triangle pointing at the beam with its base h/16 to the left. A fixed
        /// support is drawn only within 0.001 of either end, as a horizontal wall with six hatch
        /// strokes below at the bottom or above at the top. Fixed supports in between, and other
        /// types, draw nothing.
        /// </summary>
        public void DrawGdxsupportEulerSingle(Gdx mygdx, ATH_STD_Support support)
        {
            Point3d cp1 = new Point3d();
            Point3d cp2 = new Point3d();
            Point3d cp3 = new Point3d();
            Point3d start = new Point3d();

            String name = "";
            double abstand = 0;
            support_type typ = support_type.fest;
            support.get(ref name, ref abstand, ref typ);
            start.set(0, abstand, 0);

            switch (typ)
            {
                case support_type.gelenkig:
                    cp1 = start;
                    cp2.set(start.x - m_gdw_window_height / 16, start.y - m_gdw_window_height / 16);
                    cp3.set(start.x - m_gdw_window_height / 16, start.y + m_gdw_window_height / 16);
                    Vertex vertex;
                    VertexArray vertexArray;

                    vertex = new Vertex();
                    vertexArray = new VertexArray();
                    vertex.setStartPoint(cp1);
                    vertex.setEndPoint(cp2);
                    vertexArray.append(vertex);
                    vertex = new Vertex();
                    vertex.setStartPoint(cp2);
                    vertex.setEndPoint(cp3);
                    vertexArray.append(vertex);
                    vertex = new Vertex();
                    vertex.setStartPoint(cp3);
                    vertex.setEndPoint(cp1);
                    vertexArray.append(vertex);
                    DrawGdxVl(mygdx, vertexArray);
                    break;

                case support_type.fest:
                    if (start.y < 0.001 || start.y > (m_bar_length - 0.001))
                    {
                        cp2.set(start.x - m_gdw_window_height / 8, start.y);
                        cp3.set(start.x + m_gdw_window_height / 8, start.y);
                        DrawGdxLine(mygdx, cp2, cp3);
                        if (start.y < 0.001)
                        {
                            for (int ii = 0; ii < 6; ii++)
                            {
                                cp2.set(start.x + (m_gdw_window_height / 8 - ii * m_gdw_window_height / 20), start.y);
                                cp3.set(start.x + (m_gdw_window_height / 8 - (ii + 1) * m_gdw_window_height / 20), start.y - m_gdw_window_height / 20);
                                DrawGdxLine(mygdx, cp2, cp3);
                            }
                        }
                        else
                        {
                            for (int ii = 0; ii < 6; ii++)
                            {
                                cp2.set(start.x + m_gdw_window_height / 8 - ii * m_gdw_window_height / 20, start.y);
                                cp3.set(start.x + m_gdw_window_height / 8 - (ii + 1) * m_gdw_window_height / 20, start.y + m_gdw_window_height / 20);
                                DrawGdxLine(mygdx, cp2, cp3);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws every support in the vertical layout, highlighting the selected one the same way
        /// as the horizontal branch. No support dimension chain is drawn in this layout.
        /// </summary>
        public void drawGdxSupportEuler(Gdx mygdx, ATH_STD_Statik mystatik)
        {
            m_actuell = false;

            int anzahl_value = 0;
            ATH_STD_Support support = new ATH_STD_Support();
            long anzahl = mystatik.getSupport();
            double[] all_values = new double[anzahl];
            for (int ii = 0; ii < anzahl; ii++)
            {
                m_actuell = false;
                if (m_support_act)
                {
                    if (m_index_welche == ii)
                    {
                        m_actuell = true;
                    }
                }

                mystatik.getSupport(ii, ref support);
                if (addValue(all_values, anzahl_value, support.m_distance_from_the_left))
                {
                    anzahl_value++;
                }

                DrawGdxsupportEulerSingle(mygdx, support);
            }
        }

        /// <summary>
        /// Draws one load in the vertical layout, whatever its shape, as a fixed-length arrow and a
        /// force label at its distance along y. The value drawn is the fifth getLoad argument.
        /// </summary>
        public void DrawGdxloadEulerSingle(Gdx mygdx, ATH_STD_Load myload)
        {
            double length = 0.0;
            double start_length = 0.0;
            double force = 0.0;
            double abstand = 0.0;
            double force_unten = 0.0;

            string acname = "";
            Lastfall adlast = Lastfall.Punktlast;
            Lastart artlast = Lastart.Dauerlast;
            myload.getLoad(ref acname, ref adlast, ref abstand, ref force_unten, ref force, ref artlast, ref length, ref start_length);

            Point3d start = new Point3d(0.0, abstand, 0.0);

            DrawGdx_stik_Pfeil(mygdx, start, force, true);
            DrawGdx_TextForce(mygdx, start, force, true);
        }

        /// <summary>
        /// Draws every load in the vertical layout. A load is highlighted only when point loads are
        /// selected, and the selected index is compared directly with the combined load index
        /// without the find mapping used in the horizontal layout.
        /// </summary>
        public void drawGdxLoadEuler(Gdx mygdx, ATH_STD_Statik mystatik)
        {
            m_actuell = false;
            ATH_STD_Load lload = new ATH_STD_Load();
            long anzahl_mit_teilung_load = mystatik.getLoad();

            for (int ii = 0; ii < anzahl_mit_teilung_load; ii++)
            {
                m_actuell = false;
                if (m_pointload_act)
                {
                    if (m_index_welche == ii)
                    {
                        m_actuell = true;
                    }
                }

                mystatik.getLoad(ii, ref lload);

                DrawGdxloadEulerSingle(mygdx, lload);
            }
        }
    }
}
