/*
 * Exercises the GUI layer's controllers, dialogs and user controls against the shared singletons
 * CLogicFacade.instance and CController.instance. Most tests first install a fresh model through
 * TestModel.create, and their later assertions read that same shared model. Private fields and
 * event handlers of forms are reached by reflection through the field and call helpers, so a test
 * can fire a click or read a grid without any user input. Tests that switch the unit preferences
 * to non-ISO set them back in a finally block, because every later test uses the same preferences
 * controller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LoadModelTool.GUI;
using Xunit;

namespace LoadModelTool.Tests
{
    /// <summary>
    /// One test a GUI job, through the controllers as the program joins them.
    /// </summary>
    public class GuiJobTests
    {
        [Fact]
        public void MainWindowStartsAndEnablesTheToolbar()
        {
            // Installs an empty CModel on the shared facade before the window is constructed,
            // replacing whatever an earlier test left there.
            CLogicFacade.instance.model = new CModel();
            using (LoadModelToolGUI gui = new LoadModelToolGUI())
            {
                gui.Show();
                // Pumps pending window messages so any work posted while the window opens has run
                // before the toolbar is read.
                Application.DoEvents();

                // The toolbar field is private, so it is read by reflection to see whether startup
                // left it enabled.
                ToolStrip toolStrip = (ToolStrip)typeof(LoadModelToolGUI)
                    .GetField("toolStripMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gui);
                Assert.True(toolStrip.Enabled);
                // The status image list must hold exactly three images.
                Assert.Equal(3, ((ImageList)typeof(LoadModelToolGUI)
                    .GetField("imageListStatusIcons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gui)).Images.Count);
                gui.Close();
            }
        }

        [Fact]
        public void MenuSavesAPresetBesideTheModelAndLoadsIt()
        {
            // TestModel.create installs the model on the facade and returns it; measure(3) then
            // adds three measurements to each band, which the final assertion checks for band 0.
            CModel model = TestModel.create();
            TestModel.measure(3);
            string strFile = Path.Combine(Path.GetTempPath(), "menu_model.lmt");
            CMenuController menu = CController.instance.menuController;

            // save writes to modelFileName, so the name must be set first; with a null name save
            // throws, as the next test shows.
            menu.modelFileName = strFile;
            menu.save(model);
            // load puts a new model object read from the file on CLogicFacade.instance, so the
            // saved model is no longer the current one.
            menu.load(strFile);

            // The preset is written beside the model under the same base name with the lmp
            // extension, so menu_model.lmt gives menu_model.lmp.
            Assert.True(File.Exists(Path.ChangeExtension(strFile, "lmp")));
            Assert.NotSame(model, CLogicFacade.instance.model);
            Assert.Equal(3, CLogicFacade.instance.model.bands[0].impedanceMeasurements.Count);
        }

        [Fact]
        public void MenuWithoutAFileNameAsksForOne()
        {
            CMenuController menu = CController.instance.menuController;
            menu.modelFileName = null;

            // With no file name, save reports E_MODEL_FILENAME_MISSING in the exception's
            // errorcode.
            CControllerException ex = Assert.Throws<CControllerException>(() => menu.save(TestModel.create()));
            Assert.Equal(eCONTROLLER_ERROR.E_MODEL_FILENAME_MISSING, ex.errorcode);
        }

        [Fact]
        public void CableSettingsModifyAddAndDeleteCables()
        {
            CModel model = TestModel.create();
            CCable first = model.cables[0];
            CCable added = new CCable(5, 1.5, 1.72e-8, 0, 0);
            added.name = "Added";
            CCable modified = new CCable(20, 2.5, 1.72e-8, 0, 0.01);
            modified.name = "Longer";
            // storeCableSettings takes a map from each existing cable to its edited copy, a list
            // of new cables and a list of cables to delete; an edit copies values into the
            // existing object, so first keeps its identity but takes the name Longer and length
            // 20.
            CController.instance.menuController.storeCableSettings(
                new Dictionary<CCable, CCable> { { first, modified } }, new List<CCable> { added }, new List<CCable>());
            Assert.Equal("Longer", first.name);
            Assert.Equal(20, first.length);
            // One original cable plus the added one makes two.
            Assert.Equal(2, model.cables.Count);

            // Routes band 0 through first so that deleting first shows what becomes of references
            // to a removed cable.
            model.bands[0].cable = first;
            CController.instance.menuController.storeCableSettings(
                new Dictionary<CCable, CCable>(), new List<CCable>(), new List<CCable> { first });

            // After the delete, the band and connector slot 0 that held first both point at added,
            // the one cable left.
            Assert.Same(added, Assert.Single(model.cables));
            Assert.Same(added, model.bands[0].cable);
            Assert.Same(added, model.connector.getCable(0));
        }

        [Fact]
        public void PreferencesListSelectAndRestoreTheAmplifier()
        {
            TestModel.create();
            CPreferencesController preferences = CController.instance.preferencesController;
            // For the string USB listDevice returns null, while PLM+/PLM Series yields exactly one
            // node, which the next line requires.
            Assert.Null(preferences.listDevice("USB"));
            CDeviceNode[] devices = preferences.listDevice("PLM+/PLM Series");

            preferences.selectDevice(Assert.Single(devices));
            // Replacing applicationSettings with a fresh object and reloading it from file shows
            // that selectDevice stored the choice in the settings file, not only in memory.
            CLogicFacade.instance.applicationSettings = new CApplicationSettings();
            CController.instance.formController.tryLoadApplicationSettingsFile();

            ePORT port;
            CDeviceNode node;
            CLogicFacade.instance.applicationSettings.getPortDevice(out port, out node);
            // The node comes back from the file, so it is compared by name rather than by
            // reference.
            Assert.Equal(ePORT.E_USB, port);
            Assert.Equal(devices[0].name, node.name);
        }

        [Fact]
        public void PreferencesConvertUnitsBothWays()
        {
            CPreferencesController preferences = CController.instance.preferencesController;
            preferences.lengthUnit = eISO_SELECTION.E_NON_ISO;
            preferences.areaUnit = eISO_SELECTION.E_NON_ISO;
            preferences.temperatureUnit = eISO_SELECTION.E_NON_ISO;
            try
            {
                // With non-ISO units, 10 m shows as 32.808 ft to three decimals, 100 °C shows as
                // 212 °F, and 68 °F entered in the GUI goes back to 20 °C.
                Assert.Equal(32.808, preferences.convertLength(10, eISO_CONVERT.E_CONVERT_TO_GUI), 3);
                Assert.Equal(212, preferences.convertTemperature(100, eISO_CONVERT.E_CONVERT_TO_GUI), 6);
                Assert.Equal(20, preferences.convertTemperature(68, eISO_CONVERT.E_CONVERT_TO_LOGIC), 6);
                // 2.5 mm² is close to 13 AWG (2.63 mm²)
                double fGauge = preferences.convertArea(2.5, eISO_CONVERT.E_CONVERT_TO_GUI);
                Assert.InRange(fGauge, 13, 13.5);
                // Converting the gauge back must give 2.5 to six decimals, so the area conversion
                // is a true inverse and does not snap to a whole gauge.
                Assert.Equal(2.5, preferences.convertArea(fGauge, eISO_CONVERT.E_CONVERT_TO_LOGIC), 6);
            }
            finally
            {
                // Restored in finally because the preferences controller is shared; a failed
                // assertion above would otherwise leave non-ISO units for later tests.
                preferences.lengthUnit = eISO_SELECTION.E_ISO;
                preferences.areaUnit = eISO_SELECTION.E_ISO;
                preferences.temperatureUnit = eISO_SELECTION.E_ISO;
            }
            // Under ISO the length passes through unchanged: 10 stays 10.
            Assert.Equal(10, preferences.convertLength(10, eISO_CONVERT.E_CONVERT_TO_GUI));
        }

        [Fact]
        public void ChannelRoutingRoutesBandsAndCablesToChannels()
        {
            CModel model = TestModel.create();
            CChannelRoutingController routing = CController.instance.channelRoutingController;
            // Each channel entry carries its index in channel and a one-based name, so entry 3 is
            // channel 3 named 4.
            IList<CChannel_X> channels = routing.getChannels();

            // routeChannels replaces the whole routing with the given list: afterwards exactly one
            // connection exists, and channel 0, which held a cable after TestModel.create, is no
            // longer connected.
            routing.routeChannels(new List<CConnection> {
                new CConnection(routing.getBands()[1], routing.getCables()[0], channels[3].channel) });

            CConnection connection = Assert.Single(routing.getRoutedChannels());
            Assert.Equal("4", channels[3].name);
            Assert.Equal(3, connection.channel);
            Assert.Same(model.bands[1], connection.band);
            Assert.False(model.connector.isChannelConnected(0));
        }

        [Fact]
        public void ImportTakesBandsAndMeasurementsFromAnotherModelFile()
        {
            CModel sourceModel = TestModel.create();
            TestModel.measure(2);
            foreach (CBand band in sourceModel.bands)
            {
                band.cable = sourceModel.cables[0];
            }
            string strFile = Path.GetTempFileName();
            // The source model, with two measurements per band and every band on its one cable, is
            // saved to a temporary file; the second create below then makes a new model the
            // current one.
            CLogicFacade.instance.serializationFacade.saveModelToFile(strFile, CLogicFacade.instance.model);
            CModel model = TestModel.create();
            CImportFromFileController import = CController.instance.importFromFileController;

            // getModelToImportFrom reads the file into a separate model object that the test then
            // takes bands and measurements from.
            CModel source = import.getModelToImportFrom(strFile);
            CBand newBand = source.bands[1];
            newBand.name = "MF";
            import.importBand(newBand);
            import.importImpedanceMeasurement(source.bands[0].impedanceMeasurements[0], model.bands[0]);
            import.notifyImportCompleted();

            // One imported band makes three; its cable is mapped onto the target's existing cable
            // rather than added, so the cable count stays one and newBand.cable is the target's
            // cable object.
            Assert.Equal(3, model.bands.Count);
            Assert.Single(model.cables);
            Assert.Same(model.cables[0], newBand.cable);
            // Band 0 receives exactly one imported measurement, and its mean curve spans 148
            // samples.
            Assert.Single(model.bands[0].impedanceMeasurements);
            Assert.Equal(148, model.bands[0].meanImpedanceMeasurement.Length);

            // A click on a row header of the routing grid (column -1) is no cell of a column.
            using (ImportFromFile dialog = new ImportFromFile(strFile))
            {
                // Invoke wraps any exception from the handler in TargetInvocationException, so a
                // throwing handler fails the test.
                call(dialog, "dgvBandRouting_CellClick", dialog, new DataGridViewCellEventArgs(-1, 0));
            }
            File.Delete(strFile);
        }

        [Fact]
        public void BandSettingsWritesEachRowBackIntoItsBand()
        {
            CModel model = TestModel.create();
            // Band 1 gets impedance 4, which differs from band 0's 8, so any swap of rows between
            // bands would show in the assertions.
            model.bands[1].bandImpedance = 4;
            using (BandSettings dialog = new BandSettings())
            {
                // Showing the dialog builds it so the grid holds its rows before the handlers are
                // invoked.
                dialog.Show();
                DataGridView grid = field<DataGridView>(dialog, "dataGridViewBand");
                // A click on the impedance header must not reorder the rows under the bands.
                call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(
                    grid.Columns["ColumnImpedance"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                // buttonOK_Click writes each grid row back into the band it came from.
                call(dialog, "buttonOK_Click", dialog, EventArgs.Empty);
            }

            // LF keeps 8 and band 1 keeps 4, so the header click did not move rows onto other
            // bands.
            Assert.Equal("LF", model.bands[0].name);
            Assert.Equal(8, model.bands[0].bandImpedance);
            Assert.Equal(4, model.bands[1].bandImpedance);
        }

        [Fact]
        public void CursorReadoutFollowsTheFrequencyAxisBase()
        {
            CModel model = TestModel.create();
            TestModel.measure(1);
            using (ImpedanceMeasurementsControl control = new ImpedanceMeasurementsControl())
            {
                control.band = model.bands[0];
                // The IEC menu item sets the logarithm base of the frequency axis that the cursor
                // position is then computed with.
                field<ToolStripMenuItem>(control, "LogarithmicBaseIEC").PerformClick();
                Dundas.Charting.WinControl.Chart chart = field<Dundas.Charting.WinControl.Chart>(control, "chart");
                // A cursor on a logarithmic axis is positioned in log units, so frequency 1000
                // becomes its logarithm in the axis base.
                chart.ChartAreas[0].CursorX.Position = Math.Log(1000, chart.ChartAreas[0].AxisX.LogarithmBase);
                call(control, "chart_CursorPositionChanged", chart, new Dundas.Charting.WinControl.CursorEventArgs());

                string strHeader = field<DataGridView>(control, "dgvCursorReadoutForMeanCurve").Columns["MeanImpedance"].HeaderText;
                // The header must hold, with a space on each side and no decimals, the frequency
                // of the bin that frequencyToBin gives for 1000.
                Assert.Contains(" " + CFrequencyTable.binToFrequency(CFrequencyTable.frequencyToBin(1000)).ToString("0") + " ", strHeader);
            }
        }

        [Fact]
        public void NewMeasurementDialogShowsTheRoutingAndAWholeTemperature()
        {
            CModel model = TestModel.create();
            CPreferencesController preferences = CController.instance.preferencesController;
            preferences.temperatureUnit = eISO_SELECTION.E_NON_ISO;
            try
            {
                using (NewImpedanceMeasurement dialog = new NewImpedanceMeasurement(model.cables, model.bands))
                {
                    // 22 °C is 71.6 °F; Measure accepts whole numbers only.
                    dialog.ambientTemperature = 22;
                    // ambientTemperature is set in Celsius and the box shows the Fahrenheit value
                    // rounded to a whole number.
                    Assert.Equal("72", field<TextBox>(dialog, "textBoxAmbientTemperature").Text);

                    // The routing's own speaker count is shown, not the band's.
                    CChannel_X channel = CController.instance.newImpedanceMeasurementController.getChannels()[0];
                    dialog.channelRouting = new List<CChannelRoutingImpedanceMeasurement> {
                        new CChannelRoutingImpedanceMeasurement(model.bands[0], model.cables[0], channel, 2, true) };
                    // The cell holds an unsigned value, hence 2u; it shows the routing's count of
                    // 2.
                    Assert.Equal(2u, field<DataGridView>(dialog, "dataGridViewChannelRouting").Rows[0].Cells["NrOfSpeakersInParallel"].Value);
                }
            }
            finally
            {
                preferences.temperatureUnit = eISO_SELECTION.E_ISO;
            }
        }

        [Fact]
        public void GridsSelectRowsAgainAfterAComboCellClick()
        {
            CModel model = TestModel.create();
            TestModel.measure(1);
            using (MeasurementsGridViewControl control = new MeasurementsGridViewControl(new TabPage(), model.bands[0], new ToolTip()))
            {
                DataGridView grid = field<DataGridView>(control, "dataGridViewMeasurements");
                // After a click on a combo-box column, the handler must have put the grid back in
                // RowHeaderSelect mode; the cables grid below is checked the same way.
                call(control, "dataGridViewMeasurements_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["NrOfSpeakersInParallel"].Index, 0));
                Assert.Equal(DataGridViewSelectionMode.RowHeaderSelect, grid.SelectionMode);
            }
            using (CablesGridViewControl control = new CablesGridViewControl())
            {
                DataGridView grid = field<DataGridView>(control, "dgvCables");
                call(control, "dgvCables_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["Material"].Index, 0));
                Assert.Equal(DataGridViewSelectionMode.RowHeaderSelect, grid.SelectionMode);
            }
        }

        /// <summary>
        /// Reads a private instance field declared on the target's runtime type; GetField does not
        /// return private fields inherited from a base class, and a missing name yields null and
        /// then a NullReferenceException.
        /// </summary>
        private static T field<T>(object target, string strName)
        {
            return (T)target.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Invokes a private instance method by name; an exception inside arrives wrapped in
        /// TargetInvocationException, and an overloaded name makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        private static void call(object target, string strName, params object[] arguments)
        {
            target.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        [Fact]
        public void StatusIconsFollowTheActiveMeasurements()
        {
            CModel model = TestModel.create();
            // With no measurements the identification button shows E_NOT_ENOUGH_MEASUREMENTS, with
            // three per band it shows E_WARNING, and excluding one of band 1's measurements
            // through useInModel brings it back to E_NOT_ENOUGH_MEASUREMENTS.
            Assert.Equal(eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS, CGUIUtility.getIdentificationModelButtonIcon());
            TestModel.measure(3);
            Assert.Equal(eMEASURE_ICON.E_WARNING, CGUIUtility.getIdentificationModelButtonIcon());
            model.bands[1].impedanceMeasurements[0].useInModel = false;
            Assert.Equal(eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS, CGUIUtility.getIdentificationModelButtonIcon());

            TabPage page = new TabPage();
            // Band 1 now has two active measurements and gets image 0, band 0 with three gets
            // image 1, and a count of ten gets image 2.
            CGUIUtility.setImpedanceTabPageIcon(page, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(model.bands[1]), null);
            Assert.Equal(0, page.ImageIndex);
            CGUIUtility.setImpedanceTabPageIcon(page, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(model.bands[0]), null);
            Assert.Equal(1, page.ImageIndex);
            CGUIUtility.setImpedanceTabPageIcon(page, 10, null);
            Assert.Equal(2, page.ImageIndex);
        }

        [Fact]
        public void SequencedMeasurementRepeatsUntilCancelled()
        {
            CModel model = TestModel.create();
            SequencedImpedanceMeasurement sequence = new SequencedImpedanceMeasurement();
            int nReported = 0;
            TimeSpan firstDelay = TimeSpan.Zero;
            ManualResetEvent completed = new ManualResetEvent(false);
            // The first report records the wait before the next measurement, and the second
            // requests cancellation, so the sequence stops after two measurements.
            sequence.ProgressChanged += delegate(SequencedImpedanceMeasurementProgressChangedEventArgs e)
            {
                if (e.numberOfMeasurements == 1)
                {
                    firstDelay = e.timeToNextMeasurement;
                }
                nReported = e.numberOfMeasurements;
                if (nReported == 2)
                {
                    sequence.CancelSequencedImpedanceMeasurementAsync();
                }
            };
            sequence.SequencedImpedanceMeasurementCompleted += delegate { completed.Set(); };

            // The call returns before the sequence ends; the test blocks on the completion event
            // for up to 20 seconds.
            sequence.BeginSequencedImpedanceMeasurementAsync(eGROUP.E_ALL_MEASUREMENTS, "user", "SN", "comment", 22, true, null);

            Assert.True(completed.WaitOne(20000));
            Assert.Equal(2, nReported);
            // The first report must give a wait of exactly one second.
            Assert.Equal(TimeSpan.FromSeconds(1), firstDelay);
            Assert.Equal(2, model.bands[0].impedanceMeasurements.Count);
            // The second measurement is stamped with CVersion.version.
            Assert.Equal(CVersion.version, model.bands[0].impedanceMeasurements[1].applicationVersion);
        }
    }
}
