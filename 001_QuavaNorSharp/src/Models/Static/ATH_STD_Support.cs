/*
 * Holds a support's name, its distance from the left and its support type, plus an integer
 * identifier, with setter methods and a getter that returns the values through ref parameters.
 */
using System;

namespace QuavaNorSharp.Models.Static
{
    public class ATH_STD_Support
    {
        public String m_name = "";

        public double m_distance_from_the_left;

        /// <summary>
        /// Stays fest until set or copied.
        /// </summary>
        public support_type m_type = support_type.fest;

        public int m_identifier;

        public void set(String name, double distance, support_type type)
        {
            this.m_name = name;
            this.m_distance_from_the_left = distance;
            this.m_type = type;
        }

        public void get(ref String name, ref double distance, ref support_type type)
        {
            name = this.m_name;
            distance = this.m_distance_from_the_left;
            type = this.m_type;
        }

        /// <summary>
        /// Copies the name, distance and type from another support through its get method; the
        /// identifier is not copied. The local defaults exist only to satisfy the ref parameters
        /// and are always overwritten.
        /// </summary>
        public void setSupport(ATH_STD_Support support)
        {
            String name = "";
            double distance = 0.0;
            support_type type = support_type.gelenkig;
            support.get(ref name, ref distance, ref type);
            this.m_name = name;
            this.m_distance_from_the_left = distance;
            this.m_type = type;
        }
        public void getSupportName(ref String name)
        {
            name = this.m_name;
        }

        public void setId(int id)
        {
            this.m_identifier = id;
        }

        public int getId()
        {
            return this.m_identifier;
        }
    }
}
