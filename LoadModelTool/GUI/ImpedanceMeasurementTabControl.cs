/*
 * Shows one tab page per band of the model, each holding an ImpedanceMeasurementsControl, and
 * keeps those pages in step with the events of the singleton model publisher. Adding or replacing
 * bands rebuilds every page, while reference-curve changes and new measurements refresh the
 * matching controls and their tab icons. A click on Add opens the NewImpedanceMeasurement dialog
 * and remembers its inputs for the next dialog. Then it either shows the modal sequenced-progress
 * form or runs a single measurement on a BackgroundWorker while the top-level window is disabled.
 * The worker's completion handler re-enables the window and closes the message display that the
 * click handler opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LoadModelTool.GUI
{
    public class ImpedanceMeasurementTabControl : TabControl
    {
        /// <summary>
        /// Created in the click handler just before the worker starts, and closed by the completion
        /// handler, so it only exists while a single measurement runs.
        /// </summary>
        private MessageDisplay m_messageDisplay;
        /// <summary>
        /// Holds one control per tab page, in the order of model.bands; it is rebuilt together with
        /// the pages and is searched by the event handlers to find the control for a band.
        /// </summary>
        private IList<ImpedanceMeasurementsControl> m_ilImpedanceMeasurementsControls;
        /// <summary>
        /// These four values pre-fill each new dialog and are overwritten after every OK, so the
        /// next dialog repeats the last input; comment and serial number start as null.
        /// </summary>
        private string m_strUser;
        private string m_strComment;
        private string m_strSerialNumber;
        private int m_nAmbientTemperature;
        /// <summary>
        /// One worker is reused for every single measurement; its handlers are attached once in
        /// InitializeMeasurementWorker.
        /// </summary>
        private BackgroundWorker m_measurementWorker = new BackgroundWorker();
        private IEnableButton m_iEnableButton;
        private ToolTip m_tooltip;

        /// <summary>
        /// No tab pages exist until the publisher raises bandAdded or newModel; the constructor
        /// only wires the four publisher events and the worker.
        /// </summary>
        public ImpedanceMeasurementTabControl(IEnableButton iEnableButton, ToolTip tooltip)
        {
            m_ilImpedanceMeasurementsControls = new List<ImpedanceMeasurementsControl>();
            Alignment = TabAlignment.Top;
            Dock = DockStyle.Fill;
            Location = new System.Drawing.Point(0, 0);
            TabPages.Clear();
            m_iEnableButton = iEnableButton;
            m_nAmbientTemperature = 20;
            // The user field starts as the name of the logged-in user.
            m_strUser = SystemInformation.UserName;
            m_tooltip = tooltip;
            InitializeMeasurementWorker();

            CLogicFacade.instance.modelPublisher.bandAdded += modelPublisher_bandAdded;
            CLogicFacade.instance.modelPublisher.impedanceMeasurementAdded += modelPublisher_impedanceMeasurementAdded;
            CLogicFacade.instance.modelPublisher.newModel += modelPublisher_newModel;
            CLogicFacade.instance.modelPublisher.referenceCurveChanged += modelPublisher_referenceCurveChanged;
        }

        #region Event-Handler
        
        /// <summary>
        /// For each control whose band equals the event's band, reloads its contents and recomputes
        /// the tab icon from the band's number of active measurements; ctrl.Parent is the TabPage
        /// created in modelPublisher_bandAdded.
        /// </summary>
        private void modelPublisher_referenceCurveChanged(object sender, CModelPublisherEventArgs<CBand> e)
        {
            foreach (ImpedanceMeasurementsControl ctrl in m_ilImpedanceMeasurementsControls)
            {
                if (ctrl.band == e.item)
                {
                    ctrl.updateContents();
                    CGUIUtility.setImpedanceTabPageIcon(ctrl.Parent as TabPage, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(ctrl.band),m_tooltip);
                }
            }
        }

        /// <summary>
        /// Rather than adding only the new band, it discards every page and control and rebuilds
        /// them from model.bands, so page order always follows the model; SuspendLayout and
        /// ResumeLayout(false) batch the changes into one layout pass.
        /// </summary>
        private void modelPublisher_bandAdded(object sender, EventArgs e)
        {
            SuspendLayout();
            // On a TabControl this removes all tab pages.
            Controls.Clear();
            m_ilImpedanceMeasurementsControls.Clear();
            foreach (CBand band in CLogicFacade.instance.model.bands)
            {
                TabPage page = new TabPage(band.name);
                // The page's Tag keeps its band.
                page.Tag = band;
                Controls.Add(page);
                ImpedanceMeasurementsControl impedanceMeasurementsCtrl = new ImpedanceMeasurementsControl();
                impedanceMeasurementsCtrl.Dock = DockStyle.Fill;
                impedanceMeasurementsCtrl.band = band;
                impedanceMeasurementsCtrl.AddClick += impedanceMeasurementsControl_AddClick;
                impedanceMeasurementsCtrl.DataChanged += impedanceMeasurementsControl_ModelChanged;
                page.Controls.Add(impedanceMeasurementsCtrl);
                m_ilImpedanceMeasurementsControls.Add(impedanceMeasurementsCtrl);
                CGUIUtility.setImpedanceTabPageIcon(page, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(band), m_tooltip);
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// The event carries no band, so every band is refreshed, and each non-empty band then
        /// selects the last entry of its measurement list; bands with no measurements get no
        /// selection.
        /// </summary>
        private void modelPublisher_impedanceMeasurementAdded(object sender, EventArgs e)
        {
            foreach (ImpedanceMeasurementsControl impedanceMeasurementsCtrl in m_ilImpedanceMeasurementsControls)
            {
                modelPublisher_referenceCurveChanged(sender, new CModelPublisherEventArgs<CBand>(impedanceMeasurementsCtrl.band));
                IList<CImpedanceMeasure> ilMeas = impedanceMeasurementsCtrl.band.impedanceMeasurements;
                if (ilMeas.Count > 0)
                {
                    impedanceMeasurementsCtrl.selectMeasurement(ilMeas[ilMeas.Count - 1]);
                }
            }
        }

        private void modelPublisher_newModel(object sender, EventArgs e)
        {
            // Mono repaints the tabs while the selected page is removed and fails on its stale
            // index, so no page stays selected while they are removed.
            SelectedIndex = -1;
            RemoveAll();
            modelPublisher_bandAdded(sender, e);
            // The save button is enabled only when the new model has at least one band; with zero
            // bands it is left as it was.
            if (CLogicFacade.instance.model.bands.Count > 0)
            {
                m_iEnableButton.enableSaveButton();
            }
        }

        /// <summary>
        /// After OK it checks the software version, then either runs a sequenced measurement in a
        /// modal progress form or starts the background worker; errors thrown here go to the catch
        /// chain below.
        /// </summary>
        private void impedanceMeasurementsControl_AddClick(object sender, EventArgs e)
        {
            NewImpedanceMeasurement dlg = new NewImpedanceMeasurement(CController.instance.newImpedanceMeasurementController.getCableList(), 
                CController.instance.newImpedanceMeasurementController.getBandList());
            dlg.ambientTemperature = m_nAmbientTemperature;
            dlg.user = m_strUser;
            dlg.comment = m_strComment;
            dlg.serialNumber = m_strSerialNumber;
            // The channel routing is read from the controller into the dialog and written back
            // after OK, so user edits persist across dialogs.
            dlg.channelRouting = CController.instance.newImpedanceMeasurementController.getChannelRouting();
            dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Repaints the window right after the dialog closes, before the measurement
                // starts.
                TopLevelControl.Refresh();
                CController.instance.newImpedanceMeasurementController.setChannelRouting(dlg.channelRouting);
                m_strUser = dlg.user;
                m_strComment = dlg.comment;
                m_strSerialNumber = dlg.serialNumber;
                m_nAmbientTemperature = dlg.ambientTemperature;

                try
                {
                    // Runs before either kind of measurement; if it throws, no measurement starts
                    // and control passes to the matching catch block.
                    CController.instance.impedanceMeasureController.checkP20SoftwareVersion();
                    if (dlg.sequencedMeasurement)
                    {
                        // ShowDialog blocks until the progress form sets its DialogResult; that
                        // form starts the measurement itself and notifies the publisher when it
                        // completes.
                        SeqImpedanceMeasurementProgress impedanceMeasurementProgress = new SeqImpedanceMeasurementProgress(
                            eGROUP.E_ALL_MEASUREMENTS, m_strUser, m_strSerialNumber, m_strComment, m_nAmbientTemperature, true);
                        impedanceMeasurementProgress.ShowDialog();
                    }
                    else
                    {
                        // Exceptions thrown inside the worker never reach these catch blocks; they
                        // come back as e.Error in measurementWorker_MeasurementCompleted.
                        TopLevelControl.UseWaitCursor = true;
                        TopLevelControl.Enabled = false;
                        m_messageDisplay = new MessageDisplay(Resources.Strings.PerformingMeasurement);
                        m_messageDisplay.Show(TopLevelControl);
                        // The dialog itself is the worker's argument, and the worker reads only
                        // its properties.
                        m_measurementWorker.RunWorkerAsync(dlg);
                    }
                }
                catch (CCommunicationException ex)
                {
                    CController.instance.exceptionController.handleCommunicationException(ex);
                }
                catch (CP20SoftwareVersionException ex)
                {
                    CController.instance.exceptionController.handleP20SoftwareException(ex);
                }
                catch (CImpedanceMeasureException ex)
                {
                    CController.instance.exceptionController.handleImpedanceMeasureException(ex);
                }
                catch (CApplicationSettingsException ex)
                {
                    eAPPLICATION_SETTINGS_EXCEPTION cause = ex.cause;
                    // Only E_PORT_DEVICE_NOT_SELECTED is shown to the user; other causes end here without a
                    // message.
                    if (cause == eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED)
                    {
                        MessageBox.Show(Resources.Strings.NoPLMSelected, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                }
                catch (Exception ex)
                {
                    CController.instance.exceptionController.handleGeneralExceptions(ex);
                }
            }
            // The worker of a single measurement reads only the values that the dialog keeps in
            // its fields, which stay readable after Dispose.
            dlg.Dispose();
        }

        /// <summary>
        /// Called once from the constructor, so the handlers are attached a single time however
        /// often the worker runs.
        /// </summary>
        private void InitializeMeasurementWorker()
        {
            m_measurementWorker.DoWork += new DoWorkEventHandler(measurementWorker_DoMeasurement);
            m_measurementWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(measurementWorker_MeasurementCompleted);
        }

        /// <summary>
        /// Raised on the UI thread, because RunWorkerAsync is called from the click handler.
        /// Rethrowing e.Error sends worker failures through the same catch chain as the click
        /// handler, and the finally block re-enables the window and closes the message display on
        /// every path.
        /// </summary>
        private void measurementWorker_MeasurementCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                CController.instance.impedanceMeasureController.sendImpedanceSampleAddedNotification();
                TopLevelControl.UseWaitCursor = false;
                TopLevelControl.Enabled = true;
                m_messageDisplay.Close();
                // e.Result is the list returned by doImpedanceMeasurement; the "as" cast gives
                // null if the result is something else.
                CController.instance.impedanceMeasureController.checkMeasurements(e.Result as IList<CImpedanceMeasure>);
            }
            catch (CCommunicationException ex)
            {
                CController.instance.exceptionController.handleCommunicationException(ex);
            }
            catch (CP20SoftwareVersionException ex)
            {
                CController.instance.exceptionController.handleP20SoftwareException(ex);
            }
            catch (CImpedanceMeasureException ex)
            {
                CController.instance.exceptionController.handleImpedanceMeasureException(ex);
            }
            catch (CApplicationSettingsException ex)
            {
                eAPPLICATION_SETTINGS_EXCEPTION cause = ex.cause;
                if (cause == eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED)
                {
                    MessageBox.Show(Resources.Strings.NoPLMSelected, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                CController.instance.exceptionController.handleGeneralExceptions(ex);
            }
            finally
            {
                TopLevelControl.UseWaitCursor = false;
                TopLevelControl.Enabled = true;
                m_messageDisplay.Close();
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it must not touch controls; the list it returns becomes
        /// e.Result for the completion handler.
        /// </summary>
        private void measurementWorker_DoMeasurement(object sender, DoWorkEventArgs e)
        {
            NewImpedanceMeasurement dlg = e.Argument as NewImpedanceMeasurement;
            e.Result = CController.instance.impedanceMeasureController.doImpedanceMeasurement(eGROUP.E_ALL_MEASUREMENTS, dlg.ambientTemperature, dlg.user, dlg.serialNumber, dlg.comment, true);
        }

        /// <summary>
        /// Raised by a child control's DataChanged. It updates that page's icon and the button
        /// icons, then publishes referenceCurveChanged for the band, an event this class also
        /// handles by reloading that control.
        /// </summary>
        private void impedanceMeasurementsControl_ModelChanged(object sender, EventArgs e)
        {
            ImpedanceMeasurementsControl ctrl = sender as ImpedanceMeasurementsControl;
            TabPage tabPage = ctrl.Parent as TabPage;
            CBand band = ctrl.band;
            CGUIUtility.setImpedanceTabPageIcon(tabPage, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(band), m_tooltip);
            m_iEnableButton.updateButtonIcons();
            CLogicFacade.instance.modelPublisher.notifyReferenceCurveChanged(band);
        }
        #endregion
    }
}
