/*
 * Shows a modal dialog for editing the current model's general texts and, for each band, which
 * impedance measurements are used and their details. The constructor copies manufacturer, speaker
 * model and host text into text boxes. It then builds one tab per band, each holding a
 * MeasurementsGridViewControl named after that band. The OK handler writes the texts back, finds
 * each band's control by that name and copies its distance settings and measurement edits into the
 * band. It then removes deleted measurements, recalculates the mean measurement and reports a
 * reference curve change for each band.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LoadModelTool.Resources;

namespace LoadModelTool.GUI
{
  public partial class ModelSettings : Form
  {
    /// <summary>
    /// Tooltip passed in by the caller and used for the tab status icons.
    /// </summary>
    private ToolTip m_tooltip;

    #region Constructors

    /// <summary>
    /// Creates a new instance of <see cref="ModelSettings"/>.
    /// </summary>
    /// <param name="selectedIndex">The initially selected band tab.</param>
    /// <param name="ImageListStatusIcon">The images used for the tab status icons.</param>
    /// <param name="tooltip">The tooltip used for the tab pages.</param>
    public ModelSettings(int selectedIndex, ImageList ImageListStatusIcon, ToolTip tooltip)
    {
      InitializeComponent();
      m_tooltip = tooltip;
      
      tabControlMeasurements.ImageList = ImageListStatusIcon;

      // Layout is suspended while the tabs are built and resumed at the end without forcing an
      // immediate layout.
      SuspendLayout();

      // Copy information from model to controls

      textBoxManufacturer.Text = CController.instance.modelSettingsController.getModel().manufacture;
      textBoxSpeakerModel.Text = CController.instance.modelSettingsController.getModel().speakerModel;
      textBoxNameInAmplifier.Text = CController.instance.modelSettingsController.getModel().hostText;

      IEnumerator<CBand> enumerator = CController.instance.modelSettingsController.getBandEnumerator();
      while(enumerator.MoveNext())
      {
        CBand band = enumerator.Current;

        TabPage tabPage = new TabPage(band.name);
        MeasurementsGridViewControl measurementsControl = new MeasurementsGridViewControl(tabPage, band, tooltip);
        // The band name is the key buttonOK_Click uses to find this control again, so two bands
        // sharing a name would both resolve to the first control.
        measurementsControl.Name = band.name;
        measurementsControl.Dock = DockStyle.Fill;
        tabPage.Controls.Add(measurementsControl);

        // The tab icon reflects how many of the band's impedance measurements are active.
        CGUIUtility.setImpedanceTabPageIcon(tabPage, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(band), m_tooltip);
        
        this.tabControlMeasurements.Controls.Add(tabPage);
      }
      tabControlMeasurements.SelectedIndex = selectedIndex;
      ResumeLayout(false);
    }
    #endregion

    #region Event handlers

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // Copy information from controls to model
      CController.instance.modelSettingsController.getModel().manufacture = textBoxManufacturer.Text;
      CController.instance.modelSettingsController.getModel().speakerModel = textBoxSpeakerModel.Text;
      CController.instance.modelSettingsController.getModel().hostText = textBoxNameInAmplifier.Text;

      IEnumerator<CBand> enumerator = CController.instance.modelSettingsController.getBandEnumerator();
      while(enumerator.MoveNext())
      {
        CBand band = enumerator.Current;

        // Searches nested controls too, because each grid control sits inside a tab page.
        Control[] controls = tabControlMeasurements.Controls.Find(band.name, true);
        if(controls != null && controls.Length != 0)
        {
          MeasurementsGridViewControl measurementsControl = controls[0] as MeasurementsGridViewControl;
          if(measurementsControl != null)
          {
            band.distanceSelectionMethod = measurementsControl.distanceSelectionMethod;
            band.highestLimitOfRecognition = measurementsControl.correctSpeakerDistance;
            band.lowestLimitOfUnrecognition = measurementsControl.incorrectSpeakerDistance;

            // First mark all as non used and then mark the used as used
            foreach(CImpedanceMeasure measurement in band.impedanceMeasurements)
            {
              measurement.useInModel = false;
            }
            foreach(CImpedanceMeasure measurement in measurementsControl.selectedMeasurements)
            {
              measurement.useInModel = true;
            }

            // Copy comments
            foreach(KeyValuePair<CImpedanceMeasure, String> kvp in measurementsControl.comments)
            {
              kvp.Key.comment = kvp.Value;
            }

            // Copy serial numbers
            foreach(KeyValuePair<CImpedanceMeasure, String> kvp in measurementsControl.serialNumbers)
            {
              kvp.Key.serialNumber = kvp.Value;
            }

            // Copy number of speakers in parallel
            foreach(KeyValuePair<CImpedanceMeasure, uint> kvp in measurementsControl.numberOfSpeakersInParallel)
            {
              kvp.Key.numberOfSpeakersInParallel = kvp.Value;
            }

            // Deleted measurements are removed only after the other edits were copied, so they are
            // left out of the mean calculated next.
            foreach(CImpedanceMeasure measurement in measurementsControl.deletedMeasurements)
            {
              band.impedanceMeasurements.Remove(measurement);
            }

            // Calculate a new "mean impedance measurement" for future displaying within EQ-Runtime
            if(band.impedanceMeasurements.Count > 0)
            {
              band.calculateMeanMeasurement();
            }
          }
        }
        // Sent for every band, including one whose control was not found.
        CLogicFacade.instance.modelPublisher.notifyReferenceCurveChanged(band);
      }
      // Set last, so the dialog closes with OK only after every band has been updated.
      this.DialogResult = DialogResult.OK;
    }
    #endregion
  }
}
