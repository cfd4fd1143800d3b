namespace LoadModelTool.GUI
{
    partial class CablesGridViewControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle resistanceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbChannelSelection = new System.Windows.Forms.ComboBox();
            this.bnMeasureResistivity = new System.Windows.Forms.Button();
            this.bnAddCable = new System.Windows.Forms.Button();
            this.dgvCables = new System.Windows.Forms.DataGridView();
            this.Cable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Material = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Resistivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactResistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Resistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bnDeleteCable = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCables)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbChannelSelection);
            this.groupBox1.Controls.Add(this.bnMeasureResistivity);
            this.groupBox1.Location = new System.Drawing.Point(340, 205);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 55);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(229, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Connected to channel:";
            // 
            // cbChannelSelection
            // 
            this.cbChannelSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbChannelSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannelSelection.FormattingEnabled = true;
            this.cbChannelSelection.Location = new System.Drawing.Point(347, 21);
            this.cbChannelSelection.Name = "cbChannelSelection";
            this.cbChannelSelection.Size = new System.Drawing.Size(87, 21);
            this.cbChannelSelection.TabIndex = 1;
            // 
            // bnMeasureResistivity
            // 
            this.bnMeasureResistivity.Location = new System.Drawing.Point(6, 19);
            this.bnMeasureResistivity.Name = "bnMeasureResistivity";
            this.bnMeasureResistivity.Size = new System.Drawing.Size(217, 23);
            this.bnMeasureResistivity.TabIndex = 0;
            this.bnMeasureResistivity.Text = "Measure resistivity for the selected cable";
            this.bnMeasureResistivity.UseVisualStyleBackColor = true;
            this.bnMeasureResistivity.Click += new System.EventHandler(this.bnMeasureCableResistance_Click);
            // 
            // bnAddCable
            // 
            this.bnAddCable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnAddCable.Location = new System.Drawing.Point(0, 224);
            this.bnAddCable.Name = "bnAddCable";
            this.bnAddCable.Size = new System.Drawing.Size(110, 23);
            this.bnAddCable.TabIndex = 1;
            this.bnAddCable.Text = "Add cable...";
            this.bnAddCable.UseVisualStyleBackColor = true;
            this.bnAddCable.Click += new System.EventHandler(this.bnAddCable_Click);
            // 
            // dgvCables
            // 
            this.dgvCables.AllowUserToAddRows = false;
            this.dgvCables.AllowUserToResizeColumns = false;
            this.dgvCables.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgvCables.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dgvCables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCables.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cable,
            this.Length,
            this.Area,
            this.Material,
            this.Resistivity,
            this.ContactResistance,
            this.Resistance});
            this.dgvCables.Location = new System.Drawing.Point(0, 0);
            this.dgvCables.MultiSelect = false;
            this.dgvCables.Name = "dgvCables";
            this.dgvCables.RowHeadersWidth = 25;
            this.dgvCables.ShowEditingIcon = false;
            this.dgvCables.ShowRowErrors = false;
            this.dgvCables.Size = new System.Drawing.Size(780, 200);
            this.dgvCables.TabIndex = 0;
            this.dgvCables.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCables_UserDeletingRow);
            this.dgvCables.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvCables_SortCompare);
            this.dgvCables.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvCables_UserDeletedRow);
            this.dgvCables.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCables_CellValidating);
            this.dgvCables.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCables_CellEndEdit);
            this.dgvCables.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCables_CellFormatting);
            this.dgvCables.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCables_CellClick);
            this.dgvCables.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCables_EditingControlShowing);
            this.dgvCables.SelectionChanged += new System.EventHandler(this.dgvCables_SelectionChanged);
            this.dgvCables.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvCables_MouseClick);
            // 
            // Cable
            // 
            this.Cable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Cable.Frozen = true;
            this.Cable.HeaderText = "Name";
            this.Cable.Name = "Cable";
            this.Cable.Width = 58;
            // 
            // Length
            // 
            this.Length.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Length.HeaderText = "Length (m)";
            this.Length.Name = "Length";
            this.Length.Width = 74;
            // 
            // Area
            // 
            this.Area.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Area.HeaderText = "Area (mm²)";
            this.Area.Name = "Area";
            this.Area.Width = 74;
            // 
            // Material
            // 
            this.Material.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Material.HeaderText = "Material";
            this.Material.Name = "Material";
            this.Material.Width = 130;
            // 
            // Resistivity
            // 
            this.Resistivity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Resistivity.HeaderText = "Resistivity (Ωm)";
            this.Resistivity.Name = "Resistivity";
            this.Resistivity.Width = 95;
            // 
            // ContactResistance
            // 
            this.ContactResistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ContactResistance.HeaderText = "Contact Resistance (Ω)";
            this.ContactResistance.Name = "ContactResistance";
            this.ContactResistance.Width = 115;
            // 
            // Resistance
            // 
            this.Resistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resistanceStyle.BackColor = System.Drawing.SystemColors.GrayText;
            this.Resistance.DefaultCellStyle = resistanceStyle;
            this.Resistance.HeaderText = "Total Resistance (Ω)";
            this.Resistance.Name = "Resistance";
            this.Resistance.ReadOnly = true;
            this.Resistance.ToolTipText = "= (2 * Length * Resistivity / Area) + (4 * Contact Resistance)";
            this.Resistance.Width = 104;
            // 
            // bnDeleteCable
            // 
            this.bnDeleteCable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnDeleteCable.Location = new System.Drawing.Point(116, 224);
            this.bnDeleteCable.Name = "bnDeleteCable";
            this.bnDeleteCable.Size = new System.Drawing.Size(110, 23);
            this.bnDeleteCable.TabIndex = 2;
            this.bnDeleteCable.Text = "Delete cable";
            this.bnDeleteCable.UseVisualStyleBackColor = true;
            this.bnDeleteCable.Click += new System.EventHandler(this.bnDeleteCable_Click);
            // 
            // CablesGridViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bnDeleteCable);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bnAddCable);
            this.Controls.Add(this.dgvCables);
            this.Name = "CablesGridViewControl";
            this.Size = new System.Drawing.Size(780, 260);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCables)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbChannelSelection;
        private System.Windows.Forms.Button bnMeasureResistivity;
        private System.Windows.Forms.Button bnAddCable;
        private System.Windows.Forms.DataGridView dgvCables;
        private System.Windows.Forms.Button bnDeleteCable;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cable;
        private System.Windows.Forms.DataGridViewTextBoxColumn Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn Area;
        private System.Windows.Forms.DataGridViewComboBoxColumn Material;
        private System.Windows.Forms.DataGridViewTextBoxColumn Resistivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactResistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Resistance;
    }
}
