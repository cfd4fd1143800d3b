/*
 * Runs impedance and cable-resistance measurements on the amplifier through the CP20Com link, and
 * checks stored measurements for bands that look suspicious. Both measurement methods follow the
 * same steps. They open the port and the device and save each measured channel's load-monitor
 * memory with readLoadMonitorMemory. They then set up and start an impedance run and read the
 * samples back in blocks with readImpedanceData. Finally they write the saved memory back with
 * writeLoadMonitorMemory before closing the device and port. All shared state (settings, current
 * amplifier, the model's connector and bands, the measure facade) is reached through the
 * CLogicFacade singleton, and the three check methods return each flagged band once.
 */
using System;
using System.Collections.Generic;
using LoadModelTool.AmplifierFactory;
using LoadModelTool.Utility;


namespace LoadModelTool
{
    /// <summary>
    /// Holds no state of its own; every method reads amplifier, model and settings through
    /// CLogicFacade.instance, and the two measurement overloads are virtual.
    /// </summary>
    public class CImpedanceMeasureFacade
    {
        public CImpedanceMeasureFacade()
        {
        }

        /// <summary>
        /// Passes bNotify as true to the full overload; every other argument is forwarded
        /// unchanged.
        /// </summary>
        public virtual IList<CImpedanceMeasure> doImpedanceMeasurement(eGROUP eGroup, int nAmbientTemperature, string strUser,
                                                                       string strSerialNumber, string strComment, string strAppVersion,
                                                                       bool bPerformRdcMeasurement)
        {
            return doImpedanceMeasurement(eGroup, nAmbientTemperature, strUser, strSerialNumber, strComment, strAppVersion, bPerformRdcMeasurement,
                                          true);
        }

        /// <summary>
        /// Returns the list created by model.addImpedanceSample, or null when no channel is both
        /// connected and marked doMeasure, because then nothing is read or stored.
        /// bPerformRdcMeasurement adds the Rdc0 step on the collected data before it is stored, and
        /// bNotify is handed to the model as is.
        /// </summary>
        public virtual IList<CImpedanceMeasure> doImpedanceMeasurement(eGROUP eGroup, int nAmbientTemperature, string strUser,
                                                                       string strSerialNumber, string strComment, string strAppVersion,
                                                                       bool bPerformRdcMeasurement, bool bNotify)
        {
            // Stays null unless at least one channel yields data.
            IList<CImpedanceMeasure> ilistImpedanceMeasurement = null;
            ePORT ePortEnum;
            CDeviceNode dnDevice = null;

            //Read Settings (settings)
            CLogicFacade.instance.applicationSettings.getPortDevice(out ePortEnum, out dnDevice);

            // The outer finally closes device and port even when opening either of them or saving
            // the memory throws.
            try
            {
                //Open port
                CP20Com.openPort(ePortEnum);

                //Open device(LoadModelTool.VersionDeviceType)
                CP20Com.openDevice(dnDevice);

                //Read memory
                CMemoryBuffer memoryBuffer = readLoadMonitorMemory();

                // The inner finally puts the saved memory back whatever step throws after it was
                // read: the configuration, the start, reading, the Rdc0 step or storing the
                // samples. The restore runs before the port is closed.
                try
                {
                    //save to config
                    CLogicFacade.instance.measureFacade.enableChannels(true);
                    // This configuration is written after the memory was saved, so the saved copy
                    // holds the values from before this run.
                    CLogicFacade.instance.measureFacade.setRCableAndOutputVoltage();

                    //Start measurement             
                    startImpedanceMeasurement();

                    CImpedanceMeasurementData impedanceMeasurementData = null;
                    // SortedList keyed by channel index keeps the data in ascending channel order
                    // for the Rdc0 step and the model; each index is visited once, so Add never
                    // meets a duplicate key.
                    IDictionary<ushort, CImpedanceMeasurementData> impedanceMeasurementDatas = new SortedList<ushort, CImpedanceMeasurementData>();
                    IMeasure iMeasure = null;

                    // Same filter as readLoadMonitorMemory and writeLoadMonitorMemory: only
                    // connected channels whose band has doMeasure set are read, so the saved
                    // memory and the read data cover the same channels.
                    for(ushort i=0; i<CLogicFacade.instance.currentAmplifier.channelCount; i++)
                    {
                        if(CLogicFacade.instance.model.connector.isChannelConnected(i) && CLogicFacade.instance.model.connector.getBand(i).doMeasure)
                        {
                            iMeasure = CLogicFacade.instance.currentAmplifier.getChannelAt(i).measure;
                            // Reads this channel's real and imaginary arrays in blocks no larger
                            // than the amplifier's transfer limit.
                            impedanceMeasurementData = readImpedanceData(iMeasure, CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses);
                            impedanceMeasurementDatas.Add(i, impedanceMeasurementData);
                        }
                    }

                    // With no data the channels are left enabled, no Rdc0 or version reads happen,
                    // and the method returns null after the memory restore.
                    if (impedanceMeasurementDatas.Count > 0)
                    {
                        // Channels are disabled only after all samples are in, before the Rdc0
                        // step and the serial and version reads.
                        CLogicFacade.instance.measureFacade.enableChannels(false);
                        if (bPerformRdcMeasurement)
                        {
                            CLogicFacade.instance.measureFacade.doRdc0Measurement(impedanceMeasurementDatas);
                        }

                        // Serial number and DICO version are read while the device is still open,
                        // so they can be stored with the sample.
                        uint unAmplifierSerialNumber = CLogicFacade.instance.measureFacade.readAplifierSerialNumber();
                        string strDicoVersion = CLogicFacade.instance.measureFacade.readDICOVersion();

                        // The list handed back to the caller is whatever the model creates from
                        // the per-channel data; this method does not change it further.
                        ilistImpedanceMeasurement = CLogicFacade.instance.model.addImpedanceSample(impedanceMeasurementDatas, eGroup,
                                                                                                   nAmbientTemperature, strUser, strSerialNumber,
                                                                                                   strComment, unAmplifierSerialNumber,
                                                                                                   strDicoVersion, strAppVersion, bNotify);
                    }
                }
                finally
                {
                    //Write memory
                    writeLoadMonitorMemory(memoryBuffer);
                }
            }
            finally
            {
                // Runs after the inner finally, so the memory restore still has an open device to
                // write to.
                CP20Com.closeDevice();
                CP20Com.closePort();
            }

            return ilistImpedanceMeasurement;
        }

        /// <summary>
        /// Returns the bands holding at least one of the given measurements with a negative rdc0.
        /// For each such measurement only the first band in model.bands that contains it is
        /// flagged. The dictionary serves as a set, so a band hit by several measurements appears
        /// once, and empty input gives an empty collection.
        /// </summary>
        public ICollection<CBand> isRdcNegative(IList<CImpedanceMeasure> iMeasurements)
        {
            IDictionary<CBand, bool> dictBand = new Dictionary<CBand, bool>();
            foreach (CImpedanceMeasure measurement in iMeasurements)
            {
                if (measurement.rdc0 < 0)
                {
                    foreach (CBand band in CLogicFacade.instance.model.bands)
                    {
                        if (band.impedanceMeasurements.Contains(measurement))
                        {
                            dictBand[band] = true;
                            break;
                        }
                    }
                }
            }
            return dictBand.Keys;
        }

        /// <summary>
        /// Flags a band when every bin below the bin of frequency 50 has a magnitude above 100,
        /// while no bin strictly inside the band's low–high range does. Both counts only cover bins
        /// below the model's maximum-frequency bin and within the sample array.
        /// </summary>
        public ICollection<CBand> detectIfSpeakerHasPassiveFilter(IList<CImpedanceMeasure> iMeasurements)
        {
            uint unMaxFrequencyBin =
                CFrequencyTable.frequencyToBin(CUtilityFacade.instance.constantsFacade.general.maxFrequencyForModel);
            uint unMaxPassFrequencyBin = CFrequencyTable.frequencyToBin(50);

            IDictionary<CBand, bool> dictBand = new Dictionary<CBand, bool>();
            foreach (CImpedanceMeasure measurement in iMeasurements)
            {
                foreach (CBand band in CLogicFacade.instance.model.bands)
                {
                    if (band.impedanceMeasurements.Contains(measurement))
                    {
                        // Example: if frequencyToBin(50) is 4, bins 0 to 3 must all exceed 100
                        // (count 4) to pass. A count of 3, or any bin above 100 inside the band
                        // range, leaves the band unflagged, and if the samples or the model limit
                        // end before bin 4 the count can never reach it.
                        int nMagnitudeAboveOneHundreOhmsInLowFreqRange = 0;
                        int nMagnitudeAboveOneHundreOhmsInHighFreqRange = 0;
                        //Check till the maximum frequency (model calculation frequency)
                        for (int i = 0; i < measurement.samples.Length && i < unMaxFrequencyBin; i++)
                        {
                            if (i < unMaxPassFrequencyBin && measurement.samples[i].magnitude > 100)
                            {
                                nMagnitudeAboveOneHundreOhmsInLowFreqRange++;
                            }

                            // Both ends are exclusive, so the bins at the band's exact low and
                            // high frequency are not checked.
                            if (i > CFrequencyTable.frequencyToBin(band.lowFrequency) &&
                                i < CFrequencyTable.frequencyToBin(band.highFrequency) && measurement.samples[i].magnitude > 100)
                            {
                                nMagnitudeAboveOneHundreOhmsInHighFreqRange++;
                            }
                        }

                        if (nMagnitudeAboveOneHundreOhmsInLowFreqRange < unMaxPassFrequencyBin ||
                            nMagnitudeAboveOneHundreOhmsInHighFreqRange != 0)
                        {
                            // Only the first band containing the measurement is considered,
                            // flagged or not.
                            break;
                        }

                        dictBand[band] = true;
                        break;
                    }
                }
            }

            return dictBand.Keys;
        }

        /// <summary>
        /// Flags a band when one of the given measurements lies farther than badMeasurementDistance
        /// from the band's measurements. Bands holding a single measurement are never flagged.
        /// Every given measurement that belongs to the band is marked as not used in the flags
        /// passed to calculateDistance.
        /// </summary>
        public ICollection<CBand> isMeasurementBad(IList<CImpedanceMeasure> iMeasurements)
        {
            IDictionary<CBand, bool> dictBand = new Dictionary<CBand, bool>();
            foreach (CImpedanceMeasure measurement in iMeasurements)
            {
                foreach (CBand band in CLogicFacade.instance.model.bands)
                {
                    if (band.impedanceMeasurements.Contains(measurement))
                    {
                        if (band.impedanceMeasurements.Count > 1)
                        {
                            //There are more than one measurement, we can check the distance to see if the mesurement is far away from the other ones in the same band
                            IList<bool> ilistUseInModel = new List<bool>();
                            // Works on a copy of the useInModel flags, so the measurements' own
                            // flags are left untouched; Insert at index i on a list of length i
                            // appends.
                            for (int i = 0; i < band.impedanceMeasurements.Count; i++)
                            {
                                ilistUseInModel.Insert(i, band.impedanceMeasurements[i].useInModel);
                            }

                            //Mask the measurement to exclude them from the calculation
                            foreach (CImpedanceMeasure measurementToMask in iMeasurements)
                            {
                                if (band.impedanceMeasurements.Contains(measurementToMask))
                                {
                                    ilistUseInModel[band.impedanceMeasurements.IndexOf(measurementToMask)] = false;
                                }
                            }

                            // The distances are indexed like band.impedanceMeasurements, which is
                            // why the measurement's index in the band selects its distance.
                            IList<double> arrEuclidianDistance = CLogicFacade.instance.bandVerificationFacade.calculateDistance(band.impedanceMeasurements, ilistUseInModel);

                            if (arrEuclidianDistance[band.impedanceMeasurements.IndexOf(measurement)] >
                                CUtilityFacade.instance.constantsFacade.impedanceMeasurement.badMeasurementDistance)
                            {
                                dictBand[band] = true;
                            }
                        }
                        // Stops at the first band holding the measurement, whether or not that
                        // band had enough measurements to be checked.
                        break;
                    }
                }
            }
            return dictBand.Keys;
        }

        /// <summary>
        /// Measures cable resistance on one channel. Only that channel's load monitor is enabled,
        /// with output voltage set to 0.1 and stored cable resistance set to 0. An impedance run is
        /// then read back and reduced by calculateAverageCableResistance. Port, device and memory
        /// save and restore work as in doImpedanceMeasurement; the result is 0 if the run gives no
        /// samples.
        /// </summary>
        public double measureCableResistance(ushort unChannel)
        {
            double dAverageCableResistance = 0;
            ePORT ePortEnum;
            CDeviceNode dnDevice = null;

            //Read Settings (settings)
            CLogicFacade.instance.applicationSettings.getPortDevice(out ePortEnum, out dnDevice);

            try
            {
                //Open port
                CP20Com.openPort(ePortEnum);

                //Open device(LoadModelTool.VersionDeviceType)
                CP20Com.openDevice(dnDevice);

                //Read memory
                CMemoryBuffer memoryBuffer = readLoadMonitorMemory();

                try
                {

                    // Every other channel gets its load monitor disabled, so only unChannel is
                    // active during the run.
                    for (ushort i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++)
                    {
                        IAmplifierChannel channel = CLogicFacade.instance.currentAmplifier.getChannelAt(Convert.ToInt16(i));
                        if (i != unChannel)
                        {
                            //Disable Load Monitor
                            CCmdParamWrite cmdParamWrite = new CCmdParamWrite { startAddress = channel.loadMonitor.addressLoadMonitorFunction};
                            cmdParamWrite.parameterListInt.Add(channel.loadMonitor.valueLoadMonitorFunctionDisable);
                            CP20Com.doTransaction(cmdParamWrite);
                        }
                        else
                        {
                            //Enable Load Monitor
                            CCmdParamWrite cmdParamWrite = new CCmdParamWrite { startAddress = channel.loadMonitor.addressLoadMonitorFunction };
                            cmdParamWrite.parameterListInt.Add(channel.loadMonitor.valueLoadMonitorFunctionEnable);
                            CP20Com.doTransaction(cmdParamWrite);

                            //Set voltage
                            cmdParamWrite = new CCmdParamWrite { startAddress = channel.loadMonitor.addressVoltageOut };
                            cmdParamWrite.parameterListFloat.Add(Convert.ToSingle(0.1));
                            CP20Com.doTransaction(cmdParamWrite);

                            //Set Cable Resistance To 0
                            cmdParamWrite = new CCmdParamWrite { startAddress = channel.loadMonitor.addressCableResistace };
                            cmdParamWrite.parameterListFloat.Add(Convert.ToSingle(0));
                            // readLoadMonitorMemory saves the cable-resistance block at this
                            // address for connected channels marked doMeasure, so for such a
                            // channel the finally block writes the saved values over this zero.
                            CP20Com.doTransaction(cmdParamWrite);
                        }
                    }

                    startImpedanceMeasurement();

                    // Only the target channel's samples are read; the other channels were disabled
                    // above.
                    IMeasure iMeasure = CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).measure;
                    CImpedanceMeasurementData impedanceMeasurementData = readImpedanceData(iMeasure,
                                                                           CLogicFacade.instance.currentAmplifier.
                                                                               maxReadAndWriteAddresses);

                    // The cable resistance is derived from the magnitudes of the complex impedance
                    // samples.
                    dAverageCableResistance = calculateAverageCableResistance(impedanceMeasurementData.impedanceSample);

                }
                finally
                {
                    //Write memory
                    writeLoadMonitorMemory(memoryBuffer);
                }
            }
            finally
            {
                CP20Com.closeDevice();
                CP20Com.closePort();
            }


            return dAverageCableResistance;
        }

        /// <summary>
        /// Averages the smallest distinct magnitudes, at most 50 of them. SortedDictionary keeps
        /// keys ascending and drops repeats, so equal magnitudes count once. Example: magnitudes
        /// 0.5, 0.2, 0.3, 0.2 give keys 0.2, 0.3, 0.5, three entries and an average of 1.0 / 3 ≈
        /// 0.333. Empty input returns 0 without dividing.
        /// </summary>
        protected double calculateAverageCableResistance(CComplex[] impedanceSamples)
        {
            double dAverageCableResistance = 0;

            if (impedanceSamples.Length > 0)
            {
                SortedDictionary<double, object> sortedDictionaryMagnitude = new SortedDictionary<double, object>();
                foreach (CComplex impedanceSample in impedanceSamples)
                {
                    //Sort the values
                    sortedDictionaryMagnitude[impedanceSample.magnitude] = null;
                }

                // The divisor is the number of keys actually summed, never more than 50; with 120
                // distinct magnitudes only the 50 lowest are averaged.
                int nEntriesCountTotal = Math.Min(sortedDictionaryMagnitude.Count, 50);
                int nEntriesCountCurrent = 0;
                foreach (var keyMagnitude in sortedDictionaryMagnitude)
                {
                    dAverageCableResistance += keyMagnitude.Key;

                    // Pre-increment counts the key just added before comparing, so exactly
                    // nEntriesCountTotal keys are summed.
                    if (++nEntriesCountCurrent >= nEntriesCountTotal)
                    {
                        break;
                    }
                }

                dAverageCableResistance /= nEntriesCountTotal;
            }

            return dAverageCableResistance;
        }


        /// <summary>
        /// Shared by both measurement paths; the impedance operation is started before
        /// readImpedanceData reads the result addresses.
        /// </summary>
        protected void startImpedanceMeasurement()
        {
            //Start impedance measurement
            CLogicFacade.instance.measureFacade.startMeasurement(eMEASUREMENT_OPERATION.E_IMPEDANCE);
        }

        /// <summary>
        /// Reads imeasure.impedanceCount complex samples from two address ranges, one for real
        /// parts and one for imaginary parts. Each range is split into reads of at most
        /// unMaxReadAndWriteAddresses values: a count of 250 with a limit of 100 becomes reads of
        /// 100, 100 and 50 at offsets 0, 100 and 200. Values missing from a response are filled
        /// with NaN, so both lists end up exactly impedanceCount long for the final pairing.
        /// </summary>
        protected CImpedanceMeasurementData readImpedanceData(IMeasure imeasure, uint unMaxReadAndWriteAddresses)
        {
            //read samples from dico
            IList<CPair<uint, uint>> ilistRwReals = new List<CPair<uint, uint>>();
            IList<CPair<uint, uint>> ilistRwImaginaries = new List<CPair<uint, uint>>();
            uint unElementsToRead = 0;
            uint unElementsLeft = 0;
            for (uint index = 0; index < imeasure.impedanceCount; index += unMaxReadAndWriteAddresses)
            {
                unElementsLeft = imeasure.impedanceCount - index;
                unElementsToRead = (unElementsLeft > unMaxReadAndWriteAddresses) ? unMaxReadAndWriteAddresses : unElementsLeft;
                ilistRwReals.Add(new CPair<uint, uint>(imeasure.addressImpedanceReal + index, unElementsToRead));
                ilistRwImaginaries.Add(new CPair<uint, uint>(imeasure.addressImpedanceImaginary + index, unElementsToRead));
            }

            IList<double> ilistReals = new List<double>();
            IList<double> ilistImaginaries = new List<double>();

            ilistReals.Clear();
            // One read command is reused for every block; each response is copied out right after
            // its transaction, before the next read replaces it.
            CCmdParamRead cmdParamRead = new CCmdParamRead();
            for (int i = 0; i < ilistRwReals.Count; i++)
            {
                cmdParamRead.startAddress = ilistRwReals[i].first;
                cmdParamRead.parameterCount = ilistRwReals[i].second;
                CP20Com.doTransaction(cmdParamRead);
                for (int j = 0; j < ilistRwReals[i].second; j++)
                {
                    if (j < cmdParamRead.response.parameterListFloat.Count)
                    {
                        ilistReals.Add(cmdParamRead.response.parameterListFloat[j]);
                    }
                    else
                    {
                        ilistReals.Add(Double.NaN);
                    }
                }
            }


            ilistImaginaries.Clear();
            for (int i = 0; i < ilistRwImaginaries.Count; i++)
            {
                cmdParamRead.startAddress = ilistRwImaginaries[i].first;
                cmdParamRead.parameterCount = ilistRwImaginaries[i].second;
                CP20Com.doTransaction(cmdParamRead);
                var unReturnCode = cmdParamRead.response.returnCode;
                for (int j = 0; j < ilistRwImaginaries[i].second; j++)
                {
                    if (j < cmdParamRead.response.parameterListFloat.Count)
                    {
                        ilistImaginaries.Add(cmdParamRead.response.parameterListFloat[j]);
                    }
                    else
                    {
                        ilistImaginaries.Add(Double.NaN);
                    }
                }
            }

            // Sample i pairs real part i with imaginary part i.
            CComplex[] impedanceSample = new CComplex[imeasure.impedanceCount];
            for (int i = 0; i < impedanceSample.Length; i++)
            {
                impedanceSample[i] = new CComplex(ilistReals[i], ilistImaginaries[i]);
            }

            return new CImpedanceMeasurementData { impedanceSample = impedanceSample };
        }

        /// <summary>
        /// Saves the load-monitor parameters of every connected channel whose band has doMeasure
        /// set into a CMemoryBuffer, one memory map per channel keyed by the channel number as
        /// text. Each block is kept as a CMemoryData with its start address, its type and its
        /// values, in read order. The type (float or integer) decides which response list is read
        /// here and which list writeLoadMonitorMemory fills.
        /// </summary>
        protected CMemoryBuffer readLoadMonitorMemory()
        {
            CMemoryBuffer memoryBuffer = new CMemoryBuffer();

            CCmdParamRead cmdParamRead = new CCmdParamRead();
            CMemoryMap memoryMap = null;
            CMemoryData memoryData = null;
            uint unAddress = 0;

            for (ushort channel = 0; channel < CLogicFacade.instance.currentAmplifier.channelCount; channel++)
            {
                if(CLogicFacade.instance.model.connector.isChannelConnected(channel) && CLogicFacade.instance.model.connector.getBand(channel).doMeasure)
                {
                    memoryBuffer.createNewMemoryMap(channel.ToString());
                    memoryMap = memoryBuffer.getMemoryMap(channel.ToString());

                    //Save RDC0
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressRdc0;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = 1;
                    CP20Com.doTransaction(cmdParamRead);
                    var unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    // Single-value blocks take index 0 of the response list directly, so they
                    // depend on the device returning at least one value of the expected type.
                    memoryData.add(cmdParamRead.response.parameterListFloat[0]);
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save temperature0
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressTemperature0;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = 1;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_INTEGER, unAddress);
                    memoryData.add(cmdParamRead.response.parameterListInt[0]);
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save frequency0
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFrequency0;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = 1;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    memoryData.add(cmdParamRead.response.parameterListFloat[0]);
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save addressCableResistace
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressCableResistace;
                    cmdParamRead.startAddress = unAddress;
                    // The cable-resistance block is requested as 6 floats, and the stored block
                    // keeps however many floats came back.
                    cmdParamRead.parameterCount = 6;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                    {
                        memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                    }
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save addressDelta
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressDelta;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = 1;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_INTEGER, unAddress);
                    memoryData.add(cmdParamRead.response.parameterListInt[0]);
                    memoryMap.getMemoryData.Add(memoryData);


                    //Save addressFeatureCovarianceY18
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureCovariance;
                    cmdParamRead.startAddress = unAddress;
                    // Covariance and mean lengths come from the channel's load-monitor description
                    // rather than fixed counts.
                    cmdParamRead.parameterCount = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureCovarianceCount;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                    {
                        memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                    }
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save addressFeatureMeanY4
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureMean;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureMeanCount;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                    {
                        memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                    }
                    memoryMap.getMemoryData.Add(memoryData);


                    //Save addressFeatureSampleReal
                    uint unElementsLeft = 0; uint unElementsToRead = 0;
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureSampleReal;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    // Feature samples are read in chunks like readImpedanceData, and each chunk is
                    // stored as its own CMemoryData with its own start address. On restore each
                    // chunk is therefore written back as a separate transaction of the same size.
                    for (uint index = 0; index < CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureSampleCount; index += CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses)
                    {
                        unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureSampleReal + index;
                        unElementsLeft = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureSampleCount - index;
                        unElementsToRead = (unElementsLeft > CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses) ? CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses : unElementsLeft;
                        cmdParamRead.startAddress = unAddress;
                        cmdParamRead.parameterCount = unElementsToRead;
                        CP20Com.doTransaction(cmdParamRead);
                        unReturnCode = cmdParamRead.response.returnCode;
                        memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                        for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                        {
                            memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                        }
                        memoryMap.getMemoryData.Add(memoryData);
                    }

                    //Save addressFeatureSampleImaginary
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureSampleImaginary;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    for (uint index = 0; index < CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureSampleCount; index += CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses)
                    {
                        unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressFeatureSampleImaginary + index;
                        unElementsLeft = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.featureSampleCount - index;
                        unElementsToRead = (unElementsLeft > CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses) ? CLogicFacade.instance.currentAmplifier.maxReadAndWriteAddresses : unElementsLeft;
                        cmdParamRead.startAddress = unAddress;
                        cmdParamRead.parameterCount = unElementsToRead;
                        CP20Com.doTransaction(cmdParamRead);
                        unReturnCode = cmdParamRead.response.returnCode;
                        memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                        for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                        {
                            memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                        }
                        memoryMap.getMemoryData.Add(memoryData);
                    }

                    //Save addressName
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressName;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.nameCount;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_INTEGER, unAddress);
                    for (int i = 0; i < cmdParamRead.response.parameterListInt.Count; i++)
                    {
                        memoryData.add(cmdParamRead.response.parameterListInt[i]);
                    }
                    memoryMap.getMemoryData.Add(memoryData);

                    //Save addressCount_feature
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressCount_feature;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.count_featureCount;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    for (int i = 0; i < cmdParamRead.response.parameterListFloat.Count; i++)
                    {
                        memoryData.add(cmdParamRead.response.parameterListFloat[i]);
                    }
                    memoryMap.getMemoryData.Add(memoryData);
                    
                    //Save addressDist_1
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressDist_1;
                    cmdParamRead.startAddress = unAddress;
                    // Dist_1 and the voice-coil temperature coefficient are each read as two
                    // consecutive values of their type.
                    cmdParamRead.parameterCount = 2;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_INTEGER, unAddress);
                    memoryData.add(cmdParamRead.response.parameterListInt[0]);
                    memoryData.add(cmdParamRead.response.parameterListInt[1]);
                    memoryMap.getMemoryData.Add(memoryData);


                    //Save addressVoiceCoilTemperatureCoefficient
                    unAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(channel).loadMonitor.addressVoiceCoilTemperatureCoefficient;
                    cmdParamRead.startAddress = unAddress;
                    cmdParamRead.parameterCount = 2;
                    CP20Com.doTransaction(cmdParamRead);
                    unReturnCode = cmdParamRead.response.returnCode;
                    memoryData = new CMemoryData(eMEMORY_DATA_TYPE.E_FLOAT, unAddress);
                    memoryData.add(cmdParamRead.response.parameterListFloat[0]);
                    memoryData.add(cmdParamRead.response.parameterListFloat[1]);
                    memoryMap.getMemoryData.Add(memoryData);
                }
            }

            return memoryBuffer;
        }

        /// <summary>
        /// Writes every saved block back to the device, channel by channel, in the order
        /// readLoadMonitorMemory stored them. It uses the same connected/doMeasure filter and the
        /// same channel-number key, so the connector state has to match the state at save time for
        /// each channel's map to be found.
        /// </summary>
        protected void writeLoadMonitorMemory(CMemoryBuffer memoryBuffer)
        {
            CCmdParamWrite cmdParamWrite = new CCmdParamWrite();
            CMemoryMap memoryMap = null;
            CMemoryData memoryData = null;

            for (ushort channel = 0; channel < CLogicFacade.instance.currentAmplifier.channelCount; channel++)
            {
                if (CLogicFacade.instance.model.connector.isChannelConnected(channel) && CLogicFacade.instance.model.connector.getBand(channel).doMeasure)
                {
                    memoryMap = memoryBuffer.getMemoryMap(channel.ToString());
                    for (int i = 0; i < memoryMap.getMemoryData.Count; i++)
                    {
                        memoryData = memoryMap.getMemoryData[i];

                        // The write command is reused, so both lists are cleared before each
                        // block; otherwise the previous block's values would be sent again.
                        cmdParamWrite.parameterListFloat.Clear();
                        cmdParamWrite.parameterListInt.Clear();
                        cmdParamWrite.startAddress = memoryData.startAddress;
                        // Only the list matching the block's type is filled, and stored float
                        // values are cast to float for the transfer.
                        switch (memoryData.dataType)
                        {
                            case eMEMORY_DATA_TYPE.E_FLOAT:
                                for (int j = 0; j < memoryData.count; j++)
                                {
                                    cmdParamWrite.parameterListFloat.Add((float)memoryData.getFloatValue(j));
                                }
                                break;
                            case eMEMORY_DATA_TYPE.E_INTEGER:
                                for (int j = 0; j < memoryData.count; j++)
                                {
                                    cmdParamWrite.parameterListInt.Add(memoryData.getIntegerValue(j));
                                }
                                break;
                        }
                        // One transaction per stored block, so every block is written back with
                        // the length it was read with.
                        CP20Com.doTransaction(cmdParamWrite);
                        var unReturnCode = cmdParamWrite.response.returnCode;
                    }
                }
            }
        }
    }
}
