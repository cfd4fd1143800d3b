/*
 * Scores every frequency bin of a band as a feedback candidate and picks the bin ranges worth
 * using. calculate multiplies three per-bin factors into m_dQualityCurve: closeness to the band
 * edges, measured phase, and the spread of mean-centred magnitudes across measurements marked for
 * the model. It also fixes the search window m_uStartBin..m_uEndBin, and it must run before
 * autoSelectBins and its helpers, which read that shared state. autoSelectBins repeatedly grows a
 * range around the highest unclaimed bin, keeps only ranges in the buffer holding the largest
 * quality area, and merges ranges that touch. A separate static path rates temperature linearity
 * from resistance changes against the first measurement.
 */
using LoadModelTool.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoadModelTool.GUI
{
    class CFeedbackQuality
    {
        /// <summary>
        /// Per-bin product of the three quality factors; null until calculate runs and empty when
        /// the band's mean measurement length does not match the frequency table.
        /// </summary>
        private double[] m_dQualityCurve;

        /// <summary>
        /// Inclusive window of bins searched for peaks, set by calculate from the band edges
        /// widened by maxOctavesFromXOver.
        /// </summary>
        private UInt32 m_uStartBin;
        private UInt32 m_uEndBin;
        /// <summary>
        /// Ranges chosen by autoSelectBins; getMinBin, getMaxBin and findNextMax read it while it
        /// is being built, so earlier ranges bound and exclude later ones.
        /// </summary>
        private IList<CBinRange> m_lBinRange;

        public CFeedbackQuality()
        {
            m_lBinRange = new List<CBinRange>();
        }


        /// <summary>
        /// Returns 1 between the band's low and high frequency, falling linearly to 0 at
        /// maxOctavesFromXOver octaves outside each edge and 0 beyond. Example with low 1000, high
        /// 4000 and one octave: the limits are 500 and 8000, so 750 gives (750-500)/(1000-500) =
        /// 0.5 and 6000 gives (8000-6000)/(8000-4000) = 0.5.
        /// </summary>
        public static double[] calculateFrequencyRangeQuality(CBand band)
        {
            // Sized from the mean measurement but filled for every frequency-table bin, so
            // calculate checks that both lengths agree before calling.
            double[] frequencyRangeQualityArray = new double[band.meanImpedanceMeasurement.Length];

            for (UInt32 bin = 0; bin < CFrequencyTable.length; bin++)
            {
                double f = CFrequencyTable.binToFrequency(bin);
                double maxOctavesFromXOver = CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.maxOctavesFromXOver;
                double fLowFrequencyLimit = band.lowFrequency / Math.Pow(2, maxOctavesFromXOver);
                double fHighFrequencyLimit = band.highFrequency * Math.Pow(2, maxOctavesFromXOver);
                if (f < fLowFrequencyLimit || f > fHighFrequencyLimit)
                {
                    frequencyRangeQualityArray[bin] = 0;
                }
                else if (f < band.lowFrequency)
                {
                    frequencyRangeQualityArray[bin] = (f - fLowFrequencyLimit) / (band.lowFrequency - fLowFrequencyLimit);
                }
                else if (f > band.highFrequency)
                {
                    frequencyRangeQualityArray[bin] = (fHighFrequencyLimit - f) / (fHighFrequencyLimit - band.highFrequency);
                }
                else
                {
                    frequencyRangeQualityArray[bin] = 1;
                }
            }

            return frequencyRangeQualityArray;
        }


        /// <summary>
        /// Scores each bin by the size of its mean-measurement phase: 1 at zero phase, falling
        /// linearly to 0 at maxPhase and staying 0 beyond it; for example phase -15 with maxPhase
        /// 60 gives 1 - 15/60 = 0.75.
        /// </summary>
        public static double[] calculatePhaseQuality(CBand band)
        {
            CComplex[] complexArray = band.meanImpedanceMeasurement;
            double[] phaseQualityArray = new double[complexArray.Length];

            for (UInt32 bin = 0; bin < CFrequencyTable.length; bin++)
            {
                if (Math.Abs(complexArray[bin].phase) > CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.maxPhase)
                {
                    phaseQualityArray[bin] = 0;
                }
                else
                {
                    phaseQualityArray[bin] = 1 - (Math.Abs(complexArray[bin].phase) / CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.maxPhase);
                }
            }

            return phaseQualityArray;
        }


        /// <summary>
        /// Rates how closely the magnitudes of the measurements marked useInModel agree per bin:
        /// each is copied, centred on its own mean, and the per-bin variance is mapped to
        /// 1/(1+variance), so a variance of 1 gives 0.5. With no marked measurement every bin
        /// scores 0.
        /// </summary>
        public static double[] calculateImpedanceVarianceQuality(CBand band)
        {
            var dataArrayList = new List<double[]>();
            foreach (var impedanceMeasure in band.impedanceMeasurements)
            {
                if (impedanceMeasure.useInModel)
                {
                    // Copying the magnitudes matters because normalize shifts the arrays it is
                    // given in place; the measurement samples stay untouched.
                    double[] tmpArray = new double[impedanceMeasure.samples.Length];
                    for (UInt32 k = 0; k < impedanceMeasure.samples.Length; k++)
                    {
                        tmpArray[k] = impedanceMeasure.samples[k].magnitude;
                    }
                    dataArrayList.Add(tmpArray);
                }
            }

            return calculateVariance(normalize(dataArrayList), 1d, 1d);
        }


        /// <summary>
        /// Scores how evenly resistance changes with temperature: deltas against the first
        /// measurement are centred and rated leniently with factor 100, bins scoring above 0.5
        /// (variance below 0.01) form a mask, and a stricter pass with factor 200 recentres using
        /// only masked bins for the mean.
        /// </summary>
        public static double[] calculateImpedanceTemperatureLinearityQuality(IList<CImpedanceMeasure> impedanceMeasurementList)
        {
            if (impedanceMeasurementList != null && impedanceMeasurementList.Count > 0)
            {
                var deltaResistanceArrayList = calculateDeltaResistance(impedanceMeasurementList, impedanceMeasurementList[0]);
                var arGenerousVarianceQuality = calculateVariance(normalize(deltaResistanceArrayList), 100d, 2d);

                bool[] generousTemperatureMask = new bool[arGenerousVarianceQuality.Length];
                for (int i = 0; i < arGenerousVarianceQuality.Length; i++)
                {
                    generousTemperatureMask[i] = arGenerousVarianceQuality[i] > 0.5;
                }

                // normalize works in place, so this second pass shifts the arrays already centred
                // by the first; with factor 200 and exponent 2, a variance of 0.005 scores 0.5.
                return calculateVariance(normalize(deltaResistanceArrayList, generousTemperatureMask), 200d, 2d);
            }

            // Null or empty input yields an empty array rather than a per-bin result.
            return new double[0];
        }
        /// <summary>
        /// Builds one array per measurement holding the real part of each sample minus the
        /// reference sample's real part at the same index; when the reference is in the list, its
        /// own array is all zeros. The reference needs at least as many samples as each
        /// measurement.
        /// </summary>
        public static IList<double[]> calculateDeltaResistance(IList<CImpedanceMeasure> impedanceMeasurementList, CImpedanceMeasure referenceMeasurement)
        {
            var deltaResistanceArrayList = new List<double[]>();
            foreach (var impedanceMeasurement in impedanceMeasurementList)
            {
                double[] deltaResistanceArray = new double[impedanceMeasurement.samples.Length];
                deltaResistanceArrayList.Add(deltaResistanceArray);

                for (int i = 0; i < impedanceMeasurement.samples.Length; i++)
                {
                    deltaResistanceArray[i] = impedanceMeasurement.samples[i].real;
                    deltaResistanceArray[i] -= referenceMeasurement.samples[i].real;
                }
            }

            return deltaResistanceArrayList;
        }



        private static IList<double[]> normalize(IList<double[]> dataArrayList)
        {
            return normalize(dataArrayList, null);
        }
        /// <summary>
        /// Subtracts from each array its mean over bins below maxFrequencyForModel, counting only
        /// bins whose mask entry is true when a mask is given. The list is copied but the arrays
        /// are shared, so callers' arrays change in place. If the mask excludes every bin, the mean
        /// stays 0 and the array is left as is.
        /// </summary>
        private static IList<double[]> normalize(IList<double[]> dataArrayList, bool[] includeInMeanValueArray)
        {
            IList<double[]> normalizedList = new List<double[]>(dataArrayList);
            foreach (var normalizedArray in normalizedList)
            {
                double meanValue = 0;
                int meanValueWeighting = 0;
                for (int i = 0; i < CFrequencyTable.frequencyToBin(CUtilityFacade.instance.constantsFacade.general.maxFrequencyForModel); i++)
                {
                    if (includeInMeanValueArray == null || includeInMeanValueArray[i])
                    {
                        meanValue += normalizedArray[i];
                        meanValueWeighting++;
                    }
                }
                if (meanValueWeighting > 0)
                {
                    meanValue /= meanValueWeighting;
                }

                // The shift covers every table bin, including those above the range used for the
                // mean.
                for (int i = 0; i < CFrequencyTable.length; i++)
                {
                    normalizedArray[i] -= meanValue;
                }
            }

            return normalizedList;
        }

        /// <summary>
        /// For each bin below maxFrequencyForModel, gathers that bin from every array, passes the
        /// values and their mean to CStatisticCalculation.varianceCalculation, and maps the result
        /// to 1/(1+(variance*qualityFactor)^exponentialFactor), which is 1 at zero variance and
        /// falls toward 0. Bins at or above that limit, and all bins for an empty list, stay 0.
        /// </summary>
        private static double[] calculateVariance(IList<double[]> dataArrayList, double qualityFactor, double exponentialFactor)
        {
            double[] varianceResult = new double[CFrequencyTable.length];
            if (dataArrayList.Count > 0)
            {
                for (UInt32 bin = 0; bin < CFrequencyTable.frequencyToBin(CUtilityFacade.instance.constantsFacade.general.maxFrequencyForModel); bin++)
                {
                    double[] binValue = new double[dataArrayList.Count];
                    double meanValue = 0;
                    foreach (var dataArray in dataArrayList)
                    {
                        // IndexOf gives the array's position in the list so each value lands in
                        // its own slot.
                        binValue[dataArrayList.IndexOf(dataArray)] = dataArray[bin];
                        meanValue += binValue[dataArrayList.IndexOf(dataArray)];
                    }

                    meanValue /= dataArrayList.Count;

                    double variance = CStatisticCalculation.varianceCalculation(binValue, meanValue);

                    varianceResult[bin] = 1.0 / (1 + Math.Pow(variance * qualityFactor, exponentialFactor));
                }
            }
            return varianceResult;
        }


        /// <summary>
        /// Must run before autoSelectBins, since it fills the quality curve and the search window.
        /// On a length mismatch it stores an empty curve and returns, leaving the previous ranges
        /// and window as they were.
        /// </summary>
        public void calculate(CBand band)
        {
            if (band.meanImpedanceMeasurement.Length != CFrequencyTable.length)
            {
                m_dQualityCurve = new double[0];
                return;
            }

            double[] frequencyRangeQuality = calculateFrequencyRangeQuality(band);
            double[] phaseQuality = calculatePhaseQuality(band);
            double[] variance = calculateImpedanceVarianceQuality(band);

            m_dQualityCurve = new double[CFrequencyTable.length];
            for (uint i = 0; i < CFrequencyTable.length; i++)
            {
                // Each factor lies in 0..1, so the product does too and any zero factor vetoes the
                // bin; for example 0.5 * 0.75 * 0.8 = 0.3.
                m_dQualityCurve[i] = frequencyRangeQuality[i] * phaseQuality[i] * variance[i];
            }

            // Uses the same octave-widened limits as calculateFrequencyRangeQuality, so the window
            // covers the bins where the range factor can be nonzero.
            m_uStartBin = CFrequencyTable.frequencyToBin(band.lowFrequency / Math.Pow(2, CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.maxOctavesFromXOver));
            m_uEndBin = CFrequencyTable.frequencyToBin(band.highFrequency * Math.Pow(2, CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.maxOctavesFromXOver));
            autoSelectBins();
        }
        protected void autoSelectBins()
        {
            m_lBinRange.Clear();

            UInt32 uPeakBin;
            // Ends because every range returned contains its peak bin, so each round removes at
            // least one bin from the search until none is above minQualityToIncludeBin.
            while (findNextMax(out uPeakBin))
            {
                m_lBinRange.Add(calculateRangeForBin(uPeakBin));
            }

            // The buffer holding the range with the largest quality sum wins; the comparison is
            // strict, so ties keep the earlier range, and E_LF stays chosen when no range has a
            // positive sum.
            double fMaxSum = 0;
            eBIN_SELECT_BUFFER eSelectedBuffer = eBIN_SELECT_BUFFER.E_LF;
            foreach (var binRange in m_lBinRange)
            {
                double fSum = calculateAreaForRange(binRange);
                if (fSum > fMaxSum)
                {
                    fMaxSum = fSum;
                    eSelectedBuffer = CFrequencyTable.getBufferForBin(binRange.start);
                }
            }

            bool bRemovedBuffer = true;
            // Removing from a List inside foreach throws on the next step, so each removal breaks
            // out and rescans until a full pass removes nothing.
            while (bRemovedBuffer)
            {
                bRemovedBuffer = false;
                foreach (var binRange in m_lBinRange)
                {
                    if (CFrequencyTable.getBufferForBin(binRange.start) != eSelectedBuffer)
                    {
                        m_lBinRange.Remove(binRange);
                        bRemovedBuffer = true;
                        break;
                    }
                }
            }

            // Ranges can share a boundary bin because getMinBin and getMaxBin stop at neighbours'
            // end and start bins; such touching ranges are joined here, so 10..15 and 15..20
            // become 10..20.
            bool bRestart = true;
            while (bRestart)
            {
                bRestart = false;
                foreach (var currentBinRange in m_lBinRange)
                {
                    foreach (var binRange in m_lBinRange)
                    {
                        if (currentBinRange != binRange)
                        {
                            if (currentBinRange.end == binRange.start || currentBinRange.start == binRange.end)
                            {
                                CBinRange newBinRange = new CBinRange(Math.Min(currentBinRange.start, binRange.start), Math.Max(currentBinRange.end, binRange.end));

                                // The merged range takes the current range's position before both
                                // originals are removed, and the scan restarts because the list
                                // changed during enumeration.
                                m_lBinRange.Insert(m_lBinRange.IndexOf(currentBinRange), newBinRange);

                                m_lBinRange.Remove(binRange);
                                m_lBinRange.Remove(currentBinRange);

                                bRestart = true;
                                break;
                            }
                        }
                    }
                    if (bRestart)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the bin in the window with the highest quality strictly above
        /// minQualityToIncludeBin that lies outside every selected range; ties keep the lowest bin.
        /// On false, uPeakBin is 0 and carries no meaning.
        /// </summary>
        protected bool findNextMax(out UInt32 uPeakBin)
        {
            bool bFoundBinBool = false;
            double fMaxQuality = CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.minQualityToIncludeBin;
            uPeakBin = UInt32.MinValue;

            //Locate bin with max quality
            for (UInt32 bin = m_uStartBin; bin <= m_uEndBin; bin++)
            {
                bool bBinIsPartOfOtherRegion = false;
                foreach (var binRange in m_lBinRange)
                {
                    if (bin >= binRange.start && bin <= binRange.end)
                    {
                        //Criteria to exclude current bin
                        bBinIsPartOfOtherRegion = true;
                        break;
                    }
                }

                if (bBinIsPartOfOtherRegion == false)
                {
                    if (m_dQualityCurve[bin] > fMaxQuality)
                    {
                        bFoundBinBool = true;
                        fMaxQuality = m_dQualityCurve[bin];
                        uPeakBin = bin;
                    }
                }
            }

            return bFoundBinBool;
        }


        /// <summary>
        /// Grows a range outward from the peak one bin at a time, taking the higher neighbour (the
        /// upper one on a tie) and staying within getMinBin..getMaxBin. It stops once the range's
        /// mean quality falls below minMeanValueComparedToRegionMaxPeak times the peak value, or
        /// the newly added bin is below minQualityToIncludeBin; the bin that triggers the stop
        /// stays in the result.
        /// </summary>
        protected CBinRange calculateRangeForBin(UInt32 uBin)
        {
            UInt32 minInterest = getMinBin(uBin);
            UInt32 maxInterest = getMaxBin(uBin);

            UInt32 cStart;
            UInt32 cEnd;
            cStart = cEnd = uBin;
            while (cStart > minInterest || cEnd < maxInterest)
            {
                UInt32 c;
                if (cStart > minInterest && cEnd < maxInterest)
                {
                    // cStart is above minInterest here, so cStart - 1 cannot wrap below zero.
                    if (m_dQualityCurve[cStart - 1] > m_dQualityCurve[cEnd + 1])
                    {
                        c = --cStart;
                    }
                    else
                    {
                        c = ++cEnd;
                    }
                }
                else if (cStart > minInterest)
                {
                    c = --cStart;
                }
                else
                {
                    c = ++cEnd;
                }

                // Example for the mean test alone: peak 0.8 with ratio 0.5 gives a limit of 0.4;
                // values 0.8, 0.4, 0.1, 0.1 give means 0.8, 0.6, 0.43, 0.35, so the fourth bin
                // ends growth.
                if (calculateAreaForRange(new CBinRange(cStart, cEnd)) / (cEnd - cStart + 1) < CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.minMeanValueComparedToRegionMaxPeak * m_dQualityCurve[uBin] ||
                    m_dQualityCurve[c] < CUtilityFacade.instance.constantsFacade.feedbackRegionSelection.minQualityToIncludeBin)
                {
                    break;
                }
            }

            return new CBinRange(cStart, cEnd);
        }

        /// <summary>
        /// Lower limit for growth: the start of the peak's buffer or the window start, whichever is
        /// higher, raised to the end bin of any selected range lying below the peak.
        /// </summary>
        protected UInt32 getMinBin(UInt32 uBin)
        {
            UInt32 uLowestInterest = Math.Max(CFrequencyTable.getRangeForBuffer(CFrequencyTable.getBufferForBin(uBin)).start, m_uStartBin);

            foreach (var binRange in m_lBinRange)
            {
                if (uBin > binRange.end)
                {
                    uLowestInterest = Math.Max(uLowestInterest, binRange.end);
                }
            }

            return uLowestInterest;
        }
        /// <summary>
        /// Upper limit for growth, mirroring getMinBin: the lower of the buffer end and the window
        /// end, cut to the start bin of any selected range above the peak.
        /// </summary>
        protected UInt32 getMaxBin(UInt32 uBin)
        {
            UInt32 uHighestInterest = Math.Min(CFrequencyTable.getRangeForBuffer(CFrequencyTable.getBufferForBin(uBin)).end, m_uEndBin);

            foreach (var binRange in m_lBinRange)
            {
                if (uBin < binRange.start)
                {
                    uHighestInterest = Math.Min(uHighestInterest, binRange.start);
                }
            }

            return uHighestInterest;
        }

        /// <summary>
        /// Sums the quality curve over the range with both ends included, so 3..5 adds three bins.
        /// </summary>
        protected double calculateAreaForRange(CBinRange binRange)
        {
            double fSum = 0;
            for (UInt32 bin = binRange.start; bin <= binRange.end; bin++)
            {
                fSum += m_dQualityCurve[bin];
            }
            return fSum;
        }
        
        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public double[] qualityCurve
        {
            get
            {
                return m_dQualityCurve;
            }
        }
        /// <summary>
        /// Builds a new array of the selected ranges in list order, so reassigning its slots leaves
        /// the stored list unchanged.
        /// </summary>
        public CBinRange[] autoSelectedBins
        {
            get
            {
                CBinRange[] binRangeArray = new CBinRange[m_lBinRange.Count];
                UInt32 u = 0;
                foreach (var binRange in m_lBinRange)
                {
                    binRangeArray[u++] = binRange;
                }
                return binRangeArray;
            }
        }
    }
}
