/*
 * Turns an in-memory CModel into the XmlSerializer Model tree and stamps it with an MD5 checksum.
 * create runs createModel: it builds the preset, fills the Information block, serializes the tree
 * to CRLF text, hashes that text, stores the hash, and keeps the result for getResult.
 * createPreset walks the bands in order, and createBand flattens each into Parameter entries. A
 * parameter's address is relative to a base address taken from channel 0 of the current amplifier,
 * plus the address gap between channels 0 and 1. The createParameter overloads turn numbers into
 * strings tagged "UInt32" or "Float", with doubles formatted in a fixed en-US culture. create must
 * run before getResult returns anything but null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Forms;

using LoadModelTool.DataContainer;
using LoadModelTool.AmplifierFactory;
using LoadModelTool.Utility;

namespace LoadModelTool.XMLSerialization
{
    /// <summary>
    /// Creator of XML-model based on CModel
    /// </summary>
    public class CXmlModelFactory
    {
        #region Private constants
        /// <summary>
        /// Written into the Information block of every created model.
        /// </summary>
        private const string C_CREATED_BY = "LoadEd Windows Application";
        private const string C_COPYRIGHT =
            "Lab.gruppen © 2008. All rights reserved. http://www.tellalio.com/";
        #endregion

        #region Private fields

        /// <summary>
        /// Last model built by create; stays null until the first call and is replaced by each
        /// later call.
        /// </summary>
        private Model m_model;

        /// <summary>
        /// Chunk type tags: the uint overloads of createParameter write this one and the double
        /// overloads write m_C_strFLOAT.
        /// </summary>
        private const string m_C_strUINT32 = "UInt32";
        private const string m_C_strFLOAT = "Float";

        /// <summary>
        /// en-US with user overrides disabled gives a fixed '.' decimal separator, so 0.5 is
        /// written "0.5" even on a machine whose regional settings use a comma.
        /// </summary>
        private CultureInfo m_cultureInfo;

        #endregion

        #region Constructor
        /// <summary>
        /// Starts with no model; getResult returns null until create has run.
        /// </summary>
        public CXmlModelFactory()
        {
            m_model = null;

            m_cultureInfo = new CultureInfo("en-US", false); // for XmlSerializer
        }
        #endregion

        #region Creator
        /// <summary>
        /// Runs createModel and keeps its result; strFilename only supplies
        /// Information.OriginalName, so "models/Box12.xml" becomes "Box12".
        /// </summary>
        public void create(CModel model, string strFilename)
        {
            m_model = createModel(model, strFilename);
        }

        /// <summary>
        /// Get the result of create a XML-model
        /// </summary>
        /// <returns>
        /// <br>the created model</br>
        /// <br>NULL, if method 'create' wasn't first called</br>
        /// </returns>
        public Model getResult()
        {
            // The same instance on every call until create runs again.
            return m_model;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Create a XML-model from a CModel
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strFilename"></param>
        /// <returns></returns>
        protected Model createModel(CModel model, string strFilename)
        {
            // The preset and every Information field are set first and the checksum last, so the
            // hash covers all other content of the model.
            Model xmlModel = new Model();
            
            xmlModel.Preset = createPreset(model);
            xmlModel.Information = new CInformation();

            xmlModel.Information.FileVersion = 
                CUtilityFacade.instance.constantsFacade.version.presetFile.ToString();

            xmlModel.Information.Copyright = C_COPYRIGHT;
            xmlModel.Information.CreatedBy = C_CREATED_BY;
            xmlModel.Information.OriginalName =
                System.IO.Path.GetFileNameWithoutExtension(strFilename);
            // Formatted with the machine's current culture, unlike the doubles, which use
            // m_cultureInfo.
            xmlModel.Information.CreationDateAndTime = DateTime.Now.ToString();
            // Computer, domain and user names of the machine running the tool are recorded in the
            // file.
            xmlModel.Information.ComputerName = SystemInformation.ComputerName;
            xmlModel.Information.UserDomainName = SystemInformation.UserDomainName;
            xmlModel.Information.UserName = SystemInformation.UserName;

            // Calculate MD5
            StringBuilder sb = new StringBuilder();

            // The XML text is collected into sb so it can be hashed as a single string.
            StringWriter sw = new StringWriter(sb);
            // calculateMd5 splits on CRLF, so the XML is written with CRLF on every system.
            sw.NewLine = "\r\n";

            // Serializes the Model type, the same one getResult returns.
            XmlSerializer serializer = new XmlSerializer(typeof(Model));

            // Serialized before checksum is assigned, so the hashed text carries the checksum
            // field in whatever state a new Model leaves it.
            serializer.Serialize(sw, xmlModel);
            // Closing the writer flushes everything into sb before it is read.
            sw.Close();

            // The whole serialized document, header included, is hashed.
            string strMd5 = CLogicFacade.instance.serializationFacade.calculateMd5(sb.ToString());

            // Set only after hashing; serializing xmlModel again from here on includes this value.
            xmlModel.checksum = strMd5;

            return xmlModel;
        }

        /// <summary>
        /// Builds one Band per model band; the array is sized by countBand, so the enumerator must
        /// yield no more bands than that or the store throws IndexOutOfRangeException, and fewer
        /// leaves null entries at the end.
        /// </summary>
        protected CPreset createPreset(CModel model)
        {
            CPreset preset = new CPreset();

            Band[] astBand = new Band[model.countBand];

            IEnumerator<CBand> enumeratorBand = model.getBandEnumerator();

            int nIndex = 0;
            while (enumeratorBand.MoveNext())
            {
                // The band's position in enumeration order becomes its index, so the first band is
                // "0", the second "1", and so on.
                astBand[nIndex] = createBand(enumeratorBand.Current, nIndex);
                ++nIndex;
            }

            preset.BandList = astBand;

            // Both version strings come from the shared constants, not from the model being
            // written.
            preset.Version = CUtilityFacade.instance.constantsFacade.version.loadMonitorModelFormat.ToString();

            preset.P20ModelFormat = CUtilityFacade.instance.constantsFacade.version.deviceInfoFormat.ToString();

            return preset;
        }

        /// <summary>
        /// Create a band from modelBand
        /// </summary>
        /// <param name="modelBand"></param>
        /// <returns></returns>
        protected Band createBand(CBand modelBand, int nIndex)
        {
            // Every load monitor address below is absolute and is read from channel 0; the
            // parameters store it minus unStart, so channel 0's first address is the base of the
            // band block.
            uint unStart = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFirstAddress;

            uint unChannel0Offset = 0; // Number of grid in between channels

            if(CLogicFacade.instance.currentAmplifier.channelCount > 1)
            {
                // Stride between channel blocks, measured from the first two channels; for
                // example, channel 0 at 0x1000 and channel 1 at 0x1400 give 0x400. With one
                // channel it stays 0.
                unChannel0Offset = 
                    CLogicFacade.instance.currentAmplifier.getChannelAt(1).loadMonitor.addressFirstAddress-
                    CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFirstAddress;
            }

            uint unRdc0 = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressRdc0;
            uint unTemperature0 = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressTemperature0;
            uint unFrequency0 = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFrequency0;
            
            uint unCable_resistance = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCableResistace;
            uint unCable_length = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCableLength;
            uint unCable_resistivity = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCableResistivity;
            uint unCable_area = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCableArea;
            uint unCable_contactResistance = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCableContactResistance;
            uint unCable_delta = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressDelta;
            uint unSpeakerBand = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressSpeakerBand;

            uint unFeature_covariance = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureCovariance;
            uint unFeature_mean = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureMean; 
            uint unFeature_sampleReal = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureSampleReal;
            uint unFeature_sampleImaginary = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureSampleImaginary;
            uint unBand_name = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressName;
            // The three counts size the band name array: nameCount slots in total, the first
            // speakerNameCount taken by host text, and up to bandNameCount for the band name after
            // them.
            uint unBand_name_count = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.nameCount;
            uint unSpeaker_name_count = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.speakerNameCount;
            uint unBand_name_string_count = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.bandNameCount;
            uint unCount_feat = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCount_feature;
            uint unDist_1_limit = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressDist_1;
            uint unDist_2_limit = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressDist_2;
            uint unTemperatureCoefficient = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressVoiceCoilTemperatureCoefficient;

            uint unVoltageOut = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressVoltageOut;
            uint unFeatureStart = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureStart;
            uint unFeatureStop = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressFeatureStop;
            uint unCountStart = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCountStart;
            uint unCountStop = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressCountStop;
            uint unExpectedCount = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressExpectedCount;

            // Live parameters use a second base, channel 0's ambient temperature address, with
            // their own channel stride computed the same way as unChannel0Offset.
            uint unAmbient = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressAmbientTemperature;
            uint unLive_channelOffset = 0; // Number of grid in between channels
            if (CLogicFacade.instance.currentAmplifier.channelCount > 1)
            {
                unLive_channelOffset =
                    CLogicFacade.instance.currentAmplifier.getChannelAt(1).liveMonitor.addressAmbientTemperature -
                    CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressAmbientTemperature;
            }

            // Same address as unAmbient, so "Live Ambient Temperature" always gets relative
            // address 0.
            uint unLiveAmbient = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressAmbientTemperature;
            uint unWarningVC = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressVoiceCoilWarningTemperature;
            uint unFaultVC = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressVoiceCoilFaultTemperature;
            uint unWarningMag = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressMagnetWarningTemperature;
            uint unFaultMag = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressMagnetFaultTemperature;

            uint unFS_thermal = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressFSThermal;
            // The three FS thermal values are fixed constants, written identically for every band.
            uint unFS_thermal_vc = CUtilityFacade.instance.constantsFacade.loadModel.fsThermalVC;
            uint unFS_Thermal_GAP = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressFSThermalGAP;
            uint unFS_thermal_gap = CUtilityFacade.instance.constantsFacade.loadModel.fsThermalGap;
            uint unFS_Thermal_MAG = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressFSThermalMAG;
            uint unFS_thermal_mag = CUtilityFacade.instance.constantsFacade.loadModel.fsThermalMag;
            uint unSelBuff = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressSelectedBufferRate;
            // The "Live C3" and "Live R3" parameters below are written to the addresses exposed as
            // addressC1 and addressR1.
            uint unC3 = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressC1;
            uint unR3 = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressR1;
            uint unBinSel1Start = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_1_Start;
            uint unBinSel1Stop = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_1_Stop;
            uint unBinSel2Start = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_2_Start;
            uint unBinSel2Stop = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_2_Stop;
            uint unBinSel3Start = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_3_Start;
            uint unBinSel3Stop = CLogicFacade.instance.currentAmplifier.getChannelAt(0).liveMonitor.addressBinsel_3_Stop;


            Band band = new Band();

            band.name = modelBand.name;
            // Stored as a decimal string, for example "2" for the third band.
            band.index = nIndex.ToString();

            IList<Parameter> paramList = new List<Parameter>();

            // Base addresses
            paramList.Add(createParameter("Rdc0", unRdc0 - unStart, modelBand.medianRdc0, unStart, unChannel0Offset));
            // Each parameter stores address minus base together with the base and the stride; for
            // example, Rdc0 at 0x1010 with unStart 0x1000 is written as Address "16", baseAddress
            // "4096".
            paramList.Add(createParameter("Temperature0", unTemperature0 - unStart, modelBand.medianTemperature0, unStart, unChannel0Offset));
            // Converted to double so the Float overload is chosen.
            paramList.Add(createParameter("Frequency0", unFrequency0 - unStart, Convert.ToDouble( modelBand.frequency0), unStart, unChannel0Offset));

            // Cable List, 0
            double fResistance = 0;
            // Defaults used when the band has no cable: all six cable parameters are then written
            // as 0.
            double fLength = 0;
            double fResistivity = 0;
            double fArea = 0;
            double fContactResistance = 0;
            double fDelta = 0;

            // Specified by band
            if (modelBand.cable != null)
            {
                fResistance = modelBand.cable.resistance;
                fLength = modelBand.cable.length;
                fResistivity = modelBand.cable.resistivity;
                fArea = modelBand.cable.area;
                // Delta is written as 0 even when a cable is present.
                fDelta = 0;                     // Value in model is 0
                fContactResistance = modelBand.cable.contactResistance;
            }

            paramList.Add(createParameter("Cable resistance", unCable_resistance - unStart, fResistance, unStart, unChannel0Offset));
            paramList.Add(createParameter("Cable length", unCable_length - unStart, fLength, unStart, unChannel0Offset));
            paramList.Add(createParameter("Cable resistivity", unCable_resistivity - unStart, fResistivity, unStart, unChannel0Offset));
            paramList.Add(createParameter("Cable area", unCable_area - unStart, fArea, unStart, unChannel0Offset));
            paramList.Add(createParameter("Cable contact resistance", unCable_contactResistance - unStart, fContactResistance, unStart, unChannel0Offset));
            paramList.Add(createParameter("Cable delta", unCable_delta - unStart, fDelta, unStart, unChannel0Offset));

            // The (uint) cast picks the UInt32 overload, so this is always written as integer 0.
            paramList.Add(createParameter("Speaker band", unSpeakerBand - unStart, (uint)0, unStart, unChannel0Offset));

            paramList.Add(createParameter("Feature covariance", unFeature_covariance - unStart, modelBand.feature.varianceFeature, unStart, unChannel0Offset));
            paramList.Add(createParameter("Feature mean", unFeature_mean - unStart, modelBand.feature.meanFeature, unStart, unChannel0Offset));
            // The mean impedance curve is split into separate real and imaginary arrays, each
            // written as its own Float parameter.
            paramList.Add(createParameter("Reference curve, complex real values", unFeature_sampleReal - unStart, CStatisticCalculation.getRealData(modelBand.meanImpedanceMeasurement), unStart, unChannel0Offset));
            paramList.Add(createParameter("Reference curve, complex imaginary values", unFeature_sampleImaginary - unStart, CStatisticCalculation.getImaginaryData(modelBand.meanImpedanceMeasurement), unStart, unChannel0Offset));

            // Setting Band name
            byte[] hostTextBytes = System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(CLogicFacade.instance.model.hostText);
            // ISO-8859-1 gives exactly one byte per character, one byte per array slot; characters
            // outside that set become the encoder's replacement byte '?'.
            byte[] modelBandBytes = System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(modelBand.name);
            // Use zero as padding
            UInt32[] fullBandArray = new UInt32[unBand_name_count];
            // Explicit zero fill; slots not reached by either name stay 0 as padding.
            for(int i = 0; i < fullBandArray.Length; i++)
            {
                fullBandArray[i] = 0;
            }
            // Host text fills slots from 0 and is cut at speakerNameCount (and at nameCount).
            for (int i = 0; i < hostTextBytes.Length && i < unSpeaker_name_count && i < unBand_name_count; ++i)
            {
                fullBandArray[i] = hostTextBytes[i];
            }
            // The band name starts at slot speakerNameCount; for example, with nameCount 8,
            // speakerNameCount 4 and bandNameCount 4, host "ABCDEF" fills slots 0–3 with A–D, band
            // "LF" fills slots 4–5, and slots 6–7 stay 0.
            for (int i = 0; i < modelBandBytes.Length && i < unBand_name_string_count && i < unBand_name_count - unSpeaker_name_count; ++i)
            {
                fullBandArray[i + unSpeaker_name_count] = modelBandBytes[i];
            }

            // Uses the uint[] overload, so Length is nameCount and each byte is written as a
            // UInt32 value.
            paramList.Add(createParameter("Band name", unBand_name - unStart, fullBandArray, unStart, unChannel0Offset));

            // count_feat comes from the global model, not the band, so every band gets the same
            // value.
            paramList.Add(createParameter("count_feat", unCount_feat - unStart, CLogicFacade.instance.model.count_feat, unStart, unChannel0Offset));
            paramList.Add(createParameter("Highest Limit of Recognition", unDist_1_limit - unStart, modelBand.highestLimitOfRecognition, unStart, unChannel0Offset));
            paramList.Add(createParameter("Lowest Limit of Unrecognition", unDist_2_limit - unStart, modelBand.lowestLimitOfUnrecognition, unStart, unChannel0Offset));
            paramList.Add(createParameter("Voice coil temperature coefficient", unTemperatureCoefficient - unStart, modelBand.voiceCoilTemperatureCoefficient, unStart, unChannel0Offset));
            paramList.Add(createParameter("Voltage out", unVoltageOut - unStart, modelBand.voltageOut, unStart, unChannel0Offset));
            paramList.Add(createParameter("Feature Start", unFeatureStart - unStart, modelBand.featureStart, unStart, unChannel0Offset));
            paramList.Add(createParameter("Feature Stop", unFeatureStop - unStart, modelBand.featureStop, unStart, unChannel0Offset));
            paramList.Add(createParameter("Count Start", unCountStart - unStart, modelBand.countStart, unStart, unChannel0Offset));
            paramList.Add(createParameter("Count Stop", unCountStop - unStart, modelBand.countStop, unStart, unChannel0Offset));
            paramList.Add(createParameter("Expected Count", unExpectedCount - unStart, modelBand.expectedCount, unStart, unChannel0Offset));

            // Live
            paramList.Add(createParameter("Live Ambient Temperature", unLiveAmbient - unAmbient, (double)modelBand.temperatureLive, unAmbient, unLive_channelOffset));
            // From here on, addresses are relative to unAmbient and use the live stride, not the
            // load monitor base.
            paramList.Add(createParameter("Live Voice Coil Warning Temperature", unWarningVC - unAmbient, (double)modelBand.voiceCoilWarningTemperature, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live Voice Coil Fault Temperature", unFaultVC - unAmbient, (double)modelBand.voiceCoilFaultTemperature, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live Magnet Warning Temperature", unWarningMag - unAmbient, (double)modelBand.magnetWarningTemperature, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live Magnet Fault Temperature", unFaultMag - unAmbient, (double)modelBand.magnetFaultTemperature, unAmbient, unLive_channelOffset));
            
            // Addresses come from the live monitor, values from the constants read above.
            paramList.Add(createParameter("Live FS Thermal", unFS_thermal - unAmbient, unFS_thermal_vc, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live FS Thermal GAP", unFS_Thermal_GAP - unAmbient, unFS_thermal_gap, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live FS Thermal MAG", unFS_Thermal_MAG - unAmbient, unFS_thermal_mag, unAmbient, unLive_channelOffset));
            
            // Maps the band's selected buffer to a decimation rate: LF gives 100, MF 10, HF 1, and
            // any other value falls back to 100.
            uint unBufferRate = 100;
            switch (modelBand.binSelectedBuffer)
            { 
                case eBIN_SELECT_BUFFER.E_LF:
                    unBufferRate = 100;                   // The value is Ln2 in device which is decimated by 100
                    break;
                case eBIN_SELECT_BUFFER.E_MF:
                    unBufferRate = 10;                   // The value is Mn2 in device which is decimated by 10
                    break;
                case eBIN_SELECT_BUFFER.E_HF:
                    unBufferRate = 1;                  // The value is Fn2 in device which is decimated by 1
                    break;
                default:
                    unBufferRate = 100;
                    break;
            }
            // Written as a UInt32 parameter.
            paramList.Add(createParameter("Live Selected Buffer Rate", unSelBuff - unAmbient, unBufferRate, unAmbient, unLive_channelOffset));
            
            // Three-element zero array, written as R3 and also as C3 whenever the band lacks the
            // matching temperature data.
            double[] arTemperatureCalculation_R3 = new double[3];
            arTemperatureCalculation_R3[0] = 0;
            arTemperatureCalculation_R3[1] = 0;
            arTemperatureCalculation_R3[2] = 0;
            
            // The band's R3 array is used only when the selected measurement exists and its array
            // is non-empty; otherwise three zeros are written, so Length is 3.
            if (modelBand.selectedTemperatureMeasurement != null && modelBand.selectedTemperatureMeasurement.temperatureCalculation_R3 != null &&
            modelBand.selectedTemperatureMeasurement.temperatureCalculation_R3.Length > 0)
            {
                paramList.Add(createParameter(
                    "Live R3",
                    unR3 - unAmbient,
                    modelBand.selectedTemperatureMeasurement.temperatureCalculation_R3,
                    unAmbient,
                    unLive_channelOffset)
                    );
            }
            else
            {
                paramList.Add(createParameter(
                    "Live R3",
                    unR3 - unAmbient,
                    arTemperatureCalculation_R3,
                    unAmbient,
                    unLive_channelOffset)
                    );                
            }

            // Same rule for C3: without usable data the shared zero array is written.
            if (modelBand.selectedTemperatureMeasurement != null && modelBand.selectedTemperatureMeasurement.temperatureCalculation_C3 != null &&
                modelBand.selectedTemperatureMeasurement.temperatureCalculation_C3.Length > 0)
            {
                paramList.Add(createParameter(
                    "Live C3",
                    unC3 - unAmbient,
                    modelBand.selectedTemperatureMeasurement.temperatureCalculation_C3,
                    unAmbient,
                    unLive_channelOffset)
                    );
            }
            else
            {
                // Reuses the zero R3 array, which is never modified, so both fallbacks write 0, 0,
                // 0.
                paramList.Add(createParameter(
                    "Live C3",
                    unC3 - unAmbient,
                    arTemperatureCalculation_R3,
                    unAmbient,
                    unLive_channelOffset)
                    );
            }

            // Three bin start/end pairs; a missing pair repeats the one before it.
            uint unBinaSel1Start = 0;
            uint unBinaSel1End = 0;
            uint unBinaSel2Start = 0;
            uint unBinaSel2End = 0;
            uint unBinaSel3Start = 0;
            uint unBinaSel3End = 0;

            // No bins at all makes the first pair 0–0, and the others copy it.
            if (modelBand.bins != null && modelBand.bins.Length >= 1)
            {
                unBinaSel1Start = modelBand.bins[0].start;
                unBinaSel1End = modelBand.bins[0].end;
            }
            else
            {
                unBinaSel1Start = 0;
                unBinaSel1End = 0;
            }


            // For example, a single bin {start 10, end 20} makes all three pairs 10–20.
            if (modelBand.bins != null && modelBand.bins.Length >= 2)
            {
                unBinaSel2Start = modelBand.bins[1].start;
                unBinaSel2End = modelBand.bins[1].end;
            }
            else
            {
                unBinaSel2Start = unBinaSel1Start;
                unBinaSel2End = unBinaSel1End;
            }


            // With exactly two bins, the third pair copies the second.
            if (modelBand.bins != null && modelBand.bins.Length >= 3)
            {
                unBinaSel3Start = modelBand.bins[2].start;
                unBinaSel3End = modelBand.bins[2].end;
            }
            else
            {
                unBinaSel3Start = unBinaSel2Start;
                unBinaSel3End = unBinaSel2End;
            }

            // Addresses come from the live monitor's binsel entries and values from the pairs
            // chosen above.
            paramList.Add(createParameter("Live bin selection 1 start", unBinSel1Start - unAmbient, unBinaSel1Start, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live bin selection 1 stop", unBinSel1Stop - unAmbient, unBinaSel1End, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live bin selection 2 start", unBinSel2Start - unAmbient, unBinaSel2Start, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live bin selection 2 stop", unBinSel2Stop - unAmbient, unBinaSel2End, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live bin selection 3 start", unBinSel3Start - unAmbient, unBinaSel3Start, unAmbient, unLive_channelOffset));
            paramList.Add(createParameter("Live bin selection 3 stop", unBinSel3Stop - unAmbient, unBinaSel3End, unAmbient, unLive_channelOffset));

            // Copies the list into the array type that Band.ParameterList holds.
            Parameter[] astParam = new Parameter[paramList.Count];

            for (int i = 0; i < paramList.Count; ++i)
            {
                astParam[i] = paramList[i];
            }

            band.ParameterList = astParam;

            return band;
        }

        #region Create parameters

        /// <summary>
        /// Single UInt32 value: Length is always "1", and the address, base and stride are written
        /// as decimal strings.
        /// </summary>
        protected Parameter createParameter(String strName, uint unAddress, uint unData, uint unBaseAddress, uint unChannelOffset)
        {
            Parameter param = new Parameter();

            param.name = strName;
            param.Length = Convert.ToString(1);
            param.Address = Convert.ToString(unAddress);
            param.baseAddress = Convert.ToString(unBaseAddress);
            param.channelOffset = Convert.ToString(unChannelOffset);

            param.Chunk = new CChunk();
            param.Chunk.type = m_C_strUINT32;

            param.Chunk.DataList = new Data[1];
            param.Chunk.DataList[0] = new Data(unData.ToString());

            return param;
        }

        /// <summary>
        /// Single Float value formatted with m_cultureInfo, so the decimal point is always '.'.
        /// </summary>
        protected Parameter createParameter(String strName, uint unAddress, double fData, uint unBaseAddress, uint unChannelOffset)
        {
            Parameter param = new Parameter();

            param.name = strName;
            param.Length = Convert.ToString(1);
            param.Address = Convert.ToString(unAddress);
            param.baseAddress = Convert.ToString(unBaseAddress);
            param.channelOffset = Convert.ToString(unChannelOffset);

            param.Chunk = new CChunk();
            param.Chunk.type = m_C_strFLOAT;

            param.Chunk.DataList = new Data[1];
            param.Chunk.DataList[0] = new Data(fData.ToString(m_cultureInfo.NumberFormat));

            return param;
        }

        /// <summary>
        /// Float array: Length is the element count, an empty array gives Length "0" and an empty
        /// DataList, and a null array throws NullReferenceException at arfData.Length.
        /// </summary>
        protected Parameter createParameter(String strName, uint unAddress, double[] arfData, uint unBaseAddress, uint unChannelOffset)
        {
            Parameter param = new Parameter();

            param.name = strName;
            param.Length = Convert.ToString(arfData.Length);
            param.Address = Convert.ToString(unAddress);
            param.baseAddress = Convert.ToString(unBaseAddress);
            param.channelOffset = Convert.ToString(unChannelOffset);

            param.Chunk = new CChunk();
            param.Chunk.type = m_C_strFLOAT;
            param.Chunk.DataList = new Data[arfData.Length];
            for (int nIndex = 0; nIndex < arfData.Length; ++nIndex)
            {
                param.Chunk.DataList[nIndex] = new Data(arfData[nIndex].ToString(m_cultureInfo.NumberFormat));
            }


            return param;
        }

        /// <summary>
        /// UInt32 array, used for the band name; same Length rule as the double-array overload.
        /// </summary>
        protected Parameter createParameter(String strName, uint unAddress, uint[] ariData, uint unBaseAddress, uint unChannelOffset)
        {
            Parameter param = new Parameter();

            param.name = strName;
            param.Length = Convert.ToString(ariData.Length);
            param.Address = Convert.ToString(unAddress);
            param.baseAddress = Convert.ToString(unBaseAddress);
            param.channelOffset = Convert.ToString(unChannelOffset);

            param.Chunk = new CChunk();
            param.Chunk.type = m_C_strUINT32;
            param.Chunk.DataList = new Data[ariData.Length];
            for (int nIndex = 0; nIndex < ariData.Length; ++nIndex)
            {
                param.Chunk.DataList[nIndex] = new Data(ariData[nIndex].ToString());
            }

            return param;
        }
        #endregion
        #endregion
    }
}
