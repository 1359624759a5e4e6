/*
 * Holds a material as a name, elastic modulus, Poisson ratio, yield strength, unit weight and a
 * lambda0 value, with an aluminium default. set(name, ...) scales modulus and strength by
 * unitfactor squared. set(material) copies another material through get with a factor of 1.0.
 */
using Cpl_Net;
using System;

namespace QuavaNorSharp.Models.Static {
    public class ATH_STD_Material {
        
        public String m_name;
        public Double m_E, m_unit_weight, m_fy, m_poission;
        public Int32 m_identifier;
        public Double m_lambda0;

        public ATH_STD_Material() {
            m_name = "Aluminium AlMg";
            m_E = 70000000000.0;
	        m_unit_weight = 2698;
	        m_fy = 95000000.0;
	        m_poission = 0.34;
            m_lambda0 = 104;
        }
        

        /// <summary>
        /// Only E and fy are scaled. For example, unitfactor 1000 turns E 70000 into 7e10, the
        /// constructor's default, while unit weight, Poisson ratio and lambda0 are stored as given.
        /// </summary>
        public void set(String name, Double Emodul, Double poisson,  Double fy, Double unit_weigth,Double unitfactor, Double lambda0) {
	        m_name = name;
	        m_E = Emodul*unitfactor*unitfactor;
	        m_poission = poisson;
	        m_fy = fy*unitfactor*unitfactor;
	        m_unit_weight = unit_weigth;
            m_lambda0 = lambda0;
        }

        public void get(ref String name, ref Double Emodul, ref Double poisson, ref Double fy, ref Double unit_weigth, ref Double lambda0) {
	        name = m_name;
	        Emodul = m_E;
	        poisson = m_poission;
	        fy = m_fy;
	        unit_weigth = m_unit_weight;
            lambda0 = m_lambda0;
        }

        public void set(ATH_STD_Material material) {
            String name = "";
            Double emodul = 0, poissonzahl = 0, fy = 0, unit_weight = 0, lambda0 = 0;
            material.get(ref name, ref emodul, ref poissonzahl, ref fy, ref unit_weight, ref lambda0);
            set(name, emodul, poissonzahl, fy, unit_weight, 1.0, lambda0);
        }
    }
}
