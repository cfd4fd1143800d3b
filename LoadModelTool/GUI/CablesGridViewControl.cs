using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using LoadModelTool.Resources;

namespace LoadModelTool.GUI
{
    //*************************************************************************
    // CablesGridViewControl
    //*************************************************************************
    public partial class CablesGridViewControl : UserControl
    {
        /// <summary>
        /// Index order matters: entry 0 is the custom material and the rest follow the order of
        /// CCable.cableMaterialMap(), which the combo box handler uses as enum values.
        /// </summary>
        private IList<CCableMaterial> m_ilMaterials = new List<CCableMaterial>();
        /// <summary>
        /// Rows that came from the cables setter; each Tag holds the original cable, which becomes
        /// a key in cableToModifiedCableDataDictionary.
        /// </summary>
        private IList<DataGridViewRow> m_ilRows = new List<DataGridViewRow>();
        /// <summary>
        /// Rows created by the add cable dialog; they are kept apart from m_ilRows so they are
        /// reported as new, not as changed.
        /// </summary>
        private IList<DataGridViewRow> m_ilAddedRows = new List<DataGridViewRow>();
        /// <summary>
        /// Only cables from m_ilRows end up here; deleting an added row just drops it from
        /// m_ilAddedRows.
        /// </summary>
        private IList<CCable> m_ilDeletedCables = new List<CCable>();
        /// <summary>
        /// Keeps the last custom resistivity of each row, so switching a row back to the custom
        /// material restores its value instead of the value of a fixed material.
        /// </summary>
        private IDictionary<DataGridViewRow, double> m_rowToCustomResistivityMap = new Dictionary<DataGridViewRow, double>();
        private Color m_comboBoxBackColor;

        //**************
        // public
        //**************
        public CablesGridViewControl()
        {
            InitializeComponent();

            // initialize cable materials
            m_ilMaterials.Add(new CCableMaterial(eCABLE_MATERIAL.E_CUSTOM, Strings.Custom, 0));
            // Only the three copper kinds get a list entry; any other material in the map is left
            // out of the combo box.
            foreach (KeyValuePair<eCABLE_MATERIAL, double> pair in CCable.cableMaterialMap())
            {
                switch (pair.Key)
                {
                    case eCABLE_MATERIAL.E_OXYGEN_FREE_COPPER:
                        m_ilMaterials.Add(new CCableMaterial(pair.Key, Strings.OxygenFreeCopper, pair.Value));
                        break;
                    case eCABLE_MATERIAL.E_ORDINARY_COPPER:
                        m_ilMaterials.Add(new CCableMaterial(pair.Key, Strings.RegularCopper, pair.Value));
                        break;
                    case eCABLE_MATERIAL.E_TINNED_COPPER:
                        m_ilMaterials.Add(new CCableMaterial(pair.Key, Strings.TinnedCopper, pair.Value));
                        break;
                    default:
                        // nothing
                        break;
                }
            }

            // cable material column
            DataGridViewComboBoxColumn cbMaterial = (DataGridViewComboBoxColumn)dgvCables.Columns["Material"];
            cbMaterial.DataSource = m_ilMaterials;
            cbMaterial.DisplayMember = "name";
            cbMaterial.ValueMember = "material";

            dgvCables.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // sort rows by cable name ascending
            dgvCables.Sort(dgvCables.Columns["Cable"], System.ComponentModel.ListSortDirection.Ascending);
            // disable cable deletion button by default since no cables are selected
            bnDeleteCable.Enabled = false;
        }

        /// <summary>
        /// Sets the length unit.
        /// </summary>
        /// <value>The length unit.</value>
        public eISO_SELECTION lengthUnit
        {
            set
            {
                // Layout is paused while the header text changes and resumed without forcing a
                // layout pass.
                SuspendLayout();

                // Any value other than metric is treated as US units.
                if (value == eISO_SELECTION.E_ISO)
                    dgvCables.Columns["Length"].HeaderText = new StringBuilder().AppendFormat(Strings.Length, Strings.m).ToString();
                else // E_US
                    dgvCables.Columns["Length"].HeaderText = new StringBuilder().AppendFormat(Strings.Length, Strings.Feet).ToString();

                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Sets the area unit.
        /// </summary>
        /// <value>The area unit.</value>
        public eISO_SELECTION areaUnit
        {
            set
            {
                SuspendLayout();

                if (value == eISO_SELECTION.E_ISO)
                    dgvCables.Columns["Area"].HeaderText = new StringBuilder().AppendFormat(Strings.Area, Strings.mm2).ToString();
                else // E_US
                    dgvCables.Columns["Area"].HeaderText = new StringBuilder().AppendFormat(Strings.Area, Strings.GaugeAWG).ToString();

                ResumeLayout(false);
            }
        }

		/// <summary>
		/// Sets the channel list used for cable resistivity measurements.
		/// </summary>
		/// <value>The channels.</value>
		public IList<CChannel_X> channels
        {
            set
            {
                // The items must expose a ushort under "channel", because the measurement handler
                // casts SelectedValue to ushort.
                cbChannelSelection.DataSource = value;
                cbChannelSelection.DisplayMember = "name";
                cbChannelSelection.ValueMember = "channel";
            }
        }

		/// <summary>
		/// Sets the cables displayed.
		/// </summary>
		/// <value>The cables.</value>
		public IList<CCable> cables
        {
            set
			{
				SuspendLayout();

				// All tracking lists are cleared together with the grid, so a new cable set never
				// carries adds, deletes or custom values over from the previous one.
				dgvCables.Rows.Clear();
				m_ilRows.Clear();
				m_ilAddedRows.Clear();
				m_ilDeletedCables.Clear();
				m_rowToCustomResistivityMap.Clear();

				foreach ( CCable cable in value )
				{
					DataGridViewRow row = createRow( cable );
					dgvCables.Rows.Add( row );
					m_ilRows.Add( row );
				}

				// Sorting again after the rows are added keeps the grid in ascending name order,
				// as the constructor sets it up.
				dgvCables.Sort( dgvCables.Columns["Cable"], System.ComponentModel.ListSortDirection.Ascending );

				ResumeLayout( false );
			}
        }

        /// <summary>
        /// Gets the cables which have been changed by the user.
        /// </summary>
        /// <value>The cables changed.</value>
        public IDictionary<CCable, CCable> cableToModifiedCableDataDictionary
        {
            get
            {
                // Every loaded row is returned, changed or not, keyed by its original cable and
                // mapped to a new cable built from the cell texts.
                IDictionary<CCable, CCable> dictionary = new Dictionary<CCable, CCable>(m_ilRows.Count);
                CCableInputVerification verificator = CCableInputVerification.Instance;

				foreach ( DataGridViewRow row in m_ilRows )
				{
					// Cell texts are in the units shown in the grid and are converted back to
					// internal units before the cable is built.
					double length = CController.instance.preferencesController.convertLength( verificator.ExtractFloat( row.Cells["Length"].Value.ToString() ), eISO_CONVERT.E_CONVERT_TO_LOGIC );
					double area = CController.instance.preferencesController.convertArea( verificator.ExtractFloat( row.Cells["Area"].Value.ToString() ), eISO_CONVERT.E_CONVERT_TO_LOGIC );

					// use verificator.ExtractFloat() to allow scientific notation for resistivity
					double resistivity = verificator.ExtractFloat( row.Cells["Resistivity"].Value.ToString() );
					double contactResistance = verificator.ExtractFloat( row.Cells["ContactResistance"].Value.ToString() );
					// The fourth argument is always 0.0 here, as it is wherever this control
					// builds or sets a cable.
					CCable changedCable = new CCable( length, area, resistivity, 0.0, contactResistance );
					changedCable.name = row.Cells["Cable"].Value.ToString();

					dictionary[(row.Tag as CCable)] = changedCable;
				}

                return dictionary;
            }
        }

		/// <summary>
		/// Gets a list of all cables added by the user.
		/// </summary>
		/// <value>The cables added.</value>
		public IList<CCable> addedCables
        {
            get
            {
                IList<CCable> cables = new List<CCable>(m_ilAddedRows.Count);
                CCableInputVerification verificator = CCableInputVerification.Instance;

				foreach ( DataGridViewRow row in m_ilAddedRows )
				{
					// Unlike the loaded rows, the cable held in the Tag is updated in place, so
					// each call to this getter changes those objects.
					CCable cable = (row.Tag as CCable);
					cable.name = row.Cells["Cable"].Value.ToString();

					double length = CController.instance.preferencesController.convertLength( verificator.ExtractFloat( row.Cells["Length"].Value.ToString() ), eISO_CONVERT.E_CONVERT_TO_LOGIC );
					double area = CController.instance.preferencesController.convertArea( verificator.ExtractFloat( row.Cells["Area"].Value.ToString() ), eISO_CONVERT.E_CONVERT_TO_LOGIC );

					// use verificator.ExtractFloat() to allow scientific notation for resistivity
					double resistivity = verificator.ExtractFloat( row.Cells["Resistivity"].Value.ToString() );
					double contactResistance = verificator.ExtractFloat( row.Cells["ContactResistance"].Value.ToString() );
					cable.set( length, area, resistivity, 0.0, contactResistance );

					cables.Add( cable );
				}

                return cables;
            }
        }

		/// <summary>
		/// Gets a list of all cables deleted by the user.
		/// </summary>
		/// <value>The deleted cables.</value>
		public IList<CCable> deletedCables
        {
			get { return m_ilDeletedCables; }
		}

		/// <summary>
		/// Creates a data grid view row with all the cell values of a cable objects.
		/// </summary>
		/// <param name="cable">The cable.</param>
		/// <returns>A data grid view row representing the cable values.</returns>
		private DataGridViewRow createRow(CCable cable)
        {
            DataGridViewRow row = new DataGridViewRow();

            DataGridViewTextBoxCell cellName = new DataGridViewTextBoxCell();
            row.Cells.Add(cellName);
            cellName.Value = cable.name;

            DataGridViewTextBoxCell cellLength = new DataGridViewTextBoxCell();
            row.Cells.Add(cellLength);
            // Length and area are shown in the selected units with two decimals, e.g. 1.5 becomes
            // "1.50".
            cellLength.Value = CController.instance.preferencesController.convertLength(cable.length, eISO_CONVERT.E_CONVERT_TO_GUI).ToString("f02");

            DataGridViewTextBoxCell cellArea = new DataGridViewTextBoxCell();
            row.Cells.Add(cellArea);
            cellArea.Value = CController.instance.preferencesController.convertArea(cable.area, eISO_CONVERT.E_CONVERT_TO_GUI).ToString("f02");

            DataGridViewComboBoxCell cellMaterial = new DataGridViewComboBoxCell();
            row.Cells.Add(cellMaterial);
            cellMaterial.DataSource = m_ilMaterials;
            cellMaterial.DisplayMember = "name";
            cellMaterial.ValueMember = "material";
            cellMaterial.Value = cable.material;

            // save custom cable resistance first --> missing in selected material
            m_rowToCustomResistivityMap[row] = cable.resistivity;

            DataGridViewTextBoxCell cellResistivity = new DataGridViewTextBoxCell();
            row.Cells.Add(cellResistivity);
            // set cell value based on cable material
            materialChanged(cellResistivity, cable.material);
            // The cell value is overwritten with the cable's own resistivity after
            // materialChanged, so a newly built row always shows the stored value, whatever the
            // material table says.
            cellResistivity.Value = cable.resistivity.ToString("0.###E-00");

            DataGridViewTextBoxCell cellContactResistance = new DataGridViewTextBoxCell();
            row.Cells.Add(cellContactResistance);
            cellContactResistance.Value = cable.contactResistance.ToString();

			DataGridViewTextBoxCell cellResistance = new DataGridViewTextBoxCell();
            row.Cells.Add(cellResistance);
			// The resistance is shown with three decimals and cannot be edited.
			cellResistance.Value = cable.resistance.ToString("f03");
			cellResistance.Style = new DataGridViewCellStyle() { BackColor = SystemColors.GrayText };

			row.Tag = cable; // save cable to retrieve it later

			return row;
        }

		/// <summary>
		/// The grid reuses one editing control for every combo box cell, so handlers are removed
		/// before they are added to avoid attaching them more than once.
		/// </summary>
		private void dgvCables_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// attach event to OnSelectedMaterialChanged() to static combo box editing control
			if ( dgvCables.CurrentCell.ColumnIndex == dgvCables.Columns["Material"].Index )
			{
				DataGridViewComboBoxEditingControl cb = e.Control as DataGridViewComboBoxEditingControl;

				if ( cb != null )
				{
					cb.SelectedValueChanged -= new EventHandler( comboBoxEditingControl_SelectedMaterialChanged );
					cb.SelectedValueChanged += new EventHandler( comboBoxEditingControl_SelectedMaterialChanged );

					// save background color for resetting it later
					m_comboBoxBackColor = e.CellStyle.BackColor;

					// note: events Enter and Leave are called on every displaying of the combo box
					cb.Enter -= new EventHandler( comboBoxEditingControl_Enter );
					cb.Enter += new EventHandler( comboBoxEditingControl_Enter );

					// Mono opens the combo box on its first material and can commit only the shown
					// name, so the cell's material is selected and the cell holds its name until
					// Mono disposes the combo box at the end of the edit, committed or cancelled.
					if ( Type.GetType( "Mono.Runtime" ) != null )
					{
						DataGridViewCell cell = dgvCables.CurrentCell;
						cb.SelectedValue = cell.Value;
						cell.Value = cb.Text;
						cb.Disposed += delegate
						{
							foreach ( CCableMaterial material in m_ilMaterials )
								if ( material.name.Equals( cell.Value ) )
									cell.Value = material.material;
						};
					}
				}
			}
		}

		/// <summary>
		/// Resetting ComboBox back color
		/// Note: Event Enter has to be used, since the event Leave is not called after Editing combo box
		/// containing a DataSource.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void comboBoxEditingControl_Enter(object sender, EventArgs e)
		{
			DataGridViewComboBoxEditingControl cb = sender as DataGridViewComboBoxEditingControl;

			if ( cb != null )
				cb.BackColor = m_comboBoxBackColor;
		}

		private void comboBoxEditingControl_SelectedMaterialChanged(object sender, EventArgs e)
		{
			DataGridViewComboBoxEditingControl cb = sender as DataGridViewComboBoxEditingControl;

			if ( cb != null )
			{
				// The selected index is cast straight to the enum, so this relies on the order of
				// m_ilMaterials matching the enum values: custom first, then the copper kinds in
				// the order the constructor adds them.
				eCABLE_MATERIAL material = (eCABLE_MATERIAL)cb.SelectedIndex;

				DataGridViewTextBoxCell cellResistivity = dgvCables.Rows[dgvCables.CurrentCell.RowIndex].Cells["Resistivity"] as DataGridViewTextBoxCell;
				if ( cellResistivity != null )
				{
					materialChanged( cellResistivity, material );
					// The resistance is updated right away so the total follows the material
					// choice without waiting for the edit to end.
					calculateResistance( new DataGridViewCellEventArgs( dgvCables.CurrentCell.ColumnIndex, dgvCables.CurrentCell.RowIndex ) );
				}
			}
		}

		/// <summary>
		/// Event handler called by the current instance when editing in a grid view cell has ended.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
		private void dgvCables_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Negative row indexes are header cells and are ignored.
			if ( e.RowIndex >= 0 )
			{
				// update cable resistivity dependey on changed cable material
				if ( dgvCables.Columns[e.ColumnIndex].Name == "Material" )
				{
					// At the end of an edit the committed cell value is read as the enum, so the
					// resistivity matches the stored material even when the selection event did
					// not fire.
					eCABLE_MATERIAL newMaterial = (eCABLE_MATERIAL)dgvCables.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
					DataGridViewTextBoxCell cellResistivity = dgvCables.Rows[e.RowIndex].Cells["Resistivity"] as DataGridViewTextBoxCell;
					if ( cellResistivity != null )
						materialChanged( cellResistivity, newMaterial );
				}

				calculateResistance( e );
			}
		}

		/// <summary>
		/// Mono shows a material cell's enum value itself instead of the material's name.
		/// </summary>
		private void dgvCables_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if ( e.Value is eCABLE_MATERIAL )
			{
				e.Value = m_ilMaterials[(int)(eCABLE_MATERIAL)e.Value].name;
				e.FormattingApplied = true;
			}
		}

		/// <summary>
		/// Sets the value for the resistivity cell dependent on the selected cable material.
		/// </summary>
		/// <param name="textBoxCell">A data grid view cell which shows the resistivity.</param>
		/// <param name="eMaterial">The material type of the cable.</param>
		private void materialChanged(DataGridViewTextBoxCell textBoxCell, eCABLE_MATERIAL eMaterial)
		{
			DataGridViewCellStyle style = new DataGridViewCellStyle();
			double resistivity;

			// Note: Set cell value in any case, otherwise it can not be enclosed into the validation process.
			if ( eMaterial == eCABLE_MATERIAL.E_CUSTOM )
			{
				// Only a custom material lets the user edit the resistivity; fixed materials are
				// read-only and greyed.
				textBoxCell.ReadOnly = false;

				// With no current cell the custom cell keeps the value it already had.
				if ( dgvCables.CurrentCell != null )
					// The values of CCable.cableMaterialMap() are smaller than 1*10^-8. They are displayed in the cell
					// with three significant figures.
					textBoxCell.Value = m_rowToCustomResistivityMap[dgvCables.CurrentRow].ToString( "0.###E-00" );
			} else
			{
				textBoxCell.ReadOnly = true;
				style.BackColor = SystemColors.GrayText;

				// A material missing from the map keeps its previous cell value but still becomes
				// read-only.
				if ( CCable.cableMaterialMap().TryGetValue( eMaterial, out resistivity ) )
					textBoxCell.Value = resistivity.ToString();
			}

			// A new style replaces the old one every time, so the grey background of a fixed
			// material is removed again on switching to custom.
			textBoxCell.Style = style;
		}

        /// <summary>
        /// Calculates the resistance of a cable dependent on the given parameter values of the grid view cell.
        /// </summary>
        /// <param name="e">Gives information about the new given cell value.</param>
        private void calculateResistance(DataGridViewCellEventArgs e)
        {
            CCableInputVerification verificator = CCableInputVerification.Instance;

            // The same conversion as in the getters is used, so the resistance shown matches what
            // is saved.
            double length = CController.instance.preferencesController.convertLength(verificator.ExtractFloat(dgvCables["Length", e.RowIndex].Value.ToString()), eISO_CONVERT.E_CONVERT_TO_LOGIC);
            double area = CController.instance.preferencesController.convertArea(verificator.ExtractFloat(dgvCables["Area", e.RowIndex].Value.ToString()), eISO_CONVERT.E_CONVERT_TO_LOGIC);
            double resistivity = verificator.ExtractFloat(dgvCables["Resistivity", e.RowIndex].Value.ToString());
            double contactResistance = verificator.ExtractFloat(dgvCables["ContactResistance", e.RowIndex].Value.ToString());
            double resistance = CCable.calculateResistance(length, area, resistivity, contactResistance);
            dgvCables["Resistance", e.RowIndex].Value = resistance.ToString("f03");
        }

		/// <summary>
		/// Validates the cable parameter of the grid view cell.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DataGridViewCellValidatingEventArgs"/> instance containing the event data.</param>
		private void dgvCables_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string newValue = e.FormattedValue.ToString();
			eVERIFY_NAME eRetName = eVERIFY_NAME.E_OK;
			eVERIFY_FLOAT eRetFloat = eVERIFY_FLOAT.E_OK;

            string messageError = null;

            // Columns without a case, such as Material and Resistance, are never rejected.
            switch (dgvCables.Columns[e.ColumnIndex].Name)
            {
                case "Cable":
                    eRetName = CCableInputVerification.Instance.VerifyName(newValue);
					if ( eRetName != eVERIFY_NAME.E_OK )
                        messageError = CCableInputVerification.Instance.ErrorTextName(eRetName);
                    break;
                case "Length":
                    eRetFloat = CCableInputVerification.Instance.VerifyLength(newValue);
					if ( eRetFloat != eVERIFY_FLOAT.E_OK )
                        messageError = CCableInputVerification.Instance.ErrorTextLength(eRetFloat);
                    break;
                case "Area":
                    eRetFloat = CCableInputVerification.Instance.VerifyArea(newValue);
					if ( eRetFloat != eVERIFY_FLOAT.E_OK )
                        messageError = CCableInputVerification.Instance.ErrorTextArea(eRetFloat);
                    break;
                case "Resistivity":
                    eRetFloat = CCableInputVerification.Instance.VerifyResistivity(newValue);
					if ( eRetFloat != eVERIFY_FLOAT.E_OK )
                        messageError = CCableInputVerification.Instance.ErrorTextResistivity(eRetFloat);
					else
						// save custom resistivity
						if ( (eCABLE_MATERIAL)dgvCables.Rows[e.RowIndex].Cells["Material"].Value == eCABLE_MATERIAL.E_CUSTOM )
							m_rowToCustomResistivityMap[dgvCables.Rows[e.RowIndex]] = CCableInputVerification.Instance.ExtractFloat( newValue );
					break;
                case "ContactResistance":
                    eRetFloat = CCableInputVerification.Instance.VerifyCableContactResistance(newValue);
					if ( eRetFloat != eVERIFY_FLOAT.E_OK )
                        messageError = CCableInputVerification.Instance.ErrorTextCableContactResistance(eRetFloat);
                    break;
                default:
                    // do nothing
                    break;
            }

            if (messageError != null)
            {
                MessageBox.Show(messageError, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling keeps the focus in the cell until the user enters a valid value.
                e.Cancel = true;
            }
        }

		/// <summary>
		/// Event handler called by the current instance when cell is clicked.
		/// Invalidates the cell to show it as editable and opens it if it is an editable combo box cell by
		/// simulating a <see cref="DataGridViewSelectionMode.CellSelect"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
		private void dgvCables_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if ( e.ColumnIndex >= 0 && dgvCables.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0 )
			{
				// The grid is switched to single-cell selection so BeginEdit can open the combo
				// box on the first click, and it is dropped down at once. The row-header selection
				// is restored right after, so rows can still be selected for Delete.
				dgvCables.SelectionMode = DataGridViewSelectionMode.CellSelect;
				dgvCables.BeginEdit( true );
				dgvCables.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
				DataGridViewComboBoxEditingControl editingControl = dgvCables.EditingControl as DataGridViewComboBoxEditingControl;
				if ( editingControl != null )
					editingControl.DroppedDown = true;
			}
		}

		/// <summary>
		/// Event handler called by the current instance when a grid view cell value is compared by sort function.
		/// Sorts the cells with parameter like resistivity, resistance or contact resistance by their numeric value.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DataGridViewSortCompareEventArgs"/> instance containing the event data.</param>
		private void dgvCables_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			string sNameCol = e.Column.Name;
			if ( sNameCol == "Length" || sNameCol == "Area" || sNameCol == "Resistivity" || sNameCol == "Resistance" || sNameCol == "ContactResistance" )
			{
				double val1 = 0.0;
				// Texts that do not parse are sorted as 0; this parse uses the current culture,
				// not the verificator.
				double.TryParse( e.CellValue1.ToString(), out val1 );
				double val2 = 0.0;
				double.TryParse( e.CellValue2.ToString(), out val2 );

				if ( val1 < val2 )
					e.SortResult = -1;
				else if ( val1 > val2 )
					e.SortResult = 1;
				else
					e.SortResult = 0;

				e.Handled = true;
			} else
				e.Handled = false;
		}

		/// <summary>
		/// Event handler called by the current instance when there was a change in the selection.
		/// Activate grid view cable deletion button for two or more selected cells.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void dgvCables_SelectionChanged(object sender, EventArgs e)
        {
			// The button is enabled only when more than one cell is selected and the grid holds
			// more than one row.
			bnDeleteCable.Enabled = dgvCables.SelectedCells.Count > 1 && dgvCables.Rows.Count > 1;
		}

		/// <summary>
		/// Event handler called by the current instance when user has removed row from grid view.
		/// Deletes added and deleted row from internal list.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DataGridViewRowEventArgs"/> instance containing the event data.</param>
		private void dgvCables_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A row that was loaded is reported as deleted; a row that was only added is just
            // forgotten.
            if (m_ilRows.Contains(e.Row))
            {
                m_ilRows.Remove(e.Row);
                m_ilDeletedCables.Add((e.Row.Tag as CCable)); // save deleted cable, which had no rowId
            }
            else
                m_ilAddedRows.Remove(e.Row);
        }
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewRowCancelEventArgs"/> instance containing the event data.</param>
        private void dgvCables_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			// The question names the cable being deleted; answering No cancels the deletion.
			StringBuilder deleteQuestion = new StringBuilder().AppendFormat( Strings.DeleteCableQuestion, e.Row.Cells["Cable"].Value.ToString() );
			if ( MessageBox.Show( deleteQuestion.ToString(),
														Strings.MessageBoxHeader,
														MessageBoxButtons.YesNo,
														MessageBoxIcon.Question ) == DialogResult.Yes)
				e.Cancel = false;
			else
				e.Cancel = true;
		}

		/// <summary>
		/// Event handler called by the current instance when the add cable button is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void bnAddCable_Click(object sender, EventArgs e)
        {
            // show add cable dialog
            AddCableDlg dlg = new AddCableDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // create new data grid view row with given cable attributes
                CCable cable = new CCable(
                    CController.instance.preferencesController.convertLength(dlg.Length, eISO_CONVERT.E_CONVERT_TO_LOGIC),
                    CController.instance.preferencesController.convertArea(dlg.Area, eISO_CONVERT.E_CONVERT_TO_LOGIC),
                    dlg.Resistivity,
					0.0,
					dlg.contactResistance );
				cable.name = dlg.CableName;

				DataGridViewRow row = createRow( cable );
                dgvCables.Rows.Add(row);
                m_ilAddedRows.Add(row);

                // set grid view cell current at new added row
                dgvCables.CurrentCell = row.Cells["Cable"];
                // sort grid view rows with new added data grid view row
                switch (dgvCables.SortOrder)
                {
                    case SortOrder.Ascending:
                        // The grid is sorted again in its current direction so the new row moves
                        // to its place; an unsorted grid is left as it is.
                        dgvCables.Sort(dgvCables.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
                        break;
                    case SortOrder.Descending:
                        dgvCables.Sort(dgvCables.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }

		/// <summary>
		/// Unlike .NET, Mono does not make the row of a row-header click current and raises no
		/// RowHeaderMouseClick, so the row is made current here for the delete button.
		/// </summary>
		private void dgvCables_MouseClick(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = dgvCables.HitTest( e.X, e.Y );
			if ( hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex != dgvCables.CurrentCellAddress.Y )
			{
				dgvCables.CurrentCell = dgvCables.Rows[hit.RowIndex].Cells["Cable"];
				dgvCables.Rows[hit.RowIndex].Selected = true;
			}
		}

        private void bnDeleteCable_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = dgvCables.CurrentRow;
            if (currentRow != null)
            {
                // The button reuses the grid's own delete handlers, so the same question is asked
                // and the same lists are updated as when a row is deleted with the keyboard.
                DataGridViewRowCancelEventArgs cancelEvent = new DataGridViewRowCancelEventArgs(currentRow);
                dgvCables_UserDeletingRow(this, cancelEvent);
                if (!cancelEvent.Cancel)
                {
                    dgvCables.Rows.Remove(currentRow);
                    dgvCables_UserDeletedRow(this, new DataGridViewRowEventArgs(currentRow));
                }
            }
        }

		/// <summary>
		/// Event handler called by the current instance when the measure cable resistance button is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void bnMeasureCableResistance_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole form is disabled and shows a wait cursor while the device is
                // measuring, so no edits can happen during the call.
                this.TopLevelControl.UseWaitCursor = true;
                this.TopLevelControl.Enabled = false;

                MessageDisplay display = new MessageDisplay(Strings.PerformingMeasurement);
                display.Show(this.TopLevelControl);
                display.Refresh();

                double cableResistance = 0.0;
                try
				{ 
					cableResistance = CController.instance.modelSettingsController.measureCableResistance( (ushort)cbChannelSelection.SelectedValue );
                } finally
                {
                    this.TopLevelControl.UseWaitCursor = false;
                    this.TopLevelControl.Enabled = true;
                    display.Close();
                }

                // get parameter values of selected cable
                int rowIndex = dgvCables.CurrentCell.RowIndex;
                CCableInputVerification verificator = CCableInputVerification.Instance;

                double length = CController.instance.preferencesController.convertLength(verificator.ExtractFloat((string)dgvCables["Length", rowIndex].Value), eISO_CONVERT.E_CONVERT_TO_LOGIC);
                double area = CController.instance.preferencesController.convertArea(verificator.ExtractFloat((string)dgvCables["Area", rowIndex].Value), eISO_CONVERT.E_CONVERT_TO_LOGIC);
                double contactResistance = verificator.ExtractFloat((string)dgvCables["ContactResistance", rowIndex].Value);
                double cableResistivity = CCable.calculateResistivity(length, area, cableResistance, contactResistance);
                // A result of zero or less means the contact resistance takes up the whole
                // measured resistance, so the row is left unchanged and the user is warned
                // instead.
                if (cableResistivity > 0.0)
                {
                    // set row to custom resistivity
                    DataGridViewComboBoxCell cellMaterial = dgvCables.Rows[rowIndex].Cells["Material"] as DataGridViewComboBoxCell;
                    if (cellMaterial != null)
                    {
                        // A measured value only makes sense as a custom material, so the row is
                        // switched to it before the resistivity is written.
                        cellMaterial.Value = eCABLE_MATERIAL.E_CUSTOM;
                        // set cell resistivity to new calculated resistivity
                        DataGridViewTextBoxCell cellResistivity = dgvCables.Rows[rowIndex].Cells["Resistivity"] as DataGridViewTextBoxCell;
                        if (cellResistivity != null)
                        {
                            materialChanged(cellResistivity, eCABLE_MATERIAL.E_CUSTOM);
                            // The values of CCable.cableMaterialMap() are smaller than 1*10^-8. They are displayed in the cell
                            // with three significant figures.
                            cellResistivity.Value = cableResistivity.ToString("0.###E-00");
                            // The custom value is stored under the current row while the cells
                            // were taken by rowIndex; both refer to the same row because rowIndex
                            // comes from the current cell.
                            m_rowToCustomResistivityMap[dgvCables.CurrentRow] = cableResistivity;
                            // update cable resistance
                            calculateResistance(new DataGridViewCellEventArgs(dgvCables.CurrentCell.ColumnIndex, rowIndex));
                        }
                    }
                }
                else
                    MessageBox.Show(Strings.ContactResistanceGreaterThanCableResistance, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			} catch ( CCommunicationException ex )
            {
                CController.instance.exceptionController.handleCommunicationException(ex);
            } catch (CP20SoftwareVersionException ex)
            {
                CController.instance.exceptionController.handleP20SoftwareException(ex);
            } catch (CApplicationSettingsException ex)
            {
                // handling of CApplicationSettingsException
                eAPPLICATION_SETTINGS_EXCEPTION actualCause = ex.cause;
                // Any other cause of this exception is not reported to the user.
                if (actualCause == eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED)
                    MessageBox.Show(Strings.NoPLMSelected, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} catch ( Exception ex )
            {
                CController.instance.exceptionController.handleGeneralExceptions(ex);
            }
        }
    }
}
