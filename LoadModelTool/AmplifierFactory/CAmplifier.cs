/*
 * Describes one amplifier platform as a fixed set of device memory addresses and limits. The
 * addresses cover model format, software id, version, compile date, serial number and the load
 * monitor stage's operation and return-code words; the limits cover max read/write address, gain
 * and frequency. It also holds a list of channels, and each CAmplifierChannel bundles a channel
 * name with its load monitor, user, measure, temperature and live monitor objects. Every value is
 * passed to a constructor once and only read back through getters. CXmlModelFactory reads channel
 * 0, and channel 1 when it exists, through the IAmplifier interface to find parameter addresses
 * and channel strides.
 */
using System.Collections.Generic;


namespace LoadModelTool.AmplifierFactory
{
    public class CAmplifier : IAmplifier
    {
        private string m_strAmplifierPlatformName;              // Name of amplifier
        
        /// <summary>
        /// Each m_unAddress field is a device memory address handed to the constructor; this class
        /// only stores and returns it and never reads or checks the device.
        /// </summary>
        private uint m_unAddressModelFormat;						// AMP_CFG_initialize.cpp
        private uint m_unAddressSoftwareId;                     // _downloadModelSoftwareID.cpp
        private uint m_unAddressVersionMajor;
        private uint m_unAddressVersionMinor;
        private uint m_unAddressCompileDay;
        private uint m_unAddressCompileMonth;
        private uint m_unAddressCompileYear;
        private uint m_unAddressLoadMonitorModelFormat;
        private uint m_unAddressSerialNumber;
        /// <summary>
        /// Holds the caller's list reference as given, so channelCount and getChannelAt reflect any
        /// later change the caller makes to that list.
        /// </summary>
        private IList<IAmplifierChannel> m_lChannel;

        private uint m_unAddressStageLoadMonitorFunctionOperation;
        private uint m_unAddressStageLoadMonitorFunctionReturnCode;

        /// <summary>
        /// Returned as given; this class applies no default of its own, so the 0x0000FFFF in the
        /// property summary only holds if the creator passes it.
        /// </summary>
        private uint m_unMaxReadAndWriteAddresses;

        /// <summary>
        /// Raw device values with no check here that minimum is below maximum; the summary's 0 dB
        /// reference is the creator's convention, not enforced by this class.
        /// </summary>
        private uint m_unValueMinGain;
        private uint m_unValueMaxGain;
        private uint m_unValueMinFrequency;
        private uint m_unValueMaxFrequency;

        /// <summary>
        /// Eighteen positional arguments, most of them uint, so swapping two neighbours (for
        /// example compile day and month) still compiles and silently stores wrong addresses; match
        /// the order exactly when adding a platform.
        /// </summary>
        public CAmplifier(string strAmplifierPlatformName, uint unAddressModelFormat, uint unAddressSoftwareId, uint unAddressVersionMajor,
            uint unAddressVersionMinor, uint unAddressCompileDay, uint unAddressCompileMonth, uint unAddressCompileYear,
            uint unAddressLoadMonitorModelFormat, uint unAddressSerialNumber,
            uint unAddressStageLoadMonitorFunctionOperation, uint unAddressStageLoadMonitorFunctionReturnCode,
            uint unMaxReadAndWriteAddresses, IList<IAmplifierChannel> lChannel,
            uint unValueMinGain, uint unValueMaxGain, uint unValueMinFrequency, uint unValueMaxFrequency)
        {
            m_strAmplifierPlatformName = strAmplifierPlatformName;
            
            m_unAddressModelFormat = unAddressModelFormat;
            m_unAddressSoftwareId = unAddressSoftwareId;
            m_unAddressVersionMajor = unAddressVersionMajor;
            m_unAddressVersionMinor = unAddressVersionMinor;
            m_unAddressCompileDay = unAddressCompileDay;
            m_unAddressCompileMonth = unAddressCompileMonth;
            m_unAddressCompileYear = unAddressCompileYear;
            m_unAddressLoadMonitorModelFormat = unAddressLoadMonitorModelFormat;
            m_unAddressSerialNumber = unAddressSerialNumber;
            m_unAddressStageLoadMonitorFunctionOperation = unAddressStageLoadMonitorFunctionOperation;
            m_unAddressStageLoadMonitorFunctionReturnCode = unAddressStageLoadMonitorFunctionReturnCode;
            m_unMaxReadAndWriteAddresses = unMaxReadAndWriteAddresses;

            m_lChannel = lChannel;
            
            m_unValueMinGain = unValueMinGain;
            m_unValueMaxGain = unValueMaxGain;
            m_unValueMinFrequency = unValueMinFrequency;
            m_unValueMaxFrequency = unValueMaxFrequency;
        }

        /// <summary>
        /// Get the Amplifier type, "channel 0" version with channelCount
        /// </summary>
        public string amplifierPlatformName
        {
            get
            {
                return m_strAmplifierPlatformName;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressModelFormat             // AMP_CFG_initialize.cpp
        {
            get
            {
                return m_unAddressModelFormat;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressSoftwareId               // _downloadModelSoftwareID.cpp
        {
            get
            {
                return m_unAddressSoftwareId;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressVersionMajor
        {
            get
            {
                return m_unAddressVersionMajor;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressVersionMinor
        {
            get
            {
                return m_unAddressVersionMinor;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressCompileDay
        {
            get
            {
                return m_unAddressCompileDay;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressCompileMonth
        {
            get
            {
                return m_unAddressCompileMonth;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressCompileYear
        {
            get
            {
                return m_unAddressCompileYear;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressLoadMonitorModelFormat
        {
            get
            {
                return m_unAddressLoadMonitorModelFormat;
            }
        }
        
        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressSerialNumber             // SerialNumberPlug_table.cpp
        {
            get
            {
                return m_unAddressSerialNumber;
            }
        }

        /// <summary>
        /// Counts the stored list on each read; a null list passed to the constructor makes this
        /// throw NullReferenceException.
        /// </summary>
        public int channelCount
        {
            get
            {
                return m_lChannel.Count;
            }
        }

        /// <summary>
        /// No bounds check here; valid indexes are 0 to channelCount - 1 and anything else fails in
        /// the list's own indexer. CXmlModelFactory always asks for index 0 and asks for index 1
        /// only when channelCount is above 1.
        /// </summary>
        public IAmplifierChannel getChannelAt(int nIndex)
        {
            return m_lChannel[nIndex];
        }
        
        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressStageLoadMonitorFunctionOperation        
        {
            get
            {
                return m_unAddressStageLoadMonitorFunctionOperation;
            }
        }

        /// <summary>
        /// Get an address
        /// </summary>
        public uint addressStageLoadMonitorFunctionReturnCode       // Must be 0 when responding to command.  May be != 0 before first command
        {
            get
            {
                return m_unAddressStageLoadMonitorFunctionReturnCode;
            }
        }

        /// <summary>
        /// Get the maximum addresses for write a read. Default 0x0000 FFFF
        /// </summary>
        public uint maxReadAndWriteAddresses
        {
            get
            {
                return m_unMaxReadAndWriteAddresses;
            }
        }

        /// <summary>
        /// Get the minimum Gain value for the amplifier 0db = 0x00003FFF
        /// </summary>
        public uint valueMinGain
        {
            get
            {
                return m_unValueMinGain;
            }
        }

        /// <summary>
        /// Get the maximum Gain value for the amplifier 0db = 0x00003FFF
        /// </summary>
        public uint valueMaxGain
        {
            get
            {
                return m_unValueMaxGain;
            }
        }

        /// <summary>
        /// Get the minimum frequency for the amplifier
        /// </summary>
        public uint valueMinFrequency
        {
            get
            {
                return m_unValueMinFrequency;
            }
        }

        /// <summary>
        /// Get the maximum frequency for the amplifier
        /// </summary>
        public uint valueMaxFrequency
        {
            get
            {
                return m_unValueMaxFrequency;
            }
        }
    } // End CAmplifier

    /// <summary>
    /// One amplifier channel: a name plus five per-channel objects, set once by the constructor and
    /// only read afterwards; none of them is null-checked, so a null argument surfaces only when a
    /// caller uses that property.
    /// </summary>
    public class CAmplifierChannel : IAmplifierChannel
    {
        private string m_strChannelName;                      // Name of Channel

        /// <summary>
        /// Contains '_user_medianRdc0 ... +mask_var
        /// </summary>
        private ILoadMonitor m_loadMonitor;

        /// <summary>
        /// Contains _GenMag ... +_MaskRecognition
        /// </summary>
        private IUser m_user;

        private IMeasure m_measure;

        /// <summary>
        /// Contains '_pmodel_temperatureLive....'
        /// </summary>        
        private ITemperatureMeasure m_temperatureMeasurement;

        /// <summary>
        /// Contains '_pmodel_loadMonitor ...'
        /// </summary>
        private ILiveMonitor m_live;

        /// <summary>
        /// Stores each argument unchanged; no argument is validated or copied.
        /// </summary>
        public CAmplifierChannel(string strChannelName, ILoadMonitor loadMonitor, IUser user, IMeasure measure, ITemperatureMeasure temperatureMeasurement, ILiveMonitor live)
        {
            m_strChannelName = strChannelName;
                        
            m_loadMonitor = loadMonitor;

            m_user = user;

            m_measure = measure;

            m_temperatureMeasurement = temperatureMeasurement;

            m_live = live;
        }

        public string channelName
        {
            get
            {
                return m_strChannelName;
            }
        }

        /// <summary>
        /// CXmlModelFactory takes nearly all band parameter addresses from channel 0's load monitor
        /// and uses channel 1's first address only to compute the channel stride.
        /// </summary>
        public ILoadMonitor loadMonitor
        {
            get
            {
                return m_loadMonitor;
            }
        }

        public IUser user
        {
            get
            {
                return m_user;
            }
        }


        public IMeasure measure
        {
            get
            {
                return m_measure;
            }
        }

        public ITemperatureMeasure temperatureMeasure
        {
            get
            {
                return m_temperatureMeasurement;
            }
        }

        /// <summary>
        /// CXmlModelFactory uses this object's ambient temperature address as the base for every
        /// live parameter of a band.
        /// </summary>
        public ILiveMonitor liveMonitor
        {
            get
            {
                return m_live;
            }
        }
    }
}
