using System;
using System.Collections.Generic;

namespace LoadModelTool
{
    /// <summary>
    /// This class implements basic calculations for statistical signal analysis.
    /// </summary>
    public class CStatisticCalculation
    {
        /// <summary>
        /// Normalize signal. The signal is shifted to zero mean and normalized to variance = 1.
        /// </summary>
        /// <param name="samples">Signal</param>
        /// <returns>Normalized signal</returns>
        public static double[] normalizeSamples(double[] samples)
        {
            double[] data = new double[samples.Length];
            // The mean is subtracted first, so the variance below is computed around 0. For
            // example, [1, 3] gives [-1, 1], a sample variance of 2, and a result of about
            // [-0.707, 0.707].
            double fMean = CStatisticCalculation.meanCalculation(samples);

            for(int i = 0; i < data.Length; i++)
            {
                data[i] = samples[i] - fMean;
            }

            double stdDeviation = Math.Sqrt(CStatisticCalculation.varianceCalculation(data, 0));

            // A signal that is almost constant (standard deviation below 0.001) becomes all zeros
            // instead of being divided by a value near zero.
            if(Math.Sqrt(Math.Pow(stdDeviation, 2)) < 0.001)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = 0;
                }
            }
            else
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = data[i] / stdDeviation;
                }
            }
            return data;
        }

        /// <summary>
        /// Mean value calculation.
        /// </summary>
        /// <param name="data">Signal</param>
        /// <returns>Returns the mean value.</returns>
        public static double meanCalculation(double[] data)
        {
            double mean = 0;
            for (int i = 0; i < data.Length; i++)
            {
                mean += data[i];
            }
            // An empty array gives 0/0, which is NaN.
            mean /= Convert.ToDouble(data.Length);

            return mean;
        }

        /// <summary>
        /// Variance calculation.
        /// </summary>
        /// <param name="data">Signal</param>
        /// <param name="fMean">Mean value of the signal.</param>
        /// <returns>Returns the variance of the signal.</returns>
        public static double varianceCalculation(double[] data, double fMean)
        {
            double variance = 0;
            for (int i = 0; i < data.Length; i++)
            {
                variance += Math.Pow(data[i] - fMean, 2);
            }
            // This divides by n-1, the sample variance. A single sample gives 0/0, which is NaN,
            // and NaN fails the 0.001 test in normalizeSamples, so the data is divided by NaN.
            variance /= Convert.ToDouble(data.Length)-1;

            return variance;
        }

        /// <summary>
        /// Calculate arrays of arrays of complex numbers, by calculating the magnitude and phase mean value for each entry separately.
        /// </summary>
        /// <param name="lSampleArray">List of arrays of complex values.</param>
        /// <returns>Returns and array of complex values. The arrays is collected of the complex values of the collection of arrays of complex values. Each entry of the array is calculated by averaging the values from the collection.</returns>
        public static CComplex[] calculateMeanSamples(List<CComplex[]> lSampleArray)
        {
            double m = 0.0;
            double p = 0.0;
            CComplex[] arMean = null;
            // An empty list returns null instead of an empty array, so callers must check for
            // null.
            if (lSampleArray.Count > 0)
            {
                // The output length is taken from the first array. Every other array must be at
                // least this long, or indexing throws.
                arMean = new CComplex[lSampleArray[0].Length];

                for (int i = 0; i < lSampleArray[0].Length; i++)
                {
                    m = 0.0;
                    p = 0.0;
                    for (int iArray = 0; iArray < lSampleArray.Count; iArray++)
                    {
                        m += lSampleArray[iArray][i].magnitude;
                        // Phases are averaged arithmetically, so values on either side of a wrap
                        // point do not average to a nearby angle.
                        p += lSampleArray[iArray][i].phase;
                    }
                    // Each entry is rebuilt from the averaged magnitude and phase, not from
                    // averaged real and imaginary parts.
                    arMean[i] = new CComplex((m / Convert.ToDouble(lSampleArray.Count)), (p / Convert.ToDouble(lSampleArray.Count)), eCOMPLEX_TYPE.E_MAGNITUDE_PHASE);
                }
            }
            return arMean;
        }

        /// <summary>
        /// Method returns to each entry of the array of complex values the real value.
        /// </summary>
        /// <param name="arComplex">Array of complex values.</param>
        /// <returns>Array of real values.</returns>
        public static double[] getRealData(CComplex[] arComplex)
        {
            double[] arReal = new double[arComplex.Length];
            for (int i = 0; i < arComplex.Length; i++)
            {
                arReal[i] = arComplex[i].real;
            }
            return arReal;
        }

        /// <summary>
        /// Method returns to each entry of the array of complex values the imaginary value.
        /// </summary>
        /// <param name="arComplex">Array of complex values.</param>
        /// <returns>Array of imaginary values.</returns>
        public static double[] getImaginaryData(CComplex[] arComplex)
        {
            double[] arImaginary = new double[arComplex.Length];
            for (int i = 0; i < arComplex.Length; i++)
            {
                arImaginary[i] = arComplex[i].imaginary;
            }
            return arImaginary;
        }
    }
}
