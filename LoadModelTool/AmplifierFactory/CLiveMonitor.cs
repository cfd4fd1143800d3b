namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Default Live monitor implementation
    /// </summary>
    public class CLiveMonitor : ILiveMonitor
    {
        private uint m_unAddressAmbientTemperature = 0;
        private uint m_unAddressVoiceCoilWarningTemperature = 0;
        private uint m_unAddressVoiceCoilFaultTemperature = 0;
        private uint m_unAddressMagnetWarningTemperature = 0;
        private uint m_unAddressMagnetFaultTemperature = 0;
        private uint m_unAddressFSThermal = 0;
        private uint m_unAddressFSThermalGAP = 0;
        private uint m_unAddressFSThermalMAG = 0;
        /// <summary>
        /// Selects which frequency buffer the bin select ranges below are read from.
        /// </summary>
        private uint m_unAddressSelectedBufferRate = 0;
        private uint m_unAddressR1 = 0;
        private uint m_unAddressR2 = 0;
        private uint m_unAddressR3 = 0;
        private uint m_unAddressC1 = 0;
        private uint m_unAddressC2 = 0;
        private uint m_unAddressC3 = 0;
        /// <summary>
        /// There are three start and stop pairs, one per bin select range, presumably matching the
        /// LF, MF and HF buffers of eBIN_SELECT_BUFFER.
        /// </summary>
        private uint m_unAddressBinsel_1_Start = 0;
        private uint m_unAddressBinsel_1_Stop = 0;
        private uint m_unAddressBinsel_2_Start = 0;
        private uint m_unAddressBinsel_2_Stop = 0;
        private uint m_unAddressBinsel_3_Start = 0;
        private uint m_unAddressBinsel_3_Stop = 0;

        /// <summary>
        /// Construcotr
        /// </summary>
        public CLiveMonitor(uint unAddressAmbientTemperature,
                            uint unAddressVoiceCoilWarningTemperature,
                            uint unAddressVoiceCoilFaultTemperature,
                            uint unAddressMagnetWarningTemperature,
                            uint unAddressMagnetFaultTemperature,
                       uint unAddressFSThermal,
                       uint unAddressFSThermalGAP,
                       uint unAddressFSThermalMAG,
                       uint unAddressSelectedBufferRate,
                       uint unAddressR1,
                       uint unAddressR2,
                       uint unAddressR3,
                       uint unAddressC1,
                       uint unAddressC2,
                       uint unAddressC3,
                       uint unAddressBinsel_1_Start,
                       uint unAddressBinsel_1_Stop,
                       uint unAddressBinsel_2_Start,
                       uint unAddressBinsel_2_Stop,
                       uint unAddressBinsel_3_Start,
                       uint unAddressBinsel_3_Stop)
        {
            // The fields are assigned in the same order as the constructor parameters. Because the
            // factory passes the addresses positionally, swapping two parameters would swap their
            // registers without any compile error.
            m_unAddressAmbientTemperature = unAddressAmbientTemperature;
            m_unAddressVoiceCoilWarningTemperature = unAddressVoiceCoilWarningTemperature;
            m_unAddressVoiceCoilFaultTemperature = unAddressVoiceCoilFaultTemperature;
            m_unAddressMagnetWarningTemperature = unAddressMagnetWarningTemperature;
            m_unAddressMagnetFaultTemperature = unAddressMagnetFaultTemperature;
            m_unAddressFSThermal = unAddressFSThermal;
            m_unAddressFSThermalGAP = unAddressFSThermalGAP;
            m_unAddressFSThermalMAG = unAddressFSThermalMAG;
            m_unAddressSelectedBufferRate = unAddressSelectedBufferRate;
            m_unAddressR1 = unAddressR1;
            m_unAddressR2 = unAddressR2;
            m_unAddressR3 = unAddressR3;
            m_unAddressC1 = unAddressC1;
            m_unAddressC2 = unAddressC2;
            m_unAddressC3 = unAddressC3;
            m_unAddressBinsel_1_Start = unAddressBinsel_1_Start;
            m_unAddressBinsel_1_Stop = unAddressBinsel_1_Stop;
            m_unAddressBinsel_2_Start = unAddressBinsel_2_Start;
            m_unAddressBinsel_2_Stop = unAddressBinsel_2_Stop;
            m_unAddressBinsel_3_Start = unAddressBinsel_3_Start;
            m_unAddressBinsel_3_Stop = unAddressBinsel_3_Stop;
        }

        /// <summary>
        /// Gets the ambient temperate address
        /// </summary>
        public uint addressAmbientTemperature
        {
            get
            {
                return m_unAddressAmbientTemperature;
            }
        }

        /// <summary>
        /// Gets the voice coil warning temperature address
        /// </summary>
        public uint addressVoiceCoilWarningTemperature
        {
            get
            {
                return m_unAddressVoiceCoilWarningTemperature;
            }
        }

        /// <summary>
        /// Gets the voice coil fault temperature address
        /// </summary>
        public uint addressVoiceCoilFaultTemperature
        {
            get
            {
                return m_unAddressVoiceCoilFaultTemperature;
            }
        }

        /// <summary>
        /// Gets the magnet warning temperature address
        /// </summary>
        public uint addressMagnetWarningTemperature
        {
            get
            {
                return m_unAddressMagnetWarningTemperature;
            }
        }

        /// <summary>
        /// Gets the magnet fault temperature address
        /// </summary>
        public uint addressMagnetFaultTemperature
        {
            get
            {
                return m_unAddressMagnetFaultTemperature;
            }
        }

        /// <summary>
        /// Gets the FS thermal address
        /// </summary>
        public uint addressFSThermal
        {
            get
            {
                return m_unAddressFSThermal;
            }
        }

        /// <summary>
        /// Gets the FS thermal GAP address
        /// </summary>
        public uint addressFSThermalGAP
        {
            get
            {
                return m_unAddressFSThermalGAP;
            }
        }

        /// <summary>
        /// Gets the FS thermal MAG address
        /// </summary>
        public uint addressFSThermalMAG
        {
            get
            {
                return m_unAddressFSThermalMAG;
            }
        }

        /// <summary>
        /// Gets the selected buffer rate address
        /// </summary>
        public uint addressSelectedBufferRate
        {
            get
            {
                return m_unAddressSelectedBufferRate;
            }
        }

        /// <summary>
        /// Gets the R1 address
        /// </summary>
        public uint addressR1
        {
            get
            {
                return m_unAddressR1;
            }
        }

        /// <summary>
        /// Gets the R2 address
        /// </summary>
        public uint addressR2
        {
            get
            {
                return m_unAddressR2;
            }
        }

        /// <summary>
        /// Gets the R3 address
        /// </summary>
        public uint addressR3
        {
            get
            {
                return m_unAddressR3;
            }
        }

        /// <summary>
        /// Gets the C1 address
        /// </summary>
        public uint addressC1
        {
            get
            {
                return m_unAddressC1;
            }
        }

        /// <summary>
        /// Gets the C2 address
        /// </summary>
        public uint addressC2
        {
            get
            {
                return m_unAddressC2;
            }
        }

        /// <summary>
        /// Gets the C3 address
        /// </summary>
        public uint addressC3
        {
            get
            {
                return m_unAddressC3;
            }
        }

        /// <summary>
        /// Gets the bin select 1 start address
        /// </summary>
        public uint addressBinsel_1_Start
        {
            get
            {
                return m_unAddressBinsel_1_Start;
            }
        }

        /// <summary>
        /// Gets the bin select 1 stop address
        /// </summary>
        public uint addressBinsel_1_Stop
        {
            get
            {
                return m_unAddressBinsel_1_Stop;
            }
        }

        /// <summary>
        /// Gets the bin select 2 start address
        /// </summary>
        public uint addressBinsel_2_Start
        {
            get
            {
                return m_unAddressBinsel_2_Start;
            }
        }

        /// <summary>
        /// Gets the bin select 2 stop address
        /// </summary>
        public uint addressBinsel_2_Stop
        {
            get
            {
                return m_unAddressBinsel_2_Stop;
            }
        }

        /// <summary>
        /// Gets the bin select 3 start address
        /// </summary>
        public uint addressBinsel_3_Start
        {
            get
            {
                return m_unAddressBinsel_3_Start;
            }
        }

        /// <summary>
        /// Gets the bin select 3 stop address
        /// </summary>
        public uint addressBinsel_3_Stop
        {
            get
            {
                return m_unAddressBinsel_3_Stop;
            }
        }
    }
}
