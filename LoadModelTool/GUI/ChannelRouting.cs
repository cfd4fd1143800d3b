namespace LoadModelTool.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Routes each amplifier channel to a band and a cable. OK replaces the whole routing of the
    /// model; a channel set to "not connected" is left out of it.
    /// </summary>
    public partial class ChannelRouting : Form
    {
        /// <summary>
        /// Stand-in band shown as the "not connected" choice. It is never added to the model; a
        /// row holding it is simply not routed, as the connector knows no unrouted entry.
        /// </summary>
        private CBand m_notConnected;

        /// <summary>
        /// Cables of the model, in the order of cbCables.
        /// </summary>
        private IList<CCable> m_iCables;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelRouting"/> class.
        /// </summary>
        public ChannelRouting()
        {
            InitializeComponent();

            CChannelRoutingController controller = CController.instance.channelRoutingController;

            m_notConnected = new CBand();
            m_notConnected.name = "Not connected";

            IList<CBand> iBands = new List<CBand>();
            iBands.Add(m_notConnected);
            foreach (CBand band in controller.getBands())
            {
                iBands.Add(band);
            }
            m_iCables = controller.getCables();

            DataGridViewComboBoxColumn cbCBands = (dataGridViewChannelRouting.Columns["Band"] as DataGridViewComboBoxColumn);
            cbCBands.DisplayMember = "name";
            cbCBands.ValueMember = "self";
            cbCBands.DataSource = iBands;

            DataGridViewComboBoxColumn cbCCables = (dataGridViewChannelRouting.Columns["Cable"] as DataGridViewComboBoxColumn);
            cbCCables.DisplayMember = "name";
            cbCCables.ValueMember = "self";
            cbCCables.DataSource = m_iCables;

            // The combo gets its own copy so that it does not share a binding position with the
            // grid column.
            cbCables.DisplayMember = "name";
            cbCables.ValueMember = "self";
            cbCables.DataSource = new List<CCable>(m_iCables);

            IDictionary<ushort, CConnection> idRouting = new Dictionary<ushort, CConnection>();
            foreach (CConnection connection in controller.getRoutedChannels())
            {
                idRouting[connection.channel] = connection;
            }

            // One row per channel in the column order Channel, Band, OutputVoltage, Cable. The
            // channel object itself is kept in the row's Tag.
            foreach (CChannel_X elem in controller.getChannels())
            {
                CBand band = m_notConnected;
                CCable cable = m_iCables.Count > 0 ? m_iCables[0] : null;

                CConnection connection;
                // A routed band that is no longer in the model cannot be shown by the combo cell,
                // so such a channel starts as not connected.
                if (idRouting.TryGetValue(elem.channel, out connection) && iBands.Contains(connection.band))
                {
                    band = connection.band;
                    // The connector allows a band without a cable; the first cable stands in.
                    if (connection.cable != null)
                    {
                        cable = connection.cable;
                    }
                }

                int nRow = dataGridViewChannelRouting.Rows.Add(new object[] { elem.name, band, voltageText(band), cable });
                dataGridViewChannelRouting.Rows[nRow].Tag = elem;
            }
        }

        /// <summary>
        /// Output voltage text of a band, empty for "not connected".
        /// </summary>
        private string voltageText(CBand band)
        {
            return band == m_notConnected ? "" : band.voltageOut.ToString("f01");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            IList<CConnection> iConnection = new List<CConnection>();

            foreach (DataGridViewRow row in dataGridViewChannelRouting.Rows)
            {
                CBand band = row.Cells["Band"].Value as CBand;
                if (band != null && band != m_notConnected)
                {
                    CCable cable = row.Cells["Cable"].Value as CCable;
                    iConnection.Add(new CConnection(band, cable, ((CChannel_X)row.Tag).channel));
                }
            }

            CController.instance.channelRoutingController.routeChannels(iConnection);
            DialogResult = DialogResult.OK;
        }

        private void dataGridViewChannelRouting_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a combo cell, but not a header (RowIndex -1), starts editing and opens the
            // drop-down at once, so one click is enough to choose a value.
            if (dataGridViewChannelRouting.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0)
            {
                dataGridViewChannelRouting.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridViewChannelRouting.BeginEdit(true);
                DataGridViewComboBoxEditingControl comboBox = dataGridViewChannelRouting.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBox != null)
                {
                    comboBox.DroppedDown = true;
                }
            }
        }

        private void dataGridViewChannelRouting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono may have stored the shown text of a combo choice; the chosen item is put back,
            // which raises this event again with the item.
            if (CGUIUtility.restoreComboCellValue(dataGridViewChannelRouting, e))
            {
                return;
            }

            // Keeps the read-only voltage cell in step with the band chosen in the same row.
            if (e.RowIndex >= 0 && e.ColumnIndex == dataGridViewChannelRouting.Columns["Band"].Index)
            {
                CBand band = (dataGridViewChannelRouting.Rows[e.RowIndex].Cells["Band"].Value as CBand);
                if (band != null)
                {
                    dataGridViewChannelRouting.Rows[e.RowIndex].Cells["OutputVoltage"].Value = voltageText(band);
                }
            }
        }

        private void dataGridViewChannelRouting_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing combo, so the handler is attached only once.
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionChangeCommitted -= comboBox_SelectionChangeCommitted;
                comboBox.SelectionChangeCommitted += comboBox_SelectionChangeCommitted;
            }
        }

        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Commits a combo choice at once, so CellValueChanged updates the voltage straight
            // away (Mono raises no CurrentCellDirtyStateChanged for a combo cell).
            dataGridViewChannelRouting.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Sets the cable chosen in cbCables for every channel.
        /// </summary>
        private void bnSelectCableForAllChannels_Click(object sender, EventArgs e)
        {
            if (cbCables.SelectedIndex < 0)
            {
                return;
            }

            foreach (DataGridViewRow dgvrRows in dataGridViewChannelRouting.Rows)
            {
                // cbCables is filled from a copy of m_iCables in the same order.
                dgvrRows.Cells["Cable"].Value = m_iCables[cbCables.SelectedIndex];
            }
        }
    }
}
