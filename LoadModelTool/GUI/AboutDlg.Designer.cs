namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class AboutDlg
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
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersionCaption = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.groupBoxFirmware = new System.Windows.Forms.GroupBox();
            this.labelDeviceInfoFormat = new System.Windows.Forms.Label();
            this.labelSWFID = new System.Windows.Forms.Label();
            this.labelLoadMonitorModelFormat = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.groupBoxFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black_48x48;
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProductName.Location = new System.Drawing.Point(75, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(0, 20);
            this.labelProductName.TabIndex = 1;
            // 
            // labelVersionCaption
            // 
            this.labelVersionCaption.AutoSize = true;
            this.labelVersionCaption.Location = new System.Drawing.Point(76, 42);
            this.labelVersionCaption.Name = "labelVersionCaption";
            this.labelVersionCaption.Size = new System.Drawing.Size(45, 13);
            this.labelVersionCaption.TabIndex = 2;
            this.labelVersionCaption.Text = "Version:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(127, 42);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(0, 13);
            this.labelVersion.TabIndex = 3;
            // 
            // groupBoxFirmware
            // 
            this.groupBoxFirmware.Controls.Add(this.labelDeviceInfoFormat);
            this.groupBoxFirmware.Controls.Add(this.labelSWFID);
            this.groupBoxFirmware.Controls.Add(this.labelLoadMonitorModelFormat);
            this.groupBoxFirmware.Location = new System.Drawing.Point(12, 72);
            this.groupBoxFirmware.Name = "groupBoxFirmware";
            this.groupBoxFirmware.Size = new System.Drawing.Size(300, 85);
            this.groupBoxFirmware.TabIndex = 4;
            this.groupBoxFirmware.TabStop = false;
            this.groupBoxFirmware.Text = "Supported amplifier firmware";
            // 
            // labelDeviceInfoFormat
            // 
            this.labelDeviceInfoFormat.AutoSize = true;
            this.labelDeviceInfoFormat.Location = new System.Drawing.Point(6, 20);
            this.labelDeviceInfoFormat.Name = "labelDeviceInfoFormat";
            this.labelDeviceInfoFormat.Size = new System.Drawing.Size(0, 13);
            this.labelDeviceInfoFormat.TabIndex = 0;
            // 
            // labelSWFID
            // 
            this.labelSWFID.AutoSize = true;
            this.labelSWFID.Location = new System.Drawing.Point(6, 40);
            this.labelSWFID.Name = "labelSWFID";
            this.labelSWFID.Size = new System.Drawing.Size(0, 13);
            this.labelSWFID.TabIndex = 1;
            // 
            // labelLoadMonitorModelFormat
            // 
            this.labelLoadMonitorModelFormat.AutoSize = true;
            this.labelLoadMonitorModelFormat.Location = new System.Drawing.Point(6, 60);
            this.labelLoadMonitorModelFormat.Name = "labelLoadMonitorModelFormat";
            this.labelLoadMonitorModelFormat.Size = new System.Drawing.Size(0, 13);
            this.labelLoadMonitorModelFormat.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(125, 170);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(324, 205);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersionCaption);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.groupBoxFirmware);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.groupBoxFirmware.ResumeLayout(false);
            this.groupBoxFirmware.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersionCaption;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.GroupBox groupBoxFirmware;
        private System.Windows.Forms.Label labelDeviceInfoFormat;
        private System.Windows.Forms.Label labelSWFID;
        private System.Windows.Forms.Label labelLoadMonitorModelFormat;
        private System.Windows.Forms.Button buttonOK;
    }
}
