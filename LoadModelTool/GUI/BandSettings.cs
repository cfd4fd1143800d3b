/*
 * Shows the model's bands in an editable grid, one row per band, and writes edits and the new
 * order back when OK is pressed. The constructor copies each band from the model settings
 * controller's enumerator into m_lBand and builds a matching row, so grid row i and m_lBand[i] are
 * the same band. The move buttons keep that pairing by shifting the row and the list entry
 * together. CellValidating checks each edit before it is committed, buttonOK_Click parses every
 * row back into the band objects and passes the list to setBands, and updateButtons enables the
 * move buttons from the current row's position.
 */
namespace LoadModelTool.GUI
{
    using System.Collections.Generic;
    using System;
    using System.Windows.Forms;
    using LoadModelTool.Resources;

    /// <summary>
    /// class BandSettings
    /// </summary>
    public partial class BandSettings : Form
    {
        /// <summary>
        /// Bands in display order; index i must match grid row i, because buttonOK_Click and both
        /// move handlers address the list by row index.
        /// </summary>
        private IList<CBand> m_lBand;

        /// <summary>
        /// Initializes a new instance of the <see cref="BandSettings"/> class.
        /// </summary>
        public BandSettings()
        {
            InitializeComponent();

            SuspendLayout();

            m_lBand = new List<CBand>();

            var enumerator = CController.instance.modelSettingsController.getBandEnumerator();
            while (enumerator.MoveNext())
            {
                // The band object the enumerator yields is stored, so buttonOK_Click writes edits
                // into those same objects before handing the list to setBands.
                this.m_lBand.Add(enumerator.Current);

                CBand band = enumerator.Current;
                var row = new DataGridViewRow();

                // add a cell for the name
                var cellName = new DataGridViewTextBoxCell();
                // Cells are added in the designer's column order (name, low, high, sensitivity,
                // impedance, power), so each lands in its matching column. Numbers are stored as
                // strings, which CellValidating and buttonOK_Click cast back with (string).
                row.Cells.Add(cellName);
                cellName.Value = band.name;

                // add a cell for the low freq
                var cellLowFreq = new DataGridViewTextBoxCell();
                row.Cells.Add(cellLowFreq);
                cellLowFreq.Value = band.lowFrequency.ToString();

                // add a cell for the hi freq
                var cellHiFreq = new DataGridViewTextBoxCell();
                row.Cells.Add(cellHiFreq);
                cellHiFreq.Value = band.highFrequency.ToString();

                // add a cell for the sensitivity
                var cellSensitivity = new DataGridViewTextBoxCell();
                row.Cells.Add(cellSensitivity);
                cellSensitivity.Value = band.sensitivity.ToString();

                // add a cell for the impedance
                var cellImpedance = new DataGridViewTextBoxCell();
                row.Cells.Add(cellImpedance);
                cellImpedance.Value = band.bandImpedance.ToString();

                // add a cell for the power
                var cellPower = new DataGridViewTextBoxCell();
                row.Cells.Add(cellPower);
                cellPower.Value = band.powerAES.ToString();

                // insert the row into the table
                dataGridViewBand.Rows.Add(row);
            }

            // Closes the SuspendLayout above; false skips an immediate layout pass.
            ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Every row is read, not just edited ones. The conversions expect text that
            // CellValidating has accepted; Convert.ToInt32 of a null string gives 0.
            for (int i = 0; i < dataGridViewBand.Rows.Count; i++)
            {
                var row = dataGridViewBand.Rows[i];

                m_lBand[i].name = (string)row.Cells["ColumnName"].Value;
                m_lBand[i].lowFrequency = Convert.ToInt32((string)row.Cells["ColumnLowFreq"].Value);
                m_lBand[i].highFrequency = Convert.ToInt32((string)row.Cells["ColumnHiFreq"].Value);
                m_lBand[i].sensitivity = Convert.ToInt32((string)row.Cells["ColumnSensitivity"].Value);
                // Impedance is the only fractional field, so it goes through ExtractFloat instead
                // of Convert.ToInt32.
                m_lBand[i].bandImpedance = CBandInputVerification.Instance.ExtractFloat((string)row.Cells["ColumnImpedance"].Value);
                m_lBand[i].powerAES = Convert.ToInt32((string)row.Cells["ColumnPower"].Value);
            }

            CController.instance.modelSettingsController.setBands(m_lBand);
            // Setting DialogResult closes the modal dialog. The Cancel button closes it with
            // Cancel and never reaches setBands, though earlier moves have already reordered
            // m_lBand.
            DialogResult = DialogResult.OK;
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            // CurrentCellAddress holds (column, row); Y is the row index and is -1 with no current
            // cell, which the Y > 0 test also rejects.
            var cell = dataGridViewBand.CurrentCellAddress;

            if (cell.Y > 0)
            {
                var curRow = dataGridViewBand.CurrentRow;

                // move the row in the UI
                dataGridViewBand.Rows.RemoveAt(cell.Y);
                // The same row object is reinserted, keeping its cell values. Example: with
                // current row 2, the row moves to index 1, then m_lBand[2] moves to index 1 below,
                // so grid and list stay aligned.
                dataGridViewBand.Rows.Insert(cell.Y - 1, curRow);

                // select the row
                dataGridViewBand.CurrentCell = dataGridViewBand.Rows[cell.Y - 1].Cells[cell.X];
                // Current cell and selection are put on the moved row so updateButtons judges its
                // new position.
                dataGridViewBand.Rows[cell.Y - 1].Selected = true;

                // update the buttons
                updateButtons();

                // Change the order in the fundatmental module
                var curBand = m_lBand[cell.Y];
                // m_lBand[cell.Y] was read before this removal, while cell.Y still pointed at the
                // moved band.
                m_lBand.RemoveAt(cell.Y);
                m_lBand.Insert(cell.Y - 1, curBand);
            }
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            var cell = dataGridViewBand.CurrentCellAddress;
            // Rows.Count - 1 is the last row, which cannot move further down.
            if (cell.Y < dataGridViewBand.Rows.Count - 1)
            {
                var curRow = dataGridViewBand.CurrentRow;

                // move the row in the UI
                dataGridViewBand.Rows.RemoveAt(cell.Y);
                dataGridViewBand.Rows.Insert(cell.Y + 1, curRow);

                // select the row
                dataGridViewBand.CurrentCell = dataGridViewBand.Rows[cell.Y + 1].Cells[cell.X];
                dataGridViewBand.Rows[cell.Y + 1].Selected = true;

                // update the buttons
                updateButtons();

                // Change the order in the fundatmental module
                var curBand = m_lBand[cell.Y];
                m_lBand.RemoveAt(cell.Y);
                m_lBand.Insert(cell.Y + 1, curBand);
            }

            return;
        }

        private void dataGridViewBand_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes after clicks, keyboard moves and the move handlers, so the button
            // state follows the current row.
            updateButtons();
        }

        /// <summary>
        /// Unlike .NET, Mono does not make the row of a row-header click current and raises no
        /// RowHeaderMouseClick, so the row is made current here for the move buttons.
        /// </summary>
        private void dataGridViewBand_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridViewBand.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex != dataGridViewBand.CurrentCellAddress.Y)
            {
                // Column 0 is used so CurrentCellAddress.Y becomes the clicked row, which the move
                // handlers and updateButtons read.
                dataGridViewBand.CurrentCell = dataGridViewBand.Rows[hit.RowIndex].Cells[0];
                dataGridViewBand.Rows[hit.RowIndex].Selected = true;
            }
        }

        private void updateButtons()
        {
            // Both buttons start disabled and are enabled only when the current row is selected
            // and has a neighbour that way. Example: with 3 rows and row 0 selected, Up stays off
            // and Down is on.
            buttonMoveUp.Enabled = false;
            buttonMoveDown.Enabled = false;

            var cell = dataGridViewBand.CurrentCellAddress;
            if (dataGridViewBand.Rows[cell.Y].Selected)
            {
                if (cell.Y > 0)
                {
                    buttonMoveUp.Enabled = true;
                }

                if (cell.Y < dataGridViewBand.Rows.Count - 1)
                {
                    buttonMoveDown.Enabled = true;
                }
            }
        }

        private void dataGridViewBand_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // FormattedValue is the text about to be committed; every column is a text-box column,
            // so it is a string.
            string sNewValue = (string)(e.FormattedValue);

            eVERIFY_NAME eVerifyName = eVERIFY_NAME.E_OK;
            eVERIFY_INT eVerifyInt = eVERIFY_INT.E_OK;
            eVERIFY_FLOAT eVerifyFloat = eVERIFY_FLOAT.E_OK;
            string sErrorMessage = null;
            // The switch dispatches on the column Name, which must match the Name strings set in
            // the designer.
            string columnName = dataGridViewBand.Columns[e.ColumnIndex].Name;

            switch (columnName)
            {
                case "ColumnName":

                    eVerifyName = CBandInputVerification.Instance.VerifyName(sNewValue);
                    if (eVerifyName != eVERIFY_NAME.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextName(eVerifyName);
                    }

                    break;

                case "ColumnLowFreq":
                   
                    eVerifyInt = CBandInputVerification.Instance.VerifyFrequency(sNewValue);
                    if (eVerifyInt != eVERIFY_INT.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextLowFrequency(eVerifyInt);
                    }
                    else
                    {
                        // Parsed only after VerifyFrequency returned E_OK. Low must stay strictly
                        // below the row's stored high: with high 2000, a new low of 2000 fails
                        // because 2000 >= 2000.
                        int iCompareFrequency = int.Parse((string)dataGridViewBand["ColumnHiFreq", e.RowIndex].Value);
                        if (int.Parse(sNewValue) >= iCompareFrequency)
                        {
                            sErrorMessage = CBandInputVerification.Instance.ErrorTextLowFreqGreaterOrEqualThanHiFreq();
                        }
                    }

                    break;

                case "ColumnHiFreq":

                    eVerifyInt = CBandInputVerification.Instance.VerifyFrequency(sNewValue);
                    if (eVerifyInt != eVERIFY_INT.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextHighFrequency(eVerifyInt);
                    }
                    else
                    {
                        // Mirror of the low-frequency check: the stored low is compared against
                        // the new high, so equal values are also rejected.
                        int iCompareFrequency = int.Parse((string)dataGridViewBand["ColumnLowFreq", e.RowIndex].Value);
                        if (iCompareFrequency >= int.Parse(sNewValue))
                        {
                            sErrorMessage = CBandInputVerification.Instance.ErrorTextLowFreqGreaterOrEqualThanHiFreq();
                        }
                    }

                    break;

                case "ColumnSensitivity":

                    eVerifyInt = CBandInputVerification.Instance.VerifySensitivity(sNewValue);
                    if (eVerifyInt != eVERIFY_INT.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextSensitivity(eVerifyInt);
                    }

                    break;

                case "ColumnImpedance":

                    eVerifyFloat = CBandInputVerification.Instance.VerifyImpedance(sNewValue);
                    if (eVerifyFloat != eVERIFY_FLOAT.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextImpedance(eVerifyFloat);
                    }

                    break;

                case "ColumnPower":

                    eVerifyInt = CBandInputVerification.Instance.VerifyPower(sNewValue);
                    if (eVerifyInt != eVERIFY_INT.E_OK)
                    {
                        sErrorMessage = CBandInputVerification.Instance.ErrorTextPower(eVerifyInt);
                    }

                    break;
            }

            if (sErrorMessage != null)
            {
                MessageBox.Show(sErrorMessage, Strings.MessageBoxHeader,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Cancelling validation keeps the cell in edit mode with the rejected text, so the
                // value never reaches the cell and the user must correct it before leaving.
                e.Cancel = true;
            }
        }
    }
}
