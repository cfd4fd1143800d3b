namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class CableSelection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dataGridViewCableSelection = new System.Windows.Forms.DataGridView();
            this.ColumnBand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCable = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCableSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(171, 190);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dataGridViewCableSelection
            // 
            this.dataGridViewCableSelection.AllowUserToAddRows = false;
            this.dataGridViewCableSelection.AllowUserToDeleteRows = false;
            this.dataGridViewCableSelection.AllowUserToResizeColumns = false;
            this.dataGridViewCableSelection.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewCableSelection.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCableSelection.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewCableSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCableSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBand,
            this.ColumnCable});
            this.dataGridViewCableSelection.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewCableSelection.MultiSelect = false;
            this.dataGridViewCableSelection.Name = "dataGridViewCableSelection";
            this.dataGridViewCableSelection.RowHeadersVisible = false;
            this.dataGridViewCableSelection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewCableSelection.Size = new System.Drawing.Size(311, 150);
            this.dataGridViewCableSelection.TabIndex = 5;
            this.dataGridViewCableSelection.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCableSelection_CellClick);
            this.dataGridViewCableSelection.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewCableSelection_DataError);
            // 
            // ColumnBand
            // 
            this.ColumnBand.HeaderText = "Band";
            this.ColumnBand.Name = "ColumnBand";
            this.ColumnBand.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCable
            // 
            this.ColumnCable.HeaderText = "Cable";
            this.ColumnCable.Name = "ColumnCable";
            this.ColumnCable.Width = 200;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(90, 190);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // CableSelection
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(332, 236);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.dataGridViewCableSelection);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CableSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cable Selection";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCableSelection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridView dataGridViewCableSelection;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBand;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCable;
    }
}
