/*
 * Shows a modal progress form for a sequenced impedance measurement. The constructor starts the
 * measurement asynchronously, before the form is shown. Each progress event updates the count and
 * resets the countdown baseline, which a one-second timer turns into the remaining time. Stop only
 * requests cancellation. Because the form has no control box, it closes only when the completion
 * handler notifies the model publisher and sets DialogResult.
 */
using LoadModelTool.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LoadModelTool.GUI
{
    public class SeqImpedanceMeasurementProgress : System.Windows.Forms.Form
    {
        #region GUI-Fields

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label nrOfMeasurements;
        private System.Windows.Forms.Button bnStop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label timeToNextMeasurement;
        private System.Windows.Forms.Timer updateRemainingTime;
        private System.ComponentModel.IContainer components;

        #endregion

        private SequencedImpedanceMeasurement m_seqImpedanceMeasurement = new SequencedImpedanceMeasurement();
        /// <summary>
        /// Together with m_timeToNextMeasurement this is the countdown baseline; the zero span
        /// makes the display show "-" until the first progress report.
        /// </summary>
        private DateTime m_startTime = DateTime.UtcNow;
        private TimeSpan m_timeToNextMeasurement = new TimeSpan(0);

        public SeqImpedanceMeasurementProgress(eGROUP eGroup, string strUser, string strSerialNumber, 
            string strComment, int nAmbientTemperature, bool bPerformRdcMeasurement)
        {
            // The labels must exist before any progress handler can fire, so InitializeComponent
            // comes first.
            InitializeComponent();
            // Create impedance measurement and register event handlers
            m_seqImpedanceMeasurement.ProgressChanged += new ProgressChangedEventHandler(seqImpedanceMeasurement_ProgressChanged);
            m_seqImpedanceMeasurement.SequencedImpedanceMeasurementCompleted += 
                new SequencedImpedanceMeasurementCompletedEventHandler(seqImpedanceMeasurement_SequencedImpedanceMeasurementCompleted);
            // Start measurement asynchroneously
            m_seqImpedanceMeasurement.BeginSequencedImpedanceMeasurementAsync(eGroup, strUser, strSerialNumber, strComment,
                nAmbientTemperature, bPerformRdcMeasurement, this);
        }

        #region Event Handler

        // Called when the measurement reports progress
        private void seqImpedanceMeasurement_ProgressChanged(SequencedImpedanceMeasurementProgressChangedEventArgs eventArgs)
        {
            nrOfMeasurements.Text = eventArgs.numberOfMeasurements.ToString();
            // Save the time where the next measurement will start
            m_startTime = DateTime.UtcNow;
            m_timeToNextMeasurement = eventArgs.timeToNextMeasurement;
        }

        // If the measurement is completed this method is called...
        private void seqImpedanceMeasurement_SequencedImpedanceMeasurementCompleted(object sender, SequencedImpedanceMeasurementCompletedEventArgs eventArgs)
        {
            // Publishing the new measurement makes the tab control refresh every band; setting
            // DialogResult then closes the modal form and returns from ShowDialog.
            CModelPublisher modelPublisher = CLogicFacade.instance.modelPublisher;
            modelPublisher.notifyImpedanceMeasurementAdded();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        // Stops the measurement if the button "Stop" is clicked
        private void bnStop_Click(object sender, EventArgs e)
        {
            // Disabling the button prevents repeated cancel requests; the form stays open until
            // the completion handler sets DialogResult.
            m_seqImpedanceMeasurement.CancelSequencedImpedanceMeasurementAsync();
            bnStop.Enabled = false;
        }

        // Calculates the remaining time until the next measurement
        private void updateRemainingTime_Tick(object sender, EventArgs e)
        {
            // Remaining time is the reported wait minus the time since the last report. For
            // example, a 10-minute wait reported 3 min 20 s ago leaves 6 min 40 s, formatted as 0,
            // 6 and 40. Days are not shown, and a zero or negative result shows "-".
            TimeSpan timeToNextImpedanceMeasurement = m_timeToNextMeasurement - new TimeSpan(DateTime.UtcNow.Ticks - m_startTime.Ticks);
            if (timeToNextImpedanceMeasurement.Ticks > 0)
            {
                timeToNextMeasurement.Text = new StringBuilder().AppendFormat(Strings.TimeSpan, 
                    timeToNextImpedanceMeasurement.Hours,
                    timeToNextImpedanceMeasurement.Minutes,
                    timeToNextImpedanceMeasurement.Seconds).ToString();
            }
            else
            {
                timeToNextMeasurement.Text = "-";
            }
        }

        #endregion

        #region GUI-Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here with a 1000 ms interval, so the countdown ticks from creation
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.nrOfMeasurements = new System.Windows.Forms.Label();
            this.bnStop = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.timeToNextMeasurement = new System.Windows.Forms.Label();
            this.updateRemainingTime = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of performed measurements: ";
            // 
            // nrOfMeasurements
            // 
            this.nrOfMeasurements.AutoSize = true;
            this.nrOfMeasurements.Location = new System.Drawing.Point(201, 9);
            this.nrOfMeasurements.Name = "nrOfMeasurements";
            this.nrOfMeasurements.Size = new System.Drawing.Size(13, 13);
            this.nrOfMeasurements.TabIndex = 1;
            this.nrOfMeasurements.Text = "0";
            // 
            // bnStop
            // 
            this.bnStop.Location = new System.Drawing.Point(123, 78);
            this.bnStop.Name = "bnStop";
            this.bnStop.Size = new System.Drawing.Size(75, 23);
            this.bnStop.TabIndex = 2;
            this.bnStop.Text = "Stop";
            this.bnStop.UseVisualStyleBackColor = true;
            this.bnStop.Click += new System.EventHandler(this.bnStop_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Time to next measurement: ";
            // 
            // timeToNextMeasurement
            // 
            this.timeToNextMeasurement.AutoSize = true;
            this.timeToNextMeasurement.Location = new System.Drawing.Point(155, 34);
            this.timeToNextMeasurement.Name = "timeToNextMeasurement";
            this.timeToNextMeasurement.Size = new System.Drawing.Size(10, 13);
            this.timeToNextMeasurement.TabIndex = 4;
            this.timeToNextMeasurement.Text = "-";
            // 
            // updateRemainingTime
            // 
            this.updateRemainingTime.Enabled = true;
            this.updateRemainingTime.Interval = 1000;
            this.updateRemainingTime.Tick += new System.EventHandler(this.updateRemainingTime_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 113);
            this.ControlBox = false;
            this.Controls.Add(this.timeToNextMeasurement);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnStop);
            this.Controls.Add(this.nrOfMeasurements);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeqImpedanceMeasurementProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sequential Impedance Measurement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
