namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class AddBandDlg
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
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelLowFrequency = new System.Windows.Forms.Label();
            this.textBoxLowFrequency = new System.Windows.Forms.TextBox();
            this.labelHighFrequency = new System.Windows.Forms.Label();
            this.textBoxHighFrequency = new System.Windows.Forms.TextBox();
            this.labelSensitivity = new System.Windows.Forms.Label();
            this.textBoxSensitivity = new System.Windows.Forms.TextBox();
            this.labelImpedance = new System.Windows.Forms.Label();
            this.textBoxImpedance = new System.Windows.Forms.TextBox();
            this.labelPower = new System.Windows.Forms.Label();
            this.textBoxPower = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 18);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(148, 15);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(100, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // labelLowFrequency
            // 
            this.labelLowFrequency.AutoSize = true;
            this.labelLowFrequency.Location = new System.Drawing.Point(12, 44);
            this.labelLowFrequency.Name = "labelLowFrequency";
            this.labelLowFrequency.TabIndex = 2;
            this.labelLowFrequency.Text = "Low frequency (Hz)";
            // 
            // textBoxLowFrequency
            // 
            this.textBoxLowFrequency.Location = new System.Drawing.Point(148, 41);
            this.textBoxLowFrequency.Name = "textBoxLowFrequency";
            this.textBoxLowFrequency.Size = new System.Drawing.Size(100, 20);
            this.textBoxLowFrequency.TabIndex = 3;
            // 
            // labelHighFrequency
            // 
            this.labelHighFrequency.AutoSize = true;
            this.labelHighFrequency.Location = new System.Drawing.Point(12, 70);
            this.labelHighFrequency.Name = "labelHighFrequency";
            this.labelHighFrequency.TabIndex = 4;
            this.labelHighFrequency.Text = "High frequency (Hz)";
            // 
            // textBoxHighFrequency
            // 
            this.textBoxHighFrequency.Location = new System.Drawing.Point(148, 67);
            this.textBoxHighFrequency.Name = "textBoxHighFrequency";
            this.textBoxHighFrequency.Size = new System.Drawing.Size(100, 20);
            this.textBoxHighFrequency.TabIndex = 5;
            // 
            // labelSensitivity
            // 
            this.labelSensitivity.AutoSize = true;
            this.labelSensitivity.Location = new System.Drawing.Point(12, 96);
            this.labelSensitivity.Name = "labelSensitivity";
            this.labelSensitivity.TabIndex = 6;
            this.labelSensitivity.Text = "Sensitivity (dB@1W1m)";
            // 
            // textBoxSensitivity
            // 
            this.textBoxSensitivity.Location = new System.Drawing.Point(148, 93);
            this.textBoxSensitivity.Name = "textBoxSensitivity";
            this.textBoxSensitivity.Size = new System.Drawing.Size(100, 20);
            this.textBoxSensitivity.TabIndex = 7;
            // 
            // labelImpedance
            // 
            this.labelImpedance.AutoSize = true;
            this.labelImpedance.Location = new System.Drawing.Point(12, 122);
            this.labelImpedance.Name = "labelImpedance";
            this.labelImpedance.TabIndex = 8;
            this.labelImpedance.Text = "Impedance (Ω)";
            // 
            // textBoxImpedance
            // 
            this.textBoxImpedance.Location = new System.Drawing.Point(148, 119);
            this.textBoxImpedance.Name = "textBoxImpedance";
            this.textBoxImpedance.Size = new System.Drawing.Size(100, 20);
            this.textBoxImpedance.TabIndex = 9;
            // 
            // labelPower
            // 
            this.labelPower.AutoSize = true;
            this.labelPower.Location = new System.Drawing.Point(12, 148);
            this.labelPower.Name = "labelPower";
            this.labelPower.TabIndex = 10;
            this.labelPower.Text = "Power (W)";
            // 
            // textBoxPower
            // 
            this.textBoxPower.Location = new System.Drawing.Point(148, 145);
            this.textBoxPower.Name = "textBoxPower";
            this.textBoxPower.Size = new System.Drawing.Size(100, 20);
            this.textBoxPower.TabIndex = 11;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(49, 179);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(136, 179);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddBandDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(260, 214);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelLowFrequency);
            this.Controls.Add(this.textBoxLowFrequency);
            this.Controls.Add(this.labelHighFrequency);
            this.Controls.Add(this.textBoxHighFrequency);
            this.Controls.Add(this.labelSensitivity);
            this.Controls.Add(this.textBoxSensitivity);
            this.Controls.Add(this.labelImpedance);
            this.Controls.Add(this.textBoxImpedance);
            this.Controls.Add(this.labelPower);
            this.Controls.Add(this.textBoxPower);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBandDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Band";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelLowFrequency;
        private System.Windows.Forms.TextBox textBoxLowFrequency;
        private System.Windows.Forms.Label labelHighFrequency;
        private System.Windows.Forms.TextBox textBoxHighFrequency;
        private System.Windows.Forms.Label labelSensitivity;
        private System.Windows.Forms.TextBox textBoxSensitivity;
        private System.Windows.Forms.Label labelImpedance;
        private System.Windows.Forms.TextBox textBoxImpedance;
        private System.Windows.Forms.Label labelPower;
        private System.Windows.Forms.TextBox textBoxPower;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
