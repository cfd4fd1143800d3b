/*
 * Reduces impedance samples to windowed mean and variance features, builds a band profile from the
 * flagged measurements, and scores how far each measurement lies from it. calculateSamplesFeature
 * yields one mean and one variance per window, and calculateModelFeatures averages these over the
 * flagged measurements, keeping an inverse-variance weight per value. calculateDistance combines
 * that profile with a window from calculateRollOffAttributes and calls calculateMahalanobis for
 * every measurement. The recognition-limit methods then turn the flagged distances into integer
 * thresholds. The functor lists are shared by all calls, and each variance functor carries a mean
 * from one step to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LoadModelTool.Utility;

namespace LoadModelTool
{
    public class CBandVerificationFacade
    {
        /// <summary>
        /// The two lists hold the same windows in the same order, and calculateSamplesFeature
        /// relies on index i meaning the same window in both.
        /// </summary>
        private List<CFeatureCalculationFunctorMean> m_lFeatureCalculationFunctorMean;
        private List<CFeatureCalculationFunctorVariance> m_lFeatureCalculationFunctorVariance;
        /// <summary>
        /// Returned by bandFeature; it stays an empty CFeature until calculatePreset receives at
        /// least one measurement.
        /// </summary>
        private CFeature m_bandfeature;

        public CBandVerificationFacade()
        {
            this.m_lFeatureCalculationFunctorMean = new List<CFeatureCalculationFunctorMean>();
            this.m_lFeatureCalculationFunctorVariance = new List<CFeatureCalculationFunctorVariance>();

            // Arguments are start, peak and length. The first window covers samples 0 to 24 and
            // falls from its start. The others span 0-49, 25-74, 50-99, 75-124, 100-147 and
            // 125-147, peaking at 24, 49, 74, 99, 124 and 147. Sample 147 is read, so the
            // normalized samples need at least 148 entries.
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(0, 0, 25));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(0, 24, 50));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(25, 49, 50));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(50, 74, 50));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(75, 99, 50));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(100, 124, 48));
            this.m_lFeatureCalculationFunctorMean.Add(new CFeatureCalculationFunctorMean(125, 147, 23));

            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(0, 0, 25));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(0, 24, 50));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(25, 49, 50));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(50, 74, 50));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(75, 99, 50));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(100, 124, 48));
            this.m_lFeatureCalculationFunctorVariance.Add(new CFeatureCalculationFunctorVariance(125, 147, 23));

            this.m_bandfeature = new CFeature();
        }

        /// <summary>
        /// An empty list keeps the previous profile; calculateBandFeature would otherwise return
        /// null for it.
        /// </summary>
        public void calculatePreset(IList<CImpedanceMeasure> ilSelectedMeasurement)
        {
            if (ilSelectedMeasurement.Count > 0)
            {
                this.m_bandfeature = this.calculateBandFeature(ilSelectedMeasurement);
            }
        }

        public CFeature bandFeature
        {
            get
            {
                return this.m_bandfeature;
            }
        }       

        public IList<double> calculateDistance(IList<CImpedanceMeasure> ilImpedanceMeasurement)
        {
            return this.calculateDistance(ilImpedanceMeasurement, this.getUseInModelFromImpedanceMeasure(ilImpedanceMeasurement));
        }

        /// <summary>
        /// ilbUseInModel is read at every index of ilImpedanceMeasurement, so it needs at least as
        /// many entries. Every measurement gets a distance, flagged or not, in input order.
        /// </summary>
        public IList<double> calculateDistance(IList<CImpedanceMeasure> ilImpedanceMeasurement, IList<bool> ilbUseInModel)
        {
            if (ilbUseInModel.Count == 0)
                return new List<double>();

            CFeature bandfeature;
            CComplex[] bandReferenceCurve;
            CRollOffAttribute bandRollOff;

            List<CImpedanceMeasure> ilMeasurement = new List<CImpedanceMeasure>();
            List<CComplex[]> ilModelSamples = new List<CComplex[]>();

            for (int i = 0; i < ilImpedanceMeasurement.Count; i++ )
            {
                if (ilbUseInModel[i] == true)
                {
                    ilMeasurement.Add(ilImpedanceMeasurement[i]);
                    ilModelSamples.Add(ilImpedanceMeasurement[i].samples);
                }
            }

            // With no measurement flagged there is no profile to measure against, so no
            // measurement has a distance.
            if (ilMeasurement.Count == 0)
                return ilImpedanceMeasurement.Select(impedanceMeasurement => double.NaN).ToList();

            // The profile and the roll-off window both come from the flagged measurements only.
            // The window is taken from the mean of their raw complex samples, not from their
            // features.
            bandfeature = this.calculateBandFeature(ilMeasurement);
            bandReferenceCurve = CStatisticCalculation.calculateMeanSamples(ilModelSamples);
            bandRollOff = this.calculateRollOffAttributes(bandReferenceCurve);

            List<double> ilfDistance = new List<double>(ilImpedanceMeasurement.Count);
            foreach (CImpedanceMeasure impedanceMeasurement in ilImpedanceMeasurement)
            {
                // The measurement's means and then its variances all go into the mean list. This
                // matches the means-then-variances layout of the profile from
                // calculateModelFeatures, so entries i and i + half line up in
                // calculateMahalanobis.
                CFeature feature = new CFeature();

                foreach (double meanFeature in impedanceMeasurement.samplesFeature.meanFeature)
                {
                    feature.addMeanFeature(meanFeature);
                }

                foreach (double varianceFeature in impedanceMeasurement.samplesFeature.varianceFeature)
                {
                    feature.addMeanFeature(varianceFeature);
                }

                ilfDistance.Add(this.calculateMahalanobis(bandfeature.meanFeature, feature.meanFeature, bandfeature.varianceFeature, bandfeature.varianceFeatureLength, bandRollOff));
            }

            return ilfDistance;
        }

        public uint calculateHighestLimitOfRecognition(IList<double> ilfDistance, IList<CImpedanceMeasure> ilImpedanceMeasure, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            return this.calculateHighestLimitOfRecognition(ilfDistance, getUseInModelFromImpedanceMeasure(ilImpedanceMeasure), distanceSelectionMethod);
        }

        public uint calculateHighestLimitOfRecognition(IList<double> ilfDistance, IList<bool> ilbUseInModel, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            // Starts at zero, so with no flagged entry, or only NaN distances, the result is 0; a
            // NaN never wins the comparison.
            double fMaxDistance = 0;

            for (int i = 0; i < ilfDistance.Count; i++)
            {
                if (ilbUseInModel[i] == true)
                    if (ilfDistance[i] > fMaxDistance)
                        fMaxDistance = ilfDistance[i];
            }

            // Example: a largest flagged distance of 1.2 gives 4 for loose (ceil 3.6), 3 for
            // medium (ceil 2.4) and 2 for tight; any other method gives 0.
            switch (distanceSelectionMethod)
            {
                case eDISTANCE_SELECTION_METHOD.E_LOOSE_FIT:
                    return (uint)Math.Ceiling(fMaxDistance * 3);
                case eDISTANCE_SELECTION_METHOD.E_MEDIUM_FIT:
                    return (uint)Math.Ceiling(fMaxDistance * 2);
                case eDISTANCE_SELECTION_METHOD.E_TIGHT_FIT:
                    return (uint)Math.Ceiling(fMaxDistance);
                default:
                    return 0;
            }
        }

        public uint calculateLowestLimitOfUnrecognition(IList<double> ilfDistance, IList<CImpedanceMeasure> ilImpedanceMeasure, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            return this.calculateLowestLimitOfUnrecognition(ilfDistance, getUseInModelFromImpedanceMeasure(ilImpedanceMeasure), distanceSelectionMethod);
        }

        public uint calculateLowestLimitOfUnrecognition(IList<double> ilfDistance, IList<bool> ilbUseInModel, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            // Twice the recognition limit for the same inputs; in the 1.2 loose example this gives
            // 8.
            return 2 * this.calculateHighestLimitOfRecognition(ilfDistance, ilbUseInModel, distanceSelectionMethod);
        }

        /// <summary>
        /// Returns false when any band that has measurements still has all four roll-off values at
        /// zero and expectedCount 1, the state setRollOffAttributes stores for a failed roll-off
        /// result. Bands without measurements are not checked, so a model with no such bands gives
        /// true.
        /// </summary>
        public bool checkRollOffAttributesLegal(CModel model)
        {
            CBand band = null;
            IEnumerator<CBand> bands = model.getBandEnumerator();
            bool ret = true;

            while (bands.MoveNext() == true)
            {
                band = bands.Current;

                if (band.impedanceMeasurements.Count > 0)
                {
                    ret = ret && (
                        (band.featureStart != 0) ||
                        (band.featureStop != 0) ||
                        (band.countStart != 0) ||
                        (band.countStop != 0) ||
                        (band.expectedCount != 1));
                }
            }

            return ret;
        }

        /// <summary>
        /// Finds the first and last bins, up to the bin of the model's maximum frequency, where the
        /// reference magnitude is below 40, and maps them onto window indexes. An empty curve, no
        /// such bin, or bins in the wrong order give all zeros, and calculateMahalanobis still uses
        /// feature 0 then.
        /// </summary>
        public CRollOffAttribute calculateRollOffAttributes(CComplex[] arReferenceCurve)
        {
            CRollOffAttribute rollOff = new CRollOffAttribute();

            UInt32 unCountStart = 0;
            UInt32 unCountStop = CFrequencyTable.frequencyToBin(CUtilityFacade.instance.constantsFacade.general.maxFrequencyForModel);
            UInt32 unFeatureStart = 0;
            UInt32 unFeatureStop = 0;

            bool bCountStartFinded = false;
            bool bCountStopFinded = false;

            for (int i = 0; i < arReferenceCurve.Length && i < unCountStop; i++)
            {
                if (arReferenceCurve[i].magnitude < 40)
                {
                    unCountStart = Convert.ToUInt32(i);
                    bCountStartFinded = true;
                    break;
                }
            }

            // Scans down from the limit bin itself; for an empty curve it starts at -1 and does
            // not run.
            for (int i = arReferenceCurve.Length > 0 ? Convert.ToInt32(unCountStop) : -1; i >= 0; i--)
            {
                if (arReferenceCurve[i].magnitude < 40)
                {
                    unCountStop = Convert.ToUInt32(i);
                    bCountStopFinded = true;
                    break;
                }
            }

            if (!bCountStartFinded || !bCountStopFinded)
            {
                rollOff.countStart = 0;
                rollOff.countStop = 0;
                rollOff.featureStart = 0;
                rollOff.featureStop = 0;
                return rollOff;
            }


            if (unCountStart >= unCountStop)
            {
                rollOff.countStart = 0;
                rollOff.countStop = 0;
                rollOff.featureStart = 0;
                rollOff.featureStop = 0;
                return rollOff;
            }

            FeatureCalculationFunctorBase functor = null;

            // featureStart is the first window whose quarter point, start + length / 4, reaches
            // countStart. These points are 6, 12, 37, 62, 87, 112 and 130; beyond 130 none
            // matches, and the value stays 0.
            for (int i = 0; i < this.m_lFeatureCalculationFunctorMean.Count; i++)
            {
                functor = this.m_lFeatureCalculationFunctorMean[i];

                if (functor.nStartIndex + (functor.nIndexLength / 4) >= unCountStart)
                {
                    unFeatureStart = Convert.ToUInt32(i);
                    break;
                }
            }

            // featureStop is the last window whose three-quarter point, start + length * 3 / 4, is
            // at most countStop. These points are 18, 37, 62, 87, 112, 136 and 142. Example:
            // countStart 10 and countStop 100 give features 1 to 3.
            for (int i = this.m_lFeatureCalculationFunctorMean.Count - 1; i >= 0; i--)
            {
                functor = this.m_lFeatureCalculationFunctorMean[i];

                if (functor.nStartIndex + (functor.nIndexLength * 3 / 4) <= unCountStop)
                {
                    unFeatureStop = Convert.ToUInt32(i);
                    break;
                }
            }

            // A narrow range ends here, e.g. countStart 40 and countStop 50 give start 3 and stop
            // 2.
            if (unFeatureStart > unFeatureStop)
            {
                rollOff.countStart = 0;
                rollOff.countStop = 0;
                rollOff.featureStart = 0;
                rollOff.featureStop = 0;
                return rollOff;
            }

            rollOff.countStart = unCountStart;
            rollOff.countStop = unCountStop;
            rollOff.featureStart = unFeatureStart;
            rollOff.featureStop = unFeatureStop;


            return rollOff;
        }

        /// <summary>
        /// Copies the window onto the band and sets expectedCount to 1, which is the pattern
        /// checkRollOffAttributesLegal inspects.
        /// </summary>
        public virtual void setRollOffAttributes(CRollOffAttribute rollOffAttribute, CBand band)
        {
            band.countStart = rollOffAttribute.countStart;
            band.countStop = rollOffAttribute.countStop;
            band.featureStart = rollOffAttribute.featureStart;
            band.featureStop = rollOffAttribute.featureStop;
            band.expectedCount = 1;
        }

        /// <summary>
        /// Normalizes first, then for each window takes the weighted mean and, around that mean,
        /// the weighted variance, appending both in window order.
        /// </summary>
        public CFeature calculateSamplesFeature(double[] arImpedance)
        {
            double[] arNormalized = CStatisticCalculation.normalizeSamples(arImpedance);
            CFeature featureImpedance = new CFeature();

            for (int i = 0; i < this.m_lFeatureCalculationFunctorMean.Count; i++)
            {
                double fMean = this.m_lFeatureCalculationFunctorMean[i].doCalculation(arNormalized);
                featureImpedance.addMeanFeature(fMean);

                // The variance functors are shared state, so this mean must be set just before the
                // matching doCalculation.
                this.m_lFeatureCalculationFunctorVariance[i].fMeanValue = fMean;

                double fVariance = this.m_lFeatureCalculationFunctorVariance[i].doCalculation(arNormalized);
                featureImpedance.addVarianceFeature(fVariance);
            }

            return featureImpedance;
        }

        protected CFeature calculateBandFeature(IList<CImpedanceMeasure> ilMeasurement)
        {
            List<CFeature> ilMeasurementFeature = new List<CFeature>();

            foreach (CImpedanceMeasure measurement in ilMeasurement)
            {
                ilMeasurementFeature.Add(measurement.samplesFeature);
            }

            return this.calculateModelFeatures(ilMeasurementFeature);
        }

        /// <summary>
        /// For each value position it stores the mean over all measurements as the profile value
        /// and 1 / variance as the weight. The mean-based values come first, then the
        /// variance-based ones, all in the profile's mean list. Each feature needs at least as many
        /// entries as the first. A variance of zero makes the weight positive infinity, and an
        /// empty input gives null.
        /// </summary>
        protected CFeature calculateModelFeatures(IList<CFeature> ilMeasurementFeature)
        {
            CFeature modelfeature = null;

            if (ilMeasurementFeature.Count > 0)
            {
                modelfeature = new CFeature();
                double[] arTemp = new double[ilMeasurementFeature.Count];

                for (int i = 0; i < ilMeasurementFeature[0].meanFeature.Length; i++)
                {
                    for (int k = 0; k < ilMeasurementFeature.Count; k++)
                    {
                        arTemp[k] = ilMeasurementFeature[k].meanFeature[i];
                    }

                    double fMean = CStatisticCalculation.meanCalculation(arTemp);
                    double fVariance = CStatisticCalculation.varianceCalculation(arTemp, fMean);

                    modelfeature.addMeanFeature(fMean);
                    modelfeature.addVarianceFeature(1.0 / fVariance);
                }

                for (int i = 0; i < ilMeasurementFeature[0].varianceFeature.Length; i++)
                {
                    for (int k = 0; k < ilMeasurementFeature.Count; k++)
                    {
                        arTemp[k] = ilMeasurementFeature[k].varianceFeature[i];
                    }

                    double fMean = CStatisticCalculation.meanCalculation(arTemp);
                    double fVariance = CStatisticCalculation.varianceCalculation(arTemp, fMean);

                    modelfeature.addMeanFeature(fMean);
                    modelfeature.addVarianceFeature(1.0 / fVariance);
                }
            }

            return modelfeature;
        }

        /// <summary>
        /// Sums the weighted squared differences of entries i and i + iLength / 2 for each i from
        /// featureStart to featureStop, then takes the root. Example: one feature with a mean
        /// difference of 0.5, weight 4 and no variance difference gives sqrt(1) = 1.
        /// </summary>
        protected double calculateMahalanobis(double[] bandMean, double[] measurementMean, double[] bandVariance, int iLength, CRollOffAttribute rollOffAttribute)
        {
            int iHalfCount = iLength / 2;

            // featureStop must lie in the first half so that i + iHalfCount stays inside the
            // arrays.
            if (rollOffAttribute.featureStop >= iHalfCount)
                throw new ArgumentOutOfRangeException("rollOffAttribute.featureStop");

            double fMahalanobis = 0;

            for (int i = Convert.ToInt32(rollOffAttribute.featureStart); i<=Convert.ToInt32(rollOffAttribute.featureStop); i++)
            {
                // A feature that the measurement matches exactly adds nothing, also where the band
                // has no spread and so an infinite or undefined weight.
                if (bandMean[i] != measurementMean[i])
                    fMahalanobis += (bandMean[i] - measurementMean[i]) * (bandMean[i] - measurementMean[i]) * bandVariance[i];
                if (bandMean[i + iHalfCount] != measurementMean[i + iHalfCount])
                    fMahalanobis += (bandMean[i + iHalfCount] - measurementMean[i + iHalfCount]) * (bandMean[i + iHalfCount] - measurementMean[i + iHalfCount]) * bandVariance[i + iHalfCount];
            }

            return Math.Sqrt(fMahalanobis);
        }

        protected IList<bool> getUseInModelFromImpedanceMeasure(IList<CImpedanceMeasure> ilImpedanceMeasure)
        {
            IList<bool> ilbUseInModel = new List<bool>(ilImpedanceMeasure.Count);

            for (int i = 0; i < ilImpedanceMeasure.Count; i++)
            {
                // Inserting at index i into a list that holds i entries appends, so the flags keep
                // the measurement order.
                ilbUseInModel.Insert(i, ilImpedanceMeasure[i].useInModel);
            }

            return ilbUseInModel;
        }
    }
}
