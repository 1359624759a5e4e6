/*
 * Describes one beam load as a kind (Lastfall), a duration class (Lastart), a position from the
 * left end, components Fy and Fz, and lengths for the distributed and trapezoidal parts.
 * Kind-specific setters fix m_force_type and fill the matching fields. The typed getters hand
 * values back only when the stored kind matches, and report success through their return value.
 * setLoad and getLoad move all values except the identifier in one call, and setLoad(load) uses
 * this pair to copy another load; the identifier is handled only through setId and getId.
 */
using Cpl_Net;
using System;


namespace QuavaNorSharp.Models.Static {
    public class ATH_STD_Load {
        /// <summary>
        /// The name starts empty and the duration class starts as Dauerlast. The other fields start
        /// at .NET defaults, so m_force_type starts at the enum's zero value.
        /// </summary>
        public String m_name = "";
        public Lastfall m_force_type;
        public Lastart m_art_type = Lastart.Dauerlast;
        public Double m_distance_from_the_left;
        public Double m_Fy;
        public Double m_Fz;
        public Double m_length_of_distributed_load;
        public Double m_length_of_trapez;
        public Int32 m_identifier;

        public void getLoadName(ref String name) {
            name = m_name;
        }

        /// <summary>
        /// Copies through getLoad into setLoad, so this load's m_identifier stays as it was rather
        /// than taking the source's id.
        /// </summary>
        public void setLoad(ATH_STD_Load load) {
            String name = "";
            Lastfall force_type = Lastfall.Punktlast;
            Double distance_from_the_left = 0, Fy = 0, Fz = 0, length_of_distributed_load = 0, length_of_trapez =0;
            Lastart art_type = Lastart.Dauerlast;
            load.getLoad(ref name, ref force_type, ref distance_from_the_left, ref Fy, ref Fz, ref art_type, ref length_of_distributed_load, ref length_of_trapez);
            setLoad(name, force_type, distance_from_the_left, Fy, Fz, art_type, length_of_distributed_load, length_of_trapez);        
        }

        public void setLoad(String name, Lastfall force_type, Double distance, Double Fy, Double Fz, Lastart type, Double length, Double trapezlength) {
            m_force_type = force_type;
            m_name = name;
            m_distance_from_the_left = distance;
            m_Fy = Fy;
            m_Fz = Fz;
            m_art_type = type;
            m_length_of_distributed_load = length;
            m_length_of_trapez = trapezlength;
        }

        /// <summary>
        /// Writes every stored value whatever the kind, unlike the typed getters below.
        /// </summary>
        public void getLoad(ref String name, ref Lastfall force_type, ref Double distance, ref Double Fy, ref Double Fz, ref Lastart type, ref Double length, ref Double trapezlength) {
            force_type      = m_force_type;
            name            = m_name;
            distance        = m_distance_from_the_left;
            Fy              = m_Fy;
            Fz              = m_Fz;
            type            = m_art_type;
            length          = m_length_of_distributed_load;
            trapezlength    = m_length_of_trapez;
        }

        /// <summary>
        /// m_length_of_distributed_load is not touched, so a value left from an earlier distributed
        /// load survives, while m_length_of_trapez is reset to 0.
        /// </summary>
        public void setPointLoad(String name, Double distance, Double Fy, Double Fz, Lastart type) {
            m_force_type = Lastfall.Punktlast;    
            m_name = name;
            m_distance_from_the_left = distance;
            m_Fy = Fy;
            m_Fz = Fz;
            m_art_type = type;
            m_length_of_trapez = 0.0;
        }

        /// <summary>
        /// Fills the same fields as setTrapezDistributedLoad; only the stored kind differs,
        /// Asymmetrisch instead of Trapezlast.
        /// </summary>
        public void setAssymetricDistributedLoad(String name, Double distance, Double length, Double Fy, Double Fz, Lastart type, Double trapezlength) {
            m_force_type = Lastfall.Asymmetrisch;
            m_name = name;
            m_distance_from_the_left = distance;
            m_length_of_distributed_load = length;
            m_Fy = Fy;
            m_Fz = Fz;
            m_art_type = type;
            m_length_of_trapez = trapezlength;
        }

        public void setTrapezDistributedLoad(String name, Double distance, Double length, Double Fy, Double Fz, Lastart type, Double trapezlength) {
            m_force_type    = Lastfall.Trapezlast;
            m_name = name;
            m_distance_from_the_left = distance;
            m_length_of_distributed_load=length;
            m_Fy = Fy;
            m_Fz = Fz;
            m_art_type = type;
            m_length_of_trapez = trapezlength;
        }

        /// <summary>
        /// Like setPointLoad, this keeps the old distributed length and zeroes the trapezoid
        /// length; only the kind differs.
        /// </summary>
        public void setMomentLoad(String name, Double distance, Double Fy, Double Fz, Lastart type) {
            m_force_type = Lastfall.Biegemoment;
            m_name = name;
            m_distance_from_the_left = distance;
            m_Fy = Fy;
            m_Fz = Fz;
            m_art_type = type;
            m_length_of_trapez = 0.0;
        }

        public Lastfall getForceType() {
            return m_force_type;
        }

        /// <summary>
        /// When the stored kind is not Punktlast, returns false and leaves every ref argument with
        /// the caller's value.
        /// </summary>
        public Boolean getPointLoad(ref String name, ref Double distance, ref Double Fy, ref Double Fz, ref Lastart type) { 
            Boolean output = true;
            if (m_force_type == Lastfall.Punktlast) {
                name = m_name;
                distance = m_distance_from_the_left;
                Fy = m_Fy;
                Fz = m_Fz;
                type = m_art_type;
            } else {
                output = false;
            }
            return output;
        }

        public Boolean getDistributedLoad(ref String name, ref Double distance, ref Double length, ref Double Fy, ref Double Fz, ref Lastart type, ref double trapezlength) {
            Boolean output = true;
            // Four kinds count as distributed, and all of them return the same set of fields, so
            // callers need getForceType to tell them apart.
            if (m_force_type == Lastfall.VerteilteLast || m_force_type == Lastfall.Dreieckslast || m_force_type == Lastfall.Trapezlast || m_force_type == Lastfall.Asymmetrisch) {
                name = m_name;
                distance = m_distance_from_the_left;
                length = m_length_of_distributed_load;
                Fy = m_Fy;
                Fz = m_Fz;
                type = m_art_type;
                trapezlength = m_length_of_trapez;
            } else {
                output = false;
            }
            return output;
        }

        /// <summary>
        /// Returns false for every kind other than Biegemoment, leaving the ref arguments
        /// unchanged.
        /// </summary>
        public Boolean getMomentLoad(ref String name, ref Double distance, ref Double Fy, ref Double Fz, ref Lastart type) {
            Boolean output = true;
            if (m_force_type == Lastfall.Biegemoment) {
                name = m_name;
                distance = m_distance_from_the_left;
                Fy = m_Fy;
                Fz = m_Fz;
                type = m_art_type;
            } else {
                output = false;
            }
            return output;
        }

        public void setId(Int32 id) {
            m_identifier = id;
        }

        public Int32 getId() {
            return m_identifier;
        }
    }    
}
