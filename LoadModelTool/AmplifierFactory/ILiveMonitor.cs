/*
 * Lists the uint addresses a channel exposes for live monitoring; there are no methods, so callers
 * only read address numbers and do any access themselves.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface ILiveMonitor
    {
        #region Properties
        uint addressAmbientTemperature { get; }
        uint addressVoiceCoilWarningTemperature { get; }
        uint addressVoiceCoilFaultTemperature { get; }
        uint addressMagnetWarningTemperature { get; }
        uint addressMagnetFaultTemperature { get; }
        uint addressFSThermal { get; }
        uint addressFSThermalGAP { get; }
        uint addressFSThermalMAG { get; }
        uint addressSelectedBufferRate { get; }

        uint addressR1 { get; }
        uint addressR2 { get; }
        uint addressR3 { get; }
        uint addressC1 { get; }
        uint addressC2 { get; }
        uint addressC3 { get; }
        /// <summary>
        /// The Binsel addresses come in three numbered start and stop pairs, like the three
        /// numbered R and C addresses above.
        /// </summary>
        uint addressBinsel_1_Start { get; }
        uint addressBinsel_1_Stop { get; }
        uint addressBinsel_2_Start { get; }
        uint addressBinsel_2_Stop { get; }
        uint addressBinsel_3_Start { get; }
        uint addressBinsel_3_Stop { get; }
        #endregion
    }
}
