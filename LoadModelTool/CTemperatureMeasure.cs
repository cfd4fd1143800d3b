using System;

namespace LoadModelTool
{
    /// <summary>
    /// The model-wide temperature measurement as model files up to version 1 hold it. It is only
    /// read from such files; its values move into each band's CTemperatureMeasurement.
    /// </summary>
    [Obsolete]
    [Serializable]
    public class CTemperatureMeasure
    {
        private uint m_unAmbientTemperature;
        private string m_strComment;
        private DateTime m_measureDate;
        private string m_strSerialNumber;
        private string m_strUser;

        public virtual uint ambientTemperature { get { return m_unAmbientTemperature; } }
        public virtual string comment { get { return m_strComment; } }
        public virtual DateTime measureDate { get { return m_measureDate; } }
        public virtual string serialNumber { get { return m_strSerialNumber; } }
        public virtual string user { get { return m_strUser; } }
    }
}
