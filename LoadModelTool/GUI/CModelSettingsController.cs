/*
 * Gives the model settings view access to the model's bands and forwards distance, recognition
 * limit and cable resistance calculations to the logic facades. setBands derives each band's
 * output voltage before storing the list in the model. The min and max curve methods build
 * per-frequency envelopes over the measurements flagged for use in the model.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool.GUI
{
    public class CModelSettingsController
    {
        //
        // Operations
        //
        public CModelSettingsController()
        {
        }
        
        public virtual System.Collections.Generic.IEnumerator<CBand> getBandEnumerator()
        {
            return CLogicFacade.instance.model.getBandEnumerator();
        }
        
        public virtual IList<CBand> getBands()
        {
            return CLogicFacade.instance.model.bands;
        }

        public virtual CModel getModel()
        {
            return CLogicFacade.instance.model;
        }

        #region Funktionen zum Berechnen des Euklidischen Abstandes zwischen den Frequenz-Probenpunkten des Frequenzgangs

        public virtual IList<Double> calculateDistance(IList<CImpedanceMeasure> ilImpedanceMeasure, IList<bool> ilbUseInModel)
        {
            return CLogicFacade.instance.bandVerificationFacade.calculateDistance(ilImpedanceMeasure, ilbUseInModel);

        }
        
        #endregion

        #region Funktionen zum Berechnen des UND des LUN

        public virtual UInt32 calculateHighestLimitOfRecognition(IList<Double> ilfDistance, IList<bool> ilbUseInModel, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            return CLogicFacade.instance.bandVerificationFacade.calculateHighestLimitOfRecognition(ilfDistance, ilbUseInModel, distanceSelectionMethod);
        }

        public virtual UInt32 calculateLowestLimitOfUnrecognition(IList<Double> ilfDistance, IList<bool> ilbUseInModel, eDISTANCE_SELECTION_METHOD distanceSelectionMethod)
        {
            return CLogicFacade.instance.bandVerificationFacade.calculateLowestLimitOfUnrecognition(ilfDistance, ilbUseInModel, distanceSelectionMethod);
        }

        #endregion

        public virtual Double measureCableResistance(UInt16 unChannel)
        {
            return CLogicFacade.instance.measureFacade.measureCableResistance(unChannel);
        }

        public virtual void setBands(IList<CBand> ilBands)
        {
            for (int i = 0; i < ilBands.Count; i++)
            {
                // voltageOut is computed from the band's AES power and sensitivity, both converted
                // to double, together with its band impedance.
                ilBands[i].voltageOut = CLogicFacade.instance.cableBandFacade.calcualteBandVoltageOut( Convert.ToDouble( ilBands[i].powerAES ),
                                                                                                       Convert.ToDouble( ilBands[i].sensitivity ),
                                                                                                       ilBands[i].bandImpedance);
            }
            // The model takes the caller's list object itself, after its bands have been updated
            // in place.
            CLogicFacade.instance.model.bands = ilBands;
        }
        #region Berechnungsfunktion für die minimale und maximale Impedanz in einem Frequenzschritt
        public virtual double[] calculateMinImpedanceCurve(CBand band)
        {
            // The curve length comes from the mean measurement, so each used measurement needs at
            // least that many samples.
            int arraySize = band.meanImpedanceMeasurement.Length;
            double[] minimalImpedanceCurve = new Double[arraySize];
            //The minimal array is being initilised
            for (int k = 0; k < arraySize; k++)
            {
                // Starting at Double.MaxValue lets the first used measurement set each point; if
                // no measurement is used, every point stays at MaxValue.
                minimalImpedanceCurve[k] = Double.MaxValue;
            }
            foreach (CImpedanceMeasure impMeasurement in band.impedanceMeasurements)
            {
                if (impMeasurement.useInModel == true)
                {
                    for (int k = 0; k < arraySize; k++)
                    {
                        // For two used measurements with magnitudes [4, 6] and [5, 3], the minimum
                        // curve is [4, 3] and the maximum curve is [5, 6].
                        minimalImpedanceCurve[k] = Math.Min(minimalImpedanceCurve[k], impMeasurement.samples[k].magnitude);
                    }
                }
            }
            return minimalImpedanceCurve;
        }
        
        public virtual double[] calculateMaxImpedanceCurve(CBand band)
        {
            int arraySize = band.meanImpedanceMeasurement.Length;
            double[] maximalImpedanceCurve = new Double[arraySize];
            //The maximal array is being initilised
            for (int k = 0; k < arraySize; k++)
            {
                // Double.MinValue is the most negative double, so any magnitude replaces it; with
                // no used measurement every point stays at that value.
                maximalImpedanceCurve[k] = Double.MinValue;
            }
            foreach (CImpedanceMeasure impMeasurement in band.impedanceMeasurements)
            {
                if (impMeasurement.useInModel == true)
                {
                    for (int k = 0; k < arraySize; k++)
                    {
                        maximalImpedanceCurve[k] = Math.Max(maximalImpedanceCurve[k], impMeasurement.samples[k].magnitude);
                    }
                }
            }
            return maximalImpedanceCurve;
        }
        #endregion
}

}
