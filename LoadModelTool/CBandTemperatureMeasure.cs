/*
 * Holds a band's thermal data exactly as old model files stored it, with read-only accessors for
 * the conversion. When an old file is read, the BinaryFormatter fills the private fields by name.
 * CModelSerializationBinder lets this type through because it lives in the program's own assembly.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool
{
    /// <summary>
    /// The temperature measurement of a band as model files up to version 1 hold it. It is only
    /// read from such files and converted into a CTemperatureMeasurement.
    /// </summary>
    [Obsolete]
    [Serializable]
    public class CBandTemperatureMeasure
    {
        /// <summary>
        /// Deserialization does not run field initializers, so a deserialized instance holds the
        /// list stored in the file; this empty list applies only to instances made with new.
        /// </summary>
        private IList<CBandTemperatureSample> m_lTemperatureMeasureSample = new List<CBandTemperatureSample>();
        /// <summary>
        /// Field names and types must stay as they are, because the formatter matches stored values
        /// to fields by name, and a renamed field no longer receives its value from old files.
        /// </summary>
        private uint m_unFrequency;
        private uint m_unGain;
        private double m_fResistance0;
        private double[] m_arTemperatureCalculation_R3;
        private double[] m_arTemperatureCalculation_C3;
        private int m_nPowerAES;
        private int m_nSensitivity;
        private int m_nMagnetFaultTemperature;
        private int m_nMagnetWarningTemperature;
        private int m_nVoiceCoilFaultTemperature;
        private int m_nVoiceCoilWarningTemperature;

        public virtual IList<CBandTemperatureSample> temperatureMeasureSample { get { return m_lTemperatureMeasureSample; } }
        public virtual uint frequency { get { return m_unFrequency; } }
        public virtual uint gain { get { return m_unGain; } }
        public virtual double resistance0 { get { return m_fResistance0; } }
        public virtual double[] temperatureCalculation_R3 { get { return m_arTemperatureCalculation_R3; } }
        public virtual double[] temperatureCalculation_C3 { get { return m_arTemperatureCalculation_C3; } }
        public virtual int powerAES { get { return m_nPowerAES; } }
        public virtual int sensitivity { get { return m_nSensitivity; } }
        public virtual int magnetFaultTemperature { get { return m_nMagnetFaultTemperature; } }
        public virtual int magnetWarningTemperature { get { return m_nMagnetWarningTemperature; } }
        public virtual int voiceCoilFaultTemperature { get { return m_nVoiceCoilFaultTemperature; } }
        public virtual int voiceCoilWarningTemperature { get { return m_nVoiceCoilWarningTemperature; } }
    }
}
