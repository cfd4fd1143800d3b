/*
 * Holds the six register addresses that the factory gives one channel's temperature measurement
 * and returns each one unchanged through a read-only property. No value can change after
 * construction.
 */
namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Default temperature measure implementation
    /// </summary>
    public class CTemperatureMeasure : ITemperatureMeasure
    {
        /// <summary>
        /// For the factory's channels, the counter, URms, IRms and resistance addresses are four
        /// consecutive values, for example 264868 to 264871 on channel 1.
        /// </summary>
        private uint m_unAddressCounter = 0;
        private uint m_unAddressURms = 0;
        private uint m_unAddressIRms = 0;
        private uint m_unAddressResistance = 0;
        /// <summary>
        /// Gain and frequency come from separate runs: channel 1 uses 263648 and 263644, and each
        /// further channel adds one.
        /// </summary>
        private uint m_unAddressGain = 0;
        private uint m_unAddressFrequency = 0;

		/// <summary>
        /// Constructor
        /// </summary>
        public CTemperatureMeasure(uint unAddressCounter,
                            uint unAddressURms,
                            uint unAddressIRms,
                            uint unAddressResistance,
                            uint unAddressGain,
                            uint unAddressFrequency)
        {
            // Arguments are stored in the order received. All six are uint, so swapping two
            // arguments at a call site would swap the addresses without a compile error.
            m_unAddressCounter=unAddressCounter;
            m_unAddressURms = unAddressURms;
            m_unAddressIRms = unAddressIRms;
            m_unAddressResistance = unAddressResistance;
            m_unAddressGain = unAddressGain;
            m_unAddressFrequency = unAddressFrequency;
        }

        public uint addressCounter
        {
            get
            {
                return m_unAddressCounter;
            }
        }

        public uint addressURms
        {
            get
            {
                return m_unAddressURms;
            }
        }

        public uint addressIRms
        {
            get
            {
                return m_unAddressIRms;
            }
        }

        public uint addressResistance
        {
            get
            {
                return m_unAddressResistance;
            }
        }

        public uint addressGain
        {
            get
            {
                return m_unAddressGain;
            }
        }

        public uint addressFrequency
        {
            get
            {
                return m_unAddressFrequency;
            }
        }
    }
}
