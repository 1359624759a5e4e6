/*
 * Collects the outcome of a beam check: one ATH_STD_Result_Feld per field, plus reaction arrays
 * for the supports. Each field carries section values, stress and deflection against their limits,
 * and sampled curves. A field is built by createField, filled by the set methods, which all write
 * into m_current_field, and then appended by addField. setResult copies another result's supports
 * and fields, and the getResult methods reduce the field list to a single maximum. createReaction
 * must run before setReaction, since it sizes the reaction arrays.
 */
using System;
using System.Collections.Generic;

namespace QuavaNorSharp.Models.Static {
    /// <summary>
    /// Holds per-field numbers. Each sampled curve keeps a count beside parallel arrays of equal
    /// length that are indexed together and filled by the set methods of ATH_STD_Result.
    /// </summary>
    public class ATH_STD_Result_Feld {
        public Double m_minIx;
        public Double m_minIy;
        public Double m_minWx;
        public Double m_minWy;
        public Double m_Ix;
        public Double m_Iy;
        public Double m_Wx;
        public Double m_Wy;

        public Double m_minArea;
        public Double m_Area;

        public Double m_stress;
        public Double m_stress_limit;

        public Double m_disp;
        public Double m_disp_limit;

        public Double m_max_force;
        public Double m_force;

        public Int32 m_displacement_count;
        public Double[] m_displacement_coor;
        public Double[] m_displacement_values;
      
        public Int32 m_force_count;
        public Double[] m_force_coor;
        public Double[] m_force_values;
        public Double[] m_force_moments;

        public Int32 m_stress_count;
        public Double[] m_stress_coor;
        public Double[] m_stress_values;
    }
    public class ATH_STD_Result {
        
        /// <summary>
        /// Fields are appended in addField order and never removed here.
        /// </summary>
        public List<ATH_STD_Result_Feld> m_all_fields = new List<ATH_STD_Result_Feld>();
        /// <summary>
        /// Null until createField runs; every field setter dereferences it, so calling one first
        /// throws NullReferenceException.
        /// </summary>
        public ATH_STD_Result_Feld m_current_field;
        public Int32 m_supports;
        public Double[] m_Fz_reaction;
        public Double[] m_Moment_reaction;
        public Double[] m_Distance_reaction;
        public String[] m_Name_reaction;

        public void createField() {
            m_current_field = new ATH_STD_Result_Feld();
        }

        /// <summary>
        /// Adds the reference, not a copy, so setters called after addField and before the next
        /// createField still change the stored field.
        /// </summary>
        public void addField() {
            m_all_fields.Add(m_current_field);
        }

        public void setMinArea(Double l_area) {
            m_current_field.m_minArea = l_area;
        }

        public void setArea(Double l_area) {
            m_current_field.m_Area = l_area;
        }

        public void setForce(Double l_force) {
            m_current_field.m_max_force = l_force;
        }

        public void setMinSection(Double Ix, Double Iy, Double Wx, Double Wy) {
            m_current_field.m_minIx = Ix;
            m_current_field.m_minIy = Iy;
            m_current_field.m_minWx = Wx;
            m_current_field.m_minWy = Wy;
        }

        public void setSection(Double Ix, Double Iy, Double Wx, Double Wy) {
            m_current_field.m_Ix = Ix;
            m_current_field.m_Iy = Iy;
            m_current_field.m_Wx = Wx;
            m_current_field.m_Wy = Wy;
        }

        public void setDisp(Double durchbiegung, Double erlaubte_durchbiegung) {
            m_current_field.m_disp =durchbiegung;
            m_current_field.m_disp_limit = erlaubte_durchbiegung;
        }

        public void setStress(Double stress, Double stressLimit) {
            m_current_field.m_stress = stress;
            m_current_field.m_stress_limit = stressLimit;
        }

        /// <summary>
        /// Copies the first anzahl entries into fresh arrays, so later edits to the caller's arrays
        /// do not reach the result. Input arrays shorter than anzahl throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void setDisplacement(Int32 anzahl, Double[] l_coor, Double[] l_displacement) {
            m_current_field.m_displacement_count = anzahl;
            m_current_field.m_displacement_coor = new Double[anzahl];
            m_current_field.m_displacement_values = new Double[anzahl];
            for (Int32 iter = 0; iter < anzahl; iter++) {
                m_current_field.m_displacement_coor[iter] = l_coor[iter];
                m_current_field.m_displacement_values[iter] = l_displacement[iter];
            }
        }

        /// <summary>
        /// Copies the same way as setDisplacement, with a third parallel array for moments; all
        /// three inputs need at least anzahl entries.
        /// </summary>
        public void setForces(Int32 anzahl, Double[] l_coor, Double[] l_force, Double[]l_moments) {
            m_current_field.m_force_count = anzahl;
            m_current_field.m_force_coor = new Double[anzahl];
            m_current_field.m_force_values = new Double[anzahl];
            m_current_field.m_force_moments = new Double[anzahl];
            for (Int32 iter = 0; iter < anzahl; iter++) {
                m_current_field.m_force_coor[iter] = l_coor[iter];
                m_current_field.m_force_values[iter] = l_force[iter];
                m_current_field.m_force_moments[iter] = l_moments[iter];
            }
        }

        /// <summary>
        /// This array overload stores a stress curve, whereas setStress(stress, stressLimit) stores
        /// a single value and its limit.
        /// </summary>
        public void setStress(Int32 anzahl, Double[] l_coor, Double[] l_stress) {
            m_current_field.m_stress_count = anzahl;
            m_current_field.m_stress_coor = new Double[anzahl];
            m_current_field.m_stress_values = new Double[anzahl];
            for (Int32 iter = 0; iter < anzahl; iter++) {
                m_current_field.m_stress_coor[iter] = l_coor[iter];
                m_current_field.m_stress_values[iter] = l_stress[iter];
            }
        }

        /// <summary>
        /// Appends copies of the source's fields to the existing list without clearing it, and
        /// leaves m_current_field pointing at the last copy.
        /// </summary>
        public void setResult(ATH_STD_Result d_result) {
            m_supports = d_result.m_supports;
            // With zero supports the reaction arrays stay as they were. Otherwise they are
            // replaced by new arrays of m_supports entries, which are filled from the source only
            // when its force array is non-empty and are otherwise left as zeros and nulls.
            if (m_supports > 0) {
                m_Fz_reaction = new Double[m_supports];
                m_Moment_reaction = new Double[m_supports];
                m_Distance_reaction = new Double[m_supports];
                m_Name_reaction = new String[m_supports];
                if (d_result.m_Fz_reaction.GetLength(0)>0) {
                    d_result.m_Fz_reaction.CopyTo(m_Fz_reaction, 0);
                    d_result.m_Moment_reaction.CopyTo(m_Moment_reaction, 0);
                    d_result.m_Distance_reaction.CopyTo(m_Distance_reaction, 0); 
                    d_result.m_Name_reaction.CopyTo(m_Name_reaction, 0); 
                }
            }

            
            // Only scalar values are copied; the sampled displacement, force and stress arrays
            // stay null and their counts stay 0 in the new fields.
            for (Int32 iter = 0; iter < d_result.m_all_fields.Count; iter++) {
                createField();
                m_current_field.m_minIx = d_result.m_all_fields[iter].m_minIx;
                m_current_field.m_minIy = d_result.m_all_fields[iter].m_minIy;
                m_current_field.m_minWx = d_result.m_all_fields[iter].m_minWx;
                m_current_field.m_minWy = d_result.m_all_fields[iter].m_minWy;
                
                m_current_field.m_Ix = d_result.m_all_fields[iter].m_Ix;
                m_current_field.m_Iy = d_result.m_all_fields[iter].m_Iy;
                m_current_field.m_Wx = d_result.m_all_fields[iter].m_Wx;
                m_current_field.m_Wy = d_result.m_all_fields[iter].m_Wy;

                m_current_field.m_stress = d_result.m_all_fields[iter].m_stress;
                m_current_field.m_stress_limit = d_result.m_all_fields[iter].m_stress_limit;

                m_current_field.m_disp = d_result.m_all_fields[iter].m_disp;
                m_current_field.m_disp_limit = d_result.m_all_fields[iter].m_disp_limit;

                m_current_field.m_Area = d_result.m_all_fields[iter].m_Area;
                m_current_field.m_minArea = d_result.m_all_fields[iter].m_minArea;

                m_current_field.m_max_force = d_result.m_all_fields[iter].m_max_force;
                m_current_field.m_force = d_result.m_all_fields[iter].m_force;

                addField();
            }
        }

        /// <summary>
        /// Returns the largest m_minIy over all fields, or 0 when there are no fields. For example,
        /// values 2e-6 and 5e-6 give 5e-6.
        /// </summary>
        public void getResultIx(ref Double Ix_min) {
            Ix_min = 0;
            if (m_all_fields.Count > 0) {
                Ix_min = m_all_fields[0].m_minIy;
                for (Int32 iter = 1; iter < m_all_fields.Count; iter++) {
                    Double Ix = m_all_fields[iter].m_minIy;
                    if (Ix > Ix_min) {
                        Ix_min = Ix;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the largest m_minWx over all fields, starting from the first field so that
        /// negative values can win; gives 0 when the list is empty.
        /// </summary>
        public void getResultWx(ref Double Wx_min) {
            Wx_min = 0;
            if (m_all_fields.Count > 0) {
                Wx_min = m_all_fields[0].m_minWx;
                for (Int32 iter = 1; iter < m_all_fields.Count; iter++) {
                    Double Wx = m_all_fields[iter].m_minWx;
                    if (Wx > Wx_min) {
                        Wx_min = Wx;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same maximum search over m_minArea.
        /// </summary>
        public void getResultArea(ref Double Area_min) {
            Area_min = 0;
            if (m_all_fields.Count > 0) {
                Area_min = m_all_fields[0].m_minArea;
                for (Int32 iter = 1; iter < m_all_fields.Count; iter++) {
                    Double Area = m_all_fields[iter].m_minArea;
                    if (Area > Area_min) {
                        Area_min = Area;
                    }
                }
            }
        }

        /// <summary>
        /// Starts from 0 rather than the first field, so the result is 0 if every stress is
        /// negative or there are no fields.
        /// </summary>
        public void getResultSigma(ref Double dstress_max) {
            dstress_max = 0;
            for (Int32 iter = 0; iter < m_all_fields.Count; iter++) {
                Double stress = m_all_fields[iter].m_stress;
                if (stress > dstress_max) {
                    dstress_max = stress;
                }
            }
        }

        /// <summary>
        /// Replaces any earlier reaction data with arrays of ianzahl zeros and null names;
        /// setResult and setReaction rely on m_supports matching their length.
        /// </summary>
        public void createReaction(Int32 ianzahl) {
            m_supports = ianzahl;
            m_Fz_reaction = new Double[ianzahl];
            m_Moment_reaction = new Double[ianzahl];
            m_Distance_reaction = new Double[ianzahl];
            m_Name_reaction = new String[ianzahl];
        }

        /// <summary>
        /// Rows at or beyond m_supports are ignored silently, but a negative row still throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void setReaction(Int32 irow, Double fz, Double moment, Double distance, String name) {
            if (irow >= m_supports) {
                return;
            }
            m_Fz_reaction[irow] = fz;
            m_Moment_reaction[irow] = moment;
            m_Distance_reaction[irow] = distance;
            m_Name_reaction[irow] = name;
        } 

    }
}
