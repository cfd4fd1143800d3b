/*
 * Builds an IAmplifier description for the PLM10000Q or the PLM14000 from fixed device addresses
 * and counts, one channel at a time. create calls createAmplifier, which adds one
 * createAmplifierChannel result per channel and passes the list to CAmplifier. Each channel
 * combines the load monitor, user, measure, temperature measure and live monitor built for that
 * channel index. Every sub-factory rechecks the amplifier type and returns null for any other type
 * or for a channel index outside 0 to 3. createUser and createLoadMonitor also set static values
 * on CUser and CLoadMonitor that all their instances share, and the built amplifier is kept for
 * getResult.
 */
using System.Collections.Generic;

namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Amplifier factory, create a new amplifier
    /// </summary>
    public class CAmplifierFactory
    {
        /// <summary>
        /// Channel indexes are zero-based; createAmplifierChannel turns index 0 into the display
        /// name "1", and so on up to index 3 and "4".
        /// </summary>
        private const ushort C_CHANNEL_1 = 0;

        private const ushort C_CHANNEL_2 = 1;

        private const ushort C_CHANNEL_3 = 2;

        private const ushort C_CHANNEL_4 = 3;

        /// <summary>
        /// P20MII sample length
        /// </summary>
        private const uint C_P20MII_SAMPLE_LENGTH = 148;

        /// <summary>
        /// P20MII feature mean length
        /// </summary>
        private const uint C_P20MII_FEATURE_MEAN_LENGTH = 14;

        /// <summary>
        /// P20MII feature covariance length
        /// </summary>
        private const uint C_P20MII_FEATURE_COVARIANCE_LENGTH = 14;

        /// <summary>
        /// P20MII name length
        /// </summary>
        private const uint C_P20MII_NAME_LENGTH = 12;

        /// <summary>
        /// P20MII speaker name length
        /// </summary>
        private const uint C_P20MII_SPEAKER_NAME_LENGTH = 8;

        /// <summary>
        /// P20MII band name length
        /// </summary>
        private const uint C_P20MII_BAND_NAME_LENGTH = 4;

        /// <summary>
        /// P20MII count feature length
        /// </summary>
        private const uint C_P20MII_COUNT_FEAT_LENGTH = 20;

        /// <summary>
        /// Passed to CUser's static setters in createUser, so every CUser reports these values as
        /// its mute enable and disable values.
        /// </summary>
        private const int C_P20MII_VALUE_MUTE_ENABLE = 1;

        private const int C_P20MII_VALUE_MUTE_DISABLE = 0;

        /// <summary>
        /// Passed to CLoadMonitor's static setters in createLoadMonitor, so all CLoadMonitor
        /// instances share them.
        /// </summary>
        private const int C_P20MII_VALUE_LMF_ENABLE = 1;

        private const int C_P20MII_VALUE_LMF_DISABLE = 0;

        /// <summary>
        /// Offset between the load monitor addresses of two channels
        /// </summary>
        private const int C_LOAD_MONITOR_CHANNEL_OFFSET = 375;

        /// <summary>
        /// Holds the last amplifier built by create and stays null until create is called with a
        /// supported type.
        /// </summary>
        private IAmplifier m_iAmplifier = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CAmplifierFactory()
        {
        }

        /// <summary>
        /// Create a new amplifier
        /// </summary>
        /// <param name="eAmplifier">the amplifier type, see eAMPLIFIER for more information</param>
        public void create(eAMPLIFIER eAmplifier)
        {
            // For any other type the call does nothing, so getResult still returns the previous
            // amplifier, or null if none was built.
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                m_iAmplifier = createAmplifier(eAmplifier);
            }
        }

        /// <summary>
        /// Gets a reference to the last factory
        /// </summary>
        public IAmplifier getResult
        {
            // Returns the same reference on every read until create builds a new amplifier.
            get
            {
                return m_iAmplifier;
            }
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected IUser createUser(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                // These statics are overwritten on every call, before the instance is made. CUser
                // reads them at access time, so the values set here apply to all CUser objects,
                // including ones created earlier.
                CUser.setValueMuteDisable(C_P20MII_VALUE_MUTE_DISABLE);
                CUser.setValueMuteEnable(C_P20MII_VALUE_MUTE_ENABLE);
                switch(unChannel)
                {
                    // Mute addresses step by 5 per channel: 131072, 131077, 131082, 131087.
                    case C_CHANNEL_1: return new CUser(131072);
                    case C_CHANNEL_2: return new CUser(131077);
                    case C_CHANNEL_3: return new CUser(131082);
                    case C_CHANNEL_4: return new CUser(131087);
                }
            }
            // Reached for an unsupported type or for a channel index above 3.
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected IMeasure createMeasure(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                switch(unChannel)
                {
                    // Each channel's imaginary curve starts C_P20MII_SAMPLE_LENGTH (148) after its
                    // real curve, and the next channel's real curve starts right after that:
                    // channel 1 real 263684, imaginary 263684 + 148 = 263832, channel 2 real
                    // 263832 + 148 = 263980. The Rdc0 addresses 263680 to 263683 take one address
                    // per channel.
                    case C_CHANNEL_1: return new CMeasure(
                        263684,
                        263832,
                        C_P20MII_SAMPLE_LENGTH,
                        263680);
                    case C_CHANNEL_2: return new CMeasure(
                        263980,
                        264128,
                        C_P20MII_SAMPLE_LENGTH,
                        263681);
                    case C_CHANNEL_3: return new CMeasure(
                        264276,
                        264424,
                        C_P20MII_SAMPLE_LENGTH,
                        263682);
                    case C_CHANNEL_4: return new CMeasure(
                        264572,
                        264720,
                        C_P20MII_SAMPLE_LENGTH,
                        263683);
                }
            }
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected ITemperatureMeasure createTemperatureMeasure(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if (eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                switch (unChannel)
                {
                    // The first four addresses are consecutive, four per channel (264868–264871,
                    // then 264872–264875). The last two come from two separate runs that add one
                    // per channel: 263648 + index and 263644 + index.
                    case C_CHANNEL_1: return new CTemperatureMeasure(
                        264868,
                        264869,
                        264870,
                        264871,
                        263648,
                        263644);
                    case C_CHANNEL_2: return new CTemperatureMeasure(
                        264872,
                        264873,
                        264874,
                        264875,
                        263649,
                        263645);
                    case C_CHANNEL_3: return new CTemperatureMeasure(
                        264876,
                        264877,
                        264878,
                        264879,
                        263650,
                        263646);
                    case C_CHANNEL_4: return new CTemperatureMeasure(
                        264880,
                        264881,
                        264882,
                        264883,
                        263651,
                        263647);
                }
            }
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected ILiveMonitor createLiveMonitor(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                switch(unChannel)
                {
                    // Each channel takes 21 consecutive addresses in argument order, so channel 2
                    // starts at 327680 + 21 = 327701 and channel 4 ends at 327763.
                    case C_CHANNEL_1: return new CLiveMonitor(
                        327680, 327681, 327682, 327683, 327684,
                        327685, 327686, 327687, 327688,
                        327689, 327690, 327691,
                        327692, 327693, 327694,
                        327695, 327696, 327697, 327698, 327699, 327700);
                    case C_CHANNEL_2: return new CLiveMonitor(
                        327701, 327702, 327703, 327704, 327705,
                        327706, 327707, 327708, 327709,
                        327710, 327711, 327712,
                        327713, 327714, 327715,
                        327716, 327717, 327718, 327719, 327720, 327721);
                    case C_CHANNEL_3: return new CLiveMonitor(
                        327722, 327723, 327724, 327725, 327726,
                        327727, 327728, 327729, 327730,
                        327731, 327732, 327733,
                        327734, 327735, 327736,
                        327737, 327738, 327739, 327740, 327741, 327742);
                    case C_CHANNEL_4: return new CLiveMonitor(
                        327743, 327744, 327745, 327746, 327747,
                        327748, 327749, 327750, 327751,
                        327752, 327753, 327754,
                        327755, 327756, 327757,
                        327758, 327759, 327760, 327761, 327762, 327763);
                }
            }
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected ILoadMonitor createLoadMonitor(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                // As in createUser, these statics are set before construction and are shared by
                // every CLoadMonitor.
                CLoadMonitor.setValueLoadMonitorFunctionEnable(C_P20MII_VALUE_LMF_ENABLE);
                CLoadMonitor.setValueLoadMonitorFunctionDisable(C_P20MII_VALUE_LMF_DISABLE);
                switch(unChannel)
                {
                    // Addresses in each block follow from the lengths. The covariance at 262154
                    // plus 14 gives the mean at 262168, plus 14 gives the real samples at 262182,
                    // plus 148 gives the imaginary samples at 262330, and plus 148 gives the name
                    // at 262478. The 12-element name spans the 8-element speaker name at the same
                    // address and the 4-element band name at 262486. The 20-element count feature
                    // at 262490 ends just before 262510. The first address repeats the Rdc0
                    // address.
                    case C_CHANNEL_1: return new CLoadMonitor(
                        262144, 262144, 262145, 262146,
                        262147, 262148, 262149, 262150, 262151,
                        262152, 262153,
                        262154, C_P20MII_FEATURE_COVARIANCE_LENGTH,
                        262168, C_P20MII_FEATURE_MEAN_LENGTH,
                        262182, 262330, C_P20MII_SAMPLE_LENGTH,
                        262478, C_P20MII_NAME_LENGTH,
                        262478, C_P20MII_SPEAKER_NAME_LENGTH,
                        262486, C_P20MII_BAND_NAME_LENGTH,
                        262490, C_P20MII_COUNT_FEAT_LENGTH,
                        262510, 262511, 262512, 262513,
                        262514, 262515, 262516, 262517, 262518,
                        393217);
                    // Every address here is the channel 1 value plus
                    // C_LOAD_MONITOR_CHANNEL_OFFSET, for example 262144 + 375 = 262519 and 262510
                    // + 375 = 262885. The last argument is the exception and adds one per channel
                    // (393217 to 393220).
                    case C_CHANNEL_2: return new CLoadMonitor(
                        262519, 262519, 262520, 262521,
                        262522, 262523, 262524, 262525, 262526,
                        262527, 262528,
                        262529, C_P20MII_FEATURE_COVARIANCE_LENGTH,
                        262543, C_P20MII_FEATURE_MEAN_LENGTH,
                        262557, 262705, C_P20MII_SAMPLE_LENGTH,
                        262853, C_P20MII_NAME_LENGTH,
                        262853, C_P20MII_SPEAKER_NAME_LENGTH,
                        262861, C_P20MII_BAND_NAME_LENGTH,
                        262865, C_P20MII_COUNT_FEAT_LENGTH,
                        262885, 262886, 262887, 262888,
                        262889, 262890, 262891, 262892, 262893,
                        393218);
                    case C_CHANNEL_3: return new CLoadMonitor(
                        262894, 262894, 262895, 262896,
                        262897, 262898, 262899, 262900, 262901,
                        262902, 262903,
                        262904, C_P20MII_FEATURE_COVARIANCE_LENGTH,
                        262918, C_P20MII_FEATURE_MEAN_LENGTH,
                        262932, 263080, C_P20MII_SAMPLE_LENGTH,
                        263228, C_P20MII_NAME_LENGTH,
                        263228, C_P20MII_SPEAKER_NAME_LENGTH,
                        263236, C_P20MII_BAND_NAME_LENGTH,
                        263240, C_P20MII_COUNT_FEAT_LENGTH,
                        263260, 263261, 263262, 263263,
                        263264, 263265, 263266, 263267, 263268,
                        393219);
                    case C_CHANNEL_4: return new CLoadMonitor(
                        263269, 263269, 263270, 263271,
                        263272, 263273, 263274, 263275, 263276,
                        263277, 263278,
                        263279, C_P20MII_FEATURE_COVARIANCE_LENGTH,
                        263293, C_P20MII_FEATURE_MEAN_LENGTH,
                        263307, 263455, C_P20MII_SAMPLE_LENGTH,
                        263603, C_P20MII_NAME_LENGTH,
                        263603, C_P20MII_SPEAKER_NAME_LENGTH,
                        263611, C_P20MII_BAND_NAME_LENGTH,
                        263615, C_P20MII_COUNT_FEAT_LENGTH,
                        263635, 263636, 263637, 263638,
                        263639, 263640, 263641, 263642, 263643,
                        393220);
                }
            }
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected IAmplifierChannel createAmplifierChannel(eAMPLIFIER eAmplifier, ushort unChannel)
        {
            if(eAmplifier == eAMPLIFIER.E_PLM10000Q || eAmplifier == eAMPLIFIER.E_PLM14000)
            {
                // Stays null when the index is not 0 to 3. The channel is then still constructed,
                // with a null name and a null part from each sub-factory.
                string szName = null;
                switch(unChannel)
                {
                    case  C_CHANNEL_1: szName = "1"; break;
                    case  C_CHANNEL_2: szName = "2"; break;
                    case  C_CHANNEL_3: szName = "3"; break;
                    case  C_CHANNEL_4: szName = "4"; break;
                }
                // C# evaluates the arguments left to right, so createLoadMonitor sets the
                // CLoadMonitor statics before createUser sets the CUser statics. Each sub-factory
                // rechecks the type and channel on its own.
                return new CAmplifierChannel(szName,
                                             createLoadMonitor(eAmplifier, unChannel),
                                             createUser(eAmplifier, unChannel),
                                             createMeasure(eAmplifier, unChannel),
                                             createTemperatureMeasure(eAmplifier, unChannel),
                                             createLiveMonitor(eAmplifier, unChannel));
            }
            return null;
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected IAmplifier createAmplifier(eAMPLIFIER eAmplifier)
        {
            // A new list is made on each call, so channels from an earlier amplifier are not
            // shared with this one.
            IList<IAmplifierChannel> ilistChannel = new List<IAmplifierChannel>();
            switch(eAmplifier)
            {
                // PLM10000Q gets four channels, added in index order 0 to 3; this list order is
                // the channel order CAmplifier receives.
                case eAMPLIFIER.E_PLM10000Q:
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_1));
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_2));
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_3));
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_4));
                    return new CAmplifier("PLM10000Q",
                        0, 4, 5, 6, 10, 11,
                        12,
                        13, 14, 393216, 393221, 52,
                        ilistChannel,
                        0, 50,
                        20,
                        20000);
                // PLM14000 gets only channels 0 and 1, and otherwise the same fixed arguments as
                // PLM10000Q.
                case eAMPLIFIER.E_PLM14000:
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_1));
                    ilistChannel.Add(createAmplifierChannel(eAmplifier, C_CHANNEL_2));
                    return new CAmplifier("PLM14000",
                        0, 4, 5, 6, 10, 11,
                        12,
                        13, 14, 393216, 393221, 52,
                        ilistChannel,
                        0, 50,
                        20,
                        20000);
            }
            // Only reached for a type neither case handles; create filters such types out before
            // calling.
            return null;
        }
    }
}
