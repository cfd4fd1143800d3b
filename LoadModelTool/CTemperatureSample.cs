/*
 * Holds one amplifier reading for one channel: channel index, reading counter, RMS current and
 * voltage, and resistance. Values are set once in the constructor and only read afterwards; the
 * measurer thread creates these objects and calculateTemperatureSample turns them into band
 * temperatures.
 */
using LoadModelTool.Utility;

namespace LoadModelTool {
    public class CTemperatureSample {        
        private ushort m_unChannel;
        private uint m_unCounter;
        private double m_fIRms;
        private double m_fUrms;
        private double m_fResistance;

        /// <summary>
        /// Current comes before voltage in the argument order, so callers pass IRms third and URms
        /// fourth.
        /// </summary>
        public CTemperatureSample(ushort unChannel, uint unCounter, double fIRms, double fUrms, double fResistance) {
            m_unChannel = unChannel;
            m_unCounter = unCounter;
            m_fIRms = fIRms;
            m_fUrms = fUrms;
            m_fResistance = fResistance;
        }

        public virtual ushort channel {
            get {
                return m_unChannel;
            }
        }

        public virtual uint counter {
            get {
                return m_unCounter;
            }
        }

        public virtual double IRms {
            get {
                return m_fIRms;
            }
        }

        public virtual double URms {
            get {
                return m_fUrms;
            }
        }

        public virtual double resistance {
            get {
                return m_fResistance;
            }
        }
    }
}
