/*
 * Holds two ordered lists of doubles, means and variances, filled by appending and read back as
 * new arrays. getHashString serializes the whole object with BinaryFormatter and hands the stream
 * to CModel.calculateMD5String, so the hash covers both lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace LoadModelTool
{
    [Serializable]
    public class CFeature : IHashable
    {

        private IList<double> m_lMeanFeatures;
        private IList<double> m_lVarianceFeatures;

        public CFeature()
        {
            this.m_lMeanFeatures = new List<double>();
            this.m_lVarianceFeatures = new List<double>();
        }

        public string getHashString()
        {
            MemoryStream serializedStream = new MemoryStream();
            BinaryFormatter bFormatter = new BinaryFormatter();

            bFormatter.Serialize(serializedStream, this);
            // Rewinds the stream so the hash reads the serialized bytes from the start.
            serializedStream.Position = 0;

            return CModel.calculateMD5String(serializedStream);
        }

        public void addMeanFeature(double value)
        {
            this.m_lMeanFeatures.Add(value);
        }

        public void addVarianceFeature(double value)
        {
            this.m_lVarianceFeatures.Add(value);
        }

        /// <summary>
        /// Each read builds a new array, so changing it does not touch the stored list. In band
        /// verification this list also holds variance values appended after the means.
        /// </summary>
        public double[] meanFeature
        {
            get
            {
                double[] arMeanFeatures = new double[this.m_lMeanFeatures.Count];

                for (int i = 0; i < this.m_lMeanFeatures.Count; i++)
                {
                    arMeanFeatures[i] = this.m_lMeanFeatures[i];
                }

                return arMeanFeatures;
            }
        }

        public int meanFeatureLength
        {
            get
            {
                return this.m_lMeanFeatures.Count;
            }
        }

        public double[] varianceFeature
        {
            get
            {
                double[] arVarianceFeatures = new double[this.m_lVarianceFeatures.Count];

                for (int i = 0; i < this.m_lVarianceFeatures.Count; i++)
                    arVarianceFeatures[i] = this.m_lVarianceFeatures[i];

                return arVarianceFeatures;
            }
        }

        public int varianceFeatureLength
        {
            get
            {
                return this.m_lVarianceFeatures.Count;
            }
        }
    }
}
