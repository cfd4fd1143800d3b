/*
 * Turns raw per-channel resistance readings into voice-coil temperatures and decides, per band,
 * when a heating run has settled, timed out or failed. startMeasurement must run first: it creates
 * one calculation state per band name and records the start time. calculateTemperatureSample
 * converts each batch into band/sample pairs, which are the input that checkFaultTemperature,
 * addTemperatureSample and checkMeasurement take. checkMeasurement appends low-pass filtered
 * values and slopes to the band states. Outcomes such as finished, time-out, too little rise or a
 * fault temperature are reported by throwing CTemperatureMeasureException with a cause, not by
 * return values.
 */
using System;
using System.Collections.Generic;
using LoadModelTool.Utility;

namespace LoadModelTool {
    public class CTemperatureCalculationFacade {
        /// <summary>
        /// One state per band name, holding the filtered and raw temperatures, slopes and flags; it
        /// is null until startMeasurement, so the check methods throw NullReferenceException if
        /// called before it.
        /// </summary>
        IDictionary<string, CTemperatureCalculationState> m_measureState = null;
        /// <summary>
        /// Local wall-clock start of the run, used by the time-out and temperature-rise checks.
        /// </summary>
        DateTime m_startMeasurementTime;

        /// <summary>
        /// Several channels may share one band, so a name is added only once; calling again
        /// replaces all states and restarts the clock.
        /// </summary>
        public virtual void startMeasurement(IList<CBand> ilBand) {
            m_measureState = new Dictionary<string, CTemperatureCalculationState>();
            
            for(int a = 0; a < ilBand.Count; a++) { 
                if(!m_measureState.ContainsKey(ilBand[a].name)) {                    
                    m_measureState.Add(ilBand[a].name, new CTemperatureCalculationState());
                }
            }

            m_startMeasurementTime = DateTime.Now;
        }

        /// <summary>
        /// Only samples from connected channels whose band is marked doMeasure produce a pair;
        /// others are dropped, so the list may be shorter than the array or empty. Each pair holds
        /// the band and a CBandTemperatureSample built from the sample's counter, temperature,
        /// resistance, URms and IRms.
        /// </summary>
        public virtual List<CPair<CBand, CBandTemperatureSample>> calculateTemperatureSample(CTemperatureSample[] arSample) {
            double fTemperature = 0.0;
            List<CPair<CBand, CBandTemperatureSample>> ilBand = new List<CPair<CBand, CBandTemperatureSample>>();
            CPair<CBand, CBandTemperatureSample> band = null;
            CBand tmpBand = null;

            for (int a = 0; a < arSample.Length; a++) {
                if (CLogicFacade.instance.model.connector.isChannelConnected(arSample[a].channel)){
                    tmpBand = CLogicFacade.instance.model.connector.getBand(arSample[a].channel);

                    if(tmpBand.doMeasure) {
                        double tmpResistance = 0;
                        // The reference resistance is the first sample stored for the band's
                        // selected measurement. While that list is empty
                        // (CTemperatureMeasureFacade.startMeasurement clears it), the current
                        // reading is its own reference, so dR is 0 and the result equals the
                        // ambient temperature.
                        if(tmpBand.selectedTemperatureMeasurement.sample.Count > 0) {
                            tmpResistance = tmpBand.selectedTemperatureMeasurement.sample[0].resistance;
                        } else {
                            tmpResistance = arSample[a].resistance;
                        }

                        fTemperature = calculateTemperature(arSample[a].resistance - tmpResistance, Convert.ToDouble(tmpBand.selectedTemperatureMeasurement.ambientTemperature), tmpBand.selectedTemperatureMeasurement.resistance0, tmpBand.voiceCoilTemperatureCoefficient);
                        band = new CPair<CBand, CBandTemperatureSample>(tmpBand, new CBandTemperatureSample(arSample[a].counter, fTemperature, arSample[a].resistance, arSample[a].URms, arSample[a].IRms));
                        ilBand.Add(band);
                    }
                }
            }

            return ilBand;
        }

        /// <summary>
        /// Filtering must come before the slope step, which reads the filtered values and the batch
        /// start index that filtering sets. The checks then throw in this order, so a run where all
        /// bands finished reports that even if the time limit has also passed.
        /// </summary>
        public virtual void checkMeasurement(List<CPair<CBand, CBandTemperatureSample>> measurelist) {
            calculateFilterValue(measurelist);
            calculateCurveSlope();

            checkCurveSlope(); 
            checkAllBandsMeasurementFinnished();
            checkTimeOut();
            checkEnoughTemperatureRise();
        }

        /// <summary>
        /// The magnet limit is tested before the voice-coil limits, so a sample above both reports
        /// the magnet cause; the first offending pair in list order ends the loop.
        /// </summary>
        public virtual void checkFaultTemperature(List<CPair<CBand, CBandTemperatureSample>> measurelist) {
            for (int a = 0; a < measurelist.Count; a++) {
                if (measurelist[a].second.temperature > measurelist[a].first.magnetFaultTemperature) {
                    throw new CTemperatureMeasureException(measurelist[a].first, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_MAGNET_FAULT_TEMP);
                }

                // Voice-coil cause if the temperature exceeds either the band's own limit or the
                // global maximum from the constants.
                if ((measurelist[a].second.temperature > measurelist[a].first.voiceCoilFaultTemperature) || (measurelist[a].second.temperature > CUtilityFacade.instance.constantsFacade.temperatureMeasurement.maxVoiceCoilTemperature)) {
                    throw new CTemperatureMeasureException(measurelist[a].first, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_VOICE_COIL_FAULT_TEMP);
                }
            }
        }

        public virtual void addTemperatureSample(List<CPair<CBand, CBandTemperatureSample>> measurelist) {
            CLogicFacade.instance.model.addTemperatureMeasurement(measurelist);
        }

        /// <summary>
        /// Returns the live dictionary itself, so callers see the states change as later batches
        /// are checked.
        /// </summary>
        public virtual IDictionary<string, CTemperatureCalculationState> temperatureCalculationState {
            get {
                return m_measureState;
            }
        }

        /// <summary>
        /// For each pair of the batch, appends the raw temperature to originalMeasure and a
        /// first-order low-pass value to filteredMeasure in its band's state, and marks where the
        /// batch's values start.
        /// </summary>
        protected virtual void calculateFilterValue(List<CPair<CBand, CBandTemperatureSample>> measurelist) {
            CTemperatureCalculationState state = null;
            IDictionary<string, string> tmpdic = new Dictionary<string, string>();

            // A band without values in this batch has nothing new for the slope step.
            foreach (CTemperatureCalculationState bandState in m_measureState.Values) {
                bandState.firstIndexOfLastSample = bandState.filteredMeasure.Count;
            }

            for (int a = 0; a < measurelist.Count; a++) {
                if (m_measureState.ContainsKey(measurelist[a].first.name)) {
                    state = m_measureState[measurelist[a].first.name];
                }

                // The first pair of a band in this batch records the index where this batch's
                // filtered values begin; calculateCurveSlope starts from there.
                if (!tmpdic.ContainsKey(measurelist[a].first.name)) {
                    tmpdic.Add(measurelist[a].first.name, "");
                    state.firstIndexOfLastSample = state.filteredMeasure.Count;
                }

                //calculate Low Pass Filter value
                double fLastLPFilterValue = 0;
                // Seeding with the raw value makes a band's first filtered value equal its first
                // temperature.
                if (state.filteredMeasure.Count > 0) {
                    fLastLPFilterValue = state.filteredMeasure[state.filteredMeasure.Count - 1];
                } else {
                    fLastLPFilterValue = measurelist[a].second.temperature;
                }
                // y = k*x + (1-k)*yPrev with k from the constants; for example, k 0.1, previous
                // 20.0 and new 30.0 give 3.0 + 18.0 = 21.0.
                double fActualLPFilterValue = CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveLPFilterConstant * measurelist[a].second.temperature + (1 - CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveLPFilterConstant) * fLastLPFilterValue;

                state.filteredMeasure.Add(fActualLPFilterValue);
                state.originalMeasure.Add(measurelist[a].second.temperature);
            }
        }

        /// <summary>
        /// Appends one slope to a band's curveSlope for each new filtered value whose index a is at
        /// least half the slope distance d (integer division). While d stays the same,
        /// curveSlope[i] belongs to filtered index i + d/2.
        /// </summary>
        protected virtual void calculateCurveSlope() {
            double fOldMeassure = 0;
            double fmSlopeValue = double.MaxValue;

            //calculate m value of y=mx+b => m=dy/dx 
            foreach (KeyValuePair<string, CTemperatureCalculationState> item in m_measureState) {
                if (item.Value.firstIndexOfLastSample >= 0) {
                    for (int a = item.Value.firstIndexOfLastSample; a < item.Value.filteredMeasure.Count; a++) {
                        if ((a - CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveSlopeDistance / 2) >= 0) {
                            // Near the start, the reference is clamped to the first filtered
                            // value, but the divisor stays d + 1. With d 10, indexes 5 to 10 all
                            // compare with index 0, and index 12 compares with index 2.
                            if ((a - CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveSlopeDistance) < 0) {
                                fOldMeassure = item.Value.filteredMeasure[0];
                            } else {
                                fOldMeassure = item.Value.filteredMeasure[a - CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveSlopeDistance];
                            }

                            // Example: d 10, filtered value 31.1 and reference 30.0 give 1.1 / 11
                            // = 0.1 per sample.
                            fmSlopeValue = (item.Value.filteredMeasure[a] - fOldMeassure) / Convert.ToDouble(CUtilityFacade.instance.constantsFacade.temperatureCalculation.curveSlopeDistance + 1);
                            item.Value.curveSlope.Add(fmSlopeValue);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Only bands not yet finished and with more than five slopes are judged; once
        /// measureFinnished is set, it stays set for the run.
        /// </summary>
        protected virtual void checkCurveSlope() {
            foreach (KeyValuePair<string, CTemperatureCalculationState> item in m_measureState) {
                if ((!item.Value.measureFinnished) && (item.Value.curveSlope.Count > 5)) {
                    int index = 0;

                    // Re-scans from five positions before the batch start index, but never from
                    // below position 5, so some slopes are tested again in later calls.
                    if (item.Value.firstIndexOfLastSample < 10) {
                        index = 5;
                    } else {
                        index = item.Value.firstIndexOfLastSample - 5;
                    }

                    for (int a = index; a < item.Value.curveSlope.Count; a++) {
                        double fmValue = item.Value.curveSlope[a];
                        // A slope strictly inside ±maxCurveSlopeForApproval starts a wall-clock
                        // timer if none is running, and any slope outside that range clears the
                        // timer. If slopes stay inside and one is tested after
                        // steadySlopeMinTimeForApproval minutes since the timer started, the band
                        // is finished.
                        if ((fmValue > -CUtilityFacade.instance.constantsFacade.temperatureCalculation.maxCurveSlopeForApproval) && (fmValue < CUtilityFacade.instance.constantsFacade.temperatureCalculation.maxCurveSlopeForApproval)) {
                            if (item.Value.curveSlopeZeroFirstTime == false) {
                                item.Value.curveSlopeZeroFirstTime = true;
                                item.Value.curveSlopeZeroFirstTimeDateTime = DateTime.Now;
                            } else {
                                if ((item.Value.curveSlopeZeroFirstTimeDateTime.AddMinutes(CUtilityFacade.instance.constantsFacade.temperatureCalculation.steadySlopeMinTimeForApproval) < DateTime.Now)) {
                                    item.Value.measureFinnished = true;
                                }
                            }
                        } else {
                            item.Value.curveSlopeZeroFirstTime = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no band states, the loop leaves the flag true, so the finished exception is thrown
        /// at once; the exception carries no band.
        /// </summary>
        protected virtual void checkAllBandsMeasurementFinnished() {
            bool bearAllBandMeasureFinnished = true;

            foreach (KeyValuePair<string, CTemperatureCalculationState> item in m_measureState) {
                bearAllBandMeasureFinnished = bearAllBandMeasureFinnished && item.Value.measureFinnished;
            }

            if (bearAllBandMeasureFinnished) {
                throw new CTemperatureMeasureException(null, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_TEMP_MEASURE_FINNISHED);
            }
        }

        /// <summary>
        /// maxMeasureTime is in minutes from startMeasurement; the check uses the clock, not the
        /// number of samples.
        /// </summary>
        protected virtual void checkTimeOut() {
            if ((m_startMeasurementTime.AddMinutes(CUtilityFacade.instance.constantsFacade.temperatureCalculation.maxMeasureTime) < DateTime.Now)) {
                throw new CTemperatureMeasureException(null, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_TEMP_MEASURE_TIME_OUT);
            }
        }

        /// <summary>
        /// Compares each band's latest raw temperature with its first raw one. The elapsed-time
        /// thresholds (in seconds) are tested in the order time3, time2, time1, and the first one
        /// that has passed chooses the required rise; before time1 nothing is checked. Passing the
        /// time3 test marks the band so it is never checked again. A band with no raw values yet
        /// makes originalMeasure[0] throw ArgumentOutOfRangeException.
        /// </summary>
        protected virtual void checkEnoughTemperatureRise() {
            foreach (KeyValuePair<string, CTemperatureCalculationState> item in m_measureState) {
                if (!item.Value.enoughTemperatureRiseChecked) {
                    if ((m_startMeasurementTime.AddSeconds(CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureTime3) < DateTime.Now)) {
                        // Example: first 25.0, latest 31.0 and a required rise of 10 give 35.0 >
                        // 31.0, so the too-little-rise exception names this band.
                        if ((item.Value.originalMeasure[0] + CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureAfterTime3) >
                            (item.Value.originalMeasure[item.Value.originalMeasure.Count - 1])) {
                            throw new CTemperatureMeasureException(item.Key, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_NOT_ENOUGHT_TEMP_RISE, false, false);
                        } else {
                            item.Value.enoughTemperatureRiseChecked = true;
                        }
                    } else {
                        if ((m_startMeasurementTime.AddSeconds(CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureTime2) < DateTime.Now)) {
                            if ((item.Value.originalMeasure[0] + CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureAfterTime2) >
                            (item.Value.originalMeasure[item.Value.originalMeasure.Count - 1])) {
                                throw new CTemperatureMeasureException(item.Key, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_NOT_ENOUGHT_TEMP_RISE, false, false);
                            }
                        } else {
                            if ((m_startMeasurementTime.AddSeconds(CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureTime1) < DateTime.Now)) {
                                if ((item.Value.originalMeasure[0] + CUtilityFacade.instance.constantsFacade.temperatureCalculation.minRiseTemperatureAfterTime1) >
                                   (item.Value.originalMeasure[item.Value.originalMeasure.Count - 1])) {
                                    throw new CTemperatureMeasureException(item.Key, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_NOT_ENOUGHT_TEMP_RISE, false, false);
                                }
                            } 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Simplifies to dR / (alpha * Rdc0) + T0. For example, Rdc0 4.0, alpha 0.0039 and dR 0.156
        /// give 0.156 / 0.0156 = 10, so 30 with T0 20. A zero Rdc0 or alpha gives Infinity or NaN
        /// rather than an exception.
        /// </summary>
        protected virtual double calculateTemperature(double fdR, double fTemperature0, double fRdc0, double fAlpha) {
            return ((fRdc0 + fdR) - fRdc0) / (fAlpha * fRdc0) + fTemperature0;
        }
    }
}
