using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LoadModelTool {
    [Serializable]
    public class CBand : IHashable {
        private int m_nHighFrequency;
        private int m_nLowFrequency;
        private CGroupCollection<object, CImpedanceMeasure> m_impedanceMeasurementGroupCollection;
        private IList<CImpedanceMeasure> m_lImpedanceMeasurement;
        private uint m_unSpeakersInParallel;
        private bool m_bDoMeasure;
        private double m_fBandImpedance;
        private double m_fVoltageOut;
        private uint m_unHighestLimitOfRecognition;
        private uint m_unLowestLimitOfUnrecognition;
        private eDISTANCE_SELECTION_METHOD m_eDistanceSelectionMetod;
        private string m_strName;
        // Mean is always calculated
        private IList<CComplex> m_lMeanMeasurement;
        private double m_fMedianRdc0;
        private uint m_unMedianTemperature0;
        // Created from m_lMeanMeasure, and frequency. 
        private uint m_unFrequency0;
        private CCable m_cable;
        private CFeature m_feature;
        private int m_nTemperatureLive;
        // Fraction bin
        private CBinRange[] m_bins;
        private eBIN_SELECT_BUFFER m_eBinSelectedBuffer;
        // Send selected bins to amplifier (deprecated)
        private bool m_bSendToAmplifier;
        // Feature start and stop in £SensFact0 and £SensFact1
        private uint m_unFeatureStart;
        private uint m_unFeatureStop;
        // Feature start and stop + number of bins in SensFact0/SensFact1
        private uint m_unCountStart;
        private uint m_unCounstStop;
        // Number of expected bins in Excel sheet for SensFact0/Sensract1
        private uint m_unExpectedCount;

        // One temperature measurement are selected at any given time, used for calculation in model
        private CTemperatureMeasurement m_selectedTemperatureMeasurement;
        // All temperature measurements perform is stored here.
        private IList<CTemperatureMeasurement> m_lTemperatureMeasurement;
        // sensitivity, used for calculation of voltage out from amplifier
        private int m_nSensitivity;
        // powerAES, used for calculation of voltage out from amplifier
        private int m_nPowerAES;
        private int m_nVoiceCoilWarningTemperature;
        private int m_nVoiceCoilFaultTemperature;
        private int m_nMagnetWarningTemperature;
        private int m_nMagnetFaultTemperature;
        [Obsolete]
        private CBandTemperatureMeasure m_temperatureMeasure;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CBand() {
            // Defaults are 8 ohm impedance, 1 V out, one speaker, tight-fit distance selection,
            // and a temperature limit of 20.
            m_fBandImpedance = 8;
            m_fVoltageOut = 1;
            m_impedanceMeasurementGroupCollection = new CGroupCollection<object, CImpedanceMeasure>(this);
            m_lImpedanceMeasurement = null;
            m_lMeanMeasurement = new List<CComplex>();
            m_unHighestLimitOfRecognition = 10;
            m_unLowestLimitOfUnrecognition = 20;
            m_eDistanceSelectionMetod = eDISTANCE_SELECTION_METHOD.E_TIGHT_FIT;
            m_unSpeakersInParallel = 1;
            m_bDoMeasure = true;
            m_fMedianRdc0 = 0;
            m_unMedianTemperature0 = 20;
            m_feature = new CFeature();
            m_cable = new CCable();
            // int.MinValue marks "not set yet". The getter then falls back to medianTemperature0.
            m_nTemperatureLive = int.MinValue;
            m_lTemperatureMeasurement = new List<CTemperatureMeasurement>();
            m_nVoiceCoilWarningTemperature = 124;
            m_nVoiceCoilFaultTemperature = 230;
            m_nMagnetWarningTemperature = 80;
            m_nMagnetFaultTemperature = 120;
            m_bSendToAmplifier = true;
        }

        public string getHashString() {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(mem, this);
            mem.Position = 0;
            return CModel.calculateMD5String(mem);          
        }
        #region properties
        /// <summary>
        /// Get/Set Low frequency
        /// </summary>
        public virtual int lowFrequency {
            get { return m_nLowFrequency; }
            set { m_nLowFrequency = value; }
        }

        /// <summary>
        /// Get/Set High frequency
        /// </summary>
        public virtual int highFrequency {
            get { return m_nHighFrequency; }
            set { m_nHighFrequency = value; }
        }

        /// <summary>
        /// Get/Set selected band impedance
        /// </summary>
        public virtual double bandImpedance {
            get { return m_fBandImpedance; }
            set { m_fBandImpedance = value; }
        }

        /// <summary>
        /// Get/Set selected amplifier voltage out
        /// </summary>
        public virtual double voltageOut {
            get { return m_fVoltageOut; }
            set { m_fVoltageOut = value; }
        }

        /// <summary>
        /// Get impedance measurements
        /// </summary>
        public virtual IList<CImpedanceMeasure> impedanceMeasurements {
            // Measurements grouped under the band itself. The collection is created with this band
            // as a group, so this lookup is expected to exist.
            get { return m_impedanceMeasurementGroupCollection[this]; }
        }

        /// <summary>
        /// Adds an empty group on first access, so reading the measurements for a new tag also
        /// changes the collection.
        /// </summary>
        public virtual IList<CImpedanceMeasure> getImpedanceMeasurements(Object groupTag) {
            if (!m_impedanceMeasurementGroupCollection.containsGroup(groupTag)) {
                m_impedanceMeasurementGroupCollection.add(groupTag);
            }
            return m_impedanceMeasurementGroupCollection[groupTag];
        }

        /// <summary>
        /// Get/Set number of speakers connected in parallel
        /// </summary>
        public virtual uint numberOfSpeakersInParallel {
            get { return m_unSpeakersInParallel; }
            set { m_unSpeakersInParallel = value; }
        }

        /// <summary>
        /// Should the band be measured
        /// </summary>
        public virtual bool doMeasure {
            get { return m_bDoMeasure; }
            set { m_bDoMeasure = value; }
        }

        /// <summary>
        /// Get/Set highest limit of speaker recognition distance in Euclidic space
        /// </summary>
        public uint highestLimitOfRecognition {
            // Unless the method is E_CUSTOM_FIT, the stored limit is ignored and the limit is
            // recomputed from the current measurements on every read. The setter only takes effect
            // in custom-fit mode.
            get {
                if (m_eDistanceSelectionMetod != eDISTANCE_SELECTION_METHOD.E_CUSTOM_FIT) {
                    IList<double> lDistance = CLogicFacade.instance.bandVerificationFacade.calculateDistance(impedanceMeasurements);
                    return CLogicFacade.instance.bandVerificationFacade.calculateHighestLimitOfRecognition(lDistance, impedanceMeasurements, m_eDistanceSelectionMetod);
                }
                return m_unHighestLimitOfRecognition;
            }
            set { m_unHighestLimitOfRecognition = value; }
        }

        /// <summary>
        /// Get/Set lowest limit of speaker unrecognition distance in Euclidic space
        /// </summary>
        public uint lowestLimitOfUnrecognition {
            // Same rule as highestLimitOfRecognition: the stored value is returned only for
            // E_CUSTOM_FIT.
            get {
                if (m_eDistanceSelectionMetod != eDISTANCE_SELECTION_METHOD.E_CUSTOM_FIT) {
                    IList<double> lDistance = CLogicFacade.instance.bandVerificationFacade.calculateDistance(impedanceMeasurements);
                    return CLogicFacade.instance.bandVerificationFacade.calculateLowestLimitOfUnrecognition(lDistance, impedanceMeasurements, m_eDistanceSelectionMetod);
                }
                return m_unLowestLimitOfUnrecognition;
            }
            set { m_unLowestLimitOfUnrecognition = value; }
        }

        /// <summary>
        /// Used to calculate highest limit of recognition and lowest limit of unrecognition
        /// </summary>
        public eDISTANCE_SELECTION_METHOD distanceSelectionMethod {
            get { return m_eDistanceSelectionMetod; }
            set { m_eDistanceSelectionMetod = value; }
        }

        /// <summary>
        /// Get/Set the band name
        /// </summary>
        public virtual string name {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Get Median Rdc0 value
        /// </summary>
        public double medianRdc0 {
            get { return m_fMedianRdc0; }
        }

        /// <summary>
        /// Get Median Temperature0 value
        /// </summary>
        public uint medianTemperature0 {
            get { return m_unMedianTemperature0; }
        }

        /// <summary>
        /// Get/Set Frequency0
        /// </summary>
        public uint frequency0 {
            get { return m_unFrequency0; }
            set { m_unFrequency0 = value; }
        }

        /// <summary>
        /// Get/Set the cable information
        /// </summary>
        public CCable cable {
            get { return m_cable; }
            set { m_cable = value; }
        }

        /// <summary>
        /// Get/Set feature information
        /// </summary>
        public CFeature feature {
            get { return m_feature; }
            set { m_feature = value; }
        }

        /// <summary>
        /// Get/Set Live temperature set from Idle Handler OnTemperature
        /// </summary>
        public int temperatureLive {
            get {
                // The first read without a set value copies the median temperature. A uint above
                // int.MaxValue falls back to 0.
                if (m_nTemperatureLive == int.MinValue) {
                    try {
                        m_nTemperatureLive = Convert.ToInt32(m_unMedianTemperature0);
                    } catch (OverflowException) {
                        m_nTemperatureLive = 0;
                    }
                }
                return m_nTemperatureLive;
            }
            set { m_nTemperatureLive = value; }
        }

        /// <summary>
        /// Get mean impedance measurement
        /// </summary>
        public CComplex[] meanImpedanceMeasurement {
            get {
                // Returns a fresh array, so callers cannot change the internal mean list through
                // it.
                CComplex[] arMeanMeasurement = new CComplex[m_lMeanMeasurement.Count];
                for (int i = 0; i < m_lMeanMeasurement.Count; ++i) {
                    arMeanMeasurement[i] = m_lMeanMeasurement[i];
                }
                return arMeanMeasurement;
            }
        }

        /// <summary>
        /// Get/Set bin's
        /// </summary>
        public virtual CBinRange[] bins {
            get { return m_bins; }
            set { 
                m_bins = value;
                // Every assignment notifies subscribers, including assigning the same array again.
                CLogicFacade.instance.modelPublisher.notifySelectedBinsChanged();
            }
        }

        /// <summary>
        /// Select number of bins to produce, Low (LF), High (HF) and both (AB)
        /// </summary>
        public virtual eBIN_SELECT_BUFFER binSelectedBuffer {
            get { return m_eBinSelectedBuffer; }
            set { m_eBinSelectedBuffer = value; }
        }

        /// <summary>
        /// Get/Set should this frequency band be loaded by the amplifier
        /// </summary>
        public virtual bool sendToAmplifier {
            get { return m_bSendToAmplifier; }
            set { m_bSendToAmplifier = value; }
        }

        public virtual uint featureStart {
            get {
                return m_unFeatureStart;
            }
            set {
                m_unFeatureStart = value;
            }
        }

        public virtual uint featureStop {
            get {
                return m_unFeatureStop;
            }
            set {
                m_unFeatureStop = value;
            }
        }

        public virtual uint countStart {
            get {
                return m_unCountStart;
            }
            set {
                m_unCountStart = value;
            }
        }

        public virtual uint countStop {
            get {
                return m_unCounstStop;
            }
            set {
                m_unCounstStop = value;
            }
        }

        public virtual uint expectedCount {
            get {
                return m_unExpectedCount;
            }
            set {
                m_unExpectedCount = value;
            }
        }


        /// <summary>
        /// Get/Set the only selected TemperatureMeasurement in list of TemperatureMeasurement
        /// </summary>
        public virtual CTemperatureMeasurement selectedTemperatureMeasurement {
            get { return m_selectedTemperatureMeasurement; }
            set { m_selectedTemperatureMeasurement = value; }
        }

        /// <summary>
        /// Get list of all performed TemperatureMeasurement
        /// </summary>
        public virtual IList<CTemperatureMeasurement> temperatureMeasurement {
            get { return m_lTemperatureMeasurement; }
        }

        /// <summary>
        /// Get/Set selected sensitivity, used to calculate voltageOut
        /// </summary>
        public virtual int sensitivity {
            get { return m_nSensitivity; }
            set { m_nSensitivity = value; }
        }

        /// <summary>
        /// Get/Set selected powerAES, used to calculate voltageOut
        /// </summary>
        public virtual int powerAES {
            get { return m_nPowerAES; }
            set { m_nPowerAES = value; }
        }

        /// <summary>
        /// Get/Set selected VoiceCoilWarningTemperature
        /// </summary>
        public virtual int voiceCoilWarningTemperature {
            get { return m_nVoiceCoilWarningTemperature; }
            set { m_nVoiceCoilWarningTemperature = value; }
        }

        /// <summary>
        /// Get/Set selected VoiceCoilFaultTemperature
        /// </summary>
        public virtual int voiceCoilFaultTemperature {
            get { return m_nVoiceCoilFaultTemperature; }
            set { m_nVoiceCoilFaultTemperature = value; }
        }

        /// <summary>
        /// Get/Set selected MagnetWarningTemperature
        /// </summary>
        public virtual int magnetWarningTemperature {
            get { return m_nMagnetWarningTemperature; }
            set { m_nMagnetWarningTemperature = value; }
        }

        /// <summary>
        /// Get/Set selected MagnetFaultTemperature
        /// </summary>
        public virtual int magnetFaultTemperature {
            get { return m_nMagnetFaultTemperature; }
            set { m_nMagnetFaultTemperature = value; }
        }

        public virtual double voiceCoilTemperatureCoefficient {
            // Fixed coefficient per °C. It is not stored and not part of the snapshot.
            get { return 0.0039; }
        }
        #endregion

        public override string ToString() {
            return m_strName;
        }

        /**
         * Shallow copy to maintain generic code is more than 
         * 2 classes uses the IClonable interface.
         */
        public virtual CBand self {
            get { return this; }
        }

        /// <summary>
        /// Calculate mean value of impedance at all frequency values in feature range
        /// </summary>
        public virtual void calculateMeanMeasurement() {
            List<CComplex[]> lTempSamples = new List<CComplex[]>();
            for (int i = 0; i < impedanceMeasurements.Count; ++i) {
                if (impedanceMeasurements[i].useInModel) {
                    lTempSamples.Add(impedanceMeasurements[i].samples);
                }
            }
            // The mean covers only measurements flagged useInModel. A null result means nothing
            // was usable, and the median values are then reset to zero.
            m_lMeanMeasurement = CStatisticCalculation.calculateMeanSamples(lTempSamples);
            if (m_lMeanMeasurement != null) {
                // findMedianRdc0Value returns -1 when no measurement is used, which would make
                // this index throw. It is reached only when the mean is not null.
                int nIndex = findMedianRdc0Value();
                m_fMedianRdc0 = impedanceMeasurements[nIndex].rdc0;
                m_unMedianTemperature0 = impedanceMeasurements[nIndex].ambientTemperature;
            }
            else {
                m_lMeanMeasurement = new List<CComplex>();
                m_fMedianRdc0 = 0.0;
                m_unMedianTemperature0 = 0;
            }
        }

        /// <summary>
        /// Convert deprecated CBandTemperatureMeasure to CTemperatureMeasurement
        /// </summary>
        public void convertToNewTemperatureMeasurementStructure(CModel model) {
            // Runs only once per band, because the old structure is cleared at the end. Shared
            // fields such as date and user come from the model-level measurement, and
            // band-specific ones come from the band's own copy.
            if (m_temperatureMeasure != null) {
                if (m_lTemperatureMeasurement == null) {
                    m_lTemperatureMeasurement = new List<CTemperatureMeasurement>();
                }
                CTemperatureMeasurement temperatureMeasurement = new CTemperatureMeasurement(
                            m_temperatureMeasure.temperatureMeasureSample);

                temperatureMeasurement.ambientTemperature = model.temperatureMeasure.ambientTemperature;
                // The new measurement shares the band's cable instance; it is not given a copy.
                temperatureMeasurement.cable = m_cable; 
                temperatureMeasurement.comment = model.temperatureMeasure.comment;
                temperatureMeasurement.date = model.temperatureMeasure.measureDate;
                temperatureMeasurement.frequency = m_temperatureMeasure.frequency;
                temperatureMeasurement.gain = m_temperatureMeasure.gain;
                temperatureMeasurement.resistance0 = m_temperatureMeasure.resistance0;
                temperatureMeasurement.serialNumber = model.temperatureMeasure.serialNumber;
                temperatureMeasurement.temperatureCalculation_C3 = m_temperatureMeasure.temperatureCalculation_C3;
                temperatureMeasurement.temperatureCalculation_R3 = m_temperatureMeasure.temperatureCalculation_R3;
                temperatureMeasurement.user = model.temperatureMeasure.user;

                m_lTemperatureMeasurement.Add(temperatureMeasurement);
                m_selectedTemperatureMeasurement = temperatureMeasurement;


                this.powerAES = m_temperatureMeasure.powerAES;
                this.sensitivity = m_temperatureMeasure.sensitivity;

                this.magnetFaultTemperature = m_temperatureMeasure.magnetFaultTemperature;
                this.magnetWarningTemperature = m_temperatureMeasure.magnetWarningTemperature;
                this.voiceCoilFaultTemperature = m_temperatureMeasure.voiceCoilFaultTemperature;
                this.voiceCoilWarningTemperature = m_temperatureMeasure.voiceCoilWarningTemperature;
                m_temperatureMeasure = null;
            }
        }

        /// <summary>
        /// Find Rdc0 index to use for the calculation of C3, used to calculate Temperature 
        /// </summary>
        /// <returns>Index for Rdc value</returns>
        protected virtual int findMedianRdc0Value() {
            // Returns the index of the used measurement whose rdc0 lies closest to the mean of the
            // positive rdc0 values. Example: rdc0 values 6.0, 6.4 and 7.0 give a mean of 6.47, so
            // index 1 is returned.
            double fRdc0 = 0.0;
            int nCount = 0;
            for (int i = 0; i < impedanceMeasurements.Count; ++i) {
                if (impedanceMeasurements[i].useInModel && impedanceMeasurements[i].rdc0 > 0.0) {
                    fRdc0 += impedanceMeasurements[i].rdc0;
                    ++nCount;
                }
            }
            if (nCount > 0) {
                fRdc0 /= nCount;
            }

            SortedDictionary<double, int> listDevRdc = new SortedDictionary<double, int>();
            double fDev = 0.0;
            for (int i = 0; i < impedanceMeasurements.Count; ++i) {
                if (impedanceMeasurements[i].useInModel) {
                    fDev = Math.Sqrt(Math.Pow(fRdc0 - impedanceMeasurements[i].rdc0, 2));
                    try {
                        // Ties in deviation are rejected by the dictionary. Among equal distances,
                        // the first index wins.
                        listDevRdc.Add(fDev, i);
                    } catch (ArgumentException) {
                    }
                }
            }

            int nIndex = -1;
            // Look - up (only the) first element
            foreach (KeyValuePair<double, int> kv in listDevRdc) {
                nIndex = kv.Value;
                break;
            }
            return nIndex;
        }

        /**
         * Write a snap shot of the band to the stream, so that it easy 
         * to detect changes to the band at runtime. 
         * The snap shot is created each time an EditPanel is updated.
         * This method need to implement all variables in this class
         * that surely will cause a change in the model, if changed.
         */
        public void getSnapshotForDetectionOfChanges(System.IO.Stream stream) {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Measurement might be impacted
            bf.Serialize(stream, m_nHighFrequency);
            bf.Serialize(stream, m_nLowFrequency);


            // Measurements in every group are included, not only those in the band's own group.
            foreach (Object key in this.m_impedanceMeasurementGroupCollection.groups) {
                foreach (CImpedanceMeasure cIM in this.m_impedanceMeasurementGroupCollection[key]) {
                    cIM.getSnapshotForDetectionOfChanges(stream);
                }
            }
            bf.Serialize(stream, m_unSpeakersInParallel);
            bf.Serialize(stream, m_bDoMeasure);

            bf.Serialize(stream, m_fBandImpedance);
            bf.Serialize(stream, m_fVoltageOut);
            bf.Serialize(stream, m_unHighestLimitOfRecognition);
            bf.Serialize(stream, m_unLowestLimitOfUnrecognition);
            bf.Serialize(stream, m_eDistanceSelectionMetod);
            if (m_strName != null) {
                bf.Serialize(stream, m_strName);
            }
            m_cable.getSnapshotForDetectionOfChanges(stream);
            // The live temperature is part of the snapshot, so a live temperature update alone
            // counts as a model change.
            bf.Serialize(stream, m_nTemperatureLive);
            // Bins
            if (m_bins != null) {
                foreach (CBinRange bin in m_bins) {
                    bin.getSnapshotForDetectionOfChanges(stream);
                }
            }
            bf.Serialize(stream, m_bSendToAmplifier);

            if (m_selectedTemperatureMeasurement != null) {
                m_selectedTemperatureMeasurement.getSnapshotForDetectionOfChanges(stream);
            }

            foreach (CTemperatureMeasurement t in m_lTemperatureMeasurement) {
                t.getSnapshotForDetectionOfChanges(stream);
            }

            bf.Serialize(stream, m_nSensitivity);
            bf.Serialize(stream, m_nPowerAES);

            bf.Serialize(stream, m_nVoiceCoilWarningTemperature);
            bf.Serialize(stream, m_nVoiceCoilFaultTemperature);
            bf.Serialize(stream, m_nMagnetWarningTemperature);
            bf.Serialize(stream, m_nMagnetFaultTemperature);
        }
        #region Serialization       
        
        /**
         * Method called from .NET BinaryFormatter 
         * before the serialize starts
         */
        [OnSerializing()]
        internal void OnSerializingMethod(StreamingContext context) {
            // Iterates over a copy because groups are removed during the loop. Groups tagged with
            // a temperature measurement that is no longer in the list are dropped, so they are not
            // saved.
            foreach (Object groupTag in new List<Object>(m_impedanceMeasurementGroupCollection.groups)) {
                if (groupTag is CTemperatureMeasurement && !m_lTemperatureMeasurement.Contains(groupTag as CTemperatureMeasurement)) {
                    m_impedanceMeasurementGroupCollection.remove(groupTag);
                }
            }            
        }

        /**
         * Method called from .NET BinaryFormatter after
         * successful deserialize. This method
         * workaround missing elements from earlier versions
         * of the file format.
         * */
        [OnDeserialized()]
        internal void OnDeserializedMethod(StreamingContext context) {
            if (CLogicFacade.instance.serializationFacade.modelFileHeader.version <= 0) {
                // Files of version 0 or lower may hold zero speakers or an uninitialized method,
                // and these get the constructor defaults.
                if (m_unSpeakersInParallel == 0) {
                    m_unSpeakersInParallel = 1;
                }
                if (m_eDistanceSelectionMetod == eDISTANCE_SELECTION_METHOD.E_UNINITIALIZED) {
                    m_eDistanceSelectionMetod = eDISTANCE_SELECTION_METHOD.E_TIGHT_FIT;
                }
                if (m_bins != null) {
                    // If buffer is Low Frequency Only, set other bins frequencies to HF max bin
                    // HF bins assume normal.
                    CBinRange hfRange = CFrequencyTable.getRangeForBuffer(eBIN_SELECT_BUFFER.E_HF);
                    // Bins that start above the HF buffer end are dropped. A bin that straddles
                    // the end is cut at it. Example: with HF ending at 100, bins (50,120) and
                    // (130,150) become the single bin (50,100).
                    int nNumberOfBins = m_bins.Length;
                    foreach (CBinRange range in m_bins) {
                        if (range.start > hfRange.end) {
                            --nNumberOfBins;
                        }
                    }
                    CBinRange[] newBins = new CBinRange[nNumberOfBins];
                    int nIndex = 0;
                    foreach (CBinRange range in m_bins) {
                        if (range.start <= hfRange.end) {
                            if (range.end > hfRange.end) {
                                newBins[nIndex++] = new CBinRange(range.start, hfRange.end);
                            }
                            else {
                                newBins[nIndex++] = range;
                            }
                        }
                    }
                    m_bins = newBins;
                }
            }
            // Version 1: New structure of storing ImpedanceMeasures in CGroupCollection
            if (CLogicFacade.instance.serializationFacade.modelFileHeader.version <= 1) {
                if (m_impedanceMeasurementGroupCollection == null) {
                    m_impedanceMeasurementGroupCollection = new CGroupCollection<object, CImpedanceMeasure>(this);
                }
                if (m_lImpedanceMeasurement != null) {
                    foreach (CImpedanceMeasure cIM in m_lImpedanceMeasurement) {
                        m_impedanceMeasurementGroupCollection[this].Add(cIM);
                    }
                    m_lImpedanceMeasurement = null;
                }
            }
            // Voltage out is always recomputed on load from powerAES, sensitivity and band
            // impedance, whatever value was saved.
            m_fVoltageOut = CLogicFacade.instance.cableBandFacade.calcualteBandVoltageOut(Convert.ToDouble(powerAES), Convert.ToDouble(sensitivity), m_fBandImpedance);
        }
        #endregion Serialization 
    }
}
