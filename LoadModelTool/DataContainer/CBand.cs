namespace LoadModelTool.DataContainer
{
    /// <summary>
    /// This class contains parameter for a band but not all!
    /// </summary>
    public class CBand
    {
        /// <summary>
        /// The band's name
        /// </summary>
        private string m_name;

        /// <summary>
        /// These are not used when the XML preset is built. Only name and the members used by
        /// CXmlModelFactory reach the file.
        /// </summary>
        private int m_lowFrequency;
        private int m_highFrequency;
        /// <summary>
        /// The field name's spelling is used by the sensitivity property.
        /// </summary>
        private int m_sesitivity;
        private double m_fImpedance;
        private int m_powerAES;

        /// <summary>
        /// Get and set the band's name
        /// </summary>
        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Get and set the band's lowFrequency [Hz]
        /// </summary>
        public int lowFrequency
        {
            get
            {
                return m_lowFrequency;
            }
            set
            {
                m_lowFrequency = value;
            }
        }

        /// <summary>
        /// Get and set the band's highFrequency [Hz]
        /// </summary>
        public int highFrequency
        {
            get
            {
                return m_highFrequency;
            }
            set
            {
                m_highFrequency = value;
            }
        }

        /// <summary>
        /// Get and set the band's sensitivity [dB]
        /// </summary>
        public int sensitivity
        {
            get
            {
                return m_sesitivity;
            }
            set
            {
                m_sesitivity = value;
            }
        }

        /// <summary>
        /// Get and set the band's impedance [Ohm]
        /// </summary>
        public double impedance
        {
            get
            {
                return m_fImpedance;
            }
            set
            {
                m_fImpedance = value;
            }
        }

        /// <summary>
        /// Get and set the band's powerAES [W]
        /// </summary>
        public int powerAES
        {
            get
            {
                return m_powerAES;
            }
            set
            {
                m_powerAES = value;
            }
        }

        /// <summary>
        /// Create an empty band
        /// </summary>
        public CBand()
        {
        }
    }
}
