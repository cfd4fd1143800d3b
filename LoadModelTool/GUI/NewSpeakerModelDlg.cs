/*
 * Collects a new speaker model in a modal dialog: manufacturer, model, a short upper-case name for
 * the amplifier, up to four frequency bands in a grid, and cables through the embedded cable
 * control. Bands come from AddBandDlg, can be edited in place with per-column checks by
 * CBandInputVerification, and are removed only after a Yes/No confirmation that the Delete key and
 * the Delete button share. OK checks that there is at least one band, at least one cable and a
 * valid host text, then turns each grid row into a CBand and closes with DialogResult.OK. Callers
 * read the properties after that; HostText and Bands are filled only by a successful OK.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LoadModelTool.DataContainer;
using LoadModelTool.Resources;

#endregion

namespace LoadModelTool.GUI
{
  public partial class NewSpeakerModelDlg : Form
  {
    #region Members

    private string m_manufacturer;
    private string m_model;
    private string m_hosttext;
    /// <summary>
    /// Filled only by buttonOK_Click, one CBand per grid row in grid order.
    /// </summary>
    private List<DataContainer.CBand> m_bands = new List<DataContainer.CBand>();

    #endregion

    #region Constructors

    public NewSpeakerModelDlg()
    {
      InitializeComponent();
      // The cable control gets its channel list and the user's length and area units from the
      // controller singleton before the dialog is shown.
      cablesGridViewControl.channels = CController.instance.channelRoutingController.getChannels();
      cablesGridViewControl.lengthUnit = CController.instance.preferencesController.lengthUnit;
      cablesGridViewControl.areaUnit = CController.instance.preferencesController.areaUnit;
      this.dataGridViewBand.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      // Sorts the band grid by name in ascending order. Delete starts disabled because no row is
      // selected yet.
      dataGridViewBand.Sort(dataGridViewBand.Columns["BandName"], System.ComponentModel.ListSortDirection.Ascending);
      buttonDeleteBand.Enabled = false;
    }

    #endregion

    #region Properties

    public string Manufacturer
    {
      get { return m_manufacturer; }
    }

    public string Model
    {
      get { return m_model; }
    }

    public string HostText
    {
      get { return m_hosttext; }
    }

    public List<DataContainer.CBand> Bands
    {
      get { return m_bands; }
    }

    /// <summary>
    /// Returns the cable control's addedCables list itself, as buttonOK_Click also checks it for at
    /// least one entry.
    /// </summary>
    public IList<CCable> Cables
    {
      get { return cablesGridViewControl.addedCables; }
    }

    #endregion

    #region Event handling

    private void buttonAddBand_Click(object sender, EventArgs e)
    {
      // Allows at most four bands. With three rows the add dialog opens; with four, only the
      // information message is shown.
      if (dataGridViewBand.Rows.Count < 4)
      {
        AddBandDlg dlg = new AddBandDlg();
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          // Values are stored as strings, so later parsing in CellValidating and buttonOK_Click
          // casts cell values to String.
          DataGridViewTextBoxCell cellBand = new DataGridViewTextBoxCell();
          cellBand.Value = dlg.BandName;
          DataGridViewTextBoxCell cellLow = new DataGridViewTextBoxCell();
          cellLow.Value = dlg.LowFrequency.ToString();
          DataGridViewTextBoxCell cellHi = new DataGridViewTextBoxCell();
          cellHi.Value = dlg.HighFrequency.ToString();
          DataGridViewTextBoxCell cellSens = new DataGridViewTextBoxCell();
          cellSens.Value = dlg.Sensitivity.ToString();
          DataGridViewTextBoxCell cellImp = new DataGridViewTextBoxCell();
          cellImp.Value = dlg.impedance.ToString();
          DataGridViewTextBoxCell cellPower = new DataGridViewTextBoxCell();
          cellPower.Value = dlg.Power.ToString();

          // Cells must be added in the grid's column order (Name, LowFreq, HiFreq, Sensitivity,
          // Impedance, Power) because the row is built by hand and not bound by column name.
          DataGridViewRow row = new DataGridViewRow();
          row.Cells.Add(cellBand);
          row.Cells.Add(cellLow);
          row.Cells.Add(cellHi);
          row.Cells.Add(cellSens);
          row.Cells.Add(cellImp);
          row.Cells.Add(cellPower);
          dataGridViewBand.Rows.Add(row);
        }
      }
      else
      {
        System.Windows.Forms.MessageBox.Show(Strings.Max4BandsAllowed, Strings.MessageBoxHeader,
          MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void buttonDeleteBand_Click(object sender, EventArgs e)
    {
      if (dataGridViewBand.CurrentRow != null)
      {
        // Reuses the UserDeletingRow handler so the button asks the same Yes/No question as
        // pressing Delete in the grid. The row is removed only if the user answers Yes.
        DataGridViewRowCancelEventArgs e2 = new DataGridViewRowCancelEventArgs(dataGridViewBand.CurrentRow);
        this.dataGridViewBand_UserDeletingRow(this, e2);
        if (!e2.Cancel)
        {
          dataGridViewBand.Rows.Remove(dataGridViewBand.CurrentRow);
        }
      }
    }

    private void dataGridViewBand_SelectionChanged(object sender, System.EventArgs e)
    {
      buttonDeleteBand.Enabled = dataGridViewBand.SelectedCells.Count > 1;
    }

    private void dataGridViewBand_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
    {
      // Answering Yes leaves e.Cancel false and the grid deletes the row. Any other answer sets
      // e.Cancel to true and the row stays.
      if (System.Windows.Forms.MessageBox.Show(
        new System.Text.StringBuilder().AppendFormat(Strings.DeleteBandQuestion, e.Row.Cells["BandName"].Value.ToString()).ToString(),
        Strings.MessageBoxHeader,
        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
        System.Windows.Forms.DialogResult.Yes)
      {
        e.Cancel = false;
      }
      else
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Validates the edited text before the grid accepts it. Each column has its own check, and any
    /// error text shows a message and cancels the edit.
    /// </summary>
    private void dataGridViewBand_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
    {
      String sNewValue = e.FormattedValue.ToString();
      eVERIFY_NAME vn = eVERIFY_NAME.E_OK;
      eVERIFY_INT vi = eVERIFY_INT.E_OK;
      eVERIFY_FLOAT vf = eVERIFY_FLOAT.E_OK;
      String sMessage = null;
      switch (dataGridViewBand.Columns[e.ColumnIndex].Name)
      {
        case "BandName":
          vn = CBandInputVerification.Instance.VerifyName(sNewValue);
          if (vn != eVERIFY_NAME.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextName(vn);
          }
          break;
        case "LowFreq":
          vi = CBandInputVerification.Instance.VerifyFrequency(sNewValue);
          if (vi != eVERIFY_INT.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextLowFrequency(vi);
          }
          else if (Int32.Parse(sNewValue) >= Int32.Parse((String)dataGridViewBand[2, e.RowIndex].Value))
          {
            sMessage = CBandInputVerification.Instance.ErrorTextLowFreqGreaterOrEqualThanHiFreq();
          }
          break;
        case "HiFreq":
          vi = CBandInputVerification.Instance.VerifyFrequency(sNewValue);
          if (vi != eVERIFY_INT.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextHighFrequency(vi);
          }
          else if (Int32.Parse((String)dataGridViewBand[1, e.RowIndex].Value) >= Int32.Parse(sNewValue))
          {
            sMessage = CBandInputVerification.Instance.ErrorTextLowFreqGreaterOrEqualThanHiFreq();
          }
          break;
        case "Sensitivity":
          vi = CBandInputVerification.Instance.VerifySensitivity(sNewValue);
          if (vi != eVERIFY_INT.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextSensitivity(vi);
          }
          break;
        case "Impedance":
          vf = CBandInputVerification.Instance.VerifyImpedance(sNewValue);
          if (vf != eVERIFY_FLOAT.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextImpedance(vf);
          }
          break;
        case "Power":
          vi = CBandInputVerification.Instance.VerifyPower(sNewValue);
          if (vi != eVERIFY_INT.E_OK)
          {
            sMessage = CBandInputVerification.Instance.ErrorTextPower(vi);
          }
          break;
        default:
          // Don't check other columns
          break;
      }

      if (sMessage != null)
      {
        System.Windows.Forms.MessageBox.Show(sMessage, Strings.MessageBoxHeader,
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Cancelling CellValidating keeps the cell in edit mode until the user enters a valid
        // value or cancels the edit.
        e.Cancel = true;
      }
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // Checks run in order: bands, then cables, then host text. Each failure shows a message and
      // returns without closing the dialog.
      if (dataGridViewBand.Rows.Count == 0)
      {
        System.Windows.Forms.MessageBox.Show(Strings.NoBandsAdded, Strings.MessageBoxHeader,
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (cablesGridViewControl.addedCables.Count == 0)
      {
        System.Windows.Forms.MessageBox.Show(Strings.NoCablesAdded, Strings.MessageBoxHeader,
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // Manufacturer and model are stored before the host text check, so they are updated even
      // when that check fails. m_hosttext is set only after the check passes.
      m_manufacturer = textBoxManufacturer.Text.Trim();
      m_model = textBoxModel.Text.Trim();
      String sHosttext = textBoxHostText.Text.Trim();
      if (false == CController.instance.newSpeakerModelController.checkHostText(sHosttext))
      {
        System.Windows.Forms.MessageBox.Show(Strings.IllegalCharactersInHostName, Strings.MessageBoxHeader,
        MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      m_hosttext = sHosttext;
      DataContainer.CBand band = null;
      DataGridViewRow row = null;
      for (int count = 0; count < dataGridViewBand.Rows.Count; count++)
      {
        row = dataGridViewBand.Rows[count];
        band = new DataContainer.CBand();

        band.name = row.Cells["BandName"].Value.ToString();
        // Text that is not an integer or does not fit in Int32 becomes 0 and does not stop the OK.
        // For example, "abc" or "99999999999" gives a lowFrequency of 0.
        try
        { band.lowFrequency = Convert.ToInt32((String)row.Cells["LowFreq"].Value); }
        catch (OverflowException)
        { band.lowFrequency = 0; }
        catch (FormatException)
        { band.lowFrequency = 0; }
        try
        { band.highFrequency = Convert.ToInt32((String)row.Cells["HiFreq"].Value); }
        catch (OverflowException)
        { band.highFrequency = 0; }
        catch (FormatException)
        { band.highFrequency = 0; }
        try
        { band.sensitivity = Convert.ToInt32((String)row.Cells["Sensitivity"].Value); }
        catch (OverflowException)
        { band.sensitivity = 0; }
        catch (FormatException)
        { band.sensitivity = 0; }

        // Impedance is a float, so it is parsed with CBandInputVerification.ExtractFloat and not
        // with Convert.ToInt32.
        band.impedance = CBandInputVerification.Instance.ExtractFloat((String)row.Cells["Impedance"].Value);

        try
        {
          band.powerAES = Convert.ToInt32((String)row.Cells["Power"].Value);
        }
        catch (OverflowException)
        { band.powerAES = 0; }
        catch (FormatException)
        { band.powerAES = 0; }

        m_bands.Add(band);
      }

      // Setting DialogResult closes a dialog shown with ShowDialog and returns OK to the caller.
      DialogResult = DialogResult.OK;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    #endregion
  }
}
