/*
 * Holds one temperature sample: a counter, a temperature, a resistance, and RMS voltage and
 * current. All five values are set once in the constructor and then only read. Because the class
 * is serializable, getHashString can binary-serialize the whole object into a memory stream and
 * pass it, rewound, to CModel.calculateMD5String.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace LoadModelTool
{
    [Serializable]
    public class CBandTemperatureSample : IHashable
    {
        public CBandTemperatureSample(uint unCount, double fTemperature, double fResistance, double fURms, double fIRms)
        {
            m_unCount = unCount;
            m_fTemperature = fTemperature;
            m_fResistance = fResistance;
            m_fURms = fURms;
            m_fIRms = fIRms;
        }

        public string getHashString()
        {
            var memStream = new MemoryStream();
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(memStream, this);
			// Serializing leaves the stream positioned at its end, so it is rewound to make the
			// hash input start at the first serialized byte.
			memStream.Position = 0;
            return  CModel.calculateMD5String(memStream);
        }

        public virtual uint counter
        {
            get
            {
                return this.m_unCount;
            }
        }

        public virtual double temperature
        {
            get
            {
                return this.m_fTemperature;
            }
        }

        public virtual double resistance
        {
            get
            {
                return this.m_fResistance;
            }
        }

        public virtual double URms
        {
            get
            {
                return this.m_fURms;
            }
        }

        public virtual double IRms
        {
            get
            {
                return this.m_fIRms;
            }
        }

        /// <summary>
        /// All five fields are serialized, so any change to their values or to the set of fields
        /// changes the hash string.
        /// </summary>
        private uint m_unCount;
		private double m_fTemperature;
		private double m_fResistance;
		private double m_fURms;
		private double m_fIRms;
	}
}
