namespace LoadModelTool.GUI
{
  partial class ModelSettings
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Forms Designer generated code

    private System.Windows.Forms.Label labelSpeakerModel;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.TabControl tabControlMeasurements;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxManufacturer;
    private System.Windows.Forms.TextBox textBoxSpeakerModel;
    private System.Windows.Forms.Label labelManufacturer;
    private System.Windows.Forms.Label labelNameInAmplifier;
    private System.Windows.Forms.TextBox textBoxNameInAmplifier;
    private System.Windows.Forms.GroupBox groupBoxGeneralInfo;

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelSettings));
      this.labelSpeakerModel = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.tabControlMeasurements = new System.Windows.Forms.TabControl();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.textBoxManufacturer = new System.Windows.Forms.TextBox();
      this.textBoxSpeakerModel = new System.Windows.Forms.TextBox();
      this.labelManufacturer = new System.Windows.Forms.Label();
      this.labelNameInAmplifier = new System.Windows.Forms.Label();
      this.textBoxNameInAmplifier = new System.Windows.Forms.TextBox();
      this.groupBoxGeneralInfo = new System.Windows.Forms.GroupBox();
      this.groupBox1.SuspendLayout();
      this.groupBoxGeneralInfo.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelSpeakerModel
      // 
      resources.ApplyResources(this.labelSpeakerModel, "labelSpeakerModel");
      this.labelSpeakerModel.Name = "labelSpeakerModel";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.tabControlMeasurements);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // tabControlMeasurements
      // 
      resources.ApplyResources(this.tabControlMeasurements, "tabControlMeasurements");
      this.tabControlMeasurements.Name = "tabControlMeasurements";
      this.tabControlMeasurements.SelectedIndex = 0;
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.CausesValidation = false;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // textBoxManufacturer
      // 
      resources.ApplyResources(this.textBoxManufacturer, "textBoxManufacturer");
      this.textBoxManufacturer.Name = "textBoxManufacturer";
      // 
      // textBoxSpeakerModel
      // 
      resources.ApplyResources(this.textBoxSpeakerModel, "textBoxSpeakerModel");
      this.textBoxSpeakerModel.Name = "textBoxSpeakerModel";
      // 
      // labelManufacturer
      // 
      resources.ApplyResources(this.labelManufacturer, "labelManufacturer");
      this.labelManufacturer.Name = "labelManufacturer";
      // 
      // labelNameInAmplifier
      // 
      resources.ApplyResources(this.labelNameInAmplifier, "labelNameInAmplifier");
      this.labelNameInAmplifier.Name = "labelNameInAmplifier";
      // 
      // textBoxNameInAmplifier
      // 
      resources.ApplyResources(this.textBoxNameInAmplifier, "textBoxNameInAmplifier");
      this.textBoxNameInAmplifier.Name = "textBoxNameInAmplifier";
      // 
      // groupBoxGeneralInfo
      // 
      resources.ApplyResources(this.groupBoxGeneralInfo, "groupBoxGeneralInfo");
      this.groupBoxGeneralInfo.Controls.Add(this.labelNameInAmplifier);
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxNameInAmplifier);
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxSpeakerModel);
      this.groupBoxGeneralInfo.Controls.Add(this.textBoxManufacturer);
      this.groupBoxGeneralInfo.Controls.Add(this.labelManufacturer);
      this.groupBoxGeneralInfo.Controls.Add(this.labelSpeakerModel);
      this.groupBoxGeneralInfo.Name = "groupBoxGeneralInfo";
      this.groupBoxGeneralInfo.TabStop = false;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxGeneralInfo);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupBox1);
      this.Name = "ModelSettings";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.groupBox1.ResumeLayout(false);
      this.groupBoxGeneralInfo.ResumeLayout(false);
      this.groupBoxGeneralInfo.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
