/*
 * Shows a band's impedance measurements in a grid, one row per measurement, and lets the user edit
 * them. A dictionary from each grid row to its measurement lets the public properties read the
 * edits back per measurement, in the current display order. updateDistance is the shared step: it
 * gathers each row's measurement and include flag, asks the model settings controller for
 * distances and, unless the fit method is custom, for the two limits, then fills and colours the
 * Distance column. The include checkbox, row deletion, the fit method combo and the limit text
 * boxes all end in updateDistance, and several handlers keep at least one row included.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LoadModelTool.Resources;

using LoadModelTool.Utility;
using LoadModelTool;
namespace LoadModelTool.GUI
{
	public partial class MeasurementsGridViewControl : UserControl
	{
		/// <summary>
		/// Wraps a speaker count so the combo column and its cells can bind DisplayMember "name"
		/// (the count as text) and ValueMember "numberOfSpeakersInParallel" (the count as uint).
		/// </summary>
		protected class CSpeakersInParallel
		{
			public	CSpeakersInParallel(uint unSpeakersInParallel)
			{
				m_unSpeakersInParallel = unSpeakersInParallel;
			}
			
			public string name
			{
				get
				{
					return m_unSpeakersInParallel.ToString();
				}
			}
			
			public uint numberOfSpeakersInParallel
			{
				get
				{
					return m_unSpeakersInParallel;
				}
			}
			
			uint m_unSpeakersInParallel;
		}
		
		/// <summary>
		/// Binds the combo column to the counts 1 to 4, adds one row per measurement in list order,
		/// sorts by Index, sets up the fit method combo, shows the band's stored limits, and ends
		/// with updateDistance so the Distance column is filled and coloured.
		/// </summary>
		public MeasurementsGridViewControl(TabPage tabPage, CBand band, ToolTip tooltip)
		{
			InitializeComponent();

			m_iSpeakersInParallel = new List<CSpeakersInParallel>();
			
			for (uint unNrOfSpeakersInParallel = 1; unNrOfSpeakersInParallel <= 4; unNrOfSpeakersInParallel++)
			{
				m_iSpeakersInParallel.Add(new CSpeakersInParallel(unNrOfSpeakersInParallel));
			}
				
			DataGridViewComboBoxColumn cb = dataGridViewMeasurements.Columns["NrOfSpeakersInParallel"] as DataGridViewComboBoxColumn;
			cb.DisplayMember = "name";
			cb.ValueMember = "numberOfSpeakersInParallel";
			cb.DataSource = m_iSpeakersInParallel;

			bnAddToGroup.Visible = CUtilityFacade.instance.constantsFacade.debug.enabled;
			
			m_tabPage = tabPage;
			m_band = band;
			// Rows are the keys because a row object stays the same when the grid is sorted, so
			// the lookup survives any reordering.
			m_iRowToMeasurementDictionary = new Dictionary<DataGridViewRow, CImpedanceMeasure>(band.impedanceMeasurements.Count);
			m_ilDeletedMeasurements = new List<CImpedanceMeasure>();	
			m_tooltip = tooltip;
			
			uint unTemperature = 0;
			for (int i = 0; i < m_band.impedanceMeasurements.Count; i++)
			{
				try
				{
					// Convert.ToUInt32 on a double throws OverflowException for values below zero
					// or above uint.MaxValue, so a converted temperature of, say, -10 is shown as
					// 0.
					unTemperature = Convert.ToUInt32(CController.instance.preferencesController.convertTemperature(Convert.ToDouble(m_band.impedanceMeasurements[i].ambientTemperature), eISO_CONVERT.E_CONVERT_TO_GUI)); 
				}
				catch (OverflowException)
				{
					unTemperature = 0;
				}
				
				// Distance is passed as 0 here only to fill the cell; updateDistance overwrites it
				// at the end of the constructor.
				DataGridViewRow row = createRow(Convert.ToUInt32(i), m_band.impedanceMeasurements[i].useInModel, 0, m_band.impedanceMeasurements[i].rdc0, m_band.impedanceMeasurements[i].numberOfSpeakersInParallel, m_band.impedanceMeasurements[i].serialNumber, m_band.impedanceMeasurements[i].user, m_band.impedanceMeasurements[i].date, m_band.impedanceMeasurements[i].comment, unTemperature);
				dataGridViewMeasurements.Rows.Add(row);
				m_iRowToMeasurementDictionary[row] = m_band.impedanceMeasurements[i];	
			}
			// Column sizing switches from the designer's Fill mode to fit the cell contents once
			// all rows exist.
			dataGridViewMeasurements.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			// Index holds the list position plus one, so this sort shows the rows in the band's
			// list order.
			dataGridViewMeasurements.Sort(dataGridViewMeasurements.Columns["Index"], System.ComponentModel.ListSortDirection.Ascending);

			IList<KeyValuePair<eDISTANCE_SELECTION_METHOD, string>> iDistanceSelectionMethodsWithNames = new List<KeyValuePair<eDISTANCE_SELECTION_METHOD, string>>();

			iDistanceSelectionMethodsWithNames.Add(new KeyValuePair<eDISTANCE_SELECTION_METHOD, string>(eDISTANCE_SELECTION_METHOD.E_CUSTOM_FIT, Resources.Strings.Custom));
			iDistanceSelectionMethodsWithNames.Add(new KeyValuePair<eDISTANCE_SELECTION_METHOD, string>(eDISTANCE_SELECTION_METHOD.E_TIGHT_FIT, Resources.Strings.Tight));
			iDistanceSelectionMethodsWithNames.Add(new KeyValuePair<eDISTANCE_SELECTION_METHOD, string>(eDISTANCE_SELECTION_METHOD.E_MEDIUM_FIT, Resources.Strings.Medium));
			iDistanceSelectionMethodsWithNames.Add(new KeyValuePair<eDISTANCE_SELECTION_METHOD, string>(eDISTANCE_SELECTION_METHOD.E_LOOSE_FIT, Resources.Strings.Loose));
			
			comboBoxDistanceSelectionMethod.DataSource = iDistanceSelectionMethodsWithNames;
			comboBoxDistanceSelectionMethod.ValueMember = "Key";
			comboBoxDistanceSelectionMethod.DisplayMember = "Value";
			// SelectedValue matches the enum Key of the bound pairs, because ValueMember is "Key".
			comboBoxDistanceSelectionMethod.SelectedValue = band.distanceSelectionMethod;
			
			// For any method other than custom, updateDistance replaces these stored limits with
			// calculated ones.
			textBoxCorrectSpeakerDistance.Text = band.highestLimitOfRecognition.ToString();
			textBoxIncorrectSpeakerDistance.Text = band.lowestLimitOfUnrecognition.ToString();
			updateDistance();
		}
		
		/// <summary>
		/// Returns the measurements of the checked rows in display order, not in the band's list
		/// order.
		/// </summary>
		public IList<CImpedanceMeasure> selectedMeasurements
		{
			get
			{
				IList<CImpedanceMeasure> iSelectedMeasurements = new List<CImpedanceMeasure>();
				foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
				{
					if (Convert.ToBoolean(row.Cells["UseInModel"].Value))
					{
						iSelectedMeasurements.Add(m_iRowToMeasurementDictionary[row]);
					}
				}
				return iSelectedMeasurements;
			}
		}
		
		public IDictionary<CImpedanceMeasure, string> comments
		{
			get
			{
				IDictionary<CImpedanceMeasure, string> iComments = new Dictionary<CImpedanceMeasure, string>();
				foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
				{
					// Convert.ToString turns an empty (null) cell into an empty string.
					iComments[m_iRowToMeasurementDictionary[row]] = Convert.ToString(row.Cells["Comment"].Value);
				}
				return iComments;
			}
		}

		public IDictionary<CImpedanceMeasure, string> serialNumbers
		{
			get
			{
				IDictionary<CImpedanceMeasure, string> iSerialNumbers = new Dictionary<CImpedanceMeasure, string>();
				foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
				{
					iSerialNumbers[m_iRowToMeasurementDictionary[row]] = Convert.ToString(row.Cells["SerialNumber"].Value);
				}
				return iSerialNumbers;
			}
		}
		
		public IDictionary<CImpedanceMeasure, uint> numberOfSpeakersInParallel
		{
			get
			{
				IDictionary<CImpedanceMeasure, uint> iNumbersOfSpeakersInParallel = new Dictionary<CImpedanceMeasure, uint>();
				foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
				{
					// Convert.ToUInt32 turns a null cell value into 0.
					iNumbersOfSpeakersInParallel[m_iRowToMeasurementDictionary[row]] = Convert.ToUInt32(row.Cells["NrOfSpeakersInParallel"].Value);
				}
				return iNumbersOfSpeakersInParallel;
			}
		}
		
		public IList<CImpedanceMeasure> deletedMeasurements
		{
			get
			{
				// Hands out the control's own list, so the caller sees every later deletion in it.
				return m_ilDeletedMeasurements;
			}
		}
		
		public eDISTANCE_SELECTION_METHOD distanceSelectionMethod	
		{
			get
			{
				// The cast works because the combo's data source is a list of these pairs.
				KeyValuePair<eDISTANCE_SELECTION_METHOD, string> keyValuePair = (KeyValuePair<eDISTANCE_SELECTION_METHOD, string>)comboBoxDistanceSelectionMethod.SelectedItem;
				return keyValuePair.Key;
			}
		}

		public uint correctSpeakerDistance
		{
			get
			{
				uint unCorrectSpeakerDistance = 0;
				// TryParse sets the value to 0 when it fails, so text such as "12.5" or an empty
				// box reads as 0.
				uint.TryParse(textBoxCorrectSpeakerDistance.Text,out unCorrectSpeakerDistance);
				return unCorrectSpeakerDistance;
			}
		}
		
		public uint incorrectSpeakerDistance
		{
			get
			{
				uint unIncorrectSpeakerDistance = 0;
				uint.TryParse(textBoxIncorrectSpeakerDistance.Text,out unIncorrectSpeakerDistance);
				return unIncorrectSpeakerDistance;
			}
		}
		
		/// <summary>
		/// Cells must be added in the designer's column order: UseInModel, Index, SerialNumber,
		/// Distance, NrOfSpeakersInParallel, Rdc0, AmbientTemp, User, Date, Comment.
		/// </summary>
		DataGridViewRow createRow(uint uIndex, bool bUseInModel, double fDistance, double fRdc0, uint unSpeakersInParallel, string strSerialNumber, string strUser, DateTime dateTime, string strComment, uint uTemperature)
		{
			DataGridViewRow row = new DataGridViewRow();
			DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
			checkCell.Value = bUseInModel;
			row.Cells.Add(checkCell);
			
			DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
			// Shows a one-based index: list position 0 appears as 1.
			textCell.Value = uIndex+1;
			row.Cells.Add(textCell);
			
			textCell = new DataGridViewTextBoxCell();
			textCell.Value = strSerialNumber;
			row.Cells.Add(textCell);
			
			textCell = new DataGridViewTextBoxCell();
			textCell.Value = fDistance.ToString();
			row.Cells.Add(textCell);
			
			DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
			comboCell.DisplayMember = "name";
			comboCell.ValueMember = "numberOfSpeakersInParallel";
			// Each cell shares the column's option list, so its value must be one of the counts 1
			// to 4.
			comboCell.DataSource = m_iSpeakersInParallel;
			comboCell.Value = unSpeakersInParallel;
			row.Cells.Add(comboCell);

			textCell = new DataGridViewTextBoxCell();
			// Stored as text with two decimals, for example 3.14159 becomes "3.14"; SortCompare
			// parses it back to sort by number.
			textCell.Value = fRdc0.ToString("f02");
			row.Cells.Add(textCell);
			
			textCell = new DataGridViewTextBoxCell();
			textCell.Value = uTemperature;
			row.Cells.Add(textCell);
			
			textCell = new DataGridViewTextBoxCell();
			textCell.Value = strUser;
			row.Cells.Add(textCell);

			textCell = new DataGridViewTextBoxCell();
			textCell.Value = dateTime;
			row.Cells.Add(textCell);
			
			textCell = new DataGridViewTextBoxCell();
			textCell.Value = strComment;
			row.Cells.Add(textCell);                                         
			return row;
		}
		
		void updateDistance()
		{
			// Both lists follow the grid's current row order, so ilDistance[i] belongs to Rows[i];
			// the result must hold one entry per row.
			IList<CImpedanceMeasure> impedanceMeasurements = new List<CImpedanceMeasure>(dataGridViewMeasurements.Rows.Count);
			IList<bool> useInModel = new List<bool>(dataGridViewMeasurements.Rows.Count);
			
			foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
			{
                impedanceMeasurements.Add(m_iRowToMeasurementDictionary[row]);
				useInModel.Add(Convert.ToBoolean(row.Cells["UseInModel"].Value));
			}
			
            IList<double> ilDistance = CController.instance.modelSettingsController.calculateDistance(impedanceMeasurements, useInModel);

            KeyValuePair<eDISTANCE_SELECTION_METHOD, string> keyValuePair = (KeyValuePair<eDISTANCE_SELECTION_METHOD, string>)comboBoxDistanceSelectionMethod.SelectedItem;
            eDISTANCE_SELECTION_METHOD eDistanceSelectionMethod = keyValuePair.Key;
            
			// make the limits read only
            if (eDistanceSelectionMethod != eDISTANCE_SELECTION_METHOD.E_CUSTOM_FIT)
            {
            	// For any non-custom method the limits are calculated, so the boxes are made
            	// read-only with a flat border and their text is replaced.
            	textBoxCorrectSpeakerDistance.ReadOnly = true;
            	textBoxCorrectSpeakerDistance.BorderStyle = BorderStyle.FixedSingle;
				textBoxIncorrectSpeakerDistance.ReadOnly = true;
            	textBoxIncorrectSpeakerDistance.BorderStyle = BorderStyle.FixedSingle;
            	// The limits are written before the colouring loop below, because that loop reads
            	// them back through correctSpeakerDistance and incorrectSpeakerDistance.
            	textBoxCorrectSpeakerDistance.Text = CController.instance.modelSettingsController.calculateHighestLimitOfRecognition(ilDistance, useInModel, eDistanceSelectionMethod).ToString();
            	textBoxIncorrectSpeakerDistance.Text = CController.instance.modelSettingsController.calculateLowestLimitOfUnrecognition(ilDistance, useInModel, eDistanceSelectionMethod).ToString();
            }
        	else
        	{
            	textBoxCorrectSpeakerDistance.ReadOnly = false;
            	textBoxCorrectSpeakerDistance.BorderStyle = BorderStyle.Fixed3D;
				textBoxIncorrectSpeakerDistance.ReadOnly = false;
            	textBoxIncorrectSpeakerDistance.BorderStyle = BorderStyle.Fixed3D;
        	}
        	
			for (int i = 0; i < dataGridViewMeasurements.Rows.Count; i++)
			{
				DataGridViewCellStyle style = new DataGridViewCellStyle();
				
				if (!double.IsNaN(ilDistance[i]))
				{
					// With a correct limit of 10 and an incorrect limit of 20, a distance of 25
					// turns red, 15 orange, and 5 keeps the default colour.
					if (ilDistance[i] >= incorrectSpeakerDistance)
			        {
			            style.ForeColor = Color.Red;
			        } else if (ilDistance[i] >= correctSpeakerDistance) {
			            style.ForeColor = Color.Orange;
					}

					// One decimal is shown, so 12.34 becomes "12.3".
					dataGridViewMeasurements.Rows[i].Cells["Distance"].Value = ilDistance[i].ToString("f01");
				} 
				else 
				{
					// A NaN distance shows as "-"; SortCompare cannot parse that text and sorts it
					// as 0.
					dataGridViewMeasurements.Rows[i].Cells["Distance"].Value = "-";
				}
				dataGridViewMeasurements.Rows[i].Cells["Distance"].Style = style;
			}
			
			// The distances have just changed, so when the grid is sorted by Distance it is sorted
			// again to match the new values.
			if ((dataGridViewMeasurements.SortedColumn != null) && (dataGridViewMeasurements.SortedColumn.Name == "Distance"))
			{
				switch (dataGridViewMeasurements.SortOrder)
				{
					case SortOrder.Ascending:
						dataGridViewMeasurements.Sort(dataGridViewMeasurements.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
						dataGridViewMeasurements.Sort(dataGridViewMeasurements.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
						break;
					case SortOrder.Descending:
						dataGridViewMeasurements.Sort(dataGridViewMeasurements.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
						dataGridViewMeasurements.Sort(dataGridViewMeasurements.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
						break;
				}
			}
		}
		
		/// <summary>
		/// Counts the checked rows; the handlers use it to keep at least one row included.
		/// </summary>
		int numberOfSelectedMeasurements
		{
			get
			{
				int nrOfSelectedMeasurements = 0;
				foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
				{
					if (Convert.ToBoolean(row.Cells["UseInModel"].Value))
					{
						nrOfSelectedMeasurements++;
					}
					
				}
				return nrOfSelectedMeasurements;
			}
		}
		
		void dataGridViewMeasurements_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Only the include checkbox affects the distances and the tab icon, so edits to other
			// columns are ignored here.
			if (dataGridViewMeasurements.Columns[e.ColumnIndex].Name != "UseInModel")
			{
				return;
			}
			
			int nrOfSelectedMeasurements = numberOfSelectedMeasurements;
			// The distances are only recalculated while at least one row is checked, but the tab
			// icon is updated with the count either way.
			if (nrOfSelectedMeasurements > 0)
			{
				updateDistance();
			}
			CGUIUtility.setImpedanceTabPageIcon(m_tabPage, nrOfSelectedMeasurements, m_tooltip);
		}
		
		void dataGridViewMeasurements_SelectionChanged(object sender, EventArgs e)
		{
			// Include, Exclude and Delete all act on the selected rows, so each is enabled only
			// while at least one row is selected.
			bnInclude.Enabled = dataGridViewMeasurements.SelectedRows.Count > 0;
			bnExclude.Enabled = dataGridViewMeasurements.SelectedRows.Count > 0;
			bnDelete.Enabled = dataGridViewMeasurements.SelectedRows.Count > 0;
		}
		
		
		void dataGridViewMeasurements_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (dataGridViewMeasurements.IsCurrentCellDirty)
			{
				// Commits a checkbox or combo change at once, so CellValueChanged fires on the
				// click rather than only when the cell loses focus.
				dataGridViewMeasurements.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}
		
		
		void dataGridViewMeasurements_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (dataGridViewMeasurements.Columns[e.ColumnIndex].Name != "UseInModel")
			{
				return;
			}
			
			// do not allow the user to have no measurements selected
			if ((numberOfSelectedMeasurements == 1) && Convert.ToBoolean(dataGridViewMeasurements.Rows[e.RowIndex].Cells["UseInModel"].Value))
			{
				e.Cancel = true;
			} 
			else 
			{
				e.Cancel = false;
			}
		}
		
		void dataGridViewMeasurements_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex >= 0 && dataGridViewMeasurements.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0)
			{
				// The selection mode is switched to cell select so BeginEdit can open the combo
				// cell, and the dropdown is then shown on the first click. It is switched back at
				// once: a list closed with Escape leaves the edit open under Mono, and row headers
				// must still select rows then.
				dataGridViewMeasurements.SelectionMode = DataGridViewSelectionMode.CellSelect;
				dataGridViewMeasurements.BeginEdit(true);
				dataGridViewMeasurements.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
				// EditingControl is null when BeginEdit did not start an edit, hence the check
				// before opening the list.
				DataGridViewComboBoxEditingControl ctl = dataGridViewMeasurements.EditingControl as DataGridViewComboBoxEditingControl;
				if (ctl != null)
				{
					ctl.DroppedDown = true;
				}
			}
		}
		
		void dataGridViewMeasurements_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// The designer's selection mode, switched to cell select for a combo edit, is restored,
			// so row headers select rows for Include, Exclude and Delete again.
			dataGridViewMeasurements.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
		}
		
		void dataGridViewMeasurements_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// Try to sort based on the entire distance column.

			string strColumnName = e.Column.Name; 
			// Work only in the rows of our string column.
			if (strColumnName == "Distance" || strColumnName == "Rdc0")
			{
				// Use these and e.RowIndex1 and e.RowIndex2 to get at the other cells.
				double fValue1 = 0;
				// A failed parse leaves 0, so "-" sorts like 0, and "10.00" sorts after "9.50",
				// unlike a text comparison.
				double.TryParse(e.CellValue1.ToString(), out fValue1);
				double fValue2 = 0;
				double.TryParse(e.CellValue2.ToString(), out fValue2);
				// Compare them as if they were floats.
				if (fValue1 < fValue2)
				{
					e.SortResult = -1;
				}
				else if (fValue1 > fValue2)
				{
					e.SortResult = 1;
				}
				else
				{
					e.SortResult = 0;
				}
				e.Handled = true; // Don't need default sorting behavior.
			}
			else
			{
				e.Handled = false; // Will default sort.
			}
		}
		
		void dataGridViewMeasurements_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			// don't allow a situation where no measurements are used for the impedance model
			// which would lead to an exception above in 
			// foreach (DataGridViewRow row in dataGridViewMeasurements.Rows)
			if ((numberOfSelectedMeasurements == 0) && (dataGridViewMeasurements.Rows.Count > 0))
			{
				// If the deletion left no checked row, the first row is checked and the edit
				// pushed through, so the model always keeps at least one measurement.
				dataGridViewMeasurements.Rows[0].Cells["UseInModel"].Value = true;
				dataGridViewMeasurements.RefreshEdit();
				dataGridViewMeasurements.EndEdit();
			}
			updateDistance();
		}
		
		void dataGridViewMeasurements_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
				// The measurement is recorded before the row is removed, while the row can still
				// be looked up; its dictionary entry stays in place.
				m_ilDeletedMeasurements.Add(m_iRowToMeasurementDictionary[e.Row]);
				e.Cancel = false;
		}
		
		void comboBoxDistanceSelectionMethod_SelectedValueChanged(object sender, EventArgs e)
		{
			updateDistance();
		}
		
		void textBoxCorrectSpeakerDistance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			uint uValue = 0;
			// TryParse into a uint rejects negative numbers, decimals and empty text; cancelling
			// keeps focus in the box until the text is valid.
			if (!uint.TryParse(textBoxCorrectSpeakerDistance.Text, out uValue) || (uValue < 0))
			{
				System.Windows.Forms.MessageBox.Show(Strings.DistanceMustBePositiveInteger, Strings.MessageBoxHeader, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
		
		void textBoxCorrectSpeakerDistance_Validated(object sender, EventArgs e)
		{
			// Runs only after validation has passed, so updateDistance reads a parsed limit here.
			updateDistance();
		}
		
		void textBoxIncorrectSpeakerDistance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			uint uValue = 0;
			if (!uint.TryParse(textBoxIncorrectSpeakerDistance.Text, out uValue) || (uValue < 0))
			{
				System.Windows.Forms.MessageBox.Show(Strings.DistanceMustBePositiveInteger, Strings.MessageBoxHeader, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
		
		void textBoxIncorrectSpeakerDistance_Validated(object sender, EventArgs e)
		{
			updateDistance();
		}
		
		/// <summary>
		/// Each assignment raises CellValueChanged, which refreshes the distances and the tab icon.
		/// </summary>
		void bnInclude_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridViewMeasurements.SelectedRows)
			{
				row.Cells["UseInModel"].Value = true;
			}
		}
		
		void bnExclude_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridViewMeasurements.SelectedRows)
			{
				// The count is checked again for each row, so with three checked rows all
				// selected, two are unchecked and the last stays checked.
				if (numberOfSelectedMeasurements > 1)
				{
					row.Cells["UseInModel"].Value = false;
				}
			}
		}
		
		void bnDelete_Click(object sender, EventArgs e)
		{
			// Repeats the user deletion path: the deleting handler records the measurement, then
			// the row is removed and the deleted handler runs.
			foreach (DataGridViewRow row in dataGridViewMeasurements.SelectedRows)
			{
				DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(row);
				dataGridViewMeasurements_UserDeletingRow(this, args);
				if (!args.Cancel)
				{
					dataGridViewMeasurements.Rows.Remove(row);
					dataGridViewMeasurements_UserDeletedRow(this, new DataGridViewRowEventArgs(row));
				}
			}
		}
		
		/// <summary>
		/// Shown only when debug mode is on; it adds each selected row's measurement to the band's
		/// measurement list for its selected temperature measurement.
		/// </summary>
		void bnAddToGroup_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridViewMeasurements.SelectedRows)
			{
				m_band.getImpedanceMeasurements(m_band.selectedTemperatureMeasurement).Add(m_iRowToMeasurementDictionary[row]);
			}
		}
		
		TabPage m_tabPage = null;
		CBand m_band = null;
		ToolTip m_tooltip = null;
		/// <summary>
		/// Filled in the constructor with one entry per row; every row lookup in this class depends
		/// on it.
		/// </summary>
		IDictionary<DataGridViewRow, CImpedanceMeasure> m_iRowToMeasurementDictionary;
		IList<CImpedanceMeasure> m_ilDeletedMeasurements;
		/// <summary>
		/// The same list serves as the data source for the combo column and for every combo cell.
		/// </summary>
		IList<CSpeakersInParallel> m_iSpeakersInParallel;

	}
}
