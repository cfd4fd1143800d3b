/*
 * Shows a dialog for choosing which bands and impedance measurements of a model file are imported
 * into the current model, and where each band goes. The constructor fills a tree of bands and
 * their measurements and a routing grid with one row per imported band. The two are linked through
 * m_bandToRowDictionary, so unchecking a band hides its row. Each row sends its band either to an
 * existing band of the current model or, through the m_toNewBand sentinel, to a new band whose
 * name is typed in the grid. OK checks the names and the band limit, passes the checked bands and
 * measurements to the import controller and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LoadModelTool.Resources;

namespace LoadModelTool.GUI
{
  public partial class ImportFromFile : Form
  {
    #region Attributes

    /// <summary>
    /// Sentinel placed in every To combo list to mean a new band. Each check compares against it by
    /// reference, so it must be this one instance and not an equal object.
    /// </summary>
    private object m_toNewBand = new object();
    /// <summary>
    /// Maps each imported band to its routing row. It is filled by addBandToBandRoutingGridView and
    /// read by tvSelection_AfterCheck and validateInputData, so every band in the tree needs an
    /// entry here.
    /// </summary>
    private IDictionary<CBand, DataGridViewRow> m_bandToRowDictionary = new Dictionary<CBand, DataGridViewRow>();

    #endregion Attributes

    #region Constructors

    public ImportFromFile(string strModelFile)
    {
      InitializeComponent();

      CModel importModel = CController.instance.importFromFileController.getModelToImportFrom(strModelFile);

      StringBuilder importModelSB = new StringBuilder();
      // Manufacturer and speaker model are each optional. With both set, the label shows the
      // manufacturer, a colon and a space, then the model; with neither set, it is empty.
      if(importModel.manufacture != null)
      {
        importModelSB.Append(importModel.manufacture);
        importModelSB.Append(": ");
      }
      if(importModel.speakerModel != null)
      {
        importModelSB.Append(importModel.speakerModel);
      }

      lblSpeaker.Text = importModelSB.ToString();

      tvSelection.CheckBoxes = true;
      // Makes the sentinel value show as the new-band text in the To column.
      dgvBandRouting.CellFormatting += dgvBandRouting_CellFormatting;

      // One shared list feeds both the column and each cell's own DataSource, and its keys are
      // compared by reference.
      IList<KeyValuePair<object, string>> ilToBandComboBoxItems = ceateBandSelectionComboBoxItemList();

      DataGridViewComboBoxColumn dgvToBandColumn = dgvBandRouting.Columns["ToBand"] as DataGridViewComboBoxColumn;
      dgvToBandColumn.DataSource = ilToBandComboBoxItems;
      dgvToBandColumn.DisplayMember = "Value"; 
      dgvToBandColumn.ValueMember = "Key";

      // The row is created before the tree node, so the band already has a dictionary entry when
      // check events and validation look it up.
      foreach(CBand importBand in importModel.bands)
      {
        addBandToBandRoutingGridView(importBand, ilToBandComboBoxItems);
        addBandToSelectionTreeView(importBand);
      }
    }

    #endregion Constructors

    #region Band routing help methods

    /// <summary>
    /// Lists the current model's bands as pairs of band object and band name, with the new-band
    /// sentinel always last. With no bands, the list holds only the sentinel.
    /// </summary>
    private IList<KeyValuePair<object, string>> ceateBandSelectionComboBoxItemList()
    {
      IList<KeyValuePair<object ,string>> ilBandItems = new List<KeyValuePair<object,string>>();
      foreach(CBand band in CController.instance.modelSettingsController.getModel().bands)
      {
        ilBandItems.Add(new KeyValuePair<object, string>(band, band.name));
      }
      ilBandItems.Add(new KeyValuePair<object,string>(m_toNewBand, Strings.NewBand));

      return ilBandItems;
    }

    private void addBandToBandRoutingGridView(CBand band, IList<KeyValuePair<object, string>> ilToBandComboBoxItems)
    {
      DataGridViewRow dataGridViewRow = new DataGridViewRow();
      DataGridViewTextBoxCell fromBandCell = new DataGridViewTextBoxCell();
      fromBandCell.Value = band.name;
      fromBandCell.Tag = band;
      dataGridViewRow.Cells.Add(fromBandCell);
      fromBandCell.ReadOnly = true;

      DataGridViewComboBoxCell toBandCell = new DataGridViewComboBoxCell();
      toBandCell.DataSource = ilToBandComboBoxItems;
      toBandCell.DisplayMember = "Value";
      toBandCell.ValueMember = "Key";
      // Defaults to a new band. The first existing band with exactly the same name, compared
      // case-sensitively, replaces that default, so an imported band named like an existing one
      // starts out routed into it.
      toBandCell.Value = m_toNewBand;
      foreach(KeyValuePair<object, string> toBandItem in ilToBandComboBoxItems)
      {
        if(toBandItem.Value == band.name)
        { 
          toBandCell.Value = toBandItem.Key;
          break;
        }
      }
      dataGridViewRow.Cells.Add(toBandCell);

      DataGridViewTextBoxCell newBandNameCell = new DataGridViewTextBoxCell();
      newBandNameCell.MaxInputLength = CBandInputVerification.BAND_NAME_MAX_LENGTH;
      dataGridViewRow.Cells.Add(newBandNameCell);

      // The row is added to the grid before updateNewBandNameCell runs, because that method looks
      // cells up by column name, which needs the row to belong to the grid.
      dgvBandRouting.Rows.Add(dataGridViewRow);

      m_bandToRowDictionary[band] = dataGridViewRow;
      
      updateNewBandNameCell(dataGridViewRow, toBandCell.Value == m_toNewBand);
    }

    private void addBandToSelectionTreeView(CBand band)
    {
      TreeNode tnBand = new TreeNode(new System.Text.StringBuilder().AppendFormat(Strings.ImportFromBand, band.name).ToString()); 
      tnBand.Checked = true;
      // Each band node gets its own menu whose Tag points back to the node. This is how
      // selectAll_Click and deselectAll_Click find the measurements to change.
      tnBand.ContextMenuStrip = createContextMenuForBandTreeNode(tnBand);

      tnBand.Tag = band;

      // Measurements are numbered from 1 in the label. A node starts checked when its measurement
      // is already marked for use in the model, and its Tag keeps the measurement object for
      // bnOK_Click.
      for(int i = 0; i < band.impedanceMeasurements.Count; i++)
      {
        string comment;
        // A null or empty comment shows nothing; any other comment is wrapped in parentheses, so
        // front becomes (front).
        if(band.impedanceMeasurements[i].comment != null && band.impedanceMeasurements[i].comment.Length > 0)
        {
          comment = (new System.Text.StringBuilder().AppendFormat("({0})", band.impedanceMeasurements[i].comment)).ToString(); 
        }
        else
        {
          comment = "";
        }

        TreeNode tnMeasure = new TreeNode(new System.Text.StringBuilder().AppendFormat(Strings.MeasurementDescriptionInTreeview, i+1, band.impedanceMeasurements[i].date, band.impedanceMeasurements[i].serialNumber, comment).ToString());
        StringBuilder tooltip = new StringBuilder().AppendFormat(Strings.MeasurementDescriptionTooltipInTreeView, band.impedanceMeasurements[i].date, band.impedanceMeasurements[i].serialNumber, band.impedanceMeasurements[i].user, band.impedanceMeasurements[i].comment);
        tnMeasure.ToolTipText = tooltip.ToString();
        tnMeasure.Checked = band.impedanceMeasurements[i].useInModel;
        tnMeasure.Tag = band.impedanceMeasurements[i];
        tnBand.Nodes.Add(tnMeasure);
      }
      tvSelection.Nodes.Add(tnBand);
    }

    private ContextMenuStrip createContextMenuForBandTreeNode(TreeNode bandTreeNode)
    {
      ContextMenuStrip contextMenuSelectAllDeselectAll = new ContextMenuStrip() { ShowImageMargin = false, Tag = bandTreeNode };

      ToolStripMenuItem itemSelectAll = new ToolStripMenuItem();
      itemSelectAll.Name = "selectAll";
      itemSelectAll.Text = Strings.SelectAll;
      itemSelectAll.Click += new EventHandler(selectAll_Click);
      contextMenuSelectAllDeselectAll.Items.Add(itemSelectAll);

      itemSelectAll = new ToolStripMenuItem();
      itemSelectAll.Name = "deselectAll";
      itemSelectAll.Text = Strings.DeselectAll;
      itemSelectAll.Click += new EventHandler(deselectAll_Click);
      contextMenuSelectAllDeselectAll.Items.Add(itemSelectAll);
      
      return contextMenuSelectAllDeselectAll;
    }

    /// <summary>
    /// Checks every measurement under the band node and leaves the band node's own check as it is.
    /// </summary>
    private void selectAll_Click(object sender, EventArgs e)
    {
      foreach(TreeNode node in ((sender as ToolStripMenuItem).Owner.Tag as TreeNode).Nodes)
      {
        node.Checked = true;
      }
    }

    private void deselectAll_Click(object sender, EventArgs e)
    {
      foreach(TreeNode node in ((sender as ToolStripMenuItem).Owner.Tag as TreeNode).Nodes)
      {
        node.Checked = false;
      }
    }

    #endregion Band routing help methods

    #region Event handlers 

    private void dgvBandRouting_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      // A negative row or column index is a header. Starting the edit and dropping the list lets
      // a single click open the choices.
      if(e.ColumnIndex >= 0 && dgvBandRouting.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0)
      {
        dgvBandRouting.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvBandRouting.BeginEdit(true);

        DataGridViewComboBoxEditingControl comboBox = dgvBandRouting.EditingControl as DataGridViewComboBoxEditingControl;
        if(comboBox != null)
        {
          comboBox.DroppedDown = true;
        }
      }
    }

    private void dgvBandRouting_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      // Runs for every cell that opens an editor, so only the To column's combo box gets hooked.
      if(dgvBandRouting.CurrentCell.ColumnIndex == dgvBandRouting.Columns["ToBand"].Index)
      {
        DataGridViewComboBoxEditingControl comboBox = e.Control as DataGridViewComboBoxEditingControl;
        if(comboBox != null)
        {
          // The grid reuses its editing control between edits. Removing the handler before adding
          // it keeps exactly one subscription, instead of one more per edit.
          comboBox.SelectedValueChanged -= new EventHandler(comboBoxEditingControl_SelectedValueChanged); 
          comboBox.SelectedValueChanged += new EventHandler(comboBoxEditingControl_SelectedValueChanged);
        }
      }
    }

    private void comboBoxEditingControl_SelectedValueChanged(object sender, EventArgs e)
    {
      DataGridViewComboBoxEditingControl cbEditingControl = sender as DataGridViewComboBoxEditingControl; 
      if(cbEditingControl != null)
      {
        // Fires while the user moves through the list, before the value is committed, so the name
        // cell follows the choice at once. CellEndEdit repeats the update with the committed
        // value.
        updateNewBandNameCell(dgvBandRouting.Rows[dgvBandRouting.CurrentCell.RowIndex], cbEditingControl.SelectedValue == m_toNewBand);
      }
    }

    private void dgvBandRouting_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Mono shows the value itself rather than its DisplayMember text.
      if(e.ColumnIndex == dgvBandRouting.Columns["ToBand"].Index && e.Value == m_toNewBand)
      {
        e.Value = Strings.NewBand;
        e.FormattingApplied = true;
      }
    }

    private void dgvBandRouting_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      if(e.RowIndex >= 0 && e.ColumnIndex == dgvBandRouting.Columns["ToBand"].Index)
      {
        // Mono commits the shown text instead of the ValueMember key, so the key is looked up again.
        DataGridViewComboBoxCell toBandCell = dgvBandRouting.Rows[e.RowIndex].Cells["ToBand"] as DataGridViewComboBoxCell;
        foreach(KeyValuePair<object, string> item in toBandCell.DataSource as IList<KeyValuePair<object, string>>)
        {
          // A match on the shown text or on the pair's string form swaps in the key. The loop does
          // not stop, so with duplicate names the last match wins; a value that is already a key
          // matches nothing and stays.
          if(item.Value.Equals(toBandCell.Value) || item.ToString().Equals(toBandCell.Value))
          {
            toBandCell.Value = item.Key;
          }
        }
        updateNewBandNameCell(dgvBandRouting.Rows[e.RowIndex], dgvBandRouting.Rows[e.RowIndex].Cells["ToBand"].Value == m_toNewBand);
      }
    }

    /// <summary>
    /// Editable means the row goes to a new band: the name cell is unlocked and refilled with the
    /// imported band's name, replacing anything typed before. Otherwise the cell is locked, cleared
    /// and greyed. A fresh style on each call removes the grey when a row switches back to new
    /// band.
    /// </summary>
    private void updateNewBandNameCell(DataGridViewRow row, bool editable)
    {
      DataGridViewCell cell = row.Cells["NewBandName"];

      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();

      if(editable)
      {
        cell.ReadOnly = false;
        cell.Value = row.Cells["FromBand"].Value;
      }
      else
      {
        cell.ReadOnly = true;
        cell.Value = "";

        cellStyle.BackColor = SystemColors.GrayText;
      }
      cell.Style = cellStyle;
    }

    private void tvSelection_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // Only band nodes affect the grid, and unchecking one hides its routing row. Measurement
      // checks change nothing here.
      if(e.Node.Tag is CBand)
      {
        m_bandToRowDictionary[e.Node.Tag as CBand].Visible = e.Node.Checked;
      }
    }

    private void bnOK_Click(object sender, EventArgs e)
    {
      if(!validateInputData())
      {
        // Error message already shown
        return; 
      }

      // Maps every routing row, hidden or not, to a target. A new band maps the imported band
      // object to itself; an existing route maps it to the chosen model band.
      IDictionary<object, object> ilBandRoutings = new Dictionary<object, object>();
      foreach(DataGridViewRow row in dgvBandRouting.Rows)
      {
        if(row.Cells["ToBand"].Value == m_toNewBand)
        {
          // The self mapping is how the second loop recognises a new band. The imported object is
          // renamed to the typed name and becomes the new band itself.
          ilBandRoutings[row.Cells["FromBand"].Tag] = row.Cells["FromBand"].Tag;

          (row.Cells["FromBand"].Tag as CBand).name = row.Cells["NewBandName"].Value as string;
        }
        else
        {
          ilBandRoutings[row.Cells["FromBand"].Tag] = row.Cells["ToBand"].Value;
        }
      }

      foreach(TreeNode bandNode in tvSelection.Nodes)
      {
        // Bands left unchecked are skipped with all their measurements, even if some of their
        // measurement nodes are still checked.
        if(bandNode.Checked)
        {
          if(ilBandRoutings[bandNode.Tag] == bandNode.Tag)
          {
            // New band
            (ilBandRoutings[bandNode.Tag] as CBand).impedanceMeasurements.Clear();

            // The band's measurement list was cleared first, so the band is imported empty. The
            // measurement objects stay reachable through the tree node Tags, and only the checked
            // ones are passed on below.
            CController.instance.importFromFileController.importBand(ilBandRoutings[bandNode.Tag] as CBand);
          }

          foreach(TreeNode measureNode in bandNode.Nodes)
          {
            if(measureNode.Checked)
            {
              CController.instance.importFromFileController.importImpedanceMeasurement(measureNode.Tag as CImpedanceMeasure, ilBandRoutings[bandNode.Tag] as CBand);
            }
          }
        }
      }

      // Called once after all bands and measurements. Setting DialogResult then closes the modal
      // dialog with OK.
      CController.instance.importFromFileController.notifyImportCompleted();
      DialogResult = DialogResult.OK;
    }

    private bool validateInputData()
    {
      // Used as a set of band names, seeded with the current model's bands; keys are compared
      // case-sensitively.
      IDictionary<string, object> ilBandNames = new Dictionary<string, object>();
      foreach(CBand band in CController.instance.modelSettingsController.getModel().bands)
      {
        ilBandNames[band.name] = null;
      }

      foreach(TreeNode bandNode in tvSelection.Nodes)
      {
        if(bandNode.Checked)
        {
          // Only checked bands routed to a new band add names. Bands merged into an existing band
          // add none.
          DataGridViewRow row = m_bandToRowDictionary[bandNode.Tag as CBand];

          if(row.Cells["ToBand"].Value == m_toNewBand)
          {
            // New band
            eVERIFY_NAME bandNameVerification = CBandInputVerification.Instance.VerifyName(row.Cells["NewBandName"].Value as string);
            if(bandNameVerification != eVERIFY_NAME.E_OK)
            {
              MessageBox.Show(CBandInputVerification.Instance.ErrorTextName(bandNameVerification), Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            // Rejects a name that is already in the model or already chosen for an earlier new
            // band in this dialog. Validation stops at the first error, with a single message box.
            if(ilBandNames.ContainsKey(row.Cells["NewBandName"].Value as string))
            {
              MessageBox.Show(Strings.BandNameMustBeUnique, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            ilBandNames[row.Cells["NewBandName"].Value as string] = null;
          }
        }
      }

      // Existing plus new bands may not exceed four. For example, three bands in the model plus
      // two imported as new gives five, and validation fails.
      if(ilBandNames.Count > 4)
      {
        MessageBox.Show(Strings.Max4BandsAllowed, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    /// <summary>
    /// The designer also gives this button a Cancel result. Setting it here closes the dialog
    /// without running any import.
    /// </summary>
    private void bnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }
    #endregion
  }
}
