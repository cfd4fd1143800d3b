namespace LoadModelTool.GUI
{
    using System;
    using System.Windows.Forms;
    using LoadModelTool.Resources;

    /// <summary>
    /// Lets the user search and choose the amplifier connection and the units for temperature,
    /// length and area. The caller applies the chosen device; the units are stored on OK.
    /// </summary>
    public partial class Preferences : Form
    {
        /// <summary>
        /// Device chosen in the list when OK was pressed, or null when none was chosen.
        /// </summary>
        private CDeviceNode m_selectedDevice;

        /// <summary>
        /// True when OK changed at least one of the three units.
        /// </summary>
        private bool m_bHasUnitChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="Preferences"/> class.
        /// </summary>
        public Preferences()
        {
            InitializeComponent();

            CPreferencesController preferences = CController.instance.preferencesController;

            comboBoxConnection.SelectedIndex = 0;

            // Item index i stands for eISO_SELECTION value i (E_ISO = 0, E_NON_ISO = 1), so the
            // metric text must come first in every unit combo box.
            comboBoxTemperature.Items.AddRange(new object[] { Strings.DegreeCelcius, Strings.DegreeFarenheit });
            comboBoxTemperature.SelectedIndex = (int)preferences.temperatureUnit;
            comboBoxLength.Items.AddRange(new object[] { Strings.m, Strings.Feet });
            comboBoxLength.SelectedIndex = (int)preferences.lengthUnit;
            comboBoxArea.Items.AddRange(new object[] { Strings.mm2, Strings.GaugeAWG });
            comboBoxArea.SelectedIndex = (int)preferences.areaUnit;
        }

        /// <summary>
        /// Gets the device chosen in the list, or null when none was chosen.
        /// </summary>
        public CDeviceNode selectedDevice
        {
            get { return m_selectedDevice; }
        }

        /// <summary>
        /// Gets whether OK changed any unit.
        /// </summary>
        public bool hasUnitChanged
        {
            get { return m_bHasUnitChanged; }
        }

        /// <summary>
        /// Lists the devices found on the chosen connection. The search has to go through this
        /// dialog, because selectDevice uses the port stored by the last listDevice call.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            listViewDevices.Items.Clear();
            UseWaitCursor = true;
            try
            {
                CDeviceNode[] aDevices = CController.instance.preferencesController.listDevice((string)comboBoxConnection.SelectedItem);
                if (aDevices != null)
                {
                    foreach (CDeviceNode device in aDevices)
                    {
                        ListViewItem item = new ListViewItem(new string[] { device.name, device.ToString() });
                        item.Tag = device;
                        listViewDevices.Items.Add(item);
                    }
                }
            }
            catch (CCommunicationException ex)
            {
                CController.instance.exceptionController.handleCommunicationException(ex);
            }
            catch (Exception ex)
            {
                CController.instance.exceptionController.handleGeneralExceptions(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Devices listed for another connection type cannot be chosen, so the list is emptied
        /// until the next search.
        /// </summary>
        private void comboBoxConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            listViewDevices.Items.Clear();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listViewDevices.SelectedItems.Count > 0)
            {
                m_selectedDevice = listViewDevices.SelectedItems[0].Tag as CDeviceNode;
            }

            CPreferencesController preferences = CController.instance.preferencesController;
            eISO_SELECTION eTemperatureUnit = (eISO_SELECTION)comboBoxTemperature.SelectedIndex;
            eISO_SELECTION eLengthUnit = (eISO_SELECTION)comboBoxLength.SelectedIndex;
            eISO_SELECTION eAreaUnit = (eISO_SELECTION)comboBoxArea.SelectedIndex;

            m_bHasUnitChanged = eTemperatureUnit != preferences.temperatureUnit
                || eLengthUnit != preferences.lengthUnit
                || eAreaUnit != preferences.areaUnit;

            preferences.temperatureUnit = eTemperatureUnit;
            preferences.lengthUnit = eLengthUnit;
            preferences.areaUnit = eAreaUnit;

            DialogResult = DialogResult.OK;
        }
    }
}
