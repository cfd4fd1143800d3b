namespace LoadModelTool.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// class CableSelection
    /// </summary>
    public partial class CableSelection : Form
    {
        /// <summary>
        /// Kept after construction so that OK can walk the bands again in the same order the rows
        /// were created.
        /// </summary>
        private IEnumerator<CBand> m_iBandEnumerator;
                
        /// <summary>
        /// Initializes a new instance of the <see cref="CableSelection"/> class.
        /// </summary>
        public CableSelection()
        {
            InitializeComponent();

            CModel modelState = CController.instance.modelSettingsController.getModel();

            // initialize the cable dropdown box
            DataGridViewComboBoxColumn cableColumn = (DataGridViewComboBoxColumn)this.dataGridViewCableSelection.Columns["ColumnCable"];
            cableColumn.DataSource = modelState.cables;
            cableColumn.DisplayMember = "name";
            // ValueMember "self" makes each cell's value the cable object itself, which OK casts
            // to CCable.
            cableColumn.ValueMember = "self";

            // enumerate for the bands
            m_iBandEnumerator = modelState.bands.GetEnumerator();
            while (this.m_iBandEnumerator.MoveNext())
            {
                // add a band to the cable selection table
                var row = new DataGridViewRow();

                // add a cell for the band name
                var cellName = new DataGridViewTextBoxCell();
                cellName.Value = m_iBandEnumerator.Current.name;

                // Row cell order must match the designer's columns: band name first, then cable.
                row.Cells.Add(cellName);

                // read only
                cellName.ReadOnly = true;

                // add a cell for the cable dropdown
                var cellCable = new DataGridViewComboBoxCell();
                cellCable.DataSource = modelState.cables;
                cellCable.DisplayMember = "name";
                cellCable.ValueMember = "self";
                // The band's current cable is preselected. A value that is not in cables raises
                // DataError.
                cellCable.Value = m_iBandEnumerator.Current.cable.self;

                // insert the row into the table
                row.Cells.Add(cellCable);

                dataGridViewCableSelection.Rows.Add(row);
            }
        }

        /// <summary>
        /// Handles a combo cell value that is not in the cable list by falling back to the first
        /// cable. Any other data error is rethrown. This assumes cables is not empty.
        /// </summary>
        private void dataGridViewCableSelection_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.dataGridViewCableSelection.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn )
            {
                IList<CCable> cables = CController.instance.modelSettingsController.getModel().cables;
                // Fix the problem if possible
                DataGridViewCell cell = this.dataGridViewCableSelection.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!cables.Contains(cell.Value as CCable))
                {
                    cell.Value = cables[0].self;
                    return;
                }
            }

            e.ThrowException = true;
        }
        

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The enumerator was used up by the constructor; Reset restarts it so that band i is
            // matched again with row i.
            m_iBandEnumerator.Reset();
            int i = 0;
            while (m_iBandEnumerator.MoveNext())
            {
                // Relies on the band collection keeping the same order and count it had when the
                // rows were built.
                // Mono's combo cell keeps the chosen cable's name rather than the cable, so a name
                // is looked up among the model's cables.
                object value = dataGridViewCableSelection.Rows[i++].Cells["ColumnCable"].Value;
                m_iBandEnumerator.Current.cable = value as CCable ?? CController.instance.modelSettingsController.getModel().cables.First(cable => cable.name == (string)value);
            }

            DialogResult = DialogResult.OK;
        }

        private void dataGridViewCableSelection_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which is skipped.
            if (this.dataGridViewCableSelection.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0)
            {
                // restore cell selection, then open the dropdown of the clicked cell
                this.dataGridViewCableSelection.SelectionMode = DataGridViewSelectionMode.CellSelect;

                // BeginEdit(true) creates the editing control so the dropdown can open on the
                // first click instead of needing a second one.
                this.dataGridViewCableSelection.BeginEdit(true);

                DataGridViewComboBoxEditingControl cbEditingControl = this.dataGridViewCableSelection.EditingControl as DataGridViewComboBoxEditingControl;
                if (cbEditingControl != null)
                {
                    cbEditingControl.DroppedDown = true;
                }
            }
        }
    }
}
