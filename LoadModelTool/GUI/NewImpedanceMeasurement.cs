/*
 * A modal dialog that collects the settings for a new impedance measurement: user, serial number,
 * comment, ambient temperature, a sequence flag and one routing row per channel. The constructor
 * binds the grid's combo-box columns and the two "select for all channels" combo boxes to the
 * cable list, the band list and the fixed choices 1 to 4 speakers. The caller then sets
 * channelRouting and the other properties to fill the grid and text boxes. buttonMeasure_Click
 * validates the temperature, rebuilds the routing from the ticked rows, copies the texts and the
 * converted temperature into the fields, and sets DialogResult to OK so the caller can read the
 * properties back.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LoadModelTool.Resources;
#endregion

namespace LoadModelTool.GUI
{
    /// <summary>
    /// Shows a New Impedance Measurement Form.
    /// </summary>
    public class NewImpedanceMeasurement : Form
    {
        /// <summary>
        /// Helper class in order to display the number of speakers in parallel in DataGridView ComboBox.
        /// </summary>
        protected class CSpeakersInParallel
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="unSpeakersInParallel">Number of speakers in parallel.</param>
            public CSpeakersInParallel(uint unSpeakersInParallel)
            {
                m_unSpeakersInParallel = unSpeakersInParallel;
            }

            /// <summary>
            /// <see cref="name"/>
            /// </summary>
            public string name
            {
                // Shown as the display text wherever the DisplayMember is "name"; for example, 3
                // shows as "3".
                get { return m_unSpeakersInParallel.ToString(); }
            }

            /// <summary>
            /// Number of speakers in parallel.
            /// </summary>
            public uint numberOfSpeakersInParallel
            {
                // Used as the ValueMember, so grid cells and cbNumberOfSpeakers carry a uint,
                // which buttonMeasure_Click unboxes with a (uint) cast.
                get { return m_unSpeakersInParallel; }
            }

            private uint m_unSpeakersInParallel;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iCables">Complete list of cables.</param>
        /// <param name="iBands">Complete list of bands.</param>
        public NewImpedanceMeasurement(IList<CCable> iCables, IList<CBand> iBands)
        {
            // Must run first, because the grid columns and combo boxes that it creates are
            // configured below.
            InitializeComponent();

            m_iCables = iCables;
            m_iBands = iBands;
            // The choices are fixed at 1 to 4, and index i holds i + 1. The channelRouting setter
            // and bnSelectNumberOfSpeakersForAllChannels_Click both index this list by that
            // position.
            m_iSpeakersInParallel = new List<CSpeakersInParallel>();

            for (uint unNumber = 1; unNumber <= 4; unNumber++)
            {
                m_iSpeakersInParallel.Add(new CSpeakersInParallel(unNumber));
            }

            // This code initializes the DataGridView columns
            initializeDataGrid(iCables, iBands, m_iSpeakersInParallel);

            // fill the comboboxes in the group boxes
            cbCables.DisplayMember = "name";
            cbCables.ValueMember = "self";
            // A new list with the same order as m_iCables, so SelectedIndex here is also a valid
            // index into m_iCables, which bnSelectCableForAllChannels_Click relies on.
            cbCables.DataSource = new List<CCable>(iCables);
            cbNumberOfSpeakers.DisplayMember = "name";
            cbNumberOfSpeakers.ValueMember = "numberOfSpeakersInParallel";
            // Copied in the same order as m_iSpeakersInParallel, so SelectedIndex here maps
            // straight onto that list.
            cbNumberOfSpeakers.DataSource = new List<CSpeakersInParallel>(m_iSpeakersInParallel);
        }
        /// <summary>
        /// <see cref="channelRouting"/>
        /// </summary>
        public virtual IList<CChannelRoutingImpedanceMeasurement> channelRouting
        {
            get { return m_iChannelRouting; }
            set
            {
                // Fills the grid with one row per channel returned by the controller. Channels
                // found in the given routing show its values; every other channel gets default
                // values.
                m_iChannelRouting = value;

                // A working copy from which every band already used by the routing is removed, so
                // channels without a routing get bands not yet taken. Example: with bands A, B and
                // C and a routing that uses B, the first two unrouted channels get A and C.
                IList<CBand> iBands = new List<CBand>(m_iBands);
                IDictionary<CChannel_X, CChannelRoutingImpedanceMeasurement> idChannelRouting = new Dictionary<CChannel_X, CChannelRoutingImpedanceMeasurement>();
                foreach (CChannelRoutingImpedanceMeasurement elemRouting in m_iChannelRouting)
                {
                    // If two routings name the same channel, the later one wins.
                    idChannelRouting[elemRouting.channel] = elemRouting;
                    iBands.Remove(elemRouting.band);
                }

                foreach (CChannel_X elem in CController.instance.newImpedanceMeasurementController.getChannels())
                {
                    // The slot order must match the designer's column order: Measure, Channel,
                    // Band, OutputVoltage, NrOfSpeakersInParallel, Cable.
                    object[] aNewRow = new object[6];
                    aNewRow[1] = elem;

                    if (idChannelRouting.ContainsKey(elem))
                    {
                        aNewRow[0] = idChannelRouting[elem].measure;
                        aNewRow[2] = idChannelRouting[elem].band;
                        // Format "f01" gives one decimal place; for example, 12.34 is shown as
                        // "12.3".
                        aNewRow[3] = idChannelRouting[elem].band.voltageOut.ToString("f01");

                        // A count outside 1 to m_iSpeakersInParallel.Count is replaced by 1, so
                        // the combo cell always holds a value that is in its list; 0 and 5 both
                        // become 1.
                        if (idChannelRouting[elem].numberOfSpeakersInParallel > 0 && idChannelRouting[elem].numberOfSpeakersInParallel <= m_iSpeakersInParallel.Count)
                        {
                            aNewRow[4] = idChannelRouting[elem].numberOfSpeakersInParallel;
                        }
                        else
                        {
                            aNewRow[4] = m_iSpeakersInParallel[0].numberOfSpeakersInParallel;
                        }

                        aNewRow[5] = idChannelRouting[elem].cable;
                    }
                    else
                    {
                        aNewRow[0] = false;
                        // Falls back to the first band once all free bands are handed out; with
                        // two free bands and three unrouted channels, the third channel gets
                        // m_iBands[0]. This branch and the cable default below need non-empty band
                        // and cable lists.
                        CBand defaultBand = m_iBands[0];
                        if (iBands.Count > 0)
                        {
                            defaultBand = iBands[0];
                            iBands.Remove(defaultBand);
                        }
                        aNewRow[2] = defaultBand;
                        aNewRow[3] = defaultBand.voltageOut.ToString("f01");
                        aNewRow[4] = m_iSpeakersInParallel[0].numberOfSpeakersInParallel;
                        aNewRow[5] = m_iCables[0];
                    }

                    dataGridViewChannelRouting.Rows.Add(aNewRow);
                }
            }
        }
        /// <summary>
        /// <see cref="user"/>
        /// </summary>
        public virtual string user
        {
            get
            {
                // Returns the stored field, not the text box, so the user's edits become visible
                // only after buttonMeasure_Click has copied them.
                return m_strUser;
            }
            set
            {
                m_strUser = value;
                // Also shows the value, so the dialog opens prefilled.
                textBoxUser.Text = value;
            }
        }
        /// <summary>
        /// <see cref="serialNumber"/>
        /// </summary>
        public virtual string serialNumber
        {
            get
            {
                return m_strSerialNumber;
            }
            set
            {
                m_strSerialNumber = value;
                textBoxSerialNumber.Text = value;
            }
        }
        /// <summary>
        /// <see cref="comment"/>
        /// </summary>
        public virtual string comment
        {
            get
            {
                return m_strComment;
            }
            set
            {
                m_strComment = value;
                textBoxComment.Text = value;
            }
        }
        /// <summary>
        /// <see cref="sequencedMeasurement"/>
        /// </summary>
        public virtual bool sequencedMeasurement
        {
            // Read-only; buttonMeasure_Click sets it from the Sequence check box.
            get { return m_bSequencedMeasurement; }
        }
        /// <summary>
        /// <see cref="ambientTemperature"/>
        /// </summary>
        public virtual int ambientTemperature
        {
            get { return m_nAmbientTemperature; }
            set
            {
                m_nAmbientTemperature = value;
                // The stored value is in the logic unit. The text box shows it converted into the
                // unit chosen for the GUI, rounded to the whole number that buttonMeasure_Click
                // parses and converts back.
                textBoxAmbientTemperature.Text = Convert.ToInt32(CController.instance.preferencesController.convertTemperature(Convert.ToDouble(m_nAmbientTemperature), eISO_CONVERT.E_CONVERT_TO_GUI)).ToString();
            }
        }
        /// <summary>
        /// Initializes the DataGridView, setting the necessary info on its columns.
        /// </summary>
        /// <param name="iCables">The list of available cables.</param>
        /// <param name="iBands">The list of available bands.</param>
        /// <param name="ilSpeakersInParallel">The list of number of speakers in parallel.</param>
        protected virtual void initializeDataGrid(IList<CCable> iCables, IList<CBand> iBands, IList<CSpeakersInParallel> ilSpeakersInParallel)
        {
            // Columns are looked up by their designer Name. Cell values come from each item's
            // "self" member, which buttonMeasure_Click reads back with "as CBand" and "as CCable".
            DataGridViewComboBoxColumn cbCBands = (dataGridViewChannelRouting.Columns["Band"] as DataGridViewComboBoxColumn);
            cbCBands.DisplayMember = "name";
            cbCBands.ValueMember = "self";
            cbCBands.DataSource = iBands;

            DataGridViewComboBoxColumn cbCNrOfSpeakersInParallel = (dataGridViewChannelRouting.Columns["NrOfSpeakersInParallel"] as DataGridViewComboBoxColumn);
            cbCNrOfSpeakersInParallel.DisplayMember = "name";
            cbCNrOfSpeakersInParallel.ValueMember = "numberOfSpeakersInParallel";
            cbCNrOfSpeakersInParallel.DataSource = ilSpeakersInParallel;

            DataGridViewComboBoxColumn cbCCables = (dataGridViewChannelRouting.Columns["Cable"] as DataGridViewComboBoxColumn);
            cbCCables.DisplayMember = "name";
            cbCCables.ValueMember = "self";
            cbCCables.DataSource = iCables;
        }
        
        /// <summary>
        /// Event handler
        /// Triggered when buttonMeasure is clicked: fill the attributes based on form data and close the form.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        protected void buttonMeasure_Click(object sender, EventArgs e)
        {
            StringBuilder strText = new StringBuilder();
            bool bErrors = false;

            // This parse only validates; text such as "21.5" or an empty box shows the error and
            // keeps the dialog open with nothing stored.
            int nAmbientTemperature = 0;
            if (false == int.TryParse(textBoxAmbientTemperature.Text, out nAmbientTemperature))
            {
                strText.Append(Strings.AmbientTemperatureMustBeInteger);
                bErrors = true;
            }

            if (bErrors)
            {
                MessageBox.Show(strText.ToString(), Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The range -10 to 40 is checked after conversion to the logic unit, so the same
            // limits apply whichever unit the GUI shows. Answering No leaves the dialog open and
            // every field unchanged.
            double dblTemp = CController.instance.preferencesController.convertTemperature(Convert.ToDouble(nAmbientTemperature), eISO_CONVERT.E_CONVERT_TO_LOGIC);
            if (dblTemp < -10.0 || dblTemp > 40.0)
            {
                if (MessageBox.Show(Strings.UnrealisticAmbientTemperature, Strings.MessageBoxHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            // Replaced only after validation has passed, so an aborted click leaves the previous
            // routing intact.
            m_iChannelRouting = new List<CChannelRoutingImpedanceMeasurement>();

            foreach (DataGridViewRow elemSelectedRow in dataGridViewChannelRouting.Rows)
            {
                // FormattedValue of a check-box cell is a bool, so the cast holds for each row.
                bool bMeasure = (bool)elemSelectedRow.Cells["Measure"].FormattedValue;
                if (bMeasure)
                {
                    CBand band = (elemSelectedRow.Cells["Band"].Value as CBand);
                    CCable cable = (elemSelectedRow.Cells["Cable"].Value as CCable);
                    CChannel_X channel = (elemSelectedRow.Cells["Channel"].Value as CChannel_X);
                    // The cell must hold a boxed uint; the channelRouting setter and the
                    // all-channels button both store numberOfSpeakersInParallel, which is one.
                    uint unNumberOfSpeakersInParallel = (uint)elemSelectedRow.Cells["NrOfSpeakersInParallel"].Value;

                    // Only ticked rows are kept, so a channel that is not measured is absent from
                    // the result and gets fresh defaults if the list is set back into
                    // channelRouting.
                    m_iChannelRouting.Add(new CChannelRoutingImpedanceMeasurement(band, cable, channel, unNumberOfSpeakersInParallel, bMeasure));
                }
            }

            // An empty box keeps the previous value, so clearing a box does not reset the field to
            // empty.
            if (textBoxUser.Text.Length > 0)
            {
                m_strUser = textBoxUser.Text;
            }
            if (textBoxSerialNumber.Text.Length > 0)
            {
                m_strSerialNumber = textBoxSerialNumber.Text;
            }
            if (textBoxComment.Text.Length > 0)
            {
                m_strComment = textBoxComment.Text;
            }

            m_bSequencedMeasurement = cbSequencedMeasurement.Checked;

            int nAmbTemp = 0;
            // Repeats the earlier parse, which has already succeeded, so nAmbTemp holds the same
            // integer.
            Int32.TryParse(textBoxAmbientTemperature.Text, out nAmbTemp);
            try
            {
                // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                // integer (21.5 becomes 22, 22.5 becomes 22), and throws OverflowException beyond
                // the int range, in which case 0 is stored.
                m_nAmbientTemperature = Convert.ToInt32(CController.instance.preferencesController.convertTemperature(Convert.ToDouble(nAmbTemp), eISO_CONVERT.E_CONVERT_TO_LOGIC));
            }
            catch(OverflowException)
            {
                m_nAmbientTemperature = 0;
            }

            // Setting DialogResult closes the modal dialog; the caller then reads the properties.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event handler
        /// Triggered when form is loaded: Setup unit label from settings.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void NewImpedanceMeasurement_Load(object sender, EventArgs e)
        {
            // Only the unit label changes here; the text box value is converted in the
            // ambientTemperature setter.
            if (eISO_SELECTION.E_ISO == CController.instance.preferencesController.temperatureUnit)
            {
                labelUnit.Text = Strings.DegreeCelcius;
            }
            else
            {
                labelUnit.Text = Strings.DegreeFarenheit;
            }
        }

        private void dataGridViewChannelRouting_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a combo cell below the header row (RowIndex -1) starts editing and opens
            // the list at once, so one click is enough to pick a value.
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
            // Mono may have stored the shown text of a combo choice; the chosen value is put back.
            CGUIUtility.restoreComboCellValue(dataGridViewChannelRouting, e);
            // A new band also updates the read-only OutputVoltage cell in the same row. Writing
            // that cell raises this event again for the OutputVoltage column, which this check
            // then skips.
            if (e.RowIndex >= 0 && e.ColumnIndex == dataGridViewChannelRouting.Columns["Band"].Index)
            {
                CBand band = (dataGridViewChannelRouting.Rows[e.RowIndex].Cells["Band"].Value as CBand);
                dataGridViewChannelRouting.Rows[e.RowIndex].Cells["OutputVoltage"].Value = band.voltageOut.ToString("f01");
            }
        }

        private void dataGridViewChannelRouting_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo or check-box change as soon as the cell is dirty, so
            // CellValueChanged fires immediately and OutputVoltage follows a band pick without the
            // cell first losing focus.
            if (dataGridViewChannelRouting.IsCurrentCellDirty)
            {
                dataGridViewChannelRouting.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Event handler
        /// Triggered when bnSelectNumberOfSpeakersForAllChannels is clicked: selects the selected number of speakers in parallel for all channels.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void bnSelectNumberOfSpeakersForAllChannels_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvrRows in dataGridViewChannelRouting.Rows)
            {
                // SelectedIndex must be a valid index; -1 would fail when indexing the list.
                dgvrRows.Cells["NrOfSpeakersInParallel"].Value = m_iSpeakersInParallel[cbNumberOfSpeakers.SelectedIndex].numberOfSpeakersInParallel;
            }
        }

        /// <summary>
        /// Event handler
        /// Triggered when bnSelectCableForAllChannels is clicked: selects the selected cable for all channels.
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void bnSelectCableForAllChannels_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvrRows in dataGridViewChannelRouting.Rows)
            {
                // Indexing m_iCables with SelectedIndex is valid because cbCables shows a copy of
                // this list in the same order.
                dgvrRows.Cells["Cable"].Value = m_iCables[cbCables.SelectedIndex];
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; base.Dispose always
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The column Names set here ("Measure", "Channel", "Band", "OutputVoltage",
        /// "NrOfSpeakersInParallel", "Cable") are used as string keys by the handlers above, so
        /// renaming one breaks those lookups.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.groupBoxChannelRouting = new System.Windows.Forms.GroupBox();
            this.gbNumberOfSpeakersInParallel = new System.Windows.Forms.GroupBox();
            this.cbNumberOfSpeakers = new System.Windows.Forms.ComboBox();
            this.bnSelectNumberOfSpeakersForAllChannels = new System.Windows.Forms.Button();
            this.gbCable = new System.Windows.Forms.GroupBox();
            this.bnSelectCableForAllChannels = new System.Windows.Forms.Button();
            this.cbCables = new System.Windows.Forms.ComboBox();
            this.dataGridViewChannelRouting = new System.Windows.Forms.DataGridView();
            this.Measure = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Band = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.OutputVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrOfSpeakersInParallel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Cable = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.textBoxAmbientTemperature = new System.Windows.Forms.TextBox();
            this.groupBoxMeasureInfo = new System.Windows.Forms.GroupBox();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonMeasure = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.cbSequencedMeasurement = new System.Windows.Forms.CheckBox();
            this.groupBoxChannelRouting.SuspendLayout();
            this.gbNumberOfSpeakersInParallel.SuspendLayout();
            this.gbCable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelRouting)).BeginInit();
            this.groupBoxMeasureInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Ambient temperature";
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(172, 100);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(21, 13);
            this.labelUnit.TabIndex = 8;
            this.labelUnit.Text = "° C";
            // 
            // groupBoxChannelRouting
            // 
            this.groupBoxChannelRouting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxChannelRouting.Controls.Add(this.gbNumberOfSpeakersInParallel);
            this.groupBoxChannelRouting.Controls.Add(this.gbCable);
            this.groupBoxChannelRouting.Controls.Add(this.dataGridViewChannelRouting);
            this.groupBoxChannelRouting.Location = new System.Drawing.Point(12, 148);
            this.groupBoxChannelRouting.Name = "groupBoxChannelRouting";
            this.groupBoxChannelRouting.Size = new System.Drawing.Size(460, 220);
            this.groupBoxChannelRouting.TabIndex = 1;
            this.groupBoxChannelRouting.TabStop = false;
            this.groupBoxChannelRouting.Text = "Channel routing";
            // 
            // gbNumberOfSpeakersInParallel
            // 
            this.gbNumberOfSpeakersInParallel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbNumberOfSpeakersInParallel.Controls.Add(this.cbNumberOfSpeakers);
            this.gbNumberOfSpeakersInParallel.Controls.Add(this.bnSelectNumberOfSpeakersForAllChannels);
            this.gbNumberOfSpeakersInParallel.Location = new System.Drawing.Point(6, 164);
            this.gbNumberOfSpeakersInParallel.Name = "gbNumberOfSpeakersInParallel";
            this.gbNumberOfSpeakersInParallel.Size = new System.Drawing.Size(185, 50);
            this.gbNumberOfSpeakersInParallel.TabIndex = 1;
            this.gbNumberOfSpeakersInParallel.TabStop = false;
            this.gbNumberOfSpeakersInParallel.Text = "Number of speakers in parallel";
            // 
            // cbNumberOfSpeakers
            // 
            this.cbNumberOfSpeakers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumberOfSpeakers.FormattingEnabled = true;
            this.cbNumberOfSpeakers.Location = new System.Drawing.Point(6, 19);
            this.cbNumberOfSpeakers.Name = "cbNumberOfSpeakers";
            this.cbNumberOfSpeakers.Size = new System.Drawing.Size(35, 21);
            this.cbNumberOfSpeakers.TabIndex = 0;
            // 
            // bnSelectNumberOfSpeakersForAllChannels
            // 
            this.bnSelectNumberOfSpeakersForAllChannels.Location = new System.Drawing.Point(47, 17);
            this.bnSelectNumberOfSpeakersForAllChannels.Name = "bnSelectNumberOfSpeakersForAllChannels";
            this.bnSelectNumberOfSpeakersForAllChannels.Size = new System.Drawing.Size(130, 23);
            this.bnSelectNumberOfSpeakersForAllChannels.TabIndex = 1;
            this.bnSelectNumberOfSpeakersForAllChannels.Text = "Select for all channels";
            this.bnSelectNumberOfSpeakersForAllChannels.UseVisualStyleBackColor = true;
            this.bnSelectNumberOfSpeakersForAllChannels.Click += new System.EventHandler(this.bnSelectNumberOfSpeakersForAllChannels_Click);
            // 
            // gbCable
            // 
            this.gbCable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbCable.Controls.Add(this.bnSelectCableForAllChannels);
            this.gbCable.Controls.Add(this.cbCables);
            this.gbCable.Location = new System.Drawing.Point(196, 164);
            this.gbCable.Name = "gbCable";
            this.gbCable.Size = new System.Drawing.Size(258, 50);
            this.gbCable.TabIndex = 2;
            this.gbCable.TabStop = false;
            this.gbCable.Text = "Cable";
            // 
            // bnSelectCableForAllChannels
            // 
            this.bnSelectCableForAllChannels.Location = new System.Drawing.Point(122, 17);
            this.bnSelectCableForAllChannels.Name = "bnSelectCableForAllChannels";
            this.bnSelectCableForAllChannels.Size = new System.Drawing.Size(130, 23);
            this.bnSelectCableForAllChannels.TabIndex = 1;
            this.bnSelectCableForAllChannels.Text = "Select for all channels";
            this.bnSelectCableForAllChannels.UseVisualStyleBackColor = true;
            this.bnSelectCableForAllChannels.Click += new System.EventHandler(this.bnSelectCableForAllChannels_Click);
            // 
            // cbCables
            // 
            this.cbCables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCables.FormattingEnabled = true;
            this.cbCables.Location = new System.Drawing.Point(6, 19);
            this.cbCables.Name = "cbCables";
            this.cbCables.Size = new System.Drawing.Size(110, 21);
            this.cbCables.TabIndex = 0;
            // 
            // dataGridViewChannelRouting
            // 
            this.dataGridViewChannelRouting.AllowUserToAddRows = false;
            this.dataGridViewChannelRouting.AllowUserToDeleteRows = false;
            this.dataGridViewChannelRouting.AllowUserToResizeColumns = false;
            this.dataGridViewChannelRouting.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewChannelRouting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewChannelRouting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewChannelRouting.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewChannelRouting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewChannelRouting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewChannelRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Measure,
            this.Channel,
            this.Band,
            this.OutputVoltage,
            this.NrOfSpeakersInParallel,
            this.Cable});
            this.dataGridViewChannelRouting.Location = new System.Drawing.Point(6, 19);
            this.dataGridViewChannelRouting.MultiSelect = false;
            this.dataGridViewChannelRouting.Name = "dataGridViewChannelRouting";
            this.dataGridViewChannelRouting.RowHeadersVisible = false;
            this.dataGridViewChannelRouting.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewChannelRouting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewChannelRouting.ShowEditingIcon = false;
            this.dataGridViewChannelRouting.ShowRowErrors = false;
            this.dataGridViewChannelRouting.Size = new System.Drawing.Size(448, 124);
            this.dataGridViewChannelRouting.TabIndex = 0;
            this.dataGridViewChannelRouting.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChannelRouting_CellValueChanged);
            this.dataGridViewChannelRouting.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChannelRouting_CellClick);
            this.dataGridViewChannelRouting.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewChannelRouting_CurrentCellDirtyStateChanged);
            // 
            // Measure
            // 
            this.Measure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Measure.HeaderText = "Measure";
            this.Measure.Name = "Measure";
            this.Measure.Width = 60;
            // 
            // Channel
            // 
            this.Channel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Channel.HeaderText = "Channel";
            this.Channel.Name = "Channel";
            this.Channel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Channel.Width = 60;
            // 
            // Band
            // 
            this.Band.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Band.HeaderText = "Band";
            this.Band.Name = "Band";
            this.Band.Width = 60;
            // 
            // OutputVoltage
            // 
            this.OutputVoltage.HeaderText = "Output voltage";
            this.OutputVoltage.Name = "OutputVoltage";
            this.OutputVoltage.ReadOnly = true;
            this.OutputVoltage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OutputVoltage.Width = 60;
            // 
            // NrOfSpeakersInParallel
            // 
            this.NrOfSpeakersInParallel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NrOfSpeakersInParallel.HeaderText = "# of speakers in parallel";
            this.NrOfSpeakersInParallel.Name = "NrOfSpeakersInParallel";
            this.NrOfSpeakersInParallel.Width = 80;
            // 
            // Cable
            // 
            this.Cable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Cable.HeaderText = "Cable";
            this.Cable.Name = "Cable";
            // 
            // textBoxAmbientTemperature
            // 
            this.textBoxAmbientTemperature.Location = new System.Drawing.Point(116, 97);
            this.textBoxAmbientTemperature.Name = "textBoxAmbientTemperature";
            this.textBoxAmbientTemperature.Size = new System.Drawing.Size(50, 20);
            this.textBoxAmbientTemperature.TabIndex = 7;
            // 
            // groupBoxMeasureInfo
            // 
            this.groupBoxMeasureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxSerialNumber);
            this.groupBoxMeasureInfo.Controls.Add(this.label5);
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxComment);
            this.groupBoxMeasureInfo.Controls.Add(this.label3);
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxUser);
            this.groupBoxMeasureInfo.Controls.Add(this.label1);
            this.groupBoxMeasureInfo.Controls.Add(this.labelUnit);
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxAmbientTemperature);
            this.groupBoxMeasureInfo.Controls.Add(this.label2);
            this.groupBoxMeasureInfo.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMeasureInfo.Name = "groupBoxMeasureInfo";
            this.groupBoxMeasureInfo.Size = new System.Drawing.Size(460, 130);
            this.groupBoxMeasureInfo.TabIndex = 0;
            this.groupBoxMeasureInfo.TabStop = false;
            this.groupBoxMeasureInfo.Text = "Measurement information";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point(116, 45);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size(338, 20);
            this.textBoxSerialNumber.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Serial number";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(116, 71);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(338, 20);
            this.textBoxComment.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Comment";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(116, 19);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(150, 20);
            this.textBoxUser.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(81, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "User";
            // 
            // buttonMeasure
            // 
            this.buttonMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonMeasure.Location = new System.Drawing.Point(153, 385);
            this.buttonMeasure.Name = "buttonMeasure";
            this.buttonMeasure.Size = new System.Drawing.Size(75, 23);
            this.buttonMeasure.TabIndex = 3;
            this.buttonMeasure.Text = "Measure";
            this.buttonMeasure.UseVisualStyleBackColor = true;
            this.buttonMeasure.Click += new System.EventHandler(this.buttonMeasure_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(257, 385);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // cbSequencedMeasurement
            // 
            this.cbSequencedMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSequencedMeasurement.AutoSize = true;
            this.cbSequencedMeasurement.Location = new System.Drawing.Point(21, 389);
            this.cbSequencedMeasurement.Name = "cbSequencedMeasurement";
            this.cbSequencedMeasurement.Size = new System.Drawing.Size(75, 17);
            this.cbSequencedMeasurement.TabIndex = 2;
            this.cbSequencedMeasurement.Text = "Sequence";
            this.cbSequencedMeasurement.UseVisualStyleBackColor = true;
            // 
            // NewImpedanceMeasurement
            // 
            this.AcceptButton = this.buttonMeasure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 424);
            this.Controls.Add(this.cbSequencedMeasurement);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonMeasure);
            this.Controls.Add(this.groupBoxChannelRouting);
            this.Controls.Add(this.groupBoxMeasureInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewImpedanceMeasurement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impedance Measurement";
            this.Load += new System.EventHandler(this.NewImpedanceMeasurement_Load);
            this.groupBoxChannelRouting.ResumeLayout(false);
            this.gbNumberOfSpeakersInParallel.ResumeLayout(false);
            this.gbCable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelRouting)).EndInit();
            this.groupBoxMeasureInfo.ResumeLayout(false);
            this.groupBoxMeasureInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// These fields hold the values returned by the public properties; they change only through
        /// the property setters or buttonMeasure_Click.
        /// </summary>
        private string              m_strUser;
        private string              m_strSerialNumber;
        private string              m_strComment;
        /// <summary>
        /// Held in the logic unit; the text box shows it in the unit chosen for the GUI.
        /// </summary>
        private int                 m_nAmbientTemperature;
        private bool                m_bSequencedMeasurement;

        /// <summary>
        /// The caller's lists are kept as passed; their first entries serve as defaults for
        /// unrouted channels.
        /// </summary>
        private IList<CCable>                                                   m_iCables;
        private IList<CBand>                                                    m_iBands;
        private IList<CSpeakersInParallel>                                      m_iSpeakersInParallel;
        /// <summary>
        /// Null until channelRouting is set or buttonMeasure_Click has run.
        /// </summary>
        private IList<CChannelRoutingImpedanceMeasurement>                      m_iChannelRouting;
        
        private IContainer                                                      components;
        private Label label2;
        private Label labelUnit;
        private GroupBox groupBoxChannelRouting;
        private DataGridView dataGridViewChannelRouting;
        private TextBox textBoxAmbientTemperature;
        private GroupBox groupBoxMeasureInfo;
        private Button buttonMeasure;
        private Button buttonCancel;
        private CheckBox cbSequencedMeasurement;
        private TextBox textBoxSerialNumber;
        private Label label5;
        private TextBox textBoxComment;
        private Label label3;
        private TextBox textBoxUser;
        private Label label1;
        private ComboBox cbCables;
        private ComboBox cbNumberOfSpeakers;
        private Button bnSelectCableForAllChannels;
        private Button bnSelectNumberOfSpeakersForAllChannels;
        private GroupBox gbNumberOfSpeakersInParallel;
        private GroupBox gbCable;
        private DataGridViewCheckBoxColumn Measure;
        private DataGridViewTextBoxColumn Channel;
        private DataGridViewComboBoxColumn Band;
        private DataGridViewTextBoxColumn OutputVoltage;
        private DataGridViewComboBoxColumn NrOfSpeakersInParallel;
        private DataGridViewComboBoxColumn Cable;
    }
}
