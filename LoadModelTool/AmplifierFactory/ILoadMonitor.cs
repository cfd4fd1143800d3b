/*
 * Describes where a channel's load-monitor data sits: single addresses, address properties paired
 * with Count properties, and one function address with enable and disable values.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface ILoadMonitor
    {
        #region Properties
        uint addressFirstAddress { get; }
        uint addressRdc0 { get; }
        uint addressTemperature0 { get; }
        uint addressFrequency0 { get; }
        uint addressCableResistace { get; }
        uint addressCableLength { get; }
        uint addressCableResistivity { get; }
        uint addressCableArea { get; }
        uint addressCableContactResistance { get; } 
        uint addressDelta { get; }
        uint addressSpeakerBand { get; }
        /// <summary>
        /// A block spanning several values is given as an address plus a separate count property,
        /// so adding such a block needs both members.
        /// </summary>
        uint addressFeatureCovariance { get; }
        uint featureCovarianceCount { get; }
        uint addressFeatureMean { get; }
        uint featureMeanCount { get; }
        uint addressFeatureSampleReal { get; }
        uint addressFeatureSampleImaginary { get; }
        uint featureSampleCount { get; }
        uint addressName { get; }
        uint nameCount { get; }
        uint addressSpeakerName { get; }
        uint speakerNameCount { get; }
        uint addressBandName { get; }
        uint bandNameCount { get; }
        /// <summary>
        /// addressCount_feature pairs with count_featureCount, following the same address and count
        /// pattern despite its name.
        /// </summary>
        uint addressCount_feature { get; }
        uint count_featureCount { get; }
        uint addressDist_1 { get; }
        uint addressDist_2 { get; }
        uint addressVoiceCoilTemperatureCoefficient { get; }
        uint addressVoltageOut { get;}
        uint addressFeatureStart { get; }
        uint addressFeatureStop { get; }
        uint addressCountStart { get; }
        uint addressCountStop { get; }
        uint addressExpectedCount { get; }
        uint addressLoadMonitorFunction { get;}
        /// <summary>
        /// Enable and disable are the only value properties here, sitting beside
        /// addressLoadMonitorFunction.
        /// </summary>
        uint valueLoadMonitorFunctionEnable { get;}
        uint valueLoadMonitorFunctionDisable { get;}


        #endregion
    }
}
