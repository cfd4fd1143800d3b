/*
 * Carries one band's temperature measurement as the model file stores it, with plain get and set
 * properties for everything but the samples. The constructor sets only the sample list, and every
 * other field keeps its default until it is assigned. getSnapshotForDetectionOfChanges writes the
 * measured and calculated values, followed by the cable's own snapshot, into a stream the caller
 * supplies; comparing two such streams tells whether the measurement changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LoadModelTool
{
    /// <summary>
    /// One temperature measurement of a band: its samples, the conditions it was taken under and
    /// the thermal constants calculated from it. It also tags the band's group of impedance
    /// measurements taken during the run.
    /// </summary>
    [Serializable]
    public class CTemperatureMeasurement
    {
        private IList<CBandTemperatureSample> m_lSample;
        private uint m_unAmbientTemperature;
        private double m_fResistance0;
        private uint m_unGain;
        private uint m_unFrequency;
        private double[] m_arTemperatureCalculation_R3;
        private double[] m_arTemperatureCalculation_C3;
        private CCable m_cable;
        private string m_strComment;
        private DateTime m_date;
        private string m_strSerialNumber;
        private string m_strUser;

        public CTemperatureMeasurement(IList<CBandTemperatureSample> lSample)
        {
            // Copies the caller's list, so adding to or removing from that list later does not
            // touch this measurement; the sample objects themselves are shared, and a null list
            // throws ArgumentNullException.
            m_lSample = new List<CBandTemperatureSample>(lSample);
        }

        public virtual IList<CBandTemperatureSample> sample
        {
            // Hands out the internal list, not a copy, so changes made through it alter this
            // measurement.
            get { return m_lSample; }
        }

        public virtual uint ambientTemperature
        {
            get { return m_unAmbientTemperature; }
            set { m_unAmbientTemperature = value; }
        }

        public virtual double resistance0
        {
            get { return m_fResistance0; }
            set { m_fResistance0 = value; }
        }

        public virtual uint gain
        {
            get { return m_unGain; }
            set { m_unGain = value; }
        }

        public virtual uint frequency
        {
            get { return m_unFrequency; }
            set { m_unFrequency = value; }
        }

        public virtual double[] temperatureCalculation_R3
        {
            get { return m_arTemperatureCalculation_R3; }
            set { m_arTemperatureCalculation_R3 = value; }
        }

        public virtual double[] temperatureCalculation_C3
        {
            get { return m_arTemperatureCalculation_C3; }
            set { m_arTemperatureCalculation_C3 = value; }
        }

        public virtual CCable cable
        {
            get { return m_cable; }
            set { m_cable = value; }
        }

        public virtual string comment
        {
            get { return m_strComment; }
            set { m_strComment = value; }
        }

        public virtual DateTime date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public virtual string serialNumber
        {
            get { return m_strSerialNumber; }
            set { m_strSerialNumber = value; }
        }

        public virtual string user
        {
            get { return m_strUser; }
            set { m_strUser = value; }
        }

        /// <summary>
        /// Writes everything that makes up the measurement, so that a change to it shows as a
        /// change of the model.
        /// </summary>
        public void getSnapshotForDetectionOfChanges(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Writing the count ahead of the hash strings marks where the sample block ends.
            bf.Serialize(stream, m_lSample.Count);
            foreach (CBandTemperatureSample bandSample in m_lSample)
            {
                // Each sample is represented by its hash string, so a change to a sample shows
                // only if it changes that string.
                bf.Serialize(stream, bandSample.getHashString());
            }
            bf.Serialize(stream, m_unAmbientTemperature);
            bf.Serialize(stream, m_fResistance0);
            bf.Serialize(stream, m_unGain);
            bf.Serialize(stream, m_unFrequency);
            // A null array writes nothing at all, here and for C3 below.
            if (m_arTemperatureCalculation_R3 != null)
            {
                bf.Serialize(stream, m_arTemperatureCalculation_R3);
            }
            if (m_arTemperatureCalculation_C3 != null)
            {
                bf.Serialize(stream, m_arTemperatureCalculation_C3);
            }
            // The cable writes its own snapshot into the same stream, and with no cable nothing is
            // added; comment, date, serial number and user are never written, so changing only
            // those leaves the snapshot unchanged.
            if (m_cable != null)
            {
                m_cable.getSnapshotForDetectionOfChanges(stream);
            }
        }
    }
}
