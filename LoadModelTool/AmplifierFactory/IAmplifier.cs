/*
 * Describes an amplifier platform as read-only data: a platform name, uint addresses and limits,
 * and a channel count with indexed access to per-channel descriptions.
 */
namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Platform identifiers; with no explicit values, the members get 0 and 1 in declaration order.
    /// </summary>
    public enum eAMPLIFIER
    {
        E_PLM10000Q,
        E_PLM14000
    }

    public interface IAmplifier
    {
        #region Properties
        string amplifierPlatformName { get; }
        uint addressModelFormat { get; }
        uint addressSoftwareId { get; }
        uint addressVersionMajor { get; }
        uint addressVersionMinor { get; }
        uint addressCompileDay { get; }
        uint addressCompileMonth { get; }
        uint addressCompileYear { get; }
        uint addressLoadMonitorModelFormat { get; }
        uint addressSerialNumber { get; }
        int channelCount { get; }
        #endregion
        /// <summary>
        /// channelCount and this method are the only way channels are exposed; the contract sets no
        /// rule for an index outside zero to channelCount minus one.
        /// </summary>
        IAmplifierChannel getChannelAt(int nIndex);

        uint addressStageLoadMonitorFunctionOperation { get; }
        uint addressStageLoadMonitorFunctionReturnCode { get; }

        /// <summary>
        /// The gain and frequency bounds are uint, so none can be negative.
        /// </summary>
        uint maxReadAndWriteAddresses { get; }
        uint valueMinGain { get; }
        uint valueMaxGain { get; }
        uint valueMinFrequency { get; }
        uint valueMaxFrequency { get; }

    }
}
