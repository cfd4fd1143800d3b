/*
 * Computes a weighted spread of a sample window around a mean that the caller must set through
 * fMeanValue beforehand.
 */
using System;

namespace LoadModelTool
{
    public class CFeatureCalculationFunctorVariance : FeatureCalculationFunctorBase
    {
        private double m_fMeanValue;

        public CFeatureCalculationFunctorVariance(int nStartIndex, int nIndexOfMax, int nIndexLength)
            : base(nStartIndex, nIndexOfMax, nIndexLength)
        {

        }

        public override double doCalculation(double[] arData)
        {
            double fResult = 0;
            // Divides by length minus 1. The stored mean is subtracted from each weighted sample
            // and stays until it is set again.
            double fFactor = 1.0 / Convert.ToDouble(this.nIndexLength - 1);

            for (int i = 0; i < this.nIndexLength; i++)
            {
                fResult += Math.Pow(arData[i + this.nStartIndex] * this.calculateFunctionFactor(i + this.nStartIndex) - this.m_fMeanValue, 2) * fFactor;
            }

            return fResult;
        }

        public double fMeanValue
        {
            get { return this.m_fMeanValue; }
            set { this.m_fMeanValue = value; }
        }

    }


}
