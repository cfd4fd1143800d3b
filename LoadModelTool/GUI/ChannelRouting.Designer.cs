namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class ChannelRouting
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxChannelRouting = new System.Windows.Forms.GroupBox();
            this.gbCable = new System.Windows.Forms.GroupBox();
            this.bnSelectCableForAllChannels = new System.Windows.Forms.Button();
            this.cbCables = new System.Windows.Forms.ComboBox();
            this.dataGridViewChannelRouting = new System.Windows.Forms.DataGridView();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Band = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.OutputVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cable = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxChannelRouting.SuspendLayout();
            this.gbCable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelRouting)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxChannelRouting
            // 
            this.groupBoxChannelRouting.Controls.Add(this.gbCable);
            this.groupBoxChannelRouting.Controls.Add(this.dataGridViewChannelRouting);
            this.groupBoxChannelRouting.Location = new System.Drawing.Point(12, 12);
            this.groupBoxChannelRouting.Name = "groupBoxChannelRouting";
            this.groupBoxChannelRouting.Size = new System.Drawing.Size(360, 220);
            this.groupBoxChannelRouting.TabIndex = 0;
            this.groupBoxChannelRouting.TabStop = false;
            this.groupBoxChannelRouting.Text = "Channel routing";
            // 
            // gbCable
            // 
            this.gbCable.Controls.Add(this.bnSelectCableForAllChannels);
            this.gbCable.Controls.Add(this.cbCables);
            this.gbCable.Location = new System.Drawing.Point(6, 164);
            this.gbCable.Name = "gbCable";
            this.gbCable.Size = new System.Drawing.Size(258, 50);
            this.gbCable.TabIndex = 1;
            this.gbCable.TabStop = false;
            this.gbCable.Text = "Cable";
            // 
            // bnSelectCableForAllChannels
            // 
            this.bnSelectCableForAllChannels.Location = new System.Drawing.Point(122, 17);
            this.bnSelectCableForAllChannels.Name = "bnSelectCableForAllChannels";
            this.bnSelectCableForAllChannels.Size = new System.Drawing.Size(130, 23);
            this.bnSelectCableForAllChannels.TabIndex = 1;
            this.bnSelectCableForAllChannels.Text = "Select for all channels";
            this.bnSelectCableForAllChannels.UseVisualStyleBackColor = true;
            this.bnSelectCableForAllChannels.Click += new System.EventHandler(this.bnSelectCableForAllChannels_Click);
            // 
            // cbCables
            // 
            this.cbCables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCables.FormattingEnabled = true;
            this.cbCables.Location = new System.Drawing.Point(6, 19);
            this.cbCables.Name = "cbCables";
            this.cbCables.Size = new System.Drawing.Size(110, 21);
            this.cbCables.TabIndex = 0;
            // 
            // dataGridViewChannelRouting
            // 
            this.dataGridViewChannelRouting.AllowUserToAddRows = false;
            this.dataGridViewChannelRouting.AllowUserToDeleteRows = false;
            this.dataGridViewChannelRouting.AllowUserToResizeColumns = false;
            this.dataGridViewChannelRouting.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewChannelRouting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewChannelRouting.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewChannelRouting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewChannelRouting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewChannelRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Channel,
            this.Band,
            this.OutputVoltage,
            this.Cable});
            this.dataGridViewChannelRouting.Location = new System.Drawing.Point(6, 19);
            this.dataGridViewChannelRouting.MultiSelect = false;
            this.dataGridViewChannelRouting.Name = "dataGridViewChannelRouting";
            this.dataGridViewChannelRouting.RowHeadersVisible = false;
            this.dataGridViewChannelRouting.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewChannelRouting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewChannelRouting.ShowEditingIcon = false;
            this.dataGridViewChannelRouting.ShowRowErrors = false;
            this.dataGridViewChannelRouting.Size = new System.Drawing.Size(348, 139);
            this.dataGridViewChannelRouting.TabIndex = 0;
            this.dataGridViewChannelRouting.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChannelRouting_CellValueChanged);
            this.dataGridViewChannelRouting.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChannelRouting_CellClick);
            this.dataGridViewChannelRouting.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewChannelRouting_EditingControlShowing);
            // 
            // Channel
            // 
            this.Channel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Channel.HeaderText = "Channel";
            this.Channel.Name = "Channel";
            this.Channel.ReadOnly = true;
            this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Channel.Width = 60;
            // 
            // Band
            // 
            this.Band.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Band.HeaderText = "Band";
            this.Band.Name = "Band";
            this.Band.Width = 110;
            // 
            // OutputVoltage
            // 
            this.OutputVoltage.HeaderText = "Output voltage";
            this.OutputVoltage.Name = "OutputVoltage";
            this.OutputVoltage.ReadOnly = true;
            this.OutputVoltage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OutputVoltage.Width = 90;
            // 
            // Cable
            // 
            this.Cable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Cable.HeaderText = "Cable";
            this.Cable.Name = "Cable";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(111, 242);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(198, 242);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChannelRouting
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 277);
            this.Controls.Add(this.groupBoxChannelRouting);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChannelRouting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channel Routing";
            this.groupBoxChannelRouting.ResumeLayout(false);
            this.gbCable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelRouting)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBoxChannelRouting;
        private System.Windows.Forms.GroupBox gbCable;
        private System.Windows.Forms.Button bnSelectCableForAllChannels;
        private System.Windows.Forms.ComboBox cbCables;
        private System.Windows.Forms.DataGridView dataGridViewChannelRouting;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewComboBoxColumn Band;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutputVoltage;
        private System.Windows.Forms.DataGridViewComboBoxColumn Cable;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
