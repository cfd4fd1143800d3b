/*
 * Base for window functors. It stores a window of nIndexLength samples from nStartIndex with its
 * peak at nIndexOfMax, and gives subclasses a triangular weight per sample index.
 */
using System;

namespace LoadModelTool
{
    public abstract class FeatureCalculationFunctorBase : IFeatureCalculationFunctor
    {
        private int m_nStartIndex;
        private int m_nIndexOfMax;
        private int m_nIndexLength;

        public abstract double doCalculation(double[] arData);

        public FeatureCalculationFunctorBase(int nStartIndex, int nIndexOfMax, int nIndexLength)
        {
            // Rejects a non-positive length and a peak outside the window, so the peak always lies
            // from start to start + length - 1.
            if (nIndexLength <= 0)
                throw new ArgumentException("FeatureCalculationFunctorBase.Ctor : nIndexLength is zero or less than zero.");
            if (nIndexOfMax < nStartIndex)
                throw new ArgumentException("FeatureCalculationFunctorBase.Ctor : nIndexOfMax is less than nStartIndex.");
            if (nIndexOfMax > nStartIndex + nIndexLength - 1)
                throw new ArgumentException("FeatureCalculationFunctorBase.Ctor : nIndexOfMax is grater than nStartIndex + nIndexLength - 1.");
            this.m_nStartIndex = nStartIndex;
            this.m_nIndexOfMax = nIndexOfMax;
            this.m_nIndexLength = nIndexLength;
        }

        public int nStartIndex
        {
            get { return this.m_nStartIndex; }
        }

        public int nIndexOfMax
        {
            get { return this.m_nIndexOfMax; }
        }

        public int nIndexLength
        {
            get { return this.m_nIndexLength; }
        }

        /// <summary>
        /// The weight is 0 outside the window. With the peak at the start it only falls: start 0
        /// and length 25 give 0.96 at index 0 and 0 at index 24. Otherwise it rises to 1 at the
        /// peak and then falls: start 25, peak 49, length 50 give 0.04 at 25, 1 at 49, 0.96 at 50
        /// and 0 at 74.
        /// </summary>
        protected double calculateFunctionFactor(int nIndex)
        {
            double fResult = 0;

            if (nIndex < this.m_nStartIndex)
                fResult = 0;
            else if (nIndex >= this.m_nStartIndex + this.m_nIndexLength)
                fResult = 0;
            else if (this.m_nStartIndex == this.m_nIndexOfMax)
                fResult = 1.0 - Convert.ToDouble(nIndex - this.m_nStartIndex + 1) / Convert.ToDouble(this.m_nIndexLength);
            else if (nIndex <= this.m_nIndexOfMax)
                fResult = Convert.ToDouble(nIndex - this.m_nStartIndex + 1) / Convert.ToDouble(m_nIndexOfMax - this.m_nStartIndex + 1);
            else
                fResult = 1.0 - Convert.ToDouble(nIndex - this.m_nIndexOfMax) / Convert.ToDouble(this.m_nStartIndex + this.m_nIndexLength - this.m_nIndexOfMax - 1);

            return fResult;
        }
    }

}
