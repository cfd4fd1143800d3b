/*
 * Moves a speaker model between memory, disk and an amplifier, and keeps an exception log and
 * application settings in the user's local application data folder. A current binary model file
 * holds, in order, a BinaryFormatter-serialized description string, an MD5 hash, a header object
 * and a Deflate-compressed model. loadModelFromFile checks that hash and the header version, and
 * on a SerializationException it falls back to loadOldModelFile, which reads the older XML format
 * with its own MD5 check and then repairs the loaded bands. createPresetFile and
 * sendPresetToAmplifier both first run calculatePresetAndRollOffAttributes, which writes a feature
 * and roll-off values into each band. They then either write the model as ISO-8859-1 XML or send
 * each connected channel's band to the amplifier one address block at a time through CP20Com. The
 * only state kept between calls is the header of the last model file read, which modelFileHeader
 * exposes.
 */
using LoadModelTool.Utility;
using LoadModelTool.XMLSerialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LoadModelTool
{
    /// <summary>
    /// Implements a facade for all the serialization funktions needed to serialize 
    /// the current model to and from the hard drive
    /// </summary>
    public class CSerializationFacade
    {
        #region private stuff
        /// <summary>
        /// The name of the log file which contains all the log messages.
        /// </summary>
        private const string C_LOG_FILE_NAME = "logException.xml";

        /// <summary>
        /// Is the description which is written to the speaker model file as header
        /// </summary>
        private const string C_strModelFileDescription = "LoadEd Speaker Model";

        /// <summary>
        /// Every speaker model file has a model file header to identify the application which has
        /// saved the speaker model file, the version of the speaker model file and the version of
        /// the speaker model file format.This object holds the header of the current speaker model
        /// file.
        /// </summary>
        private CModelFileHeader m_modelFileHeader;
        #endregion


        //**************************************************
        public CSerializationFacade()
        {
            // Until a model file is loaded, the header reports version 0. loadOldModelFile resets
            // it to this same value because the XML format has no header.
            m_modelFileHeader = new CModelFileHeader(0);
        }


        //**************************************************
        public virtual void createPresetFile(string strFilename, CModel theModel)
        {
            // This runs before serialization because it writes each band's feature and roll-off
            // attributes into the model. That way the preset file carries values computed from the
            // measurements currently flagged useInModel. The model passed in is changed as a side
            // effect.
            calculatePresetAndRollOffAttributes(theModel);

            //-----------------------------------
            // serialize the model object to xml
            using (FileStream fs = new FileStream(strFilename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // ISO-8859-1 writes one byte per character and is the same encoding
                // loadOldModelFile reads with and calculateMd5 hashes in.
                StreamWriter swPreset = new StreamWriter(fs, Encoding.GetEncoding("iso-8859-1"));

                // The whole XML document is built as a string before anything is written. If
                // serializeModelToXML throws, the file that FileMode.Create has just truncated is
                // left empty rather than half written.
                swPreset.Write(serializeModelToXML(theModel, strFilename));
                swPreset.Flush();
                // Closing the writer also closes fs, so the following fs.Close and the dispose at
                // the end of the using block do nothing further.
                swPreset.Close();
                fs.Close();
            }
        }


        //**************************************************
        public virtual void saveModelToFile(string strFilename, CModel theModel)
        {
            //------------------------------------------
            // create the model file header object
            CModelFileHeader modelFileHeader = new CModelFileHeader(CUtilityFacade.instance.constantsFacade.version.speakerModelFile);

            //------------------------------------------
            // serialize the model object
            MemoryStream memstreamModelSerialized = new MemoryStream();
            // One formatter writes every part. Into the memory buffer it writes the header
            // uncompressed and then the model through Deflate. Into the file it writes the
            // description string and the hash ahead of that buffer. loadModelFromFile reads them
            // back in the same order: description, hash, header, model.
            BinaryFormatter binarformatModel = new BinaryFormatter();

            // The header goes first and uncompressed, so a reader can check its version before it
            // starts decompressing. It carries the application's current speakerModelFile version,
            // which loadModelFromFile compares against its own.
            binarformatModel.Serialize(memstreamModelSerialized, modelFileHeader);
            
            // leaveOpen is true, so closing the compressor below leaves the memory buffer open for
            // hashing and for copying into the file.
            DeflateStream deflStrModelStream = new DeflateStream(memstreamModelSerialized, CompressionMode.Compress, true);
            // The 4096-byte buffer groups the formatter's many small writes before they reach the
            // compressor.
            BufferedStream bufstreamModelZip = new BufferedStream(deflStrModelStream, 4096);
            binarformatModel.Serialize(bufstreamModelZip, theModel);
            bufstreamModelZip.Flush();
            // Closing here, before hashing, is required because Deflate writes its final block
            // only when it is closed. A hash taken earlier would miss the tail of the compressed
            // model, and the file would fail its checksum on load. Closing the BufferedStream also
            // closes the DeflateStream beneath it, so the next Close does nothing more.
            bufstreamModelZip.Close();
            deflStrModelStream.Close();

            // The buffer is rewound so that MD5 reads it from the header onward; left at its end
            // position, ComputeHash would see zero bytes.
            memstreamModelSerialized.Position = 0;
            // The 16-byte MD5 covers the header plus the compressed model. These are exactly the
            // bytes loadModelFromFile hashes, from the position after the stored hash to the end
            // of the file.
            byte[] arbHash = MD5.Create().ComputeHash(memstreamModelSerialized);


            // FileMode.Create truncates an existing file. Everything is already serialized in
            // memory at this point, so the file is written in three plain steps.
            using (FileStream fileSerializedModel = new FileStream(strFilename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // loadModelFromFile deserializes this description string and discards the result
                // without comparing it to anything.
                binarformatModel.Serialize(fileSerializedModel, C_strModelFileDescription);
                // The hash is stored as a serialized byte array, so a reader recovers it with one
                // Deserialize call and then knows where the hashed region begins.
                binarformatModel.Serialize(fileSerializedModel, arbHash);
                // WriteTo copies the whole buffer regardless of its Position, which after hashing
                // sits at the end.
                memstreamModelSerialized.WriteTo(fileSerializedModel);
                fileSerializedModel.Close();
            }


            // Debug output only: two tab-separated text files are written next to the model file,
            // named by appending a suffix to strFilename. Each is overwritten on every save.
            if (CUtilityFacade.instance.constantsFacade.debug.enabled)
            {
                //**********************************
                using (FileStream fileImpedStream = new FileStream(strFilename + "_Impedance_measurements.txt", FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    StreamWriter file = new StreamWriter(fileImpedStream);
                    // en-US with user overrides off fixes the decimal separator to a point
                    // whatever the Windows locale is. For example, 0.5 is never written as 0,5.
                    CultureInfo culture = new CultureInfo("en-US", false);


                    // Each band gets one block: a name line, then for each measurement a numbered
                    // sample table with magnitude, phase, real and imaginary parts, then three
                    // blank lines as a separator.
                    IEnumerator<CBand> bandEnumerator = theModel.bands.GetEnumerator();
                    CBand band = null;

                    while (bandEnumerator.MoveNext())
                    {
                        band = bandEnumerator.Current;

                        file.WriteLine("Band name: " + band.name);
                        file.WriteLine();

                        for (int i = 0; i < band.impedanceMeasurements.Count; i++)
                        {
                            file.WriteLine("\tMeasurement nr: " + i.ToString());
                            CComplex[] samples = band.impedanceMeasurements[i].samples;
                            file.WriteLine("\t\tSample\tMag\tPhase\tReal\tImag");

                            for (int j = 0; j < samples.Length; j++)
                            {
                                // Each row has five tab-separated fields matching the header line
                                // above. The sample index uses the current culture and the four
                                // values use en-US.
                                file.WriteLine("\t\t" + j.ToString() + "\t" + samples[j].magnitude.ToString(culture.NumberFormat) + "\t" + samples[j].phase.ToString(culture.NumberFormat) + "\t" + samples[j].real.ToString(culture.NumberFormat) + "\t" + samples[j].imaginary.ToString(culture.NumberFormat));
                            }
                            file.WriteLine();
                        }
                        file.WriteLine();
                        file.WriteLine();
                        file.WriteLine();
                    }

                    // Closing the writer pushes its buffered text into fileImpedStream. The using
                    // block disposes only the stream, so without this the last lines could stay in
                    // the writer's buffer.
                    file.Close();

                    fileImpedStream.Close();
                }


                //**********************************
                using (FileStream fileThermalStream = new FileStream(strFilename + "_Thermal_model_measurement.txt", FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Same layout as the impedance file, but each band lists the samples of its
                    // selected temperature measurement: counter, temperature, resistance, RMS
                    // voltage and RMS current.
                    StreamWriter file = new StreamWriter(fileThermalStream);
                    CultureInfo culture = new CultureInfo("en-US", false);

                    IEnumerator<CBand> bandEnumerator = theModel.bands.GetEnumerator();
                    CBand band = null;

                    while (bandEnumerator.MoveNext())
                    {
                        band = bandEnumerator.Current;
                        file.WriteLine("Band name: " + band.name);

                        // A band without a selected temperature measurement gets only its name
                        // line and the blank separator lines.
                        if (band.selectedTemperatureMeasurement != null)
                        {
                            file.WriteLine();
                            file.WriteLine("\tCounter\tTemp.\tR\tUrms\tIrms");
                            foreach (CBandTemperatureSample sample in band.selectedTemperatureMeasurement.sample)
                            {
                                file.WriteLine("\t" + sample.counter.ToString() + "\t" + sample.temperature.ToString(culture.NumberFormat) + "\t" + sample.resistance.ToString(culture.NumberFormat) + "\t" + sample.URms.ToString(culture.NumberFormat) + "\t" + sample.IRms.ToString(culture.NumberFormat));
                            }
                        }

                        file.WriteLine();
                        file.WriteLine();
                        file.WriteLine();
                    }

                    // As in the impedance file, closing the writer is what moves its buffered text
                    // into the file.
                    file.Close();

                    fileThermalStream.Close();
                }
            }
        }


        //**************************************************
        public virtual CModel loadModelFromFile(string strFilename)
        {
            // Reads the format written by saveModelToFile and maps failures to
            // CSerializationException codes. A SerializationException, which BinaryFormatter
            // raises on data it cannot read, sends the file to loadOldModelFile to be read as an
            // XML model instead.
            try
            {
                using (FileStream fileOpened = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryFormatter binformatModel = new BinaryFormatter();
                    // The checksum can be recomputed by anyone, so only the binder keeps a file
                    // from someone else to the types of a model.
                    binformatModel.Binder = new CModelSerializationBinder();

                    byte[] arbReadHash = null;

                    CModel modelDeserialized;
                    DeflateStream deflstreamModel;


                    //---------------------------------------
                    // read the model description
                    binformatModel.Deserialize(fileOpened);

                    //---------------------------------------
                    // read the model check sum hash
                    arbReadHash = binformatModel.Deserialize(fileOpened) as byte[];
                    // This records where the hashed region starts. ComputeHash below reads to the
                    // end of the file, so the position must be restored to this point before the
                    // header is read.
                    long lPosHash = fileOpened.Position;

                    //---------------------------------------
                    // compute the hash of the model
                    byte[] arbComputedHash = MD5.Create().ComputeHash(fileOpened);

                    // The 16 computed bytes are compared one by one. A stored hash that
                    // deserialized to null makes this indexing throw NullReferenceException, which
                    // the handler below reports as E_CORRUPT_DATA.
                    for (int i = 0; i < arbComputedHash.Length; i++)
                    {
                        if (arbReadHash[i] != arbComputedHash[i])
                        {
                            throw new CSerializationException(eSERIALIZATION_ERROR.E_CHECKSUM_ERROR, "CSerializationFacade.loadModelFromFile: Failed to load file \"" + strFilename + "\" because of checksum error. File is corrupt.");
                        }
                    }


                    //---------------------------------------
                    // read the model file header
                    fileOpened.Position = lPosHash;
                    // The field is set before the version test, so after a newer file is rejected,
                    // modelFileHeader still exposes that file's header. An as-cast that yields
                    // null makes the version read below throw NullReferenceException, which is
                    // reported as E_CORRUPT_DATA.
                    m_modelFileHeader = binformatModel.Deserialize(fileOpened) as CModelFileHeader;

                    // Files with this or an older format version load. For example, with the
                    // application at version 3, headers 0 to 3 pass and a header of 4 is rejected.
                    if (m_modelFileHeader.version <= CUtilityFacade.instance.constantsFacade.version.speakerModelFile) // compare the versions to know if we can still open this file 
                    {
                        // The compressed model follows the header directly. leaveOpen keeps
                        // fileOpened open when the decompressor closes, and the using block still
                        // disposes it. Damaged compressed data raises InvalidDataException, which
                        // the handler below reports as a checksum error.
                        deflstreamModel = new DeflateStream(fileOpened, CompressionMode.Decompress, true);
                        // The as-cast turns a deserialized object of another type into null
                        // instead of throwing.
                        modelDeserialized = binformatModel.Deserialize(deflstreamModel) as CModel;

                        deflstreamModel.Close();
                        fileOpened.Close();

                        return modelDeserialized;
                    }
                    else
                    {
                        // The message carries only the file's version number; modelFileHeader
                        // returns the header read just above.
                        throw new CSerializationException(eSERIALIZATION_ERROR.E_MODEL_DATA_VERSION, modelFileHeader.version.ToString());
                    }
                }
            }
            catch (SerializationException)
            {
                // A SerializationException from any read in the binary path falls back to the XML
                // loader, and that loader's own exceptions then go straight to the caller.
                return loadOldModelFile(strFilename);
            }
            catch (InvalidDataException)
            {
                throw new CSerializationException(eSERIALIZATION_ERROR.E_CHECKSUM_ERROR, "CSerializationFacade.loadModelFromFile: Failed to load file \"" + strFilename + "\" because of checksum error. File is corrupt.");
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException arises, for example, from a hash or header that
                // deserialized to null. Such cases are reported as corrupt data rather than as a
                // checksum error.
                throw new CSerializationException(eSERIALIZATION_ERROR.E_CORRUPT_DATA, "CSerializationFacade.loadModelFromFile: Failed to load file \"" + strFilename + "\" because of deserialization error.");
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new CSerializationException(eSERIALIZATION_ERROR.E_CORRUPT_DATA, "CSerializationFacade.loadModelFromFile: Failed to load file \"" + strFilename + "\" because of deserialization error.");
            }
        }


        //**************************************************
        public virtual CModelFileHeader modelFileHeader
        {
            // Returns the header of the most recent model file read. It is version 0 after
            // construction and after an XML model file.
            get
            {
                return m_modelFileHeader;
            }
        }


        //**************************************************
        public virtual CModel loadOldModelFile(string strFilename)
        {
            // Reads the XML model format in stages. It reads the whole file as ISO-8859-1 text,
            // checks an MD5 over all but its first two lines and its last line, and decodes a
            // Base64 BinaryFormatter payload held in ModelData. It then makes a series of repairs
            // to the bands in a fixed order.
            using (FileStream fileOpened = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                StreamReader srModelFile = new StreamReader(fileOpened, Encoding.GetEncoding("iso-8859-1"));
                string strModelXML = srModelFile.ReadToEnd();
                srModelFile.Close();
                fileOpened.Close();

                // The checksum is computed on the raw text before parsing, so it covers the file
                // as read rather than a re-serialized document.
                string strComputedCheckSum = calculateMd5(strModelXML);

                Model modelXml = null;

                //----------------------------------------
                // deserialize the model xml file 
                try
                {
                    modelXml = deserializeModelFromXML(strModelXML);
                }
                catch (InvalidOperationException)
                {
                    // XmlSerializer wraps XML syntax and mapping errors in
                    // InvalidOperationException; here they are reported as corrupt data.
                    throw new CSerializationException(eSERIALIZATION_ERROR.E_CORRUPT_DATA, "CSerializationFacade.loadOldModelFile: Failed to load file \"" + strFilename + "\" because file is corrupt.");
                }


                //------------------------------------------
                // check if the read model xml file is corrupt
                if (0 != modelXml.checksum.ToLower().CompareTo(strComputedCheckSum.ToLower()))
                {
                    // The stored and computed checksums are compared after lowering both, so hex
                    // written in either case matches the upper-case string from createMd5String.
                    throw new CSerializationException(eSERIALIZATION_ERROR.E_CHECKSUM_ERROR, "CSerializationFacade.loadOldModelFile: Failed to load file \"" + strFilename + "\" because of checksum error. File is corrupt.");
                }


                //--------------------------------------
                // deserialize the model from the string in the model xml file
                m_modelFileHeader = new CModelFileHeader(0);
                CModel model;
                // The payload is decoded by deserializeModelFromString with the model binder. A
                // payload that is not valid Base64 throws FormatException, and one that is not a
                // CModel throws InvalidCastException; neither is converted here.
                model = deserializeModelFromString(modelXml.ModelData.Data);

                IEnumerator<CBand> bandEnum = model.getBandEnumerator();
                // First repair, per band: the band's stored maxima are treated as stale when any
                // measurement with more than 20 samples meets two conditions. Its stored
                // maxMagnitude lies in [0, 0.01), and at least one of samples 0, 5, 10, 15 or 19
                // has a magnitude outside that range. When that happens, maximum magnitude and
                // phase are recomputed for every measurement of the band.
                bool bFlagOldFormat = false;
                CComplex[] meanImpedanceMeasurement = null;

                while (bandEnum.MoveNext())
                {
                    // The flag is reset for each band, so one band's result cannot trigger
                    // recomputation in the next.
                    bFlagOldFormat = false;
                    for (int iRepeat = 0; iRepeat < bandEnum.Current.impedanceMeasurements.Count; iRepeat++)
                    {
                        meanImpedanceMeasurement = bandEnum.Current.impedanceMeasurements[iRepeat].samples;

                        if ((null != meanImpedanceMeasurement) && (20 < meanImpedanceMeasurement.Length))
                        {
                            // Example: a maxMagnitude of 0.004 with sample 5 at magnitude 6.8 sets
                            // the flag. A maxMagnitude of 0.004 with all five checked samples
                            // between 0 and 0.01 does not, and neither does any maxMagnitude of
                            // 0.01 or more. The length test above keeps index 19 in bounds.
                            bFlagOldFormat = ((0 <= bandEnum.Current.impedanceMeasurements[iRepeat].maxMagnitude) && (0.01 > bandEnum.Current.impedanceMeasurements[iRepeat].maxMagnitude) && ((0 > meanImpedanceMeasurement[0].magnitude) || (0.01 <= meanImpedanceMeasurement[0].magnitude) || (0 > meanImpedanceMeasurement[5].magnitude) || (0.01 <= meanImpedanceMeasurement[5].magnitude) || (0 > meanImpedanceMeasurement[10].magnitude) || (0.01 <= meanImpedanceMeasurement[10].magnitude) || (0 > meanImpedanceMeasurement[15].magnitude) || (0.01 <= meanImpedanceMeasurement[15].magnitude) || (0 > meanImpedanceMeasurement[19].magnitude) || (0.01 <= meanImpedanceMeasurement[19].magnitude)));

                            if (bFlagOldFormat)
                            {
                                // One stale measurement is enough, so the rest of the band is not
                                // tested.
                                break;
                            }
                        }
                    }

                    if (bFlagOldFormat)
                    {
                        for (int iRepeat = 0; iRepeat < bandEnum.Current.impedanceMeasurements.Count; iRepeat++)
                        {
                            bandEnum.Current.impedanceMeasurements[iRepeat].calculateMaxMagnitudeAndMaxPhase();
                        }
                    }
                }


                //--------------------------------------
                // fix for flag "useInModel" if flag is not present
                bandEnum = model.getBandEnumerator();
                // Second repair, over the whole model: if no measurement in any band is flagged
                // useInModel, every measurement in every band is flagged.
                bool bSetFlagUseInModel = false;

                while (bandEnum.MoveNext())
                {
                    for (int iRepeat = 0; iRepeat < bandEnum.Current.impedanceMeasurements.Count; iRepeat++)
                    {
                        bSetFlagUseInModel |= bandEnum.Current.impedanceMeasurements[iRepeat].useInModel; // is true when 1 impedance measurement is true (use in model
                    }
                }

                if (!bSetFlagUseInModel)
                {
                    bandEnum = model.getBandEnumerator();

                    while (bandEnum.MoveNext())
                    {
                        for (int iRepeat = 0; iRepeat < bandEnum.Current.impedanceMeasurements.Count; iRepeat++)
                        {
                            bandEnum.Current.impedanceMeasurements[iRepeat].useInModel = true;
                        }
                    }
                }


                //--------------------------------------
                // fix to set "useInModel" flag to 1 if no impedance measurement is true (all are false)  
                bandEnum = model.getBandEnumerator();
                // Third repair, per band: a band that has measurements but none flagged gets its
                // first one flagged. After the previous step this applies only when some other
                // band already had a flag. For example, band A with one flagged and band B with
                // three unflagged leaves B's measurement 0 flagged.
                bSetFlagUseInModel = false;

                while (bandEnum.MoveNext())
                {
                    bSetFlagUseInModel = false;
                    for (int iRepeat = 0; iRepeat < bandEnum.Current.impedanceMeasurements.Count; iRepeat++)
                    {
                        bSetFlagUseInModel |= bandEnum.Current.impedanceMeasurements[iRepeat].useInModel; // is true when 1 impedance measurement is true (use in model)
                    }

                    // The count test keeps an empty measurement list from being indexed at 0.
                    if (!bSetFlagUseInModel && (0 < bandEnum.Current.impedanceMeasurements.Count))
                    {
                        bandEnum.Current.impedanceMeasurements[0].useInModel = true;
                    }
                }


                //---------------------------------
                // calculate mean impedance measurement
                bandEnum = model.getBandEnumerator();

                // The mean measurement is rebuilt for every band once the maxima and flags above
                // are final.
                while (bandEnum.MoveNext())
                {
                    bandEnum.Current.calculateMeanMeasurement();
                }


                //---------------------------------
                // check for possibly missing parameters of band settings dialog
                bandEnum = model.getBandEnumerator();
                CBand band;

                while (bandEnum.MoveNext())
                {
                    band = bandEnum.Current;

                    // A zero value is replaced by a default: 50 for powerAES here and 90 for
                    // sensitivity below.
                    if (0 == band.powerAES)
                    {
                        band.powerAES = 50;
                    }

                    if (0 == band.sensitivity)
                    {
                        band.sensitivity = 90;
                    }

                    // An impedance below 0.001, zero included, becomes 8, and only then is
                    // voltageOut recomputed. Because this runs after the two defaults above, the
                    // calculation sees 50 and 90 instead of zeros. A band with a valid impedance
                    // keeps its stored voltageOut even if its power or sensitivity were just
                    // defaulted.
                    if (0.001 > band.bandImpedance)
                    {
                        band.bandImpedance = 8;
                        band.voltageOut = CLogicFacade.instance.cableBandFacade.calcualteBandVoltageOut(Convert.ToDouble(band.powerAES), Convert.ToDouble(band.sensitivity), band.bandImpedance);
                    }
                }

                return model;
            }
        }


        //**************************************************
        public virtual void sendPresetToAmplifier()
        {
            // Port and device come from the application settings. The device is opened on the
            // port, the shared model's presets are recomputed, and each connected channel receives
            // the band attached to it.
            ePORT ePort;
            CDeviceNode deviceNode = null;

            // getPortDevice fills both out values before the try block, so a failure here happens
            // before anything is opened and before finally applies.
            CLogicFacade.instance.applicationSettings.getPortDevice(out ePort, out deviceNode);

            try
            {
                CP20Com.openPort(ePort);
                CP20Com.openDevice(deviceNode);

                CBand band = null;
                // Presets are recomputed on the shared CLogicFacade model, so the amplifier gets
                // features built from the current useInModel flags. This also changes that model
                // in place.
                calculatePresetAndRollOffAttributes(CLogicFacade.instance.model);

                // Channels run from 0 to channelCount - 1. An unconnected channel is skipped, so
                // nothing is written to its addresses.
                for (ushort unChannel = 0; unChannel < CLogicFacade.instance.currentAmplifier.channelCount; unChannel++) // send only the connected channels with their attached bands
                {
                    if (CLogicFacade.instance.model.connector.isChannelConnected(unChannel))
                    {
                        band = CLogicFacade.instance.model.connector.getBand(unChannel);
                        sendPresetBandToAmplifier(band, unChannel, band.highestLimitOfRecognition, band.lowestLimitOfUnrecognition);
                    }
                }
            }
            finally
            {
                // finally closes the device and then the port, in reverse order of opening,
                // whether opening, preset calculation or any transfer threw. The exception itself
                // still reaches the caller.
                CP20Com.closeDevice();
                CP20Com.closePort();
            }
        }


        //**************************************************
        public virtual string calculateMd5(string strModelXml)
        {
            //----------------------------------------
            // drop the first two lines and the last line of the model xml string
            string[] arrModelXmlWithoutBrRn = strModelXml.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // A file of fewer than three lines has nothing between them: it is not a model file.
            string strModelXmlWithoutBrRn = (3 <= arrModelXmlWithoutBrRn.Length) ? String.Join("\r\n", arrModelXmlWithoutBrRn, 2, arrModelXmlWithoutBrRn.Length - 3) : String.Empty;
            // Example: "a\r\nb\r\nc\r\nd\r\n" splits into five elements, the last one empty, and
            // keeps elements 2 and 3 (5 - 3 = 2), so "c\r\nd" is hashed. The kept text is hashed
            // as ISO-8859-1 bytes, one per character.
            Byte[] arbModelXml = Encoding.GetEncoding("iso-8859-1").GetBytes(strModelXmlWithoutBrRn);


            //----------------------------------------
            // create the md5 checksum
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            // MD5 gives 16 bytes, which createMd5String turns into a 32-character upper-case hex
            // string.
            Byte[] arbMd5 = md5Provider.ComputeHash(arbModelXml);

            //----------------------------------------
            // create the string from the byte array arbMd5, which holds the md5 checksum
            return createMd5String(arbMd5);
        }


        //**************************************************
        public virtual CApplicationSettings loadApplicationSettings(string filename)
        {
            // Settings live in the per-user local application data folder. FileMode.Open throws
            // FileNotFoundException when the file is absent, and that exception reaches the
            // caller.
            using (FileStream fileApplicationSettings = new FileStream(Application.LocalUserAppDataPath + @"\" + filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BinaryFormatter binAppSer = new BinaryFormatter();
                // The direct cast throws InvalidCastException if the file holds an object of
                // another type.
                CApplicationSettings appSettings = (CApplicationSettings)binAppSer.Deserialize(fileApplicationSettings);
                fileApplicationSettings.Close();
                return appSettings;
            }
        }


        //**************************************************
        public virtual void saveApplicationSettings(string filename, CApplicationSettings applicationSettings)
        {
            // Writes to the same folder and name that loadApplicationSettings reads, replacing any
            // existing file.
            FileStream fileApplicationSettings = new FileStream(Application.LocalUserAppDataPath + @"\" + filename, FileMode.Create, FileAccess.Write, FileShare.None);
            BinaryFormatter binAppSer = new BinaryFormatter();
            binAppSer.Serialize(fileApplicationSettings, applicationSettings);
            fileApplicationSettings.Flush();
            fileApplicationSettings.Close();
        }


        //**************************************************
        public virtual void logException(string strException, string strMessage, string strStacktrace)
        {
            //---------------------------------------
            // deserialize the log file if exists
            string strFilePath = Application.LocalUserAppDataPath + @"\" + C_LOG_FILE_NAME;
            // The log is one XML document rewritten in full on each call: the existing one is read
            // and deserialized, one Event is appended, and the result is serialized back over the
            // file. The cost of a call therefore grows with the number of events already logged.
            Log log = null;
            if (File.Exists(strFilePath))
            {
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader srLogFile = new StreamReader(fs);
                string strXmlLog = srLogFile.ReadToEnd();
                srLogFile.Close();
                fs.Close();

                StringReader srXmlLog = new StringReader(strXmlLog);

                XmlSerializer mySerializer = new XmlSerializer(typeof(Log));
                // An existing log that is not valid for the Log type makes Deserialize throw
                // InvalidOperationException to the caller.
                log = (Log)mySerializer.Deserialize(srXmlLog);
            }
            else
            {
                log = new Log();
            }


            //---------------------------------------
            // add a new event to the log file and make it ready for serialization
            Event eventLog = new Event();
            // The time is recorded as local time, not UTC.
            eventLog.Time = DateTime.Now;
            eventLog.Exception = strException;
            eventLog.Message = strMessage;
            eventLog.StackTrace = strStacktrace;


            //---------------------------------------
            // add the new event to the array of all existing events in the log file
            Event[] arrEvents = log.Events;
            int iCount = 0;

            // A null array and an empty array both count as zero existing events.
            if ((null != arrEvents) && (0 != arrEvents.Length))
            {
                iCount = arrEvents.Length;
            }

            // Arrays have a fixed size, so a new one, one element longer, is built. For example, 3
            // existing events give length 4, with the new event at index 3.
            Event[] arrEventsNew = new Event[iCount + 1];
            for (int i = 0; i < iCount; i++)
            {
                arrEventsNew[i] = arrEvents[i];
            }

            arrEventsNew[iCount] = eventLog;
            log.Events = arrEventsNew;


            //---------------------------------------
            // serialize the log file to xml
            StringBuilder sbXmlLog = new StringBuilder();
            // The string writer is built with ISO-8859-1, as the model XML writer is.
            CStringWriterEx sw = new CStringWriterEx(sbXmlLog, Encoding.GetEncoding("iso-8859-1"));
            XmlSerializer serializerLog = new XmlSerializer(typeof(Log));
            serializerLog.Serialize(sw, log);
            sw.Close();

            string strLogSerialized = sbXmlLog.ToString();


            //---------------------------------------
            // write the xml serialized log file to disk
            FileStream fsLog = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
            StreamWriter swLog = new StreamWriter(fsLog);
            swLog.Write(strLogSerialized);
            swLog.Flush();
            // Closing the writer flushes its buffer into fsLog and closes that stream too.
            swLog.Close();
            fsLog.Close();
        }


        //**************************************************
        protected virtual string serializeModelToXML(CModel theModel, string strFilename)
        {
            // CXmlModelFactory converts the CModel into the XML Model type that XmlSerializer
            // writes; strFilename is passed to the factory as well.
            CXmlModelFactory xmlModelFactory = new CXmlModelFactory();
            xmlModelFactory.create(theModel, strFilename);
            Model model = xmlModelFactory.getResult();


            StringBuilder sb = new StringBuilder();
            // The text is built in a StringBuilder and returned; createPresetFile writes it to
            // disk with ISO-8859-1.
            CStringWriterEx sw = new CStringWriterEx(sb, Encoding.GetEncoding("iso-8859-1"));
            // calculateMd5 reads the file back split on CRLF, so it is written with CRLF.
            sw.NewLine = "\r\n";
            XmlSerializer serializerModel = new XmlSerializer(typeof(Model));
            serializerModel.Serialize(sw, model);
            sw.Close();

            return sb.ToString();
        }


        //**************************************************
        protected virtual Model deserializeModelFromXML(string strModelXML)
        {
            // Parses text already read by loadOldModelFile. XML errors surface as
            // InvalidOperationException, which that caller turns into E_CORRUPT_DATA.
            StringReader srXmlModel = new StringReader(strModelXML);

            XmlSerializer mySerializer = new XmlSerializer(typeof(Model));

            return (Model)mySerializer.Deserialize(srXmlModel);
        }


        //**************************************************
        protected virtual string serializeModelToString(CModel theModel)
        {
            // Binary-serializes a model and returns it as Base64 broken into 76-character lines,
            // the form that deserializeModelFromString decodes.
            MemoryStream memstreamModelSerialized = new MemoryStream();
            BinaryFormatter binarformatModel = new BinaryFormatter();

            binarformatModel.Serialize(memstreamModelSerialized, theModel);

            memstreamModelSerialized.Position = 0;

            // ToArray still works on a closed MemoryStream and returns its whole content
            // regardless of Position, so closing first loses nothing.
            memstreamModelSerialized.Close();

            return Convert.ToBase64String(memstreamModelSerialized.ToArray(), Base64FormattingOptions.InsertLineBreaks);
        }


        //**************************************************
        protected virtual CModel deserializeModelFromString(string strCModelSerialized)
        {
            // Convert.FromBase64String skips white space, so the line breaks inserted on
            // serialization do not disturb decoding.
            MemoryStream memstreamModel = new MemoryStream(Convert.FromBase64String(strCModelSerialized));
            BinaryFormatter binaryFormatModel = new BinaryFormatter();
            // Uses the same binder as loadModelFromFile.
            binaryFormatModel.Binder = new CModelSerializationBinder();

            memstreamModel.Position = 0;
            // A direct cast, unlike the as-cast in loadModelFromFile, so a payload of another type
            // throws InvalidCastException.
            CModel modelDeserialized = (CModel)binaryFormatModel.Deserialize(memstreamModel);

            memstreamModel.Close();

            return modelDeserialized;
        }


        //**************************************************
        protected virtual void sendPresetBandToAmplifier(CBand band, ushort unChannel, uint unHigestLimitOfRecognition, uint unLowestLimitOfUnrecognition)
        {
            // One parameter object is reused for every write below. Each transfer clears both
            // value lists, sets the start address from the channel's load or live monitor map,
            // adds values (floats to parameterListFloat, integers to parameterListInt) and calls
            // doTransaction. The writes happen strictly in the order shown.
            CCmdParamWrite param = new CCmdParamWrite();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressRdc0;
            // The first three writes send medianRdc0 and frequency0 as single-precision floats and
            // medianTemperature0 as an unsigned integer, each to its own load monitor address.
            param.parameterListFloat.Add(Convert.ToSingle(band.medianRdc0));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressTemperature0;
            param.parameterListInt.Add(Convert.ToUInt32(band.medianTemperature0));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFrequency0;
            param.parameterListFloat.Add(Convert.ToSingle(band.frequency0));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            // Cable data is sent only when the band has a cable. Resistance, length, resistivity,
            // area and contact resistance go as floats, each to its own address, followed by a
            // float zero to the delta address.
            if (null != band.cable)
            {
                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCableResistace;
                param.parameterListFloat.Add(Convert.ToSingle(band.cable.resistance));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();


                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCableLength;
                param.parameterListFloat.Add(Convert.ToSingle(band.cable.length));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();


                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCableResistivity;
                param.parameterListFloat.Add(Convert.ToSingle(band.cable.resistivity));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();


                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCableArea;
                param.parameterListFloat.Add(Convert.ToSingle(band.cable.area));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();


                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCableContactResistance;
                param.parameterListFloat.Add(Convert.ToSingle(band.cable.contactResistance));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();


                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressDelta;
                param.parameterListFloat.Add(Convert.ToSingle(0));
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();
            }


            // The delta address receives an integer zero for every band, after the float zero
            // above when a cable exists.
            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressDelta;
            param.parameterListInt.Add(Convert.ToUInt32(0));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureCovariance;
            // Every element of the variance array goes in one transfer from the covariance address
            // upward, as floats; the array's length sets the count.
            double[] arrCov = band.feature.varianceFeature;
            for (int i = 0; i < arrCov.Length; i++)
            {
                param.parameterListFloat.Add(Convert.ToSingle(arrCov[i]));
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureMean;
            // The mean feature vector is sent the same way, from its own address.
            double[] arrMean = band.feature.meanFeature;
            for (int i = 0; i < arrMean.Length; i++)
            {
                param.parameterListFloat.Add(Convert.ToSingle(arrMean[i]));
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            CComplex[] arraySamples = band.meanImpedanceMeasurement;
            // The mean impedance curve is written in chunks of at most maxReadAndWriteAddresses
            // values, all real parts first and then all imaginary parts. Each chunk starts at its
            // base address plus i, and the loop runs while i is below featureSampleCount. Example:
            // with 50 samples, featureSampleCount 64 and a chunk size of 32, i = 0 writes samples
            // 0 to 31. Then i = 32 has 18 left and writes samples 32 to 49, and the loop ends.
            uint unElementsLeft = 0;
            uint unElementsToWrite = 0;

            //----------------
            // write real part of complex number to amplifier
            for (uint i = 0; i < CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.featureSampleCount; i += CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses)
            {
                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureSampleReal + i;
                unElementsLeft = (uint)arraySamples.Length - i;
                // The chunk holds the smaller of the samples left and the per-transfer limit.
                unElementsToWrite = ((unElementsLeft > CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses) ? CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses : unElementsLeft);
                for (int j = 0; j < (int)unElementsToWrite; j++)
                {
                    if (j + (int)i < arraySamples.Length)
                    {
                        param.parameterListFloat.Add(Convert.ToSingle(arraySamples[j + i].real));
                    }
                    else
                    {
                        // Positions past the end of the samples array are filled with zeros.
                        param.parameterListFloat.Add(0.0f);
                    }
                }
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();
            }


            //----------------
            // write imaginary part of complex number to amplifier
            for (uint i = 0; i < CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.featureSampleCount; i += CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses)
            {
                param.parameterListFloat.Clear();
                param.parameterListInt.Clear();
                // The imaginary parts are chunked the same way from their own base address.
                param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureSampleImaginary + i;
                unElementsLeft = (uint)arraySamples.Length - i;
                unElementsToWrite = ((unElementsLeft > CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses) ? CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses : unElementsLeft);
                for (int j = 0; j < (int)unElementsToWrite; j++)
                {
                    if (j + (int)i < arraySamples.Length)
                    {
                        param.parameterListFloat.Add(Convert.ToSingle(arraySamples[j + i].imaginary));
                    }
                    else
                    {
                        param.parameterListFloat.Add(0.0f);
                    }
                }
                CP20Com.doTransaction(param);
                param.response.returnCode.ToString();
            }


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // Host text and band name go together in one integer transfer from the name address,
            // one character code per value.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressName;
            // ISO-8859-1 gives one byte per character, so byte counts equal character counts.
            // Characters outside that set are encoded as '?'.
            Byte[] arbHostText = Encoding.GetEncoding("iso-8859-1").GetBytes(CLogicFacade.instance.model.hostText);
            Byte[] arbBandText = Encoding.GetEncoding("iso-8859-1").GetBytes(band.name);
            // The host part holds min(speakerNameCount, nameCount) values and the band part holds
            // bandNameCount values; both sizes are read from channel 0's load monitor. Shorter
            // text is padded with zeros and longer text is cut. Example: host "Hall" in a part of
            // 8 gives the codes of H, a, l, l followed by four zeros.
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.speakerNameCount && i < CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.nameCount; i++)
            {
                if (i < arbHostText.Length)
                {
                    param.parameterListInt.Add(Convert.ToUInt32(arbHostText[i]));
                }
                else
                {
                    param.parameterListInt.Add(Convert.ToUInt32(0));
                }
            }
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.bandNameCount; i++)
            {
                if (i < arbBandText.Length)
                {
                    param.parameterListInt.Add(Convert.ToUInt32(arbBandText[i]));
                }
                else
                {
                    param.parameterListInt.Add(Convert.ToUInt32(0));
                }
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // Every entry of the model-wide count_feat array is sent as a float, so each channel
            // receives the same values.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCount_feature;
            for (int i = 0; i < CLogicFacade.instance.model.count_feat.Length; i++)
            {
                param.parameterListFloat.Add(Convert.ToSingle(CLogicFacade.instance.model.count_feat[i]));
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // The two recognition limits are read from the band's own fields.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressDist_1;
            param.parameterListInt.Add(band.highestLimitOfRecognition);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressDist_2;
            param.parameterListInt.Add(band.lowestLimitOfUnrecognition);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressVoiceCoilTemperatureCoefficient;
            param.parameterListFloat.Add(Convert.ToSingle(band.voiceCoilTemperatureCoefficient));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // voltageOut is the value loadOldModelFile recomputes when it defaults a band's
            // impedance.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressVoltageOut;
            param.parameterListFloat.Add(Convert.ToSingle(band.voltageOut));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // featureStart, featureStop, countStart, countStop and expectedCount are added to the
            // integer list without conversion.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureStart;
            param.parameterListInt.Add((band.featureStart));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressFeatureStop;
            param.parameterListInt.Add((band.featureStop));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCountStart;
            param.parameterListInt.Add((band.countStart));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressCountStop;
            param.parameterListInt.Add((band.countStop));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).loadMonitor.addressExpectedCount;
            param.parameterListInt.Add((band.expectedCount));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // From here on, the addresses belong to the channel's live monitor.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressAmbientTemperature;
            param.parameterListInt.Add(Convert.ToUInt32(band.temperatureLive));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressVoiceCoilWarningTemperature;
            param.parameterListInt.Add(Convert.ToUInt32(band.voiceCoilWarningTemperature));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressVoiceCoilFaultTemperature;
            param.parameterListInt.Add(Convert.ToUInt32(band.voiceCoilFaultTemperature));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressMagnetWarningTemperature;
            param.parameterListInt.Add(Convert.ToUInt32(band.magnetWarningTemperature));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressMagnetFaultTemperature;
            param.parameterListInt.Add(Convert.ToUInt32(band.magnetFaultTemperature));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressFSThermal;
            // These three thermal values come from the application constants rather than the band,
            // so every channel receives the same ones.
            param.parameterListInt.Add(Convert.ToUInt32(CUtilityFacade.instance.constantsFacade.loadModel.fsThermalVC));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressFSThermalGAP;
            param.parameterListInt.Add(Convert.ToUInt32(CUtilityFacade.instance.constantsFacade.loadModel.fsThermalGap));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressFSThermalMAG;
            param.parameterListInt.Add(Convert.ToUInt32(CUtilityFacade.instance.constantsFacade.loadModel.fsThermalMag));
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            // The buffer selection becomes a rate: LF gives 100, MF 10 and HF 1. Any other value
            // keeps the initial 1.
            uint binSelectedBufferRate = 1; // HF
            switch (band.binSelectedBuffer)
            {
                case eBIN_SELECT_BUFFER.E_LF:
                    binSelectedBufferRate = 100;
                    break;

                case eBIN_SELECT_BUFFER.E_MF:
                    binSelectedBufferRate = 10;
                    break;

                case eBIN_SELECT_BUFFER.E_HF:
                    binSelectedBufferRate = 1;
                    break;
            }
            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressSelectedBufferRate;
            param.parameterListInt.Add(binSelectedBufferRate);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            // R1 and C1 each take three floats, elements 0 to 2 of the selected temperature
            // measurement's R3 or C3 array. With no selected measurement, or a null or empty
            // array, three zeros are sent instead.
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressR1;
            if (band.selectedTemperatureMeasurement != null)
            {
                if (band.selectedTemperatureMeasurement.temperatureCalculation_R3 != null && 0 != band.selectedTemperatureMeasurement.temperatureCalculation_R3.Length)
                {
                    double[] arrR = band.selectedTemperatureMeasurement.temperatureCalculation_R3;
                    param.parameterListFloat.Add(Convert.ToSingle(arrR[0]));
                    param.parameterListFloat.Add(Convert.ToSingle(arrR[1]));
                    param.parameterListFloat.Add(Convert.ToSingle(arrR[2]));
                }
                else
                {
                    param.parameterListFloat.Add(0);
                    param.parameterListFloat.Add(0);
                    param.parameterListFloat.Add(0);
                }
            }
            else
            {
                param.parameterListFloat.Add(0);
                param.parameterListFloat.Add(0);
                param.parameterListFloat.Add(0);
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressC1;
            if (band.selectedTemperatureMeasurement != null)
            {
                if (band.selectedTemperatureMeasurement.temperatureCalculation_C3 != null && 0 != band.selectedTemperatureMeasurement.temperatureCalculation_C3.Length)
                {
                    double[] arrC = band.selectedTemperatureMeasurement.temperatureCalculation_C3;
                    param.parameterListFloat.Add(Convert.ToSingle(arrC[0]));
                    param.parameterListFloat.Add(Convert.ToSingle(arrC[1]));
                    param.parameterListFloat.Add(Convert.ToSingle(arrC[2]));
                }
                else
                {
                    param.parameterListFloat.Add(0);
                    param.parameterListFloat.Add(0);
                    param.parameterListFloat.Add(0);
                }
            }
            else
            {
                param.parameterListFloat.Add(0);
                param.parameterListFloat.Add(0);
                param.parameterListFloat.Add(0);
            }
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();


            uint unBins1StartVal = 0;
            uint unBins1EndVal = 0;
            uint unBins2StartVal = 0;
            uint unBins2EndVal = 0;
            uint unBins3StartVal = 0;
            uint unBins3EndVal = 0;

            // Up to three bin ranges are sent. A missing range repeats the one before it, and a
            // missing first range is 0 to 0. Example: bins holding only {10, 40} send 10 to 40 for
            // all three ranges, and no bins at all send zeros for all six values.
            if (null != band.bins && 1 <= band.bins.Length)
            {
                unBins1StartVal = band.bins[0].start;
                unBins1EndVal = band.bins[0].end;
            }
            else
            {
                unBins1StartVal = 0;
                unBins1EndVal = 0;
            }

            if (null != band.bins && 2 <= band.bins.Length)
            {
                unBins2StartVal = band.bins[1].start;
                unBins2EndVal = band.bins[1].end;
            }
            else
            {
                unBins2StartVal = unBins1StartVal;
                unBins2EndVal = unBins1EndVal;
            }

            if (null != band.bins && 3 <= band.bins.Length)
            {
                unBins3StartVal = band.bins[2].start;
                unBins3EndVal = band.bins[2].end;
            }
            else
            {
                unBins3StartVal = unBins2StartVal;
                unBins3EndVal = unBins2EndVal;
            }

            // Six single-value transfers follow: start then stop for ranges 1, 2 and 3.
            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_1_Start;
            param.parameterListInt.Add(unBins1StartVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_1_Stop;
            param.parameterListInt.Add(unBins1EndVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_2_Start;
            param.parameterListInt.Add(unBins2StartVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_2_Stop;
            param.parameterListInt.Add(unBins2EndVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_3_Start;
            param.parameterListInt.Add(unBins3StartVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();

            param.parameterListFloat.Clear();
            param.parameterListInt.Clear();
            param.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).liveMonitor.addressBinsel_3_Stop;
            param.parameterListInt.Add(unBins3EndVal);
            CP20Com.doTransaction(param);
            param.response.returnCode.ToString();
        }


        //**************************************************
        protected string createMd5String(byte[] arbMd5)
        {
            // Appends two hex characters per byte in array order, so 16 MD5 bytes give 32
            // characters.
            StringBuilder strBuilderMd5 = new StringBuilder();

            for (int i = 0; i < arbMd5.Length; i++)
            {
                strBuilderMd5.Append(createHex(arbMd5[i]));
            }

            return strBuilderMd5.ToString();
        }


        //**************************************************
        protected string createHex(byte n)
        {
            StringBuilder strBuilderHex = new StringBuilder();

            // High nibble first: byte 0x3C gives '3' then 'C'.
            strBuilderHex.Append(createHexChar(Convert.ToByte((Convert.ToInt32(n) & 0xF0) >> 4)));
            strBuilderHex.Append(createHexChar(Convert.ToByte((Convert.ToInt32(n) & 0x0F))));

            return strBuilderHex.ToString();
        }


        //**************************************************
        protected char createHexChar(byte n)
        {
            // n is a nibble from 0 to 15. Values 0 to 9 map to '0' to '9', and 10 to 15 map to
            // upper-case 'A' to 'F'; for example, 11 gives 'A' + 1 = 'B'.
            if (n < 10)
            {
                return Convert.ToChar(Convert.ToByte((Convert.ToByte('0')) + n));
            }
            else
            {
                return Convert.ToChar(Convert.ToByte((Convert.ToByte('A')) + n - 0x0A));
            }
        }


        //**************************************************
        protected virtual void calculatePresetAndRollOffAttributes(CModel model)
        {
            // Works through each band in enumeration order. Only measurements flagged useInModel
            // go to calculatePreset, and the resulting feature is copied into the band. Roll-off
            // attributes are then derived from the band's mean impedance measurement and stored on
            // the band.
            IEnumerator<CBand> bandEnum = model.getBandEnumerator();
            while (bandEnum.MoveNext())
            {
                List<CImpedanceMeasure> arrImpedanceMeasurements = new List<CImpedanceMeasure>();

                foreach (CImpedanceMeasure measure in bandEnum.Current.impedanceMeasurements)
                {
                    if (measure.useInModel)
                    {
                        arrImpedanceMeasurements.Add(measure);
                    }
                }
                
                // calculatePreset leaves its result in bandVerificationFacade.bandFeature, shared
                // state that the next band's call replaces, so it is read right after the call. A
                // band with no flagged measurement passes an empty list.
                CLogicFacade.instance.bandVerificationFacade.calculatePreset(arrImpedanceMeasurements);
                bandEnum.Current.feature = CLogicFacade.instance.bandVerificationFacade.bandFeature;
                // Roll-off uses meanImpedanceMeasurement as it is already stored on the band; this
                // loop does not recompute it.
                CRollOffAttribute rollOffAttr = CLogicFacade.instance.bandVerificationFacade.calculateRollOffAttributes(bandEnum.Current.meanImpedanceMeasurement);
                CLogicFacade.instance.bandVerificationFacade.setRollOffAttributes(rollOffAttr, bandEnum.Current);
            }
        }
    }
}
