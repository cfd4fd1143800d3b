/*
 * Bundles a channel name with the five address groups for that channel, reached through
 * IAmplifier.getChannelAt.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface IAmplifierChannel
    {
        #region Properties
        string channelName { get; }
        ILoadMonitor loadMonitor { get; }
        IUser user { get; }
        IMeasure measure { get; }
        ITemperatureMeasure temperatureMeasure { get; }
        ILiveMonitor liveMonitor { get; }
        #endregion
    }
}
