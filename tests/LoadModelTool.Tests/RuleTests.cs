/*
 * Exercises the tool's rules as xUnit facts, mostly through the shared CLogicFacade.instance
 * singleton: frequency bins, distance and recognition limits, roll-off, cable and voltage
 * arithmetic, temperature faults, preset checksums, notifying lists, input checks, the constants
 * file and device selection. Most facts begin with TestModel.create, which replaces the
 * singleton's model and selects a device. Some then call TestModel.measure to fill band 0 with
 * impedance measurements before reading them. Every fact changes that shared state, so they rely
 * on the assembly-wide setting in TestModel.cs that turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace LoadModelTool.Tests
{
    /// <summary>
    /// The rules the jobs rest on, grouped by part.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void FrequencyTableMapsBinsAndFrequencies()
        {
            // Bin 0 maps to 21 and bin 147 to 19313, and bin 500 also gives 19313, so bins past
            // the end clamp to the last entry instead of throwing.
            Assert.Equal(21, CFrequencyTable.binToFrequency(0));
            Assert.Equal(19313, CFrequencyTable.binToFrequency(147));
            Assert.Equal(19313, CFrequencyTable.binToFrequency(500));
            // The reverse lookup clamps as well: 10 gives bin 0, and 30000 gives 118 rather than
            // 147 (the bin whose frequency is 19313), so it is not a plain inverse at the top end.
            Assert.Equal(0u, CFrequencyTable.frequencyToBin(10));
            Assert.Equal(8u, CFrequencyTable.frequencyToBin(29));
            Assert.Equal(118u, CFrequencyTable.frequencyToBin(30000));
            // Bin 60 falls in the MF buffer, whose range the asserts below fix at 50 to 98; bin
            // 119 belongs to no buffer and reports E_ILLEGAL instead of throwing.
            Assert.Equal(eBIN_SELECT_BUFFER.E_MF, CFrequencyTable.getBufferForBin(60));
            Assert.Equal(eBIN_SELECT_BUFFER.E_ILLEGAL, CFrequencyTable.getBufferForBin(119));
            CBinRange range = CFrequencyTable.getRangeForBuffer(eBIN_SELECT_BUFFER.E_MF);
            Assert.Equal(50u, range.start);
            Assert.Equal(98u, range.end);
        }

        [Fact]
        public void OutlyingMeasurementLiesFurthestFromTheBand()
        {
            // create resets the shared model, and measure(4) then gives band 0 the four impedance
            // measurements that indices 0 to 3 below rely on.
            CModel model = TestModel.create();
            TestModel.measure(4);
            IList<CImpedanceMeasure> measurements = model.bands[0].impedanceMeasurements;
            // Copies the fourth measurement's 148 samples, doubling the real part below bin 60 and
            // keeping the rest, so it differs from the other three only in those bins.
            CComplex[] doubled = new CComplex[148];
            for (int i = 0; i < doubled.Length; i++)
            {
                CComplex sample = measurements[3].samples[i];
                doubled[i] = new CComplex(sample.real * (i < 60 ? 2 : 1), sample.imaginary);
            }
            measurements[3].samples = doubled;

            // Only the first three flags are set, so the profile comes from the unaltered
            // measurements and the doubled one is judged against it; the result still holds one
            // distance per measurement, flagged or not.
            IList<double> distances = CLogicFacade.instance.bandVerificationFacade.calculateDistance(
                measurements, new List<bool> { true, true, true, false });

            Assert.Equal(4, distances.Count);
            // The altered measurement must lie more than ten times as far as the furthest of the
            // three that formed the profile.
            Assert.True(distances[3] > 10 * Math.Max(distances[0], Math.Max(distances[1], distances[2])));
            // isMeasurementBad answers with the bands of the measurements it rejects, and band 0
            // must be among them for the doubled one.
            Assert.Contains(model.bands[0], CLogicFacade.instance.measureFacade.impedanceMeasureFacade.isMeasurementBad(
                new List<CImpedanceMeasure> { measurements[3] }));

            // A single flagged measurement is the profile itself; with none flagged there is no
            // profile and no distance.
            distances = CLogicFacade.instance.bandVerificationFacade.calculateDistance(
                measurements, new List<bool> { true, false, false, false });
            Assert.Equal(0, distances[0]);
            distances = CLogicFacade.instance.bandVerificationFacade.calculateDistance(
                measurements, new List<bool> { false, false, false, false });
            // Even without a profile the list keeps one entry per measurement, each NaN, instead
            // of shrinking to empty.
            Assert.Equal(4, distances.Count);
            Assert.All(distances, distance => Assert.True(double.IsNaN(distance)));
        }

        [Fact]
        public void MeasuredChannelsAreRankedFromTheHighestBandDown()
        {
            // HF, whose high frequency 18000 beats LF's 900, sits on channel 1 and gets rank 1,
            // while LF on channel 0 gets 2.
            CModel model = TestModel.create();
            uint[] arRank = rankChannels();
            Assert.Equal(new uint[] { 2, 1 }, arRank);

            // Bands with an equal high frequency keep their model order.
            model.bands[0].highFrequency = model.bands[1].highFrequency;
            arRank = rankChannels();
            // After the tie, channel 0 (LF, first in the model) gets rank 1 and channel 1 gets 2.
            Assert.Equal(new uint[] { 1, 2 }, arRank);
        }

        private static uint[] rankChannels()
        {
            // enableChannels writes the ranks within an open session; closeCommunication sits in
            // finally so the session ends even when the write throws, before readWord opens its
            // own.
            CLogicFacade.instance.measureFacade.openCommunication();
            try
            {
                CLogicFacade.instance.measureFacade.enableChannels(true);
            }
            finally
            {
                CLogicFacade.instance.measureFacade.closeCommunication();
            }
            float fUnused;
            // Reads back the load monitor function word of channels 0 and 1; only the integer view
            // counts, the float view is discarded.
            return new uint[] {
                TestModel.readWord(CLogicFacade.instance.currentAmplifier.getChannelAt(0).loadMonitor.addressLoadMonitorFunction, out fUnused),
                TestModel.readWord(CLogicFacade.instance.currentAmplifier.getChannelAt(1).loadMonitor.addressLoadMonitorFunction, out fUnused) };
        }

        [Fact]
        public void ImpedanceSamplesMayBeEmptyAndZeroStaysZero()
        {
            // A standalone measurement and one taken from band 0 both accept an empty sample array
            // and report it back empty, so code reading samples must allow length 0.
            CImpedanceMeasure measurement = new CImpedanceMeasure();
            measurement.samples = new CComplex[0];
            Assert.Empty(measurement.samples);

            CModel model = TestModel.create();
            TestModel.measure(1);
            measurement = model.bands[0].impedanceMeasurements[0];
            measurement.samples = new CComplex[0];
            Assert.Empty(measurement.samples);

            // 0 + 0i has no phase; from magnitude and phase it comes back as 0 + 0i.
            CComplex zero = new CComplex(0, 0);
            // From magnitude 0 and that NaN phase the rebuilt value is exactly 0 in both parts, so
            // the NaN does not spread into the real or imaginary part.
            Assert.True(double.IsNaN(zero.phase));
            zero = new CComplex(zero.magnitude, zero.phase, eCOMPLEX_TYPE.E_MAGNITUDE_PHASE);
            Assert.Equal(0, zero.real);
            Assert.Equal(0, zero.imaginary);
        }

        [Fact]
        public void RecognitionLimitsScaleTheLargestUsedDistance()
        {
            CBandVerificationFacade verification = CLogicFacade.instance.bandVerificationFacade;
            // The third distance, 9.0, is the largest but its flag is false, so every limit below
            // comes from 2.3 alone; counting it could not give a tight limit of 3.
            List<double> distances = new List<double> { 2.3, 1.0, 9.0 };
            List<bool> used = new List<bool> { true, true, false };

            // The limits grow from tight 3 through medium 5 to loose 7, E_CUSTOM_FIT yields 0, and
            // the medium lower limit of unrecognition, 10, lies above the medium upper limit of
            // recognition.
            Assert.Equal(3u, verification.calculateHighestLimitOfRecognition(distances, used, eDISTANCE_SELECTION_METHOD.E_TIGHT_FIT));
            Assert.Equal(5u, verification.calculateHighestLimitOfRecognition(distances, used, eDISTANCE_SELECTION_METHOD.E_MEDIUM_FIT));
            Assert.Equal(7u, verification.calculateHighestLimitOfRecognition(distances, used, eDISTANCE_SELECTION_METHOD.E_LOOSE_FIT));
            Assert.Equal(0u, verification.calculateHighestLimitOfRecognition(distances, used, eDISTANCE_SELECTION_METHOD.E_CUSTOM_FIT));
            Assert.Equal(10u, verification.calculateLowestLimitOfUnrecognition(distances, used, eDISTANCE_SELECTION_METHOD.E_MEDIUM_FIT));
        }

        [Fact]
        public void RollOffStartsWhereTheImpedanceFallsBelow40Ohm()
        {
            CBandVerificationFacade verification = CLogicFacade.instance.bandVerificationFacade;
            // 148 purely real bins at 100 ohm for bins 0 to 29 and 8 ohm from bin 30 on, so the
            // first drop below 40 ohm is at bin 30.
            CComplex[] curve = new CComplex[148];
            for (int i = 0; i < curve.Length; i++)
            {
                curve[i] = new CComplex(i < 30 ? 100 : 8, 0);
            }

            CRollOffAttribute rollOff = verification.calculateRollOffAttributes(curve);
            Assert.Equal(30u, rollOff.countStart);
            // featureStart is its own quantity, 2 here, not the bin index, and featureStop may not
            // come before it.
            Assert.Equal(2u, rollOff.featureStart);
            Assert.True(rollOff.featureStop >= rollOff.featureStart);

            // A curve that never falls below 40 ohm gives zero for all four attributes, which
            // their sum checks at once.
            for (int i = 0; i < curve.Length; i++)
            {
                curve[i] = new CComplex(100, 0);
            }
            rollOff = verification.calculateRollOffAttributes(curve);
            Assert.Equal(0u, rollOff.countStart + rollOff.countStop + rollOff.featureStart + rollOff.featureStop);

            CModel model = TestModel.create();
            TestModel.measure(1);
            // Storing that all-zero roll-off on band 0 makes checkRollOffAttributesLegal reject
            // the whole model.
            verification.setRollOffAttributes(rollOff, model.bands[0]);
            Assert.False(verification.checkRollOffAttributesLegal(model));
        }

        [Fact]
        public void CableDerivesTheOneMissingValueAndRefusesContradictions()
        {
            // Two conductors of 10 m, 2.5 mm², copper, plus four contacts of 0.01 ohm
            double fResistance = CCable.calculateResistance(10, 2.5, 1.72e-8, 0.01);
            // Worked: 2 × 10 m × 1.72e-8 ohm·m / 2.5e-6 m² = 0.1376 ohm, plus 4 × 0.01 = 0.04,
            // gives 0.1776, so the area is taken in mm² and converted.
            Assert.Equal(0.1776, fResistance, 6);

            // A zero in exactly one of length, area and resistivity marks it as the unknown, which
            // the constructor derives back from the total resistance: 1.72e-8, 10 and 2.5 here.
            CCable cable = new CCable(10, 2.5, 0, fResistance, 0.01);
            Assert.Equal(1.72e-8, cable.resistivity, 12);
            cable = new CCable(0, 2.5, 1.72e-8, fResistance, 0.01);
            Assert.Equal(10, cable.length, 6);
            cable = new CCable(10, 0, 1.72e-8, fResistance, 0.01);
            Assert.Equal(2.5, cable.area, 6);

            // A resistance of 1.0 that disagrees with three given values is refused, two unknowns
            // at once are refused, and a negative contact resistance is refused with
            // E_CONTACT_RESISTANCE_ILLEGAL_VALUE.
            Assert.Throws<CCableException>(() => new CCable(10, 2.5, 1.72e-8, 1.0, 0.01));
            Assert.Throws<CCableException>(() => new CCable(0, 0, 1.72e-8, 1.0, 0.01));
            CCableException ex = Assert.Throws<CCableException>(() => new CCable(10, 2.5, 1.72e-8, 0, -1));
            Assert.Equal(eCABLE_EXCEPTION.E_CONTACT_RESISTANCE_ILLEGAL_VALUE, ex.errorCode);

            // Tinned copper lies within the tolerance of ordinary copper, and is still told apart.
            Assert.Equal(eCABLE_MATERIAL.E_TINNED_COPPER, new CCable(10, 2.5, eCABLE_MATERIAL.E_TINNED_COPPER, 0).material);
            Assert.Equal(eCABLE_MATERIAL.E_ORDINARY_COPPER, new CCable(10, 2.5, eCABLE_MATERIAL.E_ORDINARY_COPPER, 0).material);
        }

        [Fact]
        public void BandOutputVoltageIsLimitedByPowerSensitivityAndCeiling()
        {
            CCableBandFacade facade = CLogicFacade.instance.cableBandFacade;

            // With (100, 100, 8) the result is 2.0, lowering the first argument to 1 gives
            // sqrt(0.8)·sqrt(2), about 1.265, and raising the second to 200 gives 0.1, so each of
            // these changes lowers the output by its own rule.
            Assert.Equal(2.0, facade.calcualteBandVoltageOut(100, 100, 8), 9);
            Assert.Equal(Math.Sqrt(0.8) * Math.Sqrt(2), facade.calcualteBandVoltageOut(1, 100, 8), 9);
            Assert.Equal(0.1, facade.calcualteBandVoltageOut(100, 200, 8), 9);
        }

        [Fact]
        public void TemperatureRisesWithTheCoilResistanceAndFaultsAboveTheLimits()
        {
            CModel model = TestModel.create();
            CBand band = model.bands[0];
            // The band starts with an empty temperature measurement at 20 °C ambient and a
            // reference resistance of 5.0 ohm, which the samples below are judged against.
            band.selectedTemperatureMeasurement = new CTemperatureMeasurement(new List<CBandTemperatureSample>());
            band.selectedTemperatureMeasurement.ambientTemperature = 20;
            band.selectedTemperatureMeasurement.resistance0 = 5.0;
            CTemperatureCalculationFacade calculation = new CTemperatureCalculationFacade();

            // A reading of 5.2 on channel 0 maps back to exactly the 20 °C ambient, and
            // addTemperatureSample stores it before the next calculation.
            List<CPair<CBand, CBandTemperatureSample>> first = calculation.calculateTemperatureSample(
                new[] { new CTemperatureSample(0, 1, 1.0, 10.0, 5.2) });
            Assert.Equal(20, Assert.Single(first).second.temperature, 9);
            calculation.addTemperatureSample(first);

            // Worked: 5.2 + 0.0039 × 5.0 × 50 = 6.175 ohm gives 20 + 50 = 70 °C; the second
            // sample, with first value 2, matches no band of the two-band model and yields no
            // pair, hence Assert.Single.
            List<CPair<CBand, CBandTemperatureSample>> warm = calculation.calculateTemperatureSample(
                new[] { new CTemperatureSample(0, 2, 1.0, 10.0, 5.2 + 0.0039 * 5.0 * 50), new CTemperatureSample(2, 2, 1.0, 10.0, 9) });
            Assert.Equal(70, Assert.Single(warm).second.temperature, 6);
            // At 70 °C the band's default limits raise nothing, so both default fault temperatures
            // are at least 70.
            calculation.checkFaultTemperature(warm);

            // Lowering the magnet limit to 60 under the same 70 °C makes the check throw with
            // E_MAGNET_FAULT_TEMP.
            band.magnetFaultTemperature = 60;
            CTemperatureMeasureException magnet = Assert.Throws<CTemperatureMeasureException>(() => calculation.checkFaultTemperature(warm));
            Assert.Equal(eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_MAGNET_FAULT_TEMP, magnet.temperatureMeasureExceptionCause);
            // With the magnet limit back up at 120, a rise of 90 gives 110 °C, which trips the
            // voice coil limit instead, so that default lies between 70 and 110.
            band.magnetFaultTemperature = 120;
            List<CPair<CBand, CBandTemperatureSample>> hot = calculation.calculateTemperatureSample(
                new[] { new CTemperatureSample(0, 3, 1.0, 10.0, 5.2 + 0.0039 * 5.0 * 90) });
            CTemperatureMeasureException coil = Assert.Throws<CTemperatureMeasureException>(() => calculation.checkFaultTemperature(hot));
            Assert.Equal(eTEMPERATURE_MEASURE_EXCEPTION_CAUSE.E_VOICE_COIL_FAULT_TEMP, coil.temperatureMeasureExceptionCause);
        }

        [Fact]
        public void PresetFileCarriesAChecksumThatItsReaderAccepts()
        {
            CModel model = TestModel.create();
            TestModel.measure(3);
            // GetTempFileName creates an empty file that createPresetFile overwrites; it is
            // deleted at the end only if every assert before passes.
            string strFile = Path.GetTempFileName();
            CSerializationFacade serialization = CLogicFacade.instance.serializationFacade;

            serialization.createPresetFile(strFile, model);
            // Reading and writing both use ISO-8859-1, so each byte maps to one char and the
            // rewritten text keeps the bytes the checksum covers.
            string strPreset = File.ReadAllText(strFile, System.Text.Encoding.GetEncoding("iso-8859-1"));
            System.Text.RegularExpressions.Match checksum = System.Text.RegularExpressions.Regex.Match(strPreset, "checksum=\"([0-9a-fA-F]+)\"");
            Assert.Equal(checksum.Groups[1].Value.ToLower(), serialization.calculateMd5(strPreset).ToLower());            File.WriteAllText(strFile, strPreset.Replace("<Copyright>", "<Copyright>x"), System.Text.Encoding.GetEncoding("iso-8859-1"));
            CSerializationException ex = Assert.Throws<CSerializationException>(() => serialization.loadModelFromFile(strFile));
            Assert.Equal(eSERIALIZATION_ERROR.E_CHECKSUM_ERROR, ex.errorCode);

            // Model data of another type, under a checksum that fits, is refused as corrupt.
            MemoryStream other = new MemoryStream();
            // Builds a BinaryFormatter stream holding an ArrayList, data that decodes but is not a
            // model.
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new System.Collections.ArrayList { "no model" });
            // Appends it as a ModelData block before the closing Model tag, then swaps the old
            // checksum for one computed over the edited text, so only the content check can reject
            // it.
            strPreset = strPreset.Replace("</Model>", "<ModelData><Data>" + Convert.ToBase64String(other.ToArray()) + "</Data></ModelData>\r\n</Model>");
            strPreset = strPreset.Replace(checksum.Groups[1].Value, serialization.calculateMd5(strPreset));
            File.WriteAllText(strFile, strPreset, System.Text.Encoding.GetEncoding("iso-8859-1"));
            ex = Assert.Throws<CSerializationException>(() => serialization.loadModelFromFile(strFile));
            Assert.Equal(eSERIALIZATION_ERROR.E_CORRUPT_DATA, ex.errorCode);
            File.Delete(strFile);
        }

        [Fact]
        public void NotifyingListRaisesAddAndRemoveAndKeepsGroupsAfterALoad()
        {
            ListWithNotification<string> list = new ListWithNotification<string>();
            List<string> events = new List<string>();
            // The removal handler also records Count, showing how full the list is when the event
            // fires.
            list.ItemAdded += delegate(object sender, ListModifiedEventArgs<string> e) { events.Add("+" + e.item); };
            list.ItemRemoved += delegate(object sender, ListModifiedEventArgs<string> e) { events.Add("-" + e.item + list.Count); };
            list.Add("a");
            list.Add("b");
            // Assigning through the indexer counts as removing a and then adding c, giving -a2 and
            // +c, with Count still 2 during the removal.
            list[0] = "c";
            // Remove and Clear fire after the item has left, so b is reported at Count 1 and c,
            // removed by Clear, at Count 0.
            list.Remove("b");
            list.Clear();
            Assert.Equal(new[] { "+a", "+b", "-a2", "+c", "-b1", "-c0" }, events);

            // Starts with group main and adds other; after a binary round trip, an item added to
            // other shows in main and removing it from main empties other, so the groups still
            // share one item list after loading.
            CGroupCollection<object, string> groups = new CGroupCollection<object, string>("main");
            groups.add("other");
            CGroupCollection<object, string> copy = roundTrip(groups);
            copy["other"].Add("x");
            Assert.Contains("x", copy["main"]);
            copy["main"].Remove("x");
            Assert.Empty(copy["other"]);
        }

        [Fact]
        public void InputChecksOfBandsCablesAndHostText()
        {
            GUI.CBandInputVerification band = GUI.CBandInputVerification.Instance;
            // The five-character name MIDS1 is already too long, and the empty name is its own
            // case.
            Assert.Equal(GUI.eVERIFY_NAME.E_TOO_LONG, band.VerifyName("MIDS1"));
            Assert.Equal(GUI.eVERIFY_NAME.E_EMPTY, band.VerifyName(""));
            // Surrounding spaces are allowed, 19 is below the lower bound, and 1.5 is rejected as
            // not an integer rather than as out of range.
            Assert.Equal(GUI.eVERIFY_INT.E_OK, band.VerifyFrequency(" 20000 "));
            Assert.Equal(GUI.eVERIFY_INT.E_TOO_SMALL, band.VerifyFrequency("19"));
            Assert.Equal(GUI.eVERIFY_INT.E_NOT_AN_INT, band.VerifyFrequency("1.5"));
            Assert.Equal(GUI.eVERIFY_INT.E_TOO_BIG, band.VerifySensitivity("211"));
            Assert.Equal(GUI.eVERIFY_INT.E_TOO_BIG, band.VerifyPower("5001"));
            Assert.Equal(GUI.eVERIFY_FLOAT.E_TOO_SMALL, band.VerifyImpedance("-1"));
            // Error texts are non-empty for a failed check and empty for E_OK.
            Assert.NotEmpty(band.ErrorTextHighFrequency(GUI.eVERIFY_INT.E_TOO_BIG));
            Assert.Empty(band.ErrorTextPower(GUI.eVERIFY_INT.E_OK));

            GUI.CCableInputVerification cable = GUI.CCableInputVerification.Instance;
            // 0.1 is accepted and 0.09 is too small; a contact resistance of 0 passes, and
            // ExtractFloat reads exponent notation.
            Assert.Equal(GUI.eVERIFY_FLOAT.E_OK, cable.VerifyLength("0.1"));
            Assert.Equal(GUI.eVERIFY_FLOAT.E_TOO_SMALL, cable.VerifyLength("0.09"));
            Assert.Equal(GUI.eVERIFY_FLOAT.E_TOO_BIG, cable.VerifyArea("1000.5"));
            Assert.Equal(GUI.eVERIFY_FLOAT.E_NOT_A_FLOAT, cable.VerifyResistivity("abc"));
            Assert.Equal(GUI.eVERIFY_FLOAT.E_OK, cable.VerifyCableContactResistance("0"));
            Assert.Equal(1.72e-8, cable.ExtractFloat("1.72E-08"), 12);

            GUI.CNewSpeakerModelController speaker = GUI.CController.instance.newSpeakerModelController;
            Assert.True(speaker.checkHostText("PLM 20-A"));
            Assert.False(speaker.checkHostText("PLM_20"));
        }

        private static T roundTrip<T>(T value)
        {
            // BinaryFormatter gives a deep copy, as a loaded file would; the position goes back to
            // 0 because Deserialize reads from the current position and would otherwise find
            // nothing.
            MemoryStream stream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(stream, value);
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void ConstantsFileThatCannotBeReadIsNotOverwritten()
        {
            // The file sits next to the runner's startup executable; any existing content is saved
            // here and restored in finally.
            string strFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "constants.xml");
            string strKept = File.Exists(strFile) ? File.ReadAllText(strFile) : null;
            // Writes an unclosed root element, which an XML reader cannot parse.
            File.WriteAllText(strFile, "<CConstants>");
            try
            {
                Utility.CConstantsFacade constants = new Utility.CConstantsFacade();
                // SuppressFinalize keeps the garbage collector from running the finalizer later,
                // so it runs once, here, through reflection, where its effect on the file can be
                // checked.
                GC.SuppressFinalize(constants);
                typeof(Utility.CConstantsFacade).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(constants, null);
                // The finalizer must leave the unreadable file as it was instead of overwriting
                // it.
                Assert.Equal("<CConstants>", File.ReadAllText(strFile));
            }
            finally
            {
                // With no file before, the test's file is removed; otherwise the saved text is put
                // back.
                if (strKept == null)
                {
                    File.Delete(strFile);
                }
                else
                {
                    File.WriteAllText(strFile, strKept);
                }
            }
        }

        [Fact]
        public void DeviceSelectionIsRequestedBeforeAMeasurementNeedsIt()
        {
            // A fresh settings object has no device, and with no handler on
            // deviceSelectionRequest, getPortDevice throws E_PORT_DEVICE_NOT_SELECTED.
            CApplicationSettings settings = new CApplicationSettings();
            ePORT port;
            CDeviceNode node;
            CApplicationSettingsException ex = Assert.Throws<CApplicationSettingsException>(() => settings.getPortDevice(out port, out node));
            Assert.Equal(eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED, ex.cause);

            CDeviceNode chosen = CP20Com.listDevice(ePORT.E_RS232)[0];
            // Once a handler answers deviceSelectionRequest by calling setPortDevice, the same
            // call succeeds and returns exactly the chosen node and port.
            settings.deviceSelectionRequest += delegate { settings.setPortDevice(ePORT.E_RS232, chosen); };
            settings.getPortDevice(out port, out node);
            Assert.Same(chosen, node);
            Assert.Equal(ePORT.E_RS232, port);

            // Selecting a device on E_CLOSED is refused with E_PORT_CLOSED.
            CCommunicationException closed = Assert.Throws<CCommunicationException>(() => CLogicFacade.instance.preferencesFacade.selectDevice(ePORT.E_CLOSED, chosen));
            Assert.Equal(eFAULT.E_PORT_CLOSED, closed.getFault().getValue());
        }
    }
}
