/*
 * Holds a beam's length and integer id, with a set overload that takes both values from another
 * beam.
 */
namespace QuavaNorSharp.Models.Static
{
    public class ATH_STD_Beam
    {
        public double m_length;
        public int m_identifier;

        /// <summary>
        /// Values of zero or less are ignored, so the length keeps its previous value, which starts
        /// at 0.
        /// </summary>
        public void set(double length)
        {
            if(length > 0)
            {
                m_length = length;
            }
        }   

        public double get()
        {
            return m_length;
        }

        public void set(ATH_STD_Beam beam)
        {
            this.set(beam.get());
            this.setId(beam.getId());
        }

        public void setId(int id)
        {
            m_identifier = id;
        }

        public int getId()
        {
            return m_identifier;
        }   
    };
}
