namespace LoadModelTool
{
    /// <summary>
    /// One row of the channel routing of a new impedance measurement: which band is measured over
    /// which cable on which channel, and how. Values are fixed at construction.
    /// </summary>
    public class CChannelRoutingImpedanceMeasurement
    {
        private CBand m_band;
        private CCable m_cable;
        private CChannel_X m_channel;
        private uint m_unNumberOfSpeakersInParallel;
        private bool m_bMeasure;

        public CChannelRoutingImpedanceMeasurement(CBand band, CCable cable, CChannel_X channel, uint unNumberOfSpeakersInParallel, bool bMeasure)
        {
            m_band = band;
            m_cable = cable;
            m_channel = channel;
            m_unNumberOfSpeakersInParallel = unNumberOfSpeakersInParallel;
            m_bMeasure = bMeasure;
        }

        public virtual CBand band
        {
            get { return m_band; }
        }

        public virtual CCable cable
        {
            get { return m_cable; }
        }

        public virtual CChannel_X channel
        {
            get { return m_channel; }
        }

        public virtual uint numberOfSpeakersInParallel
        {
            get { return m_unNumberOfSpeakersInParallel; }
        }

        public virtual bool measure
        {
            get { return m_bMeasure; }
        }
    }
}
