/*
 * Drives the logic layer through CLogicFacade.instance and its serialization and measurement
 * facades, with the amplifier reached through TestModel, whose readWord and writeWord read and set
 * words of device memory by address. Each test starts from TestModel.create or
 * TestModel.selectDevice. The version check puts back the word it changes, and the thread test
 * puts the shared temperature facade back, each in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using Xunit;

namespace LoadModelTool.Tests
{
    /// <summary>
    /// One test a logic job, through the facades as CLogicFacade joins them, with the amplifier
    /// stand-in behind them.
    /// </summary>
    public class LogicJobTests
    {
        [Fact]
        public void NewModelHoldsBandsCablesAndRouting()
        {
            CModel model = TestModel.create();

            // TestModel.create gives two bands named LF and HF, host text HOST and one cable, with
            // band 1 on channel 1, the cable on channel 0 and channel 2 free.
            Assert.Equal(new[] { "LF", "HF" }, new[] { model.bands[0].name, model.bands[1].name });
            Assert.Equal("HOST", model.hostText);
            Assert.Single(model.cables);
            Assert.Same(model.bands[1], model.connector.getBand(1));
            Assert.Same(model.cables[0], model.connector.getCable(0));
            Assert.False(model.connector.isChannelConnected(2));
            Assert.True(model.bands[0].voltageOut > 0);

            // A band may be connected without a cable; the change detection still takes it in.
            string strHash = model.getSnapshotForDetectionOfChangesHash();
            // connect takes channel, cable and band, so channel 2 gets band 0 with no cable.
            model.connector.connect(2, null, model.bands[0]);
            Assert.NotEqual(strHash, model.getSnapshotForDetectionOfChangesHash());
        }

        [Fact]
        public void SavedModelLoadsBackAndAChangedByteIsRefused()
        {
            CModel model = TestModel.create();
            TestModel.measure(2);
            string strFile = Path.GetTempFileName();
            CSerializationFacade serialization = CLogicFacade.instance.serializationFacade;
            serialization.saveModelToFile(strFile, model);

            // Loading yields a new object graph in which the cable on channel 1 is the same object
            // as the model's cable list entry, so shared references survive the round trip.
            CModel loaded = serialization.loadModelFromFile(strFile);
            Assert.Equal("Speaker", loaded.speakerModel);
            Assert.Equal(2, loaded.bands[1].impedanceMeasurements.Count);
            Assert.Equal(model.bands[1].impedanceMeasurements[1].samples[30].magnitude,
                loaded.bands[1].impedanceMeasurements[1].samples[30].magnitude);
            Assert.Same(loaded.cables[0], loaded.connector.getCable(1));

            byte[] arFile = File.ReadAllBytes(strFile);
            // Flipping one byte near the end alters the compressed body, which then no longer
            // matches the stored MD5, so loading fails with E_CHECKSUM_ERROR.
            arFile[arFile.Length - 20] ^= 0x55;
            File.WriteAllBytes(strFile, arFile);
            CSerializationException ex = Assert.Throws<CSerializationException>(() => serialization.loadModelFromFile(strFile));
            Assert.Equal(eSERIALIZATION_ERROR.E_CHECKSUM_ERROR, ex.errorCode);

            // Laid out like a model file, with a checksum that fits, but holding another type.
            BinaryFormatter formatter = new BinaryFormatter();
            // The content holds a serialized CModelFileHeader followed by a deflate-compressed
            // payload; the file written below is the signature string, the MD5 of the content,
            // then the content itself.
            MemoryStream content = new MemoryStream();
            formatter.Serialize(content, new CModelFileHeader(2));
            // Passing true keeps content open after the deflate stream is disposed, and disposing
            // it flushes the compressed payload into content.
            using (DeflateStream deflate = new DeflateStream(content, CompressionMode.Compress, true))
            {
                formatter.Serialize(deflate, new System.Collections.ArrayList { "no model" });
            }
            // Rewinds so the hash covers every byte of content, header included.
            content.Position = 0;
            byte[] arHash = MD5.Create().ComputeHash(content);
            using (FileStream file = new FileStream(strFile, FileMode.Create))
            {
                formatter.Serialize(file, "LoadEd Speaker Model");
                formatter.Serialize(file, arHash);
                content.WriteTo(file);
            }
            // The checksum matches, so the refusal comes from the payload being an ArrayList
            // rather than a model, reported as E_CORRUPT_DATA.
            ex = Assert.Throws<CSerializationException>(() => serialization.loadModelFromFile(strFile));
            Assert.Equal(eSERIALIZATION_ERROR.E_CORRUPT_DATA, ex.errorCode);
            File.Delete(strFile);
        }

        [Fact]
        public void ImpedanceMeasurementAddsOneMeasurementPerBand()
        {
            CModel model = TestModel.create();

            // Returns one measurement per band and also appends each one to its band, as the loop
            // below checks.
            IList<CImpedanceMeasure> measurements = CLogicFacade.instance.measureFacade.impedanceMeasureFacade.doImpedanceMeasurement(
                eGROUP.E_ALL_MEASUREMENTS, 22, "user", "SN1", "comment", "1.0", true, false);

            Assert.Equal(2, measurements.Count);
            foreach (CBand band in model.bands)
            {
                CImpedanceMeasure measurement = Assert.Single(band.impedanceMeasurements);
                Assert.Equal(148, measurement.sampleLength);
                Assert.True(measurement.samplesFeature.meanFeatureLength > 0);
                // The firmware version string and serial number are the values the device behind
                // TestModel reports.
                Assert.Equal("1.4.2b3", measurement.DICOVersion);
                Assert.Equal(1234567u, measurement.amplifierSerialNumber);
            }
            Assert.InRange(model.bands[0].impedanceMeasurements[0].rdc0, 5.5, 5.7);
            Assert.Equal(148, model.bands[0].meanImpedanceMeasurement.Length);

            // A measurement that fails after the load-monitor memory was read puts it back: here
            // a channel routed without a cable.
            uint unCableResistance = 262144 + 3;
            // writeWord takes an unsigned word, so 0.25 is stored as its float bit pattern, and
            // readWord hands the same word back as a float.
            TestModel.writeWord(unCableResistance, BitConverter.ToUInt32(BitConverter.GetBytes(0.25f), 0));
            model.connector.connect(1, null, model.bands[1]);
            // Channel 1 now carries band 1 with no cable, so the measurement throws, and the word
            // must still read 0.25 afterwards.
            Assert.ThrowsAny<Exception>(() => TestModel.measure(1));
            float fCableResistance;
            TestModel.readWord(unCableResistance, out fCableResistance);
            Assert.Equal(0.25f, fCableResistance);
        }

        [Fact]
        public void PresetWritesTheBandsIntoTheAmplifierMemory()
        {
            CModel model = TestModel.create();
            TestModel.measure(3);
            foreach (CBand band in model.bands)
            {
                band.cable = model.cables[0];
            }

            // Afterwards the test reads, for channel c, the words at 262144 + 375·c plus 369, 3
            // and 0, expecting band c's voltageOut, the cable resistance and band c's medianRdc0
            // as floats.
            CLogicFacade.instance.serializationFacade.sendPresetToAmplifier();

            for (uint c = 0; c < 2; c++)
            {
                float fVoltageOut;
                float fCableResistance;
                float fRdc0;
                TestModel.readWord(262144 + 375 * c + 369, out fVoltageOut);
                TestModel.readWord(262144 + 375 * c + 3, out fCableResistance);
                TestModel.readWord(262144 + 375 * c + 0, out fRdc0);
                Assert.Equal((float)model.bands[(int)c].voltageOut, fVoltageOut);
                Assert.Equal((float)model.cables[0].resistance, fCableResistance);
                Assert.Equal((float)model.bands[(int)c].medianRdc0, fRdc0);
            }
            float fUnused;
            // readWord also returns the raw word; the words at 262144 + 334 and 262144 + 342 must
            // equal the character codes of H and L.
            Assert.Equal((uint)'H', TestModel.readWord(262144 + 334, out fUnused));
            Assert.Equal((uint)'L', TestModel.readWord(262144 + 342, out fUnused));
        }

        [Fact]
        public void CableResistanceIsMeasuredOnAChannel()
        {
            TestModel.create();

            // Channel 2 is the one TestModel.create leaves free.
            double fResistance = CLogicFacade.instance.measureFacade.measureCableResistance(2);

            Assert.InRange(fResistance, 4.8, 5.0);
        }

        [Fact]
        public void VersionCheckPassesAndRefusesAnUnsupportedSoftwareId()
        {
            TestModel.selectDevice();
            // Passes with the device's current values; the word at address 4 is then set to 99,
            // which the check refuses as an unsupported E_SWFID.
            CLogicFacade.instance.measureFacade.checkP20SoftwareVersion();

            TestModel.writeWord(4, 99);
            try
            {
                CP20SoftwareVersionException ex = Assert.Throws<CP20SoftwareVersionException>(
                    () => CLogicFacade.instance.measureFacade.checkP20SoftwareVersion());
                Assert.Equal(eVERSION_TYPE.E_SWFID, ex.versionType);
                Assert.Equal(99u, ex.unsupportedVersion);
            }
            finally
            {
                // Writes 33 back in finally so later tests on the same device do not see 99.
                TestModel.writeWord(4, 33);
            }
        }

        [Fact]
        public void TemperatureRunYieldsRisingResistanceAndStops()
        {
            CModel model = TestModel.create();
            foreach (CBand band in model.bands)
            {
                // Each band needs a selected, empty temperature measurement that is also in its
                // list, for the run to fill.
                band.selectedTemperatureMeasurement = new CTemperatureMeasurement(new List<CBandTemperatureSample>());
                band.temperatureMeasurement.Add(band.selectedTemperatureMeasurement);
            }
            CTemperatureMeasureFacade temperature = CLogicFacade.instance.measureFacade.temperatureMeasureFacade;

            temperature.startMeasurement();
            // A second start while the run is active leaves it alone.
            model.bands[0].selectedTemperatureMeasurement.sample.Add(new CBandTemperatureSample(1, 20, 5.6, 1, 0.2));
            temperature.startMeasurement();
            // The hand-added sample is still the only one right after the second start, so that
            // start neither cleared nor extended the list.
            Assert.Single(model.bands[0].selectedTemperatureMeasurement.sample);
            List<CTemperatureSample[]> samples = new List<CTemperatureSample[]>();
            // Polls every 50 ms for three seconds, gathering each batch getSample returns; only
            // entry 0 of each batch is compared below.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end)
            {
                if (temperature.hasSample())
                {
                    samples.AddRange(temperature.getSample());
                }
                Thread.Sleep(50);
            }
            temperature.stopMeasurement();

            Assert.True(samples.Count > 10);
            Assert.InRange(model.bands[0].selectedTemperatureMeasurement.resistance0, 5.5, 5.7);
            CTemperatureSample first = samples[0][0];
            CTemperatureSample last = samples[samples.Count - 1][0];
            // Counter and resistance must both rise from the first batch to the last.
            Assert.True(last.counter > first.counter);
            Assert.True(last.resistance > first.resistance);
            // stopMeasurement leaves the state at E_ABORT.
            Assert.Equal(eTEMPERATURE_MEASUREMENT_STATE.E_ABORT, temperature.measurementState);
        }

        [Fact]
        public void TemperatureRunEndsWhenItsThreadIsTerminated()
        {
            CTemperatureMeasureFacade running = CLogicFacade.instance.measureFacade.temperatureMeasureFacade;
            // A separate facade built with true and 100000 replaces the shared one so its thread
            // can be ended in isolation; finally puts the original back.
            CTemperatureMeasureFacade temperature = new CTemperatureMeasureFacade(true, 100000);
            CLogicFacade.instance.measureFacade.temperatureMeasureFacade = temperature;
            try
            {
                temperature.startMeasurement();
                DateTime end = DateTime.Now.AddSeconds(3);
                // Waits up to three seconds for a first sample so the thread is running before it
                // is ended.
                while (!temperature.hasSample() && DateTime.Now < end)
                {
                    Thread.Sleep(20);
                }

                // After termination the thread must stop within three seconds and the state return
                // to E_IDLE, unlike stopMeasurement, which leaves E_ABORT.
                temperature.termianteThread();
                end = DateTime.Now.AddSeconds(3);
                while (temperature.isThreadRunning() && DateTime.Now < end)
                {
                    Thread.Sleep(20);
                }

                Assert.False(temperature.isThreadRunning());
                Assert.Equal(eTEMPERATURE_MEASUREMENT_STATE.E_IDLE, temperature.measurementState);
            }
            finally
            {
                CLogicFacade.instance.measureFacade.temperatureMeasureFacade = running;
            }
        }
    }
}
