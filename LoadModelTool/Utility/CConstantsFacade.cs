/*
 * Reads tuning settings from constants.xml beside the executable into one CConstants using
 * XmlSerializer, and falls back to a default CConstants when the file is missing or cannot be
 * read. The constructor loads the settings first and then gives that single instance to the group
 * wrappers. The wrappers expose its fields as read-only properties; some groups return values
 * fixed in code instead. The finalizer serializes the same instance back to the same path, unless
 * loading failed on a file that exists. Callers reach every setting through the group properties
 * of a facade instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LoadModelTool.Utility
{
    /// <summary>
    /// Read-only access to the tuning settings; a CConstants is loaded once in the constructor and
    /// the group wrappers read from it on every call.
    /// </summary>
    public class CConstantsFacade
    {
        /// <summary>
        /// Joined to Application.StartupPath with a backslash in loadConstants, in the File.Exists
        /// check and in saveConstants, so changing it moves both the read and the write target
        /// together.
        /// </summary>
        private static string C_CONSTANTS_FILE_NAME = "constants.xml";
        /// <summary>
        /// Built with no constructor argument, so nothing in this group depends on whether loading
        /// succeeded.
        /// </summary>
        public class CGeneral
        {
            /// <summary>
            /// Fixed at 5100 in code, not read from the XML file.
            /// </summary>
            public double maxFrequencyForModel
            {
                get
                {
                    return 5100;
                }
            }
        }
        public class CImpedanceMeasurementConstants
        {
            CConstants m_constants;
            /// <summary>
            /// The reference is stored without a null check, so a null settings object is noticed
            /// only on the first getter call, not here; the same holds for every wrapper that takes
            /// a CConstants.
            /// </summary>
            public CImpedanceMeasurementConstants(CConstants constants)
            {
                m_constants = constants;
            }
            /// <summary>
            /// Passes the stored value straight through, with no range check or conversion.
            /// </summary>
            public double   badMeasurementDistance
            {
                get
                {
                    return m_constants.ImpedanceMeasurement.BadMeasurementDistance;
                }
            }
        }
        public class CSequencedImpedanceMeasurementConstants
        {
            CConstants m_constants;
            public CSequencedImpedanceMeasurementConstants(CConstants constants)
            {
                m_constants = constants;
            }

            /// <summary>
            /// Read at call time from the shared object, so it always matches what saveConstants
            /// would write.
            /// </summary>
            public double exponentialDelayBase
            {
                get
                {
                    return m_constants.SequencedImpedanceMeasurement.ExponentialDelayBase;
                }
            }

            /// <summary>
            /// The property is named without the _ms suffix that its source field carries, so
            /// callers must apply that unit themselves.
            /// </summary>
            public int exponentialDelayFactor
            {
                get
                {
                    return m_constants.SequencedImpedanceMeasurement.ExponentialDelayFactor_ms;
                }
            }
        }
        public class CTemperatureMeasurementConstants
        {
            CConstants m_constants;

            public CTemperatureMeasurementConstants(CConstants constants)
            {
                m_constants = constants;
            }

            /// <summary>
            /// The source field carries a _degC suffix that the property name drops.
            /// </summary>
            public double   maxVoiceCoilTemperature
            {
                get
                {
                    return m_constants.TemperatureMeasurement.MaxVoiceCoilTemperature_degC;
                }
            }
        }
        public class CTemperatureCalculationConstants
        {
            CConstants m_constants;
            public CTemperatureCalculationConstants(CConstants constants)
            {
                m_constants = constants;
            }

            public double curveLPFilterConstant
            {
                get
                {
                    return m_constants.TemperatureCalculation.CurveLPFilterConstant;
                }
            }
            /// <summary>
            /// Returned as an int count taken from a field suffixed _Samples, not as a time value.
            /// </summary>
            public int   curveSlopeDistance
            {
                get
                {
                    return m_constants.TemperatureCalculation.CurveSlopeDistance_Samples;
                }
            }
            public double maxCurveSlopeForApproval
            {
                get
                {
                    return m_constants.TemperatureCalculation.MaxCurveSlopeForApproval;
                }
            }
            /// <summary>
            /// Both this property and maxMeasureTime read fields suffixed _M, which the property
            /// names drop.
            /// </summary>
            public double steadySlopeMinTimeForApproval
            {
                get
                {
                    return m_constants.TemperatureCalculation.SteadySlopeMinTimeForApproval_M;
                }
            }
            public double maxMeasureTime
            {
                get
                {
                    return m_constants.TemperatureCalculation.MaxMeasureTime_M;
                }
            }
            /// <summary>
            /// The three minRise settings come in numbered pairs: AfterTimeN is read from a _degC
            /// field and TimeN from an _S field with the same N. Each pair is returned separately,
            /// and no order between the three times is enforced here.
            /// </summary>
            public double minRiseTemperatureAfterTime1
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureAfterTime1_degC;
                }
            }
            public double minRiseTemperatureTime1
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureTime1_S;
                }
            }
            public double minRiseTemperatureAfterTime2
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureAfterTime2_degC;
                }
            }
            public double minRiseTemperatureTime2
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureTime2_S;
                }
            }
            public double minRiseTemperatureAfterTime3
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureAfterTime3_degC;
                }
            }
            public double minRiseTemperatureTime3
            {
                get
                {
                    return m_constants.TemperatureCalculation.MinRiseTemperatureTime3_S;
                }
            }

        }

        public class CFeedbackRegionSelectionConstants
        {
            CConstants m_constants;

            public CFeedbackRegionSelectionConstants(CConstants constants)
            {
                m_constants = constants;
            }

            /// <summary>
            /// Every property in this group reads straight through the shared CConstants on each
            /// call, and nothing is cached.
            /// </summary>
            public double maxOctavesFromXOver
            {
                get
                {
                    return m_constants.FeedbackRegionSelection.MaxOctavesFromXOver;
                }
            }

            public double maxDifferentiation
            {
                get
                {
                    return m_constants.FeedbackRegionSelection.MaxDifferentiation;
                }
            }

            /// <summary>
            /// The source field is suffixed _Rad, which the property name drops.
            /// </summary>
            public double maxPhase
            {
                get
                {
                    return m_constants.FeedbackRegionSelection.MaxPhase_Rad;
                }
            }

            public double minMeanValueComparedToRegionMaxPeak
            {
                get
                {
                    return m_constants.FeedbackRegionSelection.MinMeanValueComparedToRegionMaxPeak;
                }
            }

            public double minQualityToIncludeBin
            {
                get
                {
                    return m_constants.FeedbackRegionSelection.MinQualityToIncludeBin;
                }
            }
        }

        /// <summary>
        /// Takes no CConstants, so editing the XML file cannot change these rates.
        /// </summary>
        public class CLoadModelConstants
        {
            /// <summary>
            /// The three thermal sample rates are hard-coded and never written to or read from the
            /// XML file.
            /// </summary>
            public UInt32 fsThermalVC
            {
                get
                {
                    return 6000;
                }
            }

            /// <summary>
            /// Typed UInt32 like fsThermalVC, so callers mixing these rates with signed arithmetic
            /// need explicit casts.
            /// </summary>
            public UInt32 fsThermalGap
            {
                get
                {
                    return 1500;
                }
            }

            public UInt32 fsThermalMag
            {
                get
                {
                    return 120;
                }
            }
        }

        public class CVersionConstants
        {
            /// <summary>
            /// Identifiers kept in the order added, 33 first; callers get a read-only view, so the
            /// list cannot be changed from outside.
            /// </summary>
            private List<UInt32> m_SWFIDs = new List<UInt32>();
            /// <summary>
            /// Each CVersionConstants fills its own list in this fixed order, so a freshly built
            /// instance has Count 5.
            /// </summary>
            public CVersionConstants()
            {
                m_SWFIDs.Add(33);
                m_SWFIDs.Add(7);
                m_SWFIDs.Add(6);
                m_SWFIDs.Add(4);
                m_SWFIDs.Add(3);

            }
            /// <summary>
            /// A new read-only wrapper is made on each get; for example, SWFID[0] is 33 and
            /// SWFID[4] is 3.
            /// </summary>
            public IList<UInt32> SWFID
            {
                get
                {
                    return m_SWFIDs.AsReadOnly();
                }
            }
            /// <summary>
            /// Format version numbers are fixed in code, not read from the XML file.
            /// </summary>
            public UInt32 deviceInfoFormat
            {
                get
                {
                    return 2;
                }
            }
            public UInt32 loadMonitorModelFormat
            {
                get
                {
                    return 4;
                }
            }
            /// <summary>
            /// Like the other format numbers, constant on every call and independent of the
            /// settings file.
            /// </summary>
            public UInt32 speakerModelFile
            {
                get
                {
                    return 2;
                }
            }
            public UInt32 presetFile
            {
                get
                {
                    return 1;
                }
            }
        }

        public class CDebugConstants
        {
            CConstants m_constants;
            public CDebugConstants(CConstants constants)
            {
                m_constants = constants;
            }
            /// <summary>
            /// Read through on each access, so it reflects the loaded file or the CConstants
            /// default.
            /// </summary>
            public bool enabled
            {
                get
                {
                    return m_constants.Debug.Enabled;
                }
            }
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced, so each public getter returns the
        /// same instance for the facade's lifetime.
        /// </summary>
        private CGeneral                                    m_generalConstants;
        private CImpedanceMeasurementConstants              m_impedanceMeasurementConstants;
        private CSequencedImpedanceMeasurementConstants     m_sequencedImpedanceMeasurementConstants;
        private CTemperatureMeasurementConstants            m_temperatureMeasurementConstants;
        private CTemperatureCalculationConstants            m_temperatureCalculationConstants;
        private CFeedbackRegionSelectionConstants           m_feedbackRegionSelectionConstants;
        private CLoadModelConstants                         m_loadModelConstants;
        private CVersionConstants                           m_versionConstants;
        private CDebugConstants                             m_debugConstants;

        /// <summary>
        /// The one settings object shared by reference with the six XML-backed wrappers: impedance,
        /// sequenced impedance, temperature measurement, temperature calculation, feedback region
        /// selection and debug. It is also what saveConstants serializes.
        /// </summary>
        private CConstants                                  m_constants;
        /// <summary>
        /// False when a settings file exists but could not be read, so that the defaults used
        /// instead are not saved over the user's values.
        /// </summary>
        private bool                                        m_bSaveConstants = true;
        public CGeneral general
        {
            get
            {
                return m_generalConstants;
            }
        }
        public CImpedanceMeasurementConstants impedanceMeasurement
        {
            get
            {
                return m_impedanceMeasurementConstants;
            }
        }
        public CSequencedImpedanceMeasurementConstants  sequencedImpedanceMeasurement
        {
            get
            {
                return m_sequencedImpedanceMeasurementConstants;
            }
        }

        public CTemperatureMeasurementConstants temperatureMeasurement
        {
            get
            {
                return m_temperatureMeasurementConstants;
            }
        }

        public CTemperatureCalculationConstants temperatureCalculation
        {
            get
            {
                return m_temperatureCalculationConstants;
            }
        }

        public CFeedbackRegionSelectionConstants feedbackRegionSelection
        {
            get
            {
                return m_feedbackRegionSelectionConstants;
            }
        }

        public CLoadModelConstants loadModel
        {
            get
            {
                return m_loadModelConstants;
            }
        }

        public CVersionConstants version
        {
            get
            {
                return m_versionConstants;
            }
        }
        public CDebugConstants debug
        {
            get
            {
                return m_debugConstants;
            }
        }

        /// <summary>
        /// loadConstants must run first: every wrapper below keeps the m_constants reference taken
        /// at construction, and would hold null if built before it was set.
        /// </summary>
        public CConstantsFacade()
        {
            loadConstants();
            
            // CGeneral, CLoadModelConstants and CVersionConstants take no settings object, because
            // their values are fixed in code.
            m_generalConstants = new CGeneral();
            m_impedanceMeasurementConstants = new CImpedanceMeasurementConstants(m_constants);
            m_sequencedImpedanceMeasurementConstants = new CSequencedImpedanceMeasurementConstants(m_constants);
            m_temperatureMeasurementConstants = new CTemperatureMeasurementConstants(m_constants);
            m_temperatureCalculationConstants = new CTemperatureCalculationConstants(m_constants);
            m_feedbackRegionSelectionConstants = new CFeedbackRegionSelectionConstants(m_constants);
            m_loadModelConstants = new CLoadModelConstants();
            m_versionConstants = new CVersionConstants();
            m_debugConstants = new CDebugConstants(m_constants);
        }

        /// <summary>
        /// Settings are written back only when the finalizer runs, so a write happens only if the
        /// garbage collector finalizes this object before the process ends, and not over a
        /// settings file that could not be read.
        /// </summary>
        ~CConstantsFacade()
        {
            // The finalizer does not depend on saveConstants throwing or not, because
            // saveConstants catches all of its own exceptions.
            saveConstants();
        }

        private void loadConstants()
        {
            try
            {
                // The file is looked up next to the executable, not in the working directory.
                using (FileStream configurationFile = new FileStream(Application.StartupPath + "\\" + C_CONSTANTS_FILE_NAME, FileMode.Open, FileAccess.Read, FileShare.Read))
                {

                    // A serializer for the same type is built again in saveConstants, so the read
                    // and write formats stay matched only while both name CConstants.
                    XmlSerializer serializer = new XmlSerializer(typeof(CConstants));
                    // The as cast leaves m_constants null if the XML root is not a CConstants
                    // rather than throwing.
                    m_constants = serializer.Deserialize(configurationFile) as CConstants;
                    configurationFile.Close();
                }
            }
            catch (Exception)
            {
                // Any failure while opening or deserializing leads here and uses the parameterless
                // defaults. For example, with no file, File.Exists is false and saving stays
                // enabled, so the defaults later create the file; with a malformed file,
                // File.Exists is true and saving is turned off, so that file is left as it was.
                m_constants = new CConstants();
                m_bSaveConstants = !File.Exists(Application.StartupPath + "\\" + C_CONSTANTS_FILE_NAME);
            }
        }

        private void saveConstants()
        {
            // Leaves the existing file untouched when loading failed on a file that exists.
            if (!m_bSaveConstants)
            {
                return;
            }
            try
            {
                // FileMode.Create truncates any existing file, so the whole settings set,
                // including defaults, is rewritten every save.
                using (FileStream configurationFile = new FileStream(Application.StartupPath + "\\" + C_CONSTANTS_FILE_NAME, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(CConstants));
                    // Nothing in this class writes to m_constants after loading, because all
                    // wrappers only read. The save therefore writes back the loaded values, or the
                    // defaults when no file was present.
                    serializer.Serialize(configurationFile, m_constants);
                    // Flushes the stream so that all serialized bytes reach the stream before it
                    // is closed.
                    configurationFile.Flush();
                    configurationFile.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
