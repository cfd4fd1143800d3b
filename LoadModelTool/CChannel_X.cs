namespace LoadModelTool
{
    /// <summary>
    /// One amplifier channel as shown in the channel combo boxes and the channel-routing grid:
    /// data-bound with DisplayMember "name" and ValueMember "channel". Instances are compared by
    /// reference, e.g. as dictionary keys, so each controller keeps its own list.
    /// </summary>
    public class CChannel_X
    {
        private string m_strName;
        private ushort m_unChannel;

        /// <summary>
        /// Stores the label shown to the user and the zero-based channel index.
        /// </summary>
        public CChannel_X(string strName, ushort unChannel)
        {
            m_strName = strName;
            m_unChannel = unChannel;
        }

        /// <summary>
        /// Label shown to the user, e.g. "1" for channel index 0.
        /// </summary>
        public virtual string name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Zero-based channel index sent to the amplifier.
        /// </summary>
        public virtual ushort channel
        {
            get { return m_unChannel; }
        }

        /// <summary>
        /// Every instance is made from a real amplifier channel, so this is always true.
        /// </summary>
        public virtual bool isChannel
        {
            get { return true; }
        }

        /// <summary>
        /// The grid shows the object itself as the cell value, so it displays the name.
        /// </summary>
        public override string ToString()
        {
            return m_strName;
        }
    }
}
