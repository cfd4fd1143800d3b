namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Default measure implementation
    /// </summary>
    public class CMeasure : IMeasure
    {
        /// <summary>
        /// The resistive curve
        /// </summary>
        private uint m_unAddressImpedanceReal = 0;

        /// <summary>
        /// The reactive curve
        /// </summary>
        private uint m_unAddressImpedanceImaginary = 0;

        /// <summary>
        /// The number of impedance values
        /// </summary>
        private uint m_unImpedanceCount = 0;

        /// <summary>
        /// The rdc0 address
        /// </summary>
        private uint m_unAddressRdc0 = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public CMeasure(uint unAddressImpedanceReal, uint unAddressImpedanceImaginary, uint unImpedanceCount, uint unAddressRdc0)
        {
            // The real and imaginary curves each take unImpedanceCount values, starting at their
            // own addresses.
            m_unAddressImpedanceReal = unAddressImpedanceReal;
            m_unAddressImpedanceImaginary = unAddressImpedanceImaginary;
            m_unImpedanceCount = unImpedanceCount;
            m_unAddressRdc0 = unAddressRdc0;
        }

        /// <summary>
        /// Gets the address of the resistive curve
        /// </summary>
        public uint addressImpedanceReal
        {
            get
            {
                return m_unAddressImpedanceReal;
            }
        }

        /// <summary>
        /// Gets the address of the reactive curve
        /// </summary>
        public uint addressImpedanceImaginary
        {
            get
            {
                return m_unAddressImpedanceImaginary;
            }
        }

        /// <summary>
        /// Gets the number of value
        /// </summary>
        public uint impedanceCount
        {
            get
            {
                return m_unImpedanceCount;
            }
        }

        /// <summary>
        /// Gets the address of rdc0
        /// </summary>
        public uint addressRdc0
        {
            get
            {
                return m_unAddressRdc0;
            }
        }
    }
}
