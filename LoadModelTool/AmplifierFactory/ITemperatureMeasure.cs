/*
 * Lists six addresses a channel exposes for temperature measurement, covering counter, RMS values,
 * resistance, gain and frequency.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface ITemperatureMeasure
    {
        #region Properties
        uint addressCounter { get; }
        uint addressURms { get; }
        uint addressIRms { get; }
        uint addressResistance { get; }
        uint addressGain { get; }
        uint addressFrequency { get; }
        #endregion
    }
}
