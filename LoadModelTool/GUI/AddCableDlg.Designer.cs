namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using System.Drawing;

    partial class AddCableDlg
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
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLength = new System.Windows.Forms.TextBox();
            this.labelArea = new System.Windows.Forms.Label();
            this.textBoxArea = new System.Windows.Forms.TextBox();
            this.labelResistivity = new System.Windows.Forms.Label();
            this.textBoxResistivity = new System.Windows.Forms.TextBox();
            this.labelContactResistance = new System.Windows.Forms.Label();
            this.textBoxContactResistance = new System.Windows.Forms.TextBox();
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
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(12, 44);
            this.labelLength.Name = "labelLength";
            this.labelLength.TabIndex = 2;
            this.labelLength.Text = "Length (m)";
            // 
            // textBoxLength
            // 
            this.textBoxLength.Location = new System.Drawing.Point(148, 41);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.Size = new System.Drawing.Size(100, 20);
            this.textBoxLength.TabIndex = 3;
            // 
            // labelArea
            // 
            this.labelArea.AutoSize = true;
            this.labelArea.Location = new System.Drawing.Point(12, 70);
            this.labelArea.Name = "labelArea";
            this.labelArea.TabIndex = 4;
            this.labelArea.Text = "Area (mm²)";
            // 
            // textBoxArea
            // 
            this.textBoxArea.Location = new System.Drawing.Point(148, 67);
            this.textBoxArea.Name = "textBoxArea";
            this.textBoxArea.Size = new System.Drawing.Size(100, 20);
            this.textBoxArea.TabIndex = 5;
            // 
            // labelResistivity
            // 
            this.labelResistivity.AutoSize = true;
            this.labelResistivity.Location = new System.Drawing.Point(12, 96);
            this.labelResistivity.Name = "labelResistivity";
            this.labelResistivity.TabIndex = 6;
            this.labelResistivity.Text = "Resistivity (Ωm)";
            // 
            // textBoxResistivity
            // 
            this.textBoxResistivity.Location = new System.Drawing.Point(148, 93);
            this.textBoxResistivity.Name = "textBoxResistivity";
            this.textBoxResistivity.Size = new System.Drawing.Size(100, 20);
            this.textBoxResistivity.TabIndex = 7;
            // 
            // labelContactResistance
            // 
            this.labelContactResistance.AutoSize = true;
            this.labelContactResistance.Location = new System.Drawing.Point(12, 122);
            this.labelContactResistance.Name = "labelContactResistance";
            this.labelContactResistance.TabIndex = 8;
            this.labelContactResistance.Text = "Contact Resistance (Ω)";
            // 
            // textBoxContactResistance
            // 
            this.textBoxContactResistance.Location = new System.Drawing.Point(148, 119);
            this.textBoxContactResistance.Name = "textBoxContactResistance";
            this.textBoxContactResistance.Size = new System.Drawing.Size(100, 20);
            this.textBoxContactResistance.TabIndex = 9;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(49, 153);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(136, 153);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddCableDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(260, 188);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.textBoxLength);
            this.Controls.Add(this.labelArea);
            this.Controls.Add(this.textBoxArea);
            this.Controls.Add(this.labelResistivity);
            this.Controls.Add(this.textBoxResistivity);
            this.Controls.Add(this.labelContactResistance);
            this.Controls.Add(this.textBoxContactResistance);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCableDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Cable";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.TextBox textBoxLength;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.TextBox textBoxArea;
        private System.Windows.Forms.Label labelResistivity;
        private System.Windows.Forms.TextBox textBoxResistivity;
        private System.Windows.Forms.Label labelContactResistance;
        private System.Windows.Forms.TextBox textBoxContactResistance;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
