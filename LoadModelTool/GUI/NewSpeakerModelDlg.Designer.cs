namespace LoadModelTool.GUI
{
  partial class NewSpeakerModelDlg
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle rowStyle = new System.Windows.Forms.DataGridViewCellStyle();
      this.groupBoxGeneralInfo = new System.Windows.Forms.GroupBox();
      this.textBoxHostText = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxModel = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxManufacturer = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBoxBand = new System.Windows.Forms.GroupBox();
      this.buttonDeleteBand = new System.Windows.Forms.Button();
      this.buttonAddBand = new System.Windows.Forms.Button();
      this.dataGridViewBand = new System.Windows.Forms.DataGridView();
      this.BandName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.LowFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.HiFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Sensitivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Impedance = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Power = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBoxCable = new System.Windows.Forms.GroupBox();
      this.cablesGridViewControl = new CablesGridViewControl();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.groupBoxGeneralInfo.SuspendLayout();
      this.groupBoxBand.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBand)).BeginInit();
      this.groupBoxCable.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxGeneralInfo
      // 
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxHostText);
      this.groupBoxGeneralInfo.Controls.Add(this.label3);
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxModel);
      this.groupBoxGeneralInfo.Controls.Add(this.label2);
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxManufacturer);
      this.groupBoxGeneralInfo.Controls.Add(this.label1);
      this.groupBoxGeneralInfo.Location = new System.Drawing.Point(12, 12);
      this.groupBoxGeneralInfo.Name = "groupBoxGeneralInfo";
      this.groupBoxGeneralInfo.Size = new System.Drawing.Size(768, 74);
      this.groupBoxGeneralInfo.TabIndex = 0;
      this.groupBoxGeneralInfo.TabStop = false;
      this.groupBoxGeneralInfo.Text = "General information";
      // 
      // textBoxHostText
      // 
      this.textBoxHostText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textBoxHostText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxHostText.Location = new System.Drawing.Point(530, 42);
      this.textBoxHostText.MaxLength = 8;
      this.textBoxHostText.Name = "textBoxHostText";
      this.textBoxHostText.Size = new System.Drawing.Size(100, 20);
      this.textBoxHostText.TabIndex = 5;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(527, 26);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(179, 13);
      this.label3.TabIndex = 4;
      this.label3.Text = "Name used in amplifier (max 8 chars)";
      // 
      // textBoxModel
      // 
      this.textBoxModel.Location = new System.Drawing.Point(270, 42);
      this.textBoxModel.Name = "textBoxModel";
      this.textBoxModel.Size = new System.Drawing.Size(239, 20);
      this.textBoxModel.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(267, 27);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(36, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Model";
      // 
      // textBoxManufacturer
      // 
      this.textBoxManufacturer.Location = new System.Drawing.Point(9, 42);
      this.textBoxManufacturer.Name = "textBoxManufacturer";
      this.textBoxManufacturer.Size = new System.Drawing.Size(240, 20);
      this.textBoxManufacturer.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(70, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Manufacturer";
      // 
      // groupBoxBand
      // 
      this.groupBoxBand.Controls.Add(this.buttonDeleteBand);
      this.groupBoxBand.Controls.Add(this.buttonAddBand);
      this.groupBoxBand.Controls.Add(this.dataGridViewBand);
      this.groupBoxBand.Location = new System.Drawing.Point(11, 92);
      this.groupBoxBand.Name = "groupBoxBand";
      this.groupBoxBand.Size = new System.Drawing.Size(770, 220);
      this.groupBoxBand.TabIndex = 1;
      this.groupBoxBand.TabStop = false;
      this.groupBoxBand.Text = "Bands";
      // 
      // buttonDeleteBand
      // 
      this.buttonDeleteBand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonDeleteBand.Location = new System.Drawing.Point(122, 175);
      this.buttonDeleteBand.Name = "buttonDeleteBand";
      this.buttonDeleteBand.Size = new System.Drawing.Size(110, 23);
      this.buttonDeleteBand.TabIndex = 2;
      this.buttonDeleteBand.Text = "Delete band";
      this.buttonDeleteBand.UseVisualStyleBackColor = true;
      this.buttonDeleteBand.Click += new System.EventHandler(this.buttonDeleteBand_Click);
      // 
      // buttonAddBand
      // 
      this.buttonAddBand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonAddBand.Location = new System.Drawing.Point(6, 175);
      this.buttonAddBand.Name = "buttonAddBand";
      this.buttonAddBand.Size = new System.Drawing.Size(110, 23);
      this.buttonAddBand.TabIndex = 1;
      this.buttonAddBand.Text = "Add band ...";
      this.buttonAddBand.UseVisualStyleBackColor = true;
      this.buttonAddBand.Click += new System.EventHandler(this.buttonAddBand_Click);
      // 
      // dataGridViewBand
      // 
      this.dataGridViewBand.AllowUserToAddRows = false;
      this.dataGridViewBand.AllowUserToResizeColumns = false;
      this.dataGridViewBand.AllowUserToResizeRows = false;
      alternatingRowStyle.BackColor = System.Drawing.SystemColors.ControlLight;
      this.dataGridViewBand.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
      this.dataGridViewBand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridViewBand.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dataGridViewBand.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataGridViewBand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewBand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BandName,
            this.LowFreq,
            this.HiFreq,
            this.Sensitivity,
            this.Impedance,
            this.Power});
      this.dataGridViewBand.ImeMode = System.Windows.Forms.ImeMode.On;
      this.dataGridViewBand.Location = new System.Drawing.Point(6, 19);
      this.dataGridViewBand.MultiSelect = false;
      this.dataGridViewBand.Name = "dataGridViewBand";
      this.dataGridViewBand.RowHeadersWidth = 25;
      rowStyle.BackColor = System.Drawing.Color.White;
      this.dataGridViewBand.RowsDefaultCellStyle = rowStyle;
      this.dataGridViewBand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewBand.ShowEditingIcon = false;
      this.dataGridViewBand.ShowRowErrors = false;
      this.dataGridViewBand.Size = new System.Drawing.Size(758, 130);
      this.dataGridViewBand.TabIndex = 0;
      this.dataGridViewBand.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewBand_UserDeletingRow);
      this.dataGridViewBand.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewBand_CellValidating);
      this.dataGridViewBand.SelectionChanged += new System.EventHandler(this.dataGridViewBand_SelectionChanged);
      // 
      // BandName
      // 
      this.BandName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.BandName.HeaderText = "Name";
      this.BandName.Name = "BandName";
      this.BandName.Width = 58;
      // 
      // LowFreq
      // 
      this.LowFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.LowFreq.HeaderText = "Low Freq (Hz)";
      this.LowFreq.Name = "LowFreq";
      this.LowFreq.Width = 88;
      // 
      // HiFreq
      // 
      this.HiFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.HiFreq.HeaderText = "High Freq (Hz)";
      this.HiFreq.Name = "HiFreq";
      this.HiFreq.Width = 73;
      // 
      // Sensitivity
      // 
      this.Sensitivity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Sensitivity.HeaderText = "Sensitivity (dB@1W1m)";
      this.Sensitivity.Name = "Sensitivity";
      this.Sensitivity.Width = 129;
      // 
      // Impedance
      // 
      this.Impedance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Impedance.HeaderText = "Impedance (Ω)";
      this.Impedance.Name = "Impedance";
      this.Impedance.Width = 93;
      // 
      // Power
      // 
      this.Power.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Power.HeaderText = "Power (W)";
      this.Power.Name = "Power";
      this.Power.ToolTipText = "Rated continous power for the cabinet. Power AES.";
      this.Power.Width = 74;
      // 
      // groupBoxCable
      // 
      this.groupBoxCable.Controls.Add(this.cablesGridViewControl);
      this.groupBoxCable.Location = new System.Drawing.Point(11, 318);
      this.groupBoxCable.Name = "groupBoxCable";
      this.groupBoxCable.Size = new System.Drawing.Size(769, 250);
      this.groupBoxCable.TabIndex = 2;
      this.groupBoxCable.TabStop = false;
      this.groupBoxCable.Text = "Cables";
      // 
      // cablesGridViewControl
      // 
      this.cablesGridViewControl.Location = new System.Drawing.Point(7, 20);
      this.cablesGridViewControl.Name = "cablesGridViewControl";
      this.cablesGridViewControl.Size = new System.Drawing.Size(757, 224);
      this.cablesGridViewControl.TabIndex = 0;
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonOK.Location = new System.Drawing.Point(309, 585);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(72, 23);
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonCancel.Location = new System.Drawing.Point(415, 584);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(72, 23);
      this.buttonCancel.TabIndex = 4;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // NewSpeakerModelDlg
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(794, 618);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupBoxCable);
      this.Controls.Add(this.groupBoxBand);
      this.Controls.Add(this.groupBoxGeneralInfo);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "NewSpeakerModelDlg";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "New Speaker Model";
      this.groupBoxGeneralInfo.ResumeLayout(false);
      this.groupBoxGeneralInfo.PerformLayout();
      this.groupBoxBand.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBand)).EndInit();
      this.groupBoxCable.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxGeneralInfo;
    private System.Windows.Forms.TextBox textBoxHostText;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxModel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxManufacturer;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBoxBand;
    private System.Windows.Forms.DataGridView dataGridViewBand;
    private System.Windows.Forms.Button buttonAddBand;
    private System.Windows.Forms.Button buttonDeleteBand;
    private System.Windows.Forms.GroupBox groupBoxCable;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private CablesGridViewControl cablesGridViewControl;
    private System.Windows.Forms.DataGridViewTextBoxColumn BandName;
    private System.Windows.Forms.DataGridViewTextBoxColumn LowFreq;
    private System.Windows.Forms.DataGridViewTextBoxColumn HiFreq;
    private System.Windows.Forms.DataGridViewTextBoxColumn Sensitivity;
    private System.Windows.Forms.DataGridViewTextBoxColumn Impedance;
    private System.Windows.Forms.DataGridViewTextBoxColumn Power;
  }
}
