using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace LoadModelTool.Resources
{
    /// <summary>
    /// Strongly typed access to the user interface texts (LoadModelTool.Resources.Strings).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LoadModelTool.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string getString(string strName)
        {
            return ResourceManager.GetString(strName, resourceCulture);
        }

        internal static string AmbientTemperatureMustBeInteger
        {
            get { return getString("AmbientTemperatureMustBeInteger"); }
        }

        internal static string And
        {
            get { return getString("And"); }
        }

        internal static string Area
        {
            get { return getString("Area"); }
        }

        internal static string BadMeasurementWarning
        {
            get { return getString("BadMeasurementWarning"); }
        }

        internal static string BandHighFrequencyMustBeEntered
        {
            get { return getString("BandHighFrequencyMustBeEntered"); }
        }

        internal static string BandHighFrequencyMustBeInteger
        {
            get { return getString("BandHighFrequencyMustBeInteger"); }
        }

        internal static string BandHighFrequencyTooBig
        {
            get { return getString("BandHighFrequencyTooBig"); }
        }

        internal static string BandHighFrequencyTooSmall
        {
            get { return getString("BandHighFrequencyTooSmall"); }
        }

        internal static string BandImpedanceMustBeEntered
        {
            get { return getString("BandImpedanceMustBeEntered"); }
        }

        internal static string BandImpedanceMustBeFloat
        {
            get { return getString("BandImpedanceMustBeFloat"); }
        }

        internal static string BandImpedanceTooSmall
        {
            get { return getString("BandImpedanceTooSmall"); }
        }

        internal static string BandLowFrequencyLargerThanHighFrequency
        {
            get { return getString("BandLowFrequencyLargerThanHighFrequency"); }
        }

        internal static string BandLowFrequencyMustBeEntered
        {
            get { return getString("BandLowFrequencyMustBeEntered"); }
        }

        internal static string BandLowFrequencyMustBeInteger
        {
            get { return getString("BandLowFrequencyMustBeInteger"); }
        }

        internal static string BandLowFrequencyTooBig
        {
            get { return getString("BandLowFrequencyTooBig"); }
        }

        internal static string BandLowFrequencyTooSmall
        {
            get { return getString("BandLowFrequencyTooSmall"); }
        }

        internal static string BandMeasurementFailed
        {
            get { return getString("BandMeasurementFailed"); }
        }

        internal static string BandNameMissing
        {
            get { return getString("BandNameMissing"); }
        }

        internal static string BandNameMustBeUnique
        {
            get { return getString("BandNameMustBeUnique"); }
        }

        internal static string BandNameTooLong
        {
            get { return getString("BandNameTooLong"); }
        }

        internal static string BandPowerMustBeEntered
        {
            get { return getString("BandPowerMustBeEntered"); }
        }

        internal static string BandPowerMustBeInteger
        {
            get { return getString("BandPowerMustBeInteger"); }
        }

        internal static string BandPowerTooBig
        {
            get { return getString("BandPowerTooBig"); }
        }

        internal static string BandPowerTooSmall
        {
            get { return getString("BandPowerTooSmall"); }
        }

        internal static string BandSensitivityMustBeEntered
        {
            get { return getString("BandSensitivityMustBeEntered"); }
        }

        internal static string BandSensitivityMustBeInteger
        {
            get { return getString("BandSensitivityMustBeInteger"); }
        }

        internal static string BandSensitivityTooBig
        {
            get { return getString("BandSensitivityTooBig"); }
        }

        internal static string BandSensitivityTooSmall
        {
            get { return getString("BandSensitivityTooSmall"); }
        }

        internal static string CableAreaMustBeEntered
        {
            get { return getString("CableAreaMustBeEntered"); }
        }

        internal static string CableAreaMustBeFloat
        {
            get { return getString("CableAreaMustBeFloat"); }
        }

        internal static string CableAreaTooBig
        {
            get { return getString("CableAreaTooBig"); }
        }

        internal static string CableAreaTooSmall
        {
            get { return getString("CableAreaTooSmall"); }
        }

        internal static string CableContactResistanceMustBeEntered
        {
            get { return getString("CableContactResistanceMustBeEntered"); }
        }

        internal static string CableContactResistanceMustBeFloat
        {
            get { return getString("CableContactResistanceMustBeFloat"); }
        }

        internal static string CableContactResistanceTooSmall
        {
            get { return getString("CableContactResistanceTooSmall"); }
        }

        internal static string CableLengthMustBeEntered
        {
            get { return getString("CableLengthMustBeEntered"); }
        }

        internal static string CableLengthMustBeFloat
        {
            get { return getString("CableLengthMustBeFloat"); }
        }

        internal static string CableLengthTooSmall
        {
            get { return getString("CableLengthTooSmall"); }
        }

        internal static string CableNameMissing
        {
            get { return getString("CableNameMissing"); }
        }

        internal static string CableNameTooLong
        {
            get { return getString("CableNameTooLong"); }
        }

        internal static string CableResistanceMustBeEntered
        {
            get { return getString("CableResistanceMustBeEntered"); }
        }

        internal static string CableResistanceMustBeFloat
        {
            get { return getString("CableResistanceMustBeFloat"); }
        }

        internal static string CableResistanceTooSmall
        {
            get { return getString("CableResistanceTooSmall"); }
        }

        internal static string CableResistivityMustBeEntered
        {
            get { return getString("CableResistivityMustBeEntered"); }
        }

        internal static string CableResistivityMustBeFloat
        {
            get { return getString("CableResistivityMustBeFloat"); }
        }

        internal static string CableResistivityTooSmall
        {
            get { return getString("CableResistivityTooSmall"); }
        }

        internal static string ContactResistanceGreaterThanCableResistance
        {
            get { return getString("ContactResistanceGreaterThanCableResistance"); }
        }

        internal static string Custom
        {
            get { return getString("Custom"); }
        }

        internal static string DegreeCelcius
        {
            get { return getString("DegreeCelcius"); }
        }

        internal static string DegreeFarenheit
        {
            get { return getString("DegreeFarenheit"); }
        }

        internal static string Degrees
        {
            get { return getString("Degrees"); }
        }

        internal static string DeleteBandQuestion
        {
            get { return getString("DeleteBandQuestion"); }
        }

        internal static string DeleteCableQuestion
        {
            get { return getString("DeleteCableQuestion"); }
        }

        internal static string DeleteSelectedMeasurementsQuestion
        {
            get { return getString("DeleteSelectedMeasurementsQuestion"); }
        }

        internal static string DeselectAll
        {
            get { return getString("DeselectAll"); }
        }

        internal static string DeviceInfoFormat
        {
            get { return getString("DeviceInfoFormat"); }
        }

        internal static string DistanceMustBePositiveInteger
        {
            get { return getString("DistanceMustBePositiveInteger"); }
        }

        internal static string DistanceTooltip
        {
            get { return getString("DistanceTooltip"); }
        }

        internal static string EnoughMeasurementsForAnExcellentModel
        {
            get { return getString("EnoughMeasurementsForAnExcellentModel"); }
        }

        internal static string EnoughMeasurementsToDoAModel
        {
            get { return getString("EnoughMeasurementsToDoAModel"); }
        }

        internal static string Feet
        {
            get { return getString("Feet"); }
        }

        internal static string FileIsCorrupt
        {
            get { return getString("FileIsCorrupt"); }
        }

        internal static string FileVersionNotSupported
        {
            get { return getString("FileVersionNotSupported"); }
        }

        internal static string GaugeAWG
        {
            get { return getString("GaugeAWG"); }
        }

        internal static string Hz
        {
            get { return getString("Hz"); }
        }

        internal static string IllegalCharactersInHostName
        {
            get { return getString("IllegalCharactersInHostName"); }
        }

        internal static string ImpedanceAtCursor
        {
            get { return getString("ImpedanceAtCursor"); }
        }

        internal static string ImpedanceAtFrequency
        {
            get { return getString("ImpedanceAtFrequency"); }
        }

        internal static string ImportFromBand
        {
            get { return getString("ImportFromBand"); }
        }

        internal static string ImportFromFile
        {
            get { return getString("ImportFromFile"); }
        }

        internal static string Length
        {
            get { return getString("Length"); }
        }

        internal static string LoadMonitorModelFormat
        {
            get { return getString("LoadMonitorModelFormat"); }
        }

        internal static string Loose
        {
            get { return getString("Loose"); }
        }

        internal static string m
        {
            get { return getString("m"); }
        }

        internal static string MainTitle
        {
            get { return getString("MainTitle"); }
        }

        internal static string Max4BandsAllowed
        {
            get { return getString("Max4BandsAllowed"); }
        }

        internal static string Measurement
        {
            get { return getString("Measurement"); }
        }

        internal static string MeasurementAbortedByAmplifier
        {
            get { return getString("MeasurementAbortedByAmplifier"); }
        }

        internal static string MeasurementAbortedByUser
        {
            get { return getString("MeasurementAbortedByUser"); }
        }

        internal static string MeasurementDescriptionInTreeview
        {
            get { return getString("MeasurementDescriptionInTreeview"); }
        }

        internal static string MeasurementDescriptionTooltip
        {
            get { return getString("MeasurementDescriptionTooltip"); }
        }

        internal static string MeasurementDescriptionTooltipInTreeView
        {
            get { return getString("MeasurementDescriptionTooltipInTreeView"); }
        }

        internal static string Medium
        {
            get { return getString("Medium"); }
        }

        internal static string MessageBoxHeader
        {
            get { return getString("MessageBoxHeader"); }
        }

        internal static string mm2
        {
            get { return getString("mm2"); }
        }

        internal static string ModelHasChanged
        {
            get { return getString("ModelHasChanged"); }
        }

        internal static string NegativeDCResistanceWarning
        {
            get { return getString("NegativeDCResistanceWarning"); }
        }

        internal static string NewBand
        {
            get { return getString("NewBand"); }
        }

        internal static string NoAnswerFromAmplifier
        {
            get { return getString("NoAnswerFromAmplifier"); }
        }

        internal static string NoBandsAdded
        {
            get { return getString("NoBandsAdded"); }
        }

        internal static string NoCablesAdded
        {
            get { return getString("NoCablesAdded"); }
        }

        internal static string NoConnectionToAmplifier
        {
            get { return getString("NoConnectionToAmplifier"); }
        }

        internal static string NoPLMSelected
        {
            get { return getString("NoPLMSelected"); }
        }

        internal static string NotEnoughMeasurements
        {
            get { return getString("NotEnoughMeasurements"); }
        }

        internal static string Ohm
        {
            get { return getString("Ohm"); }
        }

        internal static string Open
        {
            get { return getString("Open"); }
        }

        internal static string OxygenFreeCopper
        {
            get { return getString("OxygenFreeCopper"); }
        }

        internal static string PassiveFilterWarning
        {
            get { return getString("PassiveFilterWarning"); }
        }

        internal static string PerformingMeasurement
        {
            get { return getString("PerformingMeasurement"); }
        }

        internal static string Phase_NBR
        {
            get { return getString("Phase_NBR"); }
        }

        internal static string PleaseWait
        {
            get { return getString("PleaseWait"); }
        }

        internal static string PresetSentToPLM
        {
            get { return getString("PresetSentToPLM"); }
        }

        internal static string Ref
        {
            get { return getString("Ref"); }
        }

        internal static string Reference
        {
            get { return getString("Reference"); }
        }

        internal static string RegularCopper
        {
            get { return getString("RegularCopper"); }
        }

        internal static string SampleGreaterThan40OhmWarning
        {
            get { return getString("SampleGreaterThan40OhmWarning"); }
        }

        internal static string SelectAll
        {
            get { return getString("SelectAll"); }
        }

        internal static string SelectedMeasurement
        {
            get { return getString("SelectedMeasurement"); }
        }

        internal static string SessionInterpretationError
        {
            get { return getString("SessionInterpretationError"); }
        }

        internal static string SpeakerModelFileExtension
        {
            get { return getString("SpeakerModelFileExtension"); }
        }

        internal static string SpeakerModelFileFilter
        {
            get { return getString("SpeakerModelFileFilter"); }
        }

        internal static string SpeakerPresetFileExtension
        {
            get { return getString("SpeakerPresetFileExtension"); }
        }

        internal static string SWFID
        {
            get { return getString("SWFID"); }
        }

        internal static string Tight
        {
            get { return getString("Tight"); }
        }

        internal static string TimeSpan
        {
            get { return getString("TimeSpan"); }
        }

        internal static string TinnedCopper
        {
            get { return getString("TinnedCopper"); }
        }

        internal static string UnexpectedCommunicationException
        {
            get { return getString("UnexpectedCommunicationException"); }
        }

        internal static string UnexpectedException
        {
            get { return getString("UnexpectedException"); }
        }

        internal static string UnrealisticAmbientTemperature
        {
            get { return getString("UnrealisticAmbientTemperature"); }
        }

        internal static string UnsupportedNewAmplifierFW
        {
            get { return getString("UnsupportedNewAmplifierFW"); }
        }

        internal static string UnsupportedOldAmplifierFW
        {
            get { return getString("UnsupportedOldAmplifierFW"); }
        }
    }
}
