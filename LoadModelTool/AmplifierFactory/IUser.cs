/*
 * Holds a channel's mute address and the two values that enable or disable muting.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface IUser
    {
        #region Properties
        uint addressMute { get; }
        uint valueMuteEnable { get; }
        uint valueMuteDisable { get; }
        #endregion 
    }
}
