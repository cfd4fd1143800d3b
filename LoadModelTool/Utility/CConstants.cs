/*
 * Groups tunable measurement and calculation settings into nested section objects, and each field
 * gets its default from an initializer. The outer class and every nested class are marked
 * serializable, so one CConstants object can be written and read back as a whole tree.
 */
using System;
namespace LoadModelTool.Utility
{
    [Serializable]
    public class CConstants
    {
        /// <summary>
        /// The serializable attribute is not inherited by nested types, so each section class
        /// carries its own for serializers that need it on every type they reach.
        /// </summary>
        [Serializable]
        public class CImpedanceMeasurement
        {
            public double BadMeasurementDistance = 30;
        }
        [Serializable]
        public class CSequencedImpedanceMeasurement
        {
            public double   ExponentialDelayBase = 2.0;
            public Int32    ExponentialDelayFactor_ms = 1000;
        }
        [Serializable]
        public class CTemperatureMeasurement
        {
            public double MaxVoiceCoilTemperature_degC = 100;
        }
        [Serializable]
        public class CTemperatureCalculation
        {
            public double CurveLPFilterConstant = 0.001;
            public int CurveSlopeDistance_Samples = 10;
            public double MaxCurveSlopeForApproval = 0.00005;
            public double SteadySlopeMinTimeForApproval_M = 10;
            public double MaxMeasureTime_M = 90;
            /// <summary>
            /// These are three paired thresholds, each limit rising with its time: 12 after 60, 17
            /// after 120 and 20 after 300.
            /// </summary>
            public double MinRiseTemperatureAfterTime1_degC = 12;
            public double MinRiseTemperatureTime1_S = 60;
            public double MinRiseTemperatureAfterTime2_degC = 17;
            public double MinRiseTemperatureTime2_S = 120;
            public double MinRiseTemperatureAfterTime3_degC = 20;
            public double MinRiseTemperatureTime3_S = 300;

        }
        [Serializable]
        public class CFeedbackRegionSelection
        {
            public double MaxOctavesFromXOver = 0;
            public double MaxDifferentiation = 0.1;
            /// <summary>
            /// Defaults to a quarter turn, about 1.5708 radians.
            /// </summary>
            public double MaxPhase_Rad = Math.PI / 2;
            public double MinMeanValueComparedToRegionMaxPeak = 0.75;
            public double MinQualityToIncludeBin = 0.25;
        }

        [Serializable]
        public class CDebug
        {
            /// <summary>
            /// With no initializer, this is false on a new instance.
            /// </summary>
            public bool Enabled;
        }

        /// <summary>
        /// Each section is created along with the outer object, so a new CConstants has every
        /// section filled with defaults.
        /// </summary>
        public CImpedanceMeasurement        ImpedanceMeasurement = new CImpedanceMeasurement();
        public CSequencedImpedanceMeasurement   SequencedImpedanceMeasurement = new CSequencedImpedanceMeasurement ();
        public CTemperatureMeasurement          TemperatureMeasurement = new CTemperatureMeasurement();
        public CTemperatureCalculation          TemperatureCalculation = new CTemperatureCalculation();
        public CFeedbackRegionSelection         FeedbackRegionSelection = new CFeedbackRegionSelection();
        public CDebug                           Debug = new CDebug();
    }
}
