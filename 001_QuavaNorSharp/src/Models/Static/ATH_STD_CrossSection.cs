/*
 * Holds one beam cross-section as a name, area, second moments Ix and Iy, section moduli Wx and
 * Wy, a rotation in quarter turns and an identifier. set stores values as given. setSelected
 * rescales inputs given in a length unit 1000 times smaller. set(section) copies another section
 * through its get method without rescaling. The constructor fills a usable default whose name
 * comes from a localized message with "1" appended.
 */
using Cpl_Net;
using System;

namespace QuavaNorSharp.Models.Static {
    public class ATH_STD_CrossSection {
        public String m_name;
        public Double m_area;
        public Double m_Ix;
        public Double m_Iy;
        public Double m_Wx;
        public Double m_Wy;
        public section_rotation m_rotation;
        public Int32 m_identifier;

        /// <summary>
        /// The default numbers equal what setSelected yields for area 900, Ix and Iy 1000000, and
        /// Wx and Wy 20000.
        /// </summary>
        public ATH_STD_CrossSection() {
            m_name = Cpl_Net.Main.msgGet("ATH_FS_STATIK_161", "Querschnitt");
            m_name += "1";
            m_area = 0.0009;
            m_Ix = 0.000001;
            m_Iy = 0.000001;
            m_Wx = 0.000020;
            m_Wy = 0.000020;
            m_rotation = section_rotation.rotation_0;
            m_identifier = 1;
        }
        

        public void set(String name, Double area, Double Ix, Double Iy, Double Wx, Double Wy,section_rotation rotation,Int32 id) {
            m_name = name;
            m_area = area;
            m_Ix = Ix;
            m_Iy = Iy;
            m_Wx = Wx;
            m_Wy = Wy;
            m_rotation = rotation;
            m_identifier = id;
        }

        /// <summary>
        /// Each quantity is divided by 1000 raised to its length dimension: area by 1000², Ix and
        /// Iy by 1000⁴, Wx and Wy by 1000³. For example, Ix 1000000 becomes 1e-6.
        /// </summary>
        public void setSelected(String name, Double area, Double Ix, Double Iy, Double Wx, Double Wy, section_rotation rotation, Int32 id) {
            Double faktor = 1000;
            m_name = name;
            m_area = area / (faktor * faktor);
            m_Ix = Ix / (faktor * faktor * faktor * faktor);
            m_Iy = Iy / (faktor * faktor * faktor * faktor);
            m_Wx = Wx / (faktor * faktor * faktor);
            m_Wy = Wy / (faktor * faktor * faktor);
            m_rotation = rotation;
            m_identifier = id;
        }

        public void get(ref String name, ref Double area, ref Double Ix, ref Double Iy, ref Double Wx, ref Double Wy, ref section_rotation rotation, ref Int32 id) {
            name = m_name;
            area = m_area;
            Ix = m_Ix;
            Iy = m_Iy;
            Wx = m_Wx;
            Wy = m_Wy;
            rotation = m_rotation;
            id = m_identifier;
        }

        /// <summary>
        /// No unit scaling happens here, so both sections end with identical values, including the
        /// identifier.
        /// </summary>
        public void set(ATH_STD_CrossSection section) {
            String name="";
            Double area = 0, ix = 0, iy = 0, wx = 0, wy = 0;
            Int32 id = 0;
            section_rotation rotation = section_rotation.rotation_0;
            section.get(ref name, ref area, ref ix, ref iy, ref wx, ref wy, ref rotation, ref id);
            set(name, area, ix, iy, wx, wy, rotation, id);
        }
    }
    public enum section_rotation {
      rotation_0=0,
      rotation_90=1,
      rotation_180=2,
      rotation_270=3
    }
}
