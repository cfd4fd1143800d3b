/*
 * Averages a sample window, weighting each sample by the base class's triangular factor.
 */
using System;

namespace LoadModelTool
{
    public class CFeatureCalculationFunctorMean : FeatureCalculationFunctorBase
    {
        public CFeatureCalculationFunctorMean(int nStartIndex, int nIndexOfMax, int nIndexLength)
            : base(nStartIndex, nIndexOfMax, nIndexLength)
        {

        }

        /// <summary>
        /// Divides by the window length, not by the sum of weights. Example: all ones over 25 to 74
        /// peaking at 49 gives 25 / 50 = 0.5.
        /// </summary>
        public override double doCalculation(double[] arData)
        {
            double fResult = 0;
            double fFactor = 1.0 / Convert.ToDouble(this.nIndexLength);

            for (int i = 0; i < this.nIndexLength; i++)
            {
                fResult += arData[i + this.nStartIndex] * this.calculateFunctionFactor(i + this.nStartIndex) * fFactor;
            }

            return fResult;
        }
    }


}
