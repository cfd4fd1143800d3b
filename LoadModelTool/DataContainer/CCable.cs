/*
 * Plain holder for one cable's name, length, conductor area, resistivity, resistance and contact
 * resistance, each a freely settable field with no validation. Resistance is stored as given and
 * is never derived from resistivity, length and area here.
 */
namespace LoadModelTool.DataContainer
{
    /// <summary>
    /// This class represents a cable
    /// </summary>
    public class CCable
    {
        private string m_strName;
        private double m_fLength;
        private double m_fArea;
        private double m_fResistivity;
        private double m_fResistance;
        private double m_fContactResistance;

        public string name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }

        public double length
        {
            get
            {
                return m_fLength;
            }

            set
            {
                m_fLength = value;
            }
        }

        public double area
        {
            get
            {
                return m_fArea;
            }

            set
            {
                m_fArea = value;
            }
        }

        public double resistivity
        {
            get
            {
                return m_fResistivity;
            }

            set
            {
                m_fResistivity = value;
            }
        }

        /// <summary>
        /// Set independently of resistivity, length and area; changing those does not update this
        /// value.
        /// </summary>
        public double resistance
        {
            get
            {
                return m_fResistance;
            }

            set
            {
                m_fResistance = value;
            }
        }

        /// <summary>
        /// CXmlModelFactory writes this together with the other cable values into each band's cable
        /// parameters.
        /// </summary>
        public double contactResistance
        {
            get
            {
                return m_fContactResistance;
            }

            set
            {
                m_fContactResistance = value;
            }
        }
    }
}
