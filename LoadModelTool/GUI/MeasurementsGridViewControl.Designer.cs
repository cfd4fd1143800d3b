namespace LoadModelTool.GUI
{
	partial class MeasurementsGridViewControl
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementsGridViewControl));
			this.dataGridViewMeasurements = new System.Windows.Forms.DataGridView();
			this.UseInModel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NrOfSpeakersInParallel = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Rdc0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AmbientTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.User = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxDistanceSelectionMethod = new System.Windows.Forms.ComboBox();
			this.textBoxIncorrectSpeakerDistance = new System.Windows.Forms.TextBox();
			this.textBoxCorrectSpeakerDistance = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bnDelete = new System.Windows.Forms.Button();
			this.bnInclude = new System.Windows.Forms.Button();
			this.bnExclude = new System.Windows.Forms.Button();
			this.bnAddToGroup = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurements)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewMeasurements
			// 
			this.dataGridViewMeasurements.AllowUserToAddRows = false;
			this.dataGridViewMeasurements.AllowUserToOrderColumns = true;
			this.dataGridViewMeasurements.AllowUserToResizeColumns = false;
			this.dataGridViewMeasurements.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dataGridViewMeasurements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.dataGridViewMeasurements, "dataGridViewMeasurements");
			this.dataGridViewMeasurements.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewMeasurements.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewMeasurements.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewMeasurements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewMeasurements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.UseInModel,
									this.Index,
									this.SerialNumber,
									this.Distance,
									this.NrOfSpeakersInParallel,
									this.Rdc0,
									this.AmbientTemp,
									this.User,
									this.Date,
									this.Comment});
			this.dataGridViewMeasurements.Name = "dataGridViewMeasurements";
			this.dataGridViewMeasurements.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurements_CellValueChanged);
			this.dataGridViewMeasurements.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewMeasurements_UserDeletingRow);
			this.dataGridViewMeasurements.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewMeasurements_CellBeginEdit);
			this.dataGridViewMeasurements.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewMeasurements_SortCompare);
			this.dataGridViewMeasurements.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewMeasurements_UserDeletedRow);
			this.dataGridViewMeasurements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurements_CellClick);
			this.dataGridViewMeasurements.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurements_CellEndEdit);
			this.dataGridViewMeasurements.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewMeasurements_CurrentCellDirtyStateChanged);
			this.dataGridViewMeasurements.SelectionChanged += new System.EventHandler(this.dataGridViewMeasurements_SelectionChanged);
			// 
			// UseInModel
			// 
			this.UseInModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.UseInModel.Frozen = true;
			resources.ApplyResources(this.UseInModel, "UseInModel");
			this.UseInModel.Name = "UseInModel";
			this.UseInModel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// Index
			// 
			this.Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Index.Frozen = true;
			resources.ApplyResources(this.Index, "Index");
			this.Index.Name = "Index";
			this.Index.ReadOnly = true;
			// 
			// SerialNumber
			// 
			this.SerialNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.SerialNumber.Frozen = true;
			resources.ApplyResources(this.SerialNumber, "SerialNumber");
			this.SerialNumber.Name = "SerialNumber";
			// 
			// Distance
			// 
			this.Distance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Distance.Frozen = true;
			resources.ApplyResources(this.Distance, "Distance");
			this.Distance.Name = "Distance";
			this.Distance.ReadOnly = true;
			// 
			// NrOfSpeakersInParallel
			// 
			this.NrOfSpeakersInParallel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.NrOfSpeakersInParallel, "NrOfSpeakersInParallel");
			this.NrOfSpeakersInParallel.Items.AddRange(new object[] {
									"1",
									"2",
									"3",
									"4"});
			this.NrOfSpeakersInParallel.Name = "NrOfSpeakersInParallel";
			this.NrOfSpeakersInParallel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.NrOfSpeakersInParallel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// Rdc0
			// 
			this.Rdc0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.Rdc0, "Rdc0");
			this.Rdc0.Name = "Rdc0";
			this.Rdc0.ReadOnly = true;
			// 
			// AmbientTemp
			// 
			this.AmbientTemp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.AmbientTemp, "AmbientTemp");
			this.AmbientTemp.Name = "AmbientTemp";
			this.AmbientTemp.ReadOnly = true;
			// 
			// User
			// 
			this.User.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.User, "User");
			this.User.Name = "User";
			this.User.ReadOnly = true;
			// 
			// Date
			// 
			this.Date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.Date, "Date");
			this.Date.Name = "Date";
			this.Date.ReadOnly = true;
			// 
			// Comment
			// 
			this.Comment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.Comment, "Comment");
			this.Comment.Name = "Comment";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.comboBoxDistanceSelectionMethod);
			this.groupBox2.Controls.Add(this.textBoxIncorrectSpeakerDistance);
			this.groupBox2.Controls.Add(this.textBoxCorrectSpeakerDistance);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboBoxDistanceSelectionMethod
			// 
			this.comboBoxDistanceSelectionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDistanceSelectionMethod.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxDistanceSelectionMethod, "comboBoxDistanceSelectionMethod");
			this.comboBoxDistanceSelectionMethod.Name = "comboBoxDistanceSelectionMethod";
			this.comboBoxDistanceSelectionMethod.SelectedValueChanged += new System.EventHandler(this.comboBoxDistanceSelectionMethod_SelectedValueChanged);
			// 
			// textBoxIncorrectSpeakerDistance
			// 
			resources.ApplyResources(this.textBoxIncorrectSpeakerDistance, "textBoxIncorrectSpeakerDistance");
			this.textBoxIncorrectSpeakerDistance.Name = "textBoxIncorrectSpeakerDistance";
			this.textBoxIncorrectSpeakerDistance.Validated += new System.EventHandler(this.textBoxIncorrectSpeakerDistance_Validated);
			this.textBoxIncorrectSpeakerDistance.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIncorrectSpeakerDistance_Validating);
			// 
			// textBoxCorrectSpeakerDistance
			// 
			resources.ApplyResources(this.textBoxCorrectSpeakerDistance, "textBoxCorrectSpeakerDistance");
			this.textBoxCorrectSpeakerDistance.Name = "textBoxCorrectSpeakerDistance";
			this.textBoxCorrectSpeakerDistance.Validated += new System.EventHandler(this.textBoxCorrectSpeakerDistance_Validated);
			this.textBoxCorrectSpeakerDistance.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCorrectSpeakerDistance_Validating);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// bnDelete
			// 
			resources.ApplyResources(this.bnDelete, "bnDelete");
			this.bnDelete.Name = "bnDelete";
			this.bnDelete.UseVisualStyleBackColor = true;
			this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
			// 
			// bnInclude
			// 
			resources.ApplyResources(this.bnInclude, "bnInclude");
			this.bnInclude.Name = "bnInclude";
			this.bnInclude.UseVisualStyleBackColor = true;
			this.bnInclude.Click += new System.EventHandler(this.bnInclude_Click);
			// 
			// bnExclude
			// 
			resources.ApplyResources(this.bnExclude, "bnExclude");
			this.bnExclude.Name = "bnExclude";
			this.bnExclude.UseVisualStyleBackColor = true;
			this.bnExclude.Click += new System.EventHandler(this.bnExclude_Click);
			// 
			// bnAddToGroup
			// 
			resources.ApplyResources(this.bnAddToGroup, "bnAddToGroup");
			this.bnAddToGroup.Name = "bnAddToGroup";
			this.bnAddToGroup.UseVisualStyleBackColor = true;
			this.bnAddToGroup.Click += new System.EventHandler(this.bnAddToGroup_Click);
			// 
			// MeasurementsGridViewControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bnAddToGroup);
			this.Controls.Add(this.bnExclude);
			this.Controls.Add(this.bnInclude);
			this.Controls.Add(this.bnDelete);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.dataGridViewMeasurements);
			this.Name = "MeasurementsGridViewControl";
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurements)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.DataGridView dataGridViewMeasurements;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxIncorrectSpeakerDistance;
		private System.Windows.Forms.TextBox textBoxCorrectSpeakerDistance;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxDistanceSelectionMethod;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnDelete;
		private System.Windows.Forms.Button bnInclude;
		private System.Windows.Forms.Button bnExclude;
		private System.Windows.Forms.Button bnAddToGroup;
		private System.Windows.Forms.DataGridViewCheckBoxColumn UseInModel;
		private System.Windows.Forms.DataGridViewTextBoxColumn Index;
		private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn Distance;
		private System.Windows.Forms.DataGridViewComboBoxColumn NrOfSpeakersInParallel;
		private System.Windows.Forms.DataGridViewTextBoxColumn Rdc0;
		private System.Windows.Forms.DataGridViewTextBoxColumn AmbientTemp;
		private System.Windows.Forms.DataGridViewTextBoxColumn User;
		private System.Windows.Forms.DataGridViewTextBoxColumn Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn Comment;
	}
}
