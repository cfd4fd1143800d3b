/*
 * Pairs one channel's mute address with mute enable and disable values that are static, so every
 * CUser shares them.
 */
namespace LoadModelTool.AmplifierFactory
{
    /// <summary>
    /// Default user implementation
    /// </summary>
    public class CUser : IUser
    {
        private uint m_unAddressMute = 0;

        /// <summary>
        /// Both start at 0 until setValueMuteEnable or setValueMuteDisable runs; the factory calls
        /// both on each createUser.
        /// </summary>
        private static uint m_unValueMuteEnable = 0;

        private static uint m_unValueMuteDisable = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public CUser(uint unAddressMute)
        {
            m_unAddressMute = unAddressMute;
        }

        public uint addressMute
        {
            get
            {
                return m_unAddressMute;
            }
        }

        /// <summary>
        /// Reads the static at call time, so a later setter call changes the value for instances
        /// made earlier.
        /// </summary>
        public uint valueMuteEnable
        {
            get
            {
                return m_unValueMuteEnable;
            }
        }

        public uint valueMuteDisable
        {
            get
            {
                return m_unValueMuteDisable;
            }
        }

        /// <summary>
        /// Set the MUTE enable value
        /// </summary>
        public static void setValueMuteEnable(uint unValue)
        {
            m_unValueMuteEnable = unValue;
        }

        /// <summary>
        /// Set the MUTE disable value
        /// </summary>
        public static void setValueMuteDisable(uint unValue)
        {
            m_unValueMuteDisable = unValue;
        }
    }
}
