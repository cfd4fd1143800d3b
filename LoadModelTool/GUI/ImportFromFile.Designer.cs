namespace LoadModelTool.GUI
{
  partial class ImportFromFile
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.DataGridView dgvBandRouting;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.TreeView tvSelection;
    private System.Windows.Forms.Button bnOK;
    private System.Windows.Forms.Button bnCancel;
    private System.Windows.Forms.DataGridViewTextBoxColumn FromBand;
    private System.Windows.Forms.DataGridViewComboBoxColumn ToBand;
    private System.Windows.Forms.DataGridViewTextBoxColumn NewBandName;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label lblSpeaker;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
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
      this.dgvBandRouting = new System.Windows.Forms.DataGridView();
      this.FromBand = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ToBand = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.NewBandName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.tvSelection = new System.Windows.Forms.TreeView();
      this.bnOK = new System.Windows.Forms.Button();
      this.bnCancel = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.lblSpeaker = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBandRouting)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvBandRouting
      // 
      this.dgvBandRouting.AllowUserToAddRows = false;
      this.dgvBandRouting.AllowUserToDeleteRows = false;
      this.dgvBandRouting.AllowUserToResizeColumns = false;
      this.dgvBandRouting.AllowUserToResizeRows = false;
      this.dgvBandRouting.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dgvBandRouting.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvBandRouting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvBandRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FromBand,
            this.ToBand,
            this.NewBandName});
      this.dgvBandRouting.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvBandRouting.Location = new System.Drawing.Point(3, 16);
      this.dgvBandRouting.Name = "dgvBandRouting";
      this.dgvBandRouting.RowHeadersVisible = false;
      this.dgvBandRouting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dgvBandRouting.Size = new System.Drawing.Size(759, 131);
      this.dgvBandRouting.TabIndex = 0;
      this.dgvBandRouting.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBandRouting_CellEndEdit);
      this.dgvBandRouting.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBandRouting_CellClick);
      this.dgvBandRouting.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvBandRouting_EditingControlShowing);
      // 
      // FromBand
      // 
      this.FromBand.HeaderText = "From";
      this.FromBand.Name = "FromBand";
      this.FromBand.ReadOnly = true;
      // 
      // ToBand
      // 
      this.ToBand.HeaderText = "To";
      this.ToBand.Name = "ToBand";
      // 
      // NewBandName
      // 
      this.NewBandName.HeaderText = "New band name";
      this.NewBandName.MaxInputLength = 4;
      this.NewBandName.Name = "NewBandName";
      this.NewBandName.Width = 120;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.dgvBandRouting);
      this.groupBox1.Location = new System.Drawing.Point(12, 414);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(765, 150);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Band routing";
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.tvSelection);
      this.groupBox2.Location = new System.Drawing.Point(12, 58);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(765, 350);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Band and measurement selection";
      // 
      // tvSelection
      // 
      this.tvSelection.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvSelection.Location = new System.Drawing.Point(3, 16);
      this.tvSelection.Name = "tvSelection";
      this.tvSelection.ShowNodeToolTips = true;
      this.tvSelection.Size = new System.Drawing.Size(759, 331);
      this.tvSelection.TabIndex = 0;
      this.tvSelection.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSelection_AfterCheck);
      // 
      // bnOK
      // 
      this.bnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.bnOK.Location = new System.Drawing.Point(318, 581);
      this.bnOK.Name = "bnOK";
      this.bnOK.Size = new System.Drawing.Size(75, 23);
      this.bnOK.TabIndex = 2;
      this.bnOK.Text = "OK";
      this.bnOK.UseVisualStyleBackColor = true;
      this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
      // 
      // bnCancel
      // 
      this.bnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bnCancel.Location = new System.Drawing.Point(399, 581);
      this.bnCancel.Name = "bnCancel";
      this.bnCancel.Size = new System.Drawing.Size(75, 23);
      this.bnCancel.TabIndex = 3;
      this.bnCancel.Text = "Cancel";
      this.bnCancel.UseVisualStyleBackColor = true;
      this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.lblSpeaker);
      this.groupBox3.Location = new System.Drawing.Point(15, 12);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(759, 40);
      this.groupBox3.TabIndex = 4;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Speaker model";
      // 
      // lblSpeaker
      // 
      this.lblSpeaker.AutoSize = true;
      this.lblSpeaker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSpeaker.Location = new System.Drawing.Point(16, 16);
      this.lblSpeaker.Name = "lblSpeaker";
      this.lblSpeaker.Size = new System.Drawing.Size(11, 13);
      this.lblSpeaker.TabIndex = 0;
      this.lblSpeaker.Text = "-";
      // 
      // ImportFromFile
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(792, 616);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.bnCancel);
      this.Controls.Add(this.bnOK);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(600, 650);
      this.Name = "ImportFromFile";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Import From File";
      ((System.ComponentModel.ISupportInitialize)(this.dgvBandRouting)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
