namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class BandSettings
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
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.dataGridViewBand = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLowFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHiFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSensitivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImpedance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBand)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(375, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(294, 168);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Location = new System.Drawing.Point(630, 50);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(103, 23);
            this.buttonMoveUp.TabIndex = 2;
            this.buttonMoveUp.Text = "Move Band Up";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Location = new System.Drawing.Point(630, 140);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(102, 23);
            this.buttonMoveDown.TabIndex = 3;
            this.buttonMoveDown.Text = "Move Band Down";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(buttonMoveDown_Click);
            // 
            // dataGridViewBand
            // 
            this.dataGridViewBand.AllowUserToAddRows = false;
            this.dataGridViewBand.AllowUserToDeleteRows = false;
            this.dataGridViewBand.AllowUserToResizeColumns = false;
            this.dataGridViewBand.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewBand.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewBand.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewBand.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewBand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnLowFreq,
            this.ColumnHiFreq,
            this.ColumnSensitivity,
            this.ColumnImpedance,
            this.ColumnPower});
            this.dataGridViewBand.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dataGridViewBand.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewBand.MultiSelect = false;
            this.dataGridViewBand.Name = "dataGridViewBand";
            this.dataGridViewBand.RowHeadersWidth = 25;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dataGridViewBand.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewBand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewBand.ShowEditingIcon = false;
            this.dataGridViewBand.ShowRowErrors = false;
            this.dataGridViewBand.Size = new System.Drawing.Size(610, 150);
            this.dataGridViewBand.TabIndex = 1;
            this.dataGridViewBand.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewBand_CellValidating);
            this.dataGridViewBand.SelectionChanged += new System.EventHandler(this.dataGridViewBand_SelectionChanged);
            this.dataGridViewBand.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewBand_MouseClick);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnName.Width = 60;
            // 
            // ColumnLowFreq
            // 
            this.ColumnLowFreq.HeaderText = "Low Frequency (Hz)";
            this.ColumnLowFreq.Name = "ColumnLowFreq";
            this.ColumnLowFreq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnHiFreq
            // 
            this.ColumnHiFreq.HeaderText = "High Frequency (Hz)";
            this.ColumnHiFreq.Name = "ColumnHiFreq";
            this.ColumnHiFreq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSensitivity
            // 
            this.ColumnSensitivity.HeaderText = "Sensitivity (dB@1W1m)";
            this.ColumnSensitivity.Name = "ColumnSensitivity";
            this.ColumnSensitivity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnImpedance
            // 
            this.ColumnImpedance.HeaderText = "Impedance (Ω)";
            this.ColumnImpedance.Name = "ColumnImpedance";
            this.ColumnImpedance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPower
            // 
            this.ColumnPower.HeaderText = "Power (W cont.)";
            this.ColumnPower.Name = "ColumnPower";
            this.ColumnPower.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BandSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 198);
            this.Controls.Add(this.dataGridViewBand);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "BandSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Band Settings";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBand)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.DataGridView dataGridViewBand;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLowFreq;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHiFreq;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSensitivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImpedance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPower;
    }
}
