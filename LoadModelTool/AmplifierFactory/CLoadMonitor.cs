namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Default load monitor implementation
    /// </summary>
    public class CLoadMonitor : ILoadMonitor
    {
        /// <summary>
        /// Firts address register that is used to calculate the offset
        /// </summary>
        private uint m_unAddressFirstAddress = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressRdc0 = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressTemperature0 = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressFrequency0 = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressCableResistace = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressCableLength = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressCableResistivity = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressCableArea= 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressCableContactResistance = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressDelta = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressSpeakerBand = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressFeatureCovariance = 0;

        /// <summary>
        /// The number of feature covariance values
        /// </summary>
        private uint m_unFeatureCovarianceCount = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressFeatureMean = 0;

        /// <summary>
        /// The number of feature mean values
        /// </summary>
        private uint m_unFeatureMeanCount = 0;

        /// <summary>
        /// The actuall address
        /// </summary>
        private uint m_unAddressFeatureSampleReal = 0;

        /// <summary>
        ///  The actuall address
        /// </summary>
        private uint m_unAddressFeatureSampleImaginary = 0;

        /// <summary>
        /// The real and imaginary sample blocks both use this count.
        /// </summary>
        private uint m_unFeatureSampleCount = 0;

        private uint m_unAddressName = 0;

        private uint m_unNameCount = 0;

        private uint m_unAddressSpeakerName = 0;

        private uint m_unSpeakerNameCount = 0;

        private uint m_unAddressBandName = 0;

        private uint m_unBandNameCount = 0;

        private uint m_unAddressCount_feature = 0;

        private uint m_unCount_featureCount = 0;

        private uint m_unAddressDist_1 = 0;

        private uint m_unAddressDist_2 = 0;

        private uint m_unAddressVoiceCoilTemperatureCoefficient = 0;

        private uint m_unAddressVoltageOut = 0;

        private uint m_unAddressFeatureStart = 0;

        private uint m_unAddressFeatureStop = 0;

        private uint m_unAddressCountStart = 0;

        private uint m_unAddressCountStop = 0;

        private uint m_unAddressExpectedCount = 0;

        private uint m_unAddressLoadMonitorFunction = 0;

        /// <summary>
        /// These values are static and stay 0 until a factory sets them, so every instance reports
        /// the same values, including instances built earlier.
        /// </summary>
        private static uint m_unValueLoadMonitorFunctionEnable = 0x0000;

        private static uint m_unValueLoadMonitorFunctionDisable = 0x0000;

        /// <summary>
        /// Constructor
        /// </summary>
        public CLoadMonitor(uint unAddressFirstAddress,
                            uint unAddressRdc0,
                            uint unAddressTemperature0,
                            uint unAddressFrequency0,
                            uint unAddressCableResistace,
                            uint unAddressCableLength,
                            uint unAddressCableResistivity,
                            uint unAddressCableArea,
                            uint unAddressCableContactResistance,
                            uint unAddressDelta,
                            uint unAddressSpeakerBand,
                            uint unAddressFeatureCovariance,
                            uint unFeatureCovarianceCount,
                            uint unAddressFeatureMean,
                            uint unFeatureMeanCount,
                            uint unAddressFeatureSampleReal,
                            uint unAddressFeatureSampleImaginary,
                            uint unFeatureSampleCount,
                            uint unAddressName,
                            uint unNameCount,
                            uint unAddressSpeakerName,
                            uint unSpeakerNameCount,
                            uint unAddressBandName,
                            uint unBandNameCount,
                            uint unAddressCount_feature,
                            uint unCount_featureCount,
                            uint unAddressDist_1,
                            uint unAddressDist_2,
                            uint unAddressVoiceCoilTemperatureCoefficient,
                            uint unAddressVoltageOut,
                            uint unAddressFeatureStart,
                            uint unAddressFeatureStop,
                            uint unAddressCountStart,
                            uint unAddressCountStop,
                            uint unAddressExpectedCount,
                            uint unAddressLoadMonitorFunction)
        {
            // The factory passes arguments positionally; every address and count pair must stay in
            // the same order as here.
            m_unAddressFirstAddress = unAddressFirstAddress;
            m_unAddressRdc0 = unAddressRdc0;
            m_unAddressTemperature0 = unAddressTemperature0;
            m_unAddressFrequency0 = unAddressFrequency0;
            m_unAddressCableResistace = unAddressCableResistace;
            m_unAddressCableLength = unAddressCableLength;
            m_unAddressCableResistivity = unAddressCableResistivity;
            m_unAddressCableArea = unAddressCableArea;
            m_unAddressCableContactResistance = unAddressCableContactResistance;
            m_unAddressDelta = unAddressDelta;
            m_unAddressSpeakerBand = unAddressSpeakerBand;
            m_unAddressFeatureCovariance = unAddressFeatureCovariance;
            m_unFeatureCovarianceCount = unFeatureCovarianceCount;
            m_unAddressFeatureMean = unAddressFeatureMean;
            m_unFeatureMeanCount = unFeatureMeanCount;
            m_unAddressFeatureSampleReal = unAddressFeatureSampleReal;
            m_unAddressFeatureSampleImaginary = unAddressFeatureSampleImaginary;
            m_unFeatureSampleCount = unFeatureSampleCount;
            m_unAddressName = unAddressName;
            m_unNameCount = unNameCount;
            m_unAddressSpeakerName = unAddressSpeakerName;
            m_unSpeakerNameCount = unSpeakerNameCount;
            m_unAddressBandName = unAddressBandName;
            m_unBandNameCount = unBandNameCount;
            m_unAddressCount_feature = unAddressCount_feature;
            m_unCount_featureCount = unCount_featureCount;
            m_unAddressDist_1 = unAddressDist_1;
            m_unAddressDist_2 = unAddressDist_2;
            m_unAddressVoiceCoilTemperatureCoefficient = unAddressVoiceCoilTemperatureCoefficient;
            m_unAddressVoltageOut = unAddressVoltageOut;
            m_unAddressFeatureStart = unAddressFeatureStart;
            m_unAddressFeatureStop = unAddressFeatureStop;
            m_unAddressCountStart = unAddressCountStart;
            m_unAddressCountStop = unAddressCountStop;
            m_unAddressExpectedCount = unAddressExpectedCount;
            m_unAddressLoadMonitorFunction = unAddressLoadMonitorFunction;
        }

        /// <summary>
        /// Gets the first address, used to calculate the offset
        /// </summary>
        public uint addressFirstAddress
        {
            get
            {
                return m_unAddressFirstAddress;
            }
        }

        /// <summary>
        /// Gets the rdc0 address
        /// </summary>
        public uint addressRdc0
        {
            get
            {
                return m_unAddressRdc0;
            }
        }

        /// <summary>
        /// Gets the temperature0 address
        /// </summary>
        public uint addressTemperature0
        {
            get
            {
                return m_unAddressTemperature0;
            }
        }

        /// <summary>
        /// Gets the frequency address
        /// </summary>
        public uint addressFrequency0
        {
            get
            {
                return m_unAddressFrequency0;
            }
        }

        /// <summary>
        /// Gets the cable resistance address
        /// </summary>
        public uint addressCableResistace
        {
            get
            {
                return m_unAddressCableResistace;
            }
        }

        /// <summary>
        /// Gets the cable length address
        /// </summary>
        public uint addressCableLength
        {
            get
            {
                return m_unAddressCableLength;
            }
        }

        /// <summary>
        /// Gets the cable resistivity address
        /// </summary>
        public uint addressCableResistivity
        {
            get
            {
                return m_unAddressCableResistivity;
            }
        }

        /// <summary>
        /// Gets the cable area address
        /// </summary>
        public uint addressCableArea
        {
            get
            {
                return m_unAddressCableArea;
            }
        }

        /// <summary>
        /// Gets the cable contact resistance address
        /// </summary>
        public uint addressCableContactResistance
        {
            get
            {
                return m_unAddressCableContactResistance;
            }
        }

        /// <summary>
        /// Gets the delta address
        /// </summary>
        public uint addressDelta
        {
            get
            {
                return m_unAddressDelta;
            }
        }

        /// <summary>
        /// Gets the speaker band address
        /// </summary>
        public uint addressSpeakerBand
        {
            get
            {
                return m_unAddressSpeakerBand;
            }
        }

        /// <summary>
        /// Gets the feature covariance address
        /// </summary>
        public uint addressFeatureCovariance
        {
            get
            {
                return m_unAddressFeatureCovariance;
            }
        }

        /// <summary>
        /// Gets the feature covariance count
        /// </summary>
        public uint featureCovarianceCount
        {
            get
            {
                return m_unFeatureCovarianceCount;
            }
        }

        /// <summary>
        /// Gets the address of feature mean
        /// </summary>
        public uint addressFeatureMean
        {
            get
            {
                return m_unAddressFeatureMean;
            }
        }

        /// <summary>
        /// Gets the feature mean count
        /// </summary>
        public uint featureMeanCount
        {
            get
            {
                return m_unFeatureMeanCount;
            }
        }

        /// <summary>
        /// Gets the address of feature sample real
        /// </summary>
        public uint addressFeatureSampleReal
        {
            get
            {
                return m_unAddressFeatureSampleReal;
            }
        }

        /// <summary>
        /// Gets the address of the feature sample imaginary
        /// </summary>
        public uint addressFeatureSampleImaginary
        {
            get
            {
                return m_unAddressFeatureSampleImaginary;
            }
        }

        /// <summary>
        /// Gets the feature sample count
        /// </summary>
        public uint featureSampleCount
        {
            get
            {
                return m_unFeatureSampleCount;
            }
        }

        /// <summary>
        /// Gets the name address
        /// </summary>
        public uint addressName
        {
            get
            {
                return m_unAddressName;
            }
        }

        /// <summary>
        /// Gets the count of the name
        /// </summary>
        public uint nameCount
        {
            get
            {
                return m_unNameCount;
            }
        }

        /// <summary>
        /// Gets the name of the speaker address
        /// </summary>
        public uint addressSpeakerName
        {
            get
            {
                return m_unAddressSpeakerName;
            }
        }

        /// <summary>
        /// Gets the count of characters that the speaker name have
        /// </summary>
        public uint speakerNameCount
        {
            get
            {
                return m_unSpeakerNameCount;
            }
        }

        /// <summary>
        /// Gets the address of the band
        /// </summary>
        public uint addressBandName
        {
            get
            {
                return m_unAddressBandName;
            }
        }

        /// <summary>
        /// Gets the count of character that the band have
        /// </summary>
        public uint bandNameCount
        {
            get
            {
                return m_unBandNameCount;
            }
        }

        /// <summary>
        /// Gets the address of feature count
        /// </summary>
        public uint addressCount_feature
        {
            get
            {
                return m_unAddressCount_feature;
            }
        }

        /// <summary>
        /// gets the count of the feature
        /// </summary>
        public uint count_featureCount
        {
            get
            {
                return m_unCount_featureCount;
            }
        }

        /// <summary>
        /// Gets the address of distance 1
        /// </summary>
        public uint addressDist_1
        {
            get
            {
                return m_unAddressDist_1;
            }
        }

        /// <summary>
        /// Gets the address of distance 2
        /// </summary>
        public uint addressDist_2
        {
            get
            {
                return m_unAddressDist_2;
            }
        }

        /// <summary>
        /// Gets the address of the voice coil temperature coefficient
        /// </summary>
        public uint addressVoiceCoilTemperatureCoefficient
        {
            get
            {
                return m_unAddressVoiceCoilTemperatureCoefficient;
            }
        }

        /// <summary>
        /// Gets the address of the voltage out
        /// </summary>
        public uint addressVoltageOut
        {
            get
            {
                return m_unAddressVoltageOut;
            }
        }

        /// <summary>
        /// Gets the address of feature start
        /// </summary>
        public uint addressFeatureStart
        {
            get
            {
                return m_unAddressFeatureStart;
            }
        }

        /// <summary>
        /// Gets the address of feature stop
        /// </summary>
        public uint addressFeatureStop
        {
            get
            {
                return m_unAddressFeatureStop;
            }
        }

        /// <summary>
        /// Gets the address of count start
        /// </summary>
        public uint addressCountStart
        {
            get
            {
                return m_unAddressCountStart;
            }
        }

        /// <summary>
        /// Gets the address of count stop
        /// </summary>
        public uint addressCountStop
        {
            get
            {
                return m_unAddressCountStop;
            }
        }

        /// <summary>
        /// Gets the address of the expected count
        /// </summary>
        public uint addressExpectedCount
        {
            get
            {
                return m_unAddressExpectedCount;
            }
        }

        /// <summary>
        /// Gets the address of load monitor function
        /// </summary>
        public uint addressLoadMonitorFunction
        {
            get
            {
                return m_unAddressLoadMonitorFunction;
            }
        }

        /// <summary>
        /// Gets the enable value of the function
        /// </summary>
        public uint valueLoadMonitorFunctionEnable
        {
            get
            {
                return m_unValueLoadMonitorFunctionEnable;
            }
        }

        /// <summary>
        /// Gets the disable value of the function
        /// </summary>
        public uint valueLoadMonitorFunctionDisable
        {
            get
            {
                return m_unValueLoadMonitorFunctionDisable;
            }
        }

        /// <summary>
        /// Set the load monitor function enable value
        /// </summary>
        public static void setValueLoadMonitorFunctionEnable(uint unValue)
        {
            // Changes the value for every CLoadMonitor already created, as well as later ones.
            m_unValueLoadMonitorFunctionEnable = unValue;
        }

        /// <summary>
        /// Set the load monitor function disable value
        /// </summary>
        public static void setValueLoadMonitorFunctionDisable(uint unValue)
        {
            m_unValueLoadMonitorFunctionDisable = unValue;
        }
    }
}
