/*
 * Main window of the load model editor: it builds the menus and toolbar, creates, opens and saves
 * the speaker model held by CLogicFacade.instance, and opens the settings, preferences, channel
 * routing and preset dialogs. File actions go through CController.instance.menuController, and
 * errors are passed to its exceptionController instead of leaving the event handlers. Unsaved
 * changes are found by comparing m_strModelHash, taken after each open or save, with a fresh
 * snapshot hash of the model. checkModified runs that comparison before New, Open, a dropped file
 * and closing. On Load the form sets up its tab control and file dialogs, enables the toolbar, and
 * opens a file named by a single command-line argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LoadModelTool;
using LoadModelTool.DataContainer;
using LoadModelTool.Resources;
using Cab = LoadModelTool.DataContainer.CCable;
using Mdl = LoadModelTool.DataContainer.CModel;
using Bnd = LoadModelTool.DataContainer.CBand;
using LMT = LoadModelTool;
using Size = System.Drawing.Size;

namespace LoadModelTool.GUI {
    /// <summary>
    /// Through IEnableButton, enableSaveButton switches on the items that initializeGuiControls
    /// turned off while no model was loaded.
    /// </summary>
    public class LoadModelToolGUI : Form, IEnableButton {
        #region Fields

        /// <summary>
        /// Please-wait window for load and save. showMessageDisplay sets it, and hideMessageDisplay
        /// closes it only when it is not null.
        /// </summary>
        private MessageDisplay m_messageDisplay;
        /// <summary>
        /// View picked from the View menu or toolbar. activateSelectedView reads it to decide
        /// whether the identification tab control is shown.
        /// </summary>
        private eActiveView m_activeView;
        /// <summary>
        /// Keyed by view. initializeGuiControls fills only the identificationModel entry, so
        /// activateSelectedView and modelSettingsToolStripMenuItem_Click can index that key
        /// directly. tabControl_Selected walks every value.
        /// </summary>
        private IDictionary<eActiveView, TabControl> m_tabControls = new Dictionary<eActiveView, TabControl>();
        /// <summary>
        /// Start folder for the open and save dialogs. It begins as the user's Personal folder, and
        /// openFile later sets it to the folder of the file just loaded.
        /// </summary>
        private string m_strBaseModelFileDirectory;
        /// <summary>
        /// Snapshot hash of the model as last opened or saved. Null means the current model came
        /// from New, or nothing has been loaded yet.
        /// </summary>
        private string m_strModelHash;
        /// <summary>
        /// Created in LoadModelToolGUI_Load and shared by Open and Import, which each set its Title
        /// before showing it.
        /// </summary>
        private OpenFileDialog m_openDlg;
        private SaveFileDialog m_saveDlg;
        /// <summary>
        /// Wraps openDraggedFile so the drop handler can queue the open with BeginInvoke instead of
        /// running it inside the drag event.
        /// </summary>
        private DelegateOpenFile m_DelegateOpenFile;

        #endregion

        #region Delegates

        /// <summary>
        /// Matches openDraggedFile, which takes the single dropped file name.
        /// </summary>
        private delegate void DelegateOpenFile(string fileName);

        /// <summary>
        /// Only identificationModel has a registered tab control. Choosing any other view simply
        /// hides that control.
        /// </summary>
        private enum eActiveView {
            identificationModel,
            thermalModelSettings,
            thermalModel,
            thermalModelAnalysis,
        }

        #endregion
        #region Public Methods

        public LoadModelToolGUI() {
            InitializeComponent();
        }

        /// <summary>
        /// Turns the state reported by CGUIUtility into the toolbar image. Every case enables both
        /// the button and the View menu item, and only the picture differs. E_DISABLED falls
        /// through to default and gets the plain speaker image.
        /// </summary>
        public void updateButtonIcons() {
            eMEASURE_ICON eIdentificationModelButtonIcon = CGUIUtility.getIdentificationModelButtonIcon();

            switch (eIdentificationModelButtonIcon) {
                case eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS: buttonIdentificationModel.Enabled = true;
                    identificationModelToolStripMenuItem.Enabled = true;
                    buttonIdentificationModel.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black_Restricted;
                    break;
                case eMEASURE_ICON.E_WARNING: buttonIdentificationModel.Enabled = true;
                    identificationModelToolStripMenuItem.Enabled = true;
                    buttonIdentificationModel.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black_Warning;
                    break;
                case eMEASURE_ICON.E_OK: buttonIdentificationModel.Enabled = true;
                    identificationModelToolStripMenuItem.Enabled = true;
                    buttonIdentificationModel.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black_Check;
                    break;
                case eMEASURE_ICON.E_DISABLED:
                default: buttonIdentificationModel.Enabled = true;
                    identificationModelToolStripMenuItem.Enabled = true;
                    buttonIdentificationModel.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black;
                    break;
            }
        }

        #endregion
        #region IEnableButton Members

        /// <summary>
        /// Enables Save, Save As, send preset, model, band and cable settings, and model status.
        /// The identification button is left alone, because updateButtonIcons enables it.
        /// </summary>
        public void enableSaveButton() {
            buttonSaveModel.Enabled = true;
            saveToolStripMenuItem.Enabled = true;
            buttonSaveModelAs.Enabled = true;
            saveAsToolStripMenuItem.Enabled = true;

            sendPresetToAmplifierToolStripMenuItem.Enabled = true;

            buttonModelSettings.Enabled = true;
            modelSettingsToolStripMenuItem.Enabled = true;

            bandSettingsToolStripMenuItem.Enabled = true;

            cableSettingsToolStripMenuItem.Enabled = true;
            modelStatusToolStripMenuItem.Enabled = true;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// On OK, a chosen device goes to preferencesController.selectDevice. A P20 software
        /// version error there is handled in the inner catch, so the unit-change notification below
        /// still runs. Any other failure goes to the general handler.
        /// </summary>
        protected virtual void showPreferenceDialog() {
            try {
                Preferences preferencesPopup = new Preferences();

                if (preferencesPopup.ShowDialog() == DialogResult.OK) {
                    if (preferencesPopup.selectedDevice != null) {
                        try {
                            CController.instance.preferencesController.selectDevice(preferencesPopup.selectedDevice);
                        } catch (CP20SoftwareVersionException softwareException) {
                            CController.instance.exceptionController.handleP20SoftwareException(softwareException);
                        }
                    }

                    if (preferencesPopup.hasUnitChanged) {
                        CLogicFacade.instance.modelPublisher.notifyUnitChanged();
                    }
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Puts each tab control into groupBoxAction hidden, gives it the status icons and links
        /// its Selected event. It then disables every model-dependent item and resets the start
        /// folder and hash. LoadModelToolGUI_Load calls this before building the file dialogs,
        /// which copy m_strBaseModelFileDirectory.
        /// </summary>
        protected virtual void initializeGuiControls() {
            // Add tab controls to dictionary and group box.
            m_tabControls[eActiveView.identificationModel] = new ImpedanceMeasurementTabControl(this, this.toolTipLoadModelTool);

            foreach (TabControl tabControl in m_tabControls.Values) {
                groupBoxAction.Controls.Add(tabControl);
                tabControl.ImageList = this.imageListStatusIcons;
                // Every registered tab control reports page changes to tabControl_Selected, which
                // keeps them all on the same page.
                tabControl.Selected += new TabControlEventHandler(tabControl_Selected);
                tabControl.Visible = false;
            }

            // Disable all items without a loaded model.
            buttonIdentificationModel.Enabled = false;
            identificationModelToolStripMenuItem.Enabled = false;

            buttonSaveModel.Enabled = false;
            saveToolStripMenuItem.Enabled = false;
            buttonSaveModelAs.Enabled = false;
            saveAsToolStripMenuItem.Enabled = false;

            sendPresetToAmplifierToolStripMenuItem.Enabled = false;

            buttonModelSettings.Enabled = false;
            modelSettingsToolStripMenuItem.Enabled = false;
            bandSettingsToolStripMenuItem.Enabled = false;
            cableSettingsToolStripMenuItem.Enabled = false;
            modelStatusToolStripMenuItem.Enabled = false;

            // The Personal folder (My Documents) is where the dialogs start until a file is
            // opened.
            m_strBaseModelFileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_strModelHash = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the chosen page index to every registered tab control. For example, selecting
        /// page 2 sets SelectedIndex to 2 on each one. Deselect events and null pages are ignored.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e) {
            if (e.Action == TabControlAction.Selected && e.TabPage != null) {
                foreach (TabControl tabControl in m_tabControls.Values) {
                    tabControl.SelectedIndex = e.TabPageIndex;
                }
            }
        }

        /// <summary>
        /// Turns on the wait cursor and shows a modeless window owned by the top-level control.
        /// Both are refreshed right away so they are painted before the blocking load or save
        /// starts on the UI thread.
        /// </summary>
        private void showMessageDisplay() {
            TopLevelControl.UseWaitCursor = true;
            m_messageDisplay = new MessageDisplay(LMT.Resources.Strings.PleaseWait);
            m_messageDisplay.Show(TopLevelControl);
            TopLevelControl.Refresh();
            m_messageDisplay.Refresh();
        }

        /// <summary>
        /// Called from finally blocks, so the cursor is reset even when the load or save throws.
        /// </summary>
        private void hideMessageDisplay() {
            TopLevelControl.UseWaitCursor = false;

            if (m_messageDisplay != null) {
                m_messageDisplay.Close();
            }
        }

        /// <summary>
        /// Returns true when the caller may go on and replace or close the model. A null hash with
        /// more than zero bands counts as changed, as does a hash that differs from the current
        /// snapshot. A null hash with no bands counts as unchanged. If the model changed, Cancel
        /// returns false, Yes returns the result of saveModel, and No returns true. Any exception
        /// is reported and returns false, so the caller stops. Example: after New with two bands
        /// the hash is null, so the user is asked.
        /// </summary>
        private bool checkModified() {
            bool modelHasChanged = false;

            try {
                if (m_strModelHash == null && CLogicFacade.instance.model.countBand > 0) {
                    modelHasChanged = true;
                } else if (m_strModelHash != null && m_strModelHash.CompareTo(CLogicFacade.instance.model.getSnapshotForDetectionOfChangesHash()) != 0) {
                    modelHasChanged = true;
                }

                if (modelHasChanged) {
                    DialogResult result = MessageBox.Show(LMT.Resources.Strings.ModelHasChanged, LMT.Resources.Strings.MessageBoxHeader, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    switch (result) {
                        case DialogResult.Cancel: return false;

                        case DialogResult.Yes: return saveModel();
                    }
                }

                return true;
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException); return false;
            }
        }

        /// <summary>
        /// Builds a model from NewSpeakerModelDlg, installs it, routes every band to the first
        /// cable on channels 0, 1, 2 and so on, then shows the identification view. Nothing changes
        /// if checkModified refuses or the dialog is not confirmed.
        /// </summary>
        protected virtual void newModel() {
            try {
                // Ask if the current model should be saved.
                if (!checkModified()) return;

                NewSpeakerModelDlg newSpeakerModelDlg = new NewSpeakerModelDlg();

                if (newSpeakerModelDlg.ShowDialog() == DialogResult.OK) {
                    this.toolTipLoadModelTool.RemoveAll();

                    // Create a new model by using the information of the NewSpeakerModelDlg.
                    Mdl model = new Mdl(newSpeakerModelDlg.Manufacturer, newSpeakerModelDlg.Model, newSpeakerModelDlg.HostText);

                    //Add the bands from the NewSpeakerModelDlg
                    Bnd band = null;
                    // Each band is copied field by field into a new CBand, so the model does not
                    // hold the dialog's own band objects.
                    for (int bandNumber = 0; bandNumber < newSpeakerModelDlg.Bands.Count; bandNumber++) {
                        band = new Bnd();
                        band.name = newSpeakerModelDlg.Bands[bandNumber].name;
                        band.lowFrequency = newSpeakerModelDlg.Bands[bandNumber].lowFrequency;
                        band.highFrequency = newSpeakerModelDlg.Bands[bandNumber].highFrequency;
                        band.sensitivity = newSpeakerModelDlg.Bands[bandNumber].sensitivity;
                        band.impedance = newSpeakerModelDlg.Bands[bandNumber].impedance;
                        band.powerAES = newSpeakerModelDlg.Bands[bandNumber].powerAES;

                        model.bandList.Add(band);
                    }

                    //Add the cables from the NewSpeakerModelDlg
                    Cab cable = null;
                    // Cables are copied the same way, keeping the dialog's order. The cable at
                    // index 0 is the one every band is wired to below.
                    for (int cableNumber = 0; cableNumber < newSpeakerModelDlg.Cables.Count; cableNumber++) {
                        cable = new Cab();
                        cable.length = newSpeakerModelDlg.Cables[cableNumber].length;
                        cable.area = newSpeakerModelDlg.Cables[cableNumber].area;
                        cable.resistivity = newSpeakerModelDlg.Cables[cableNumber].resistivity;
                        cable.resistance = newSpeakerModelDlg.Cables[cableNumber].resistance;
                        cable.contactResistance = newSpeakerModelDlg.Cables[cableNumber].contactResistance;
                        cable.name = newSpeakerModelDlg.Cables[cableNumber].name;

                        model.cableList.Add(cable);
                    }

                    // Set new model in logic.
                    CLogicFacade.instance.cableBandFacade.newModel(model);
                    updateSpeakerAndModelName();

                    // Connect cables with bands.
                    IList<CConnection> connections = new List<CConnection>();
                    // Every band is connected to the first cable, so the new model is expected to
                    // have at least one cable.
                    CCable impedanceMeasurementCable = CLogicFacade.instance.model.cables[0];
                    var enumerator = CLogicFacade.instance.model.getBandEnumerator();
                    // The channel goes up by one per band in enumerator order. Three bands get
                    // channels 0, 1 and 2.
                    ushort channel = 0;

                    while (enumerator.MoveNext()) {
                        connections.Add(new CConnection(enumerator.Current, impedanceMeasurementCable, channel));
                        enumerator.Current.cable = impedanceMeasurementCable;
                        // Each band gets the cable and is marked for measurement, alongside the
                        // connection list passed to routeChannels.
                        enumerator.Current.doMeasure = true;
                        channel++;
                    }

                    CController.instance.channelRoutingController.routeChannels(connections);

                    m_activeView = eActiveView.identificationModel;
                    activateSelectedView();
                    updateButtonIcons();

                    // Clearing the file name and hash marks the model as never saved.
                    // checkModified will then prompt whenever it has bands.
                    this.Text = LMT.Resources.Strings.MainTitle;
                    CController.instance.menuController.modelFileName = null;
                    m_strModelHash = null;
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        protected virtual void openNewModel() {
            try {
                // Ask if the current model should be saved.
                if (!checkModified()) return;

                // Title is set on every use because the import handler shares this dialog and
                // gives it another title.
                m_openDlg.Title = LMT.Resources.Strings.Open;

                if (m_openDlg.ShowDialog() == DialogResult.OK)
                    openFile(m_openDlg.FileName);
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Runs through BeginInvoke after a drop. It applies the same unsaved-changes check as Open
        /// before loading.
        /// </summary>
        private void openDraggedFile(string filename) {
            try {
                // Ask if the current model should be saved.
                if (!checkModified()) return;

                openFile(filename);
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Loads a file and refreshes the title, start folder, hash, view and icons. The
        /// please-wait window is closed in finally even if the load fails. Corrupt data and
        /// checksum errors share one message, and an unsupported data version gets another. Other
        /// serialization codes show nothing. Other exception types go back to the caller, and every
        /// caller wraps this in a general handler.
        /// </summary>
        protected virtual void openFile(string filename) {

            try {
                this.toolTipLoadModelTool.RemoveAll();

                try {
                    showMessageDisplay();
                    CController.instance.menuController.load(filename);
                } finally {
                    hideMessageDisplay();

                }

                updateSpeakerAndModelName();

                // Only the file name part goes into the title, and the folder becomes the new
                // start folder.
                FileInfo fileInfo = new FileInfo(filename);
                this.Text = LMT.Resources.Strings.MainTitle + " - " + fileInfo.Name;
                m_strBaseModelFileDirectory = fileInfo.DirectoryName;
                // The hash is taken right after loading, so an unedited model compares equal in
                // checkModified.
                m_strModelHash = CLogicFacade.instance.model.getSnapshotForDetectionOfChangesHash();

                m_activeView = eActiveView.identificationModel;
                activateSelectedView();
                updateButtonIcons();
            } catch (CSerializationException serializationException) {
                switch (serializationException.errorCode) {
                    case eSERIALIZATION_ERROR.E_CORRUPT_DATA:
                    case eSERIALIZATION_ERROR.E_CHECKSUM_ERROR:
                        MessageBox.Show(LMT.Resources.Strings.FileIsCorrupt, LMT.Resources.Strings.MessageBoxHeader,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case eSERIALIZATION_ERROR.E_MODEL_DATA_VERSION:
                        MessageBox.Show(LMT.Resources.Strings.FileVersionNotSupported, LMT.Resources.Strings.MessageBoxHeader,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Joins the parts that are not null. For example, manufacturer "Maker", model "S12" and
        /// host text "Stage left" give "Maker: S12" followed by a line break and "[Stage left]". If
        /// all three are null, the label becomes empty.
        /// </summary>
        private void updateSpeakerAndModelName() {
            StringBuilder sb = new StringBuilder();

            if (CLogicFacade.instance.model.manufacture != null) {
                sb.AppendFormat("{0}: ", CLogicFacade.instance.model.manufacture);
            }

            if (CLogicFacade.instance.model.speakerModel != null) {
                sb.Append(CLogicFacade.instance.model.speakerModel);
            }

            if (CLogicFacade.instance.model.hostText != null) {
                sb.AppendFormat("\n[{0}]", CLogicFacade.instance.model.hostText);
            }

            labelSpeakerAndModelName.Text = sb.ToString();
        }

        /// <summary>
        /// Shows the identification tab control only when it is the active view. It also checks its
        /// menu item and button, and shows the button's text only while active. For any other view
        /// all four are cleared.
        /// </summary>
        protected virtual void activateSelectedView() {
            bool identificationModelIsActive = m_activeView == eActiveView.identificationModel;
            m_tabControls[eActiveView.identificationModel].Visible = identificationModelIsActive;
            identificationModelToolStripMenuItem.Checked = identificationModelIsActive;
            buttonIdentificationModel.Checked = identificationModelIsActive;
            buttonIdentificationModel.DisplayStyle = identificationModelIsActive ?
                ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
        }

        /// <summary>
        /// Returns true when the save went through, including when the controller refused a direct
        /// save and the Save As path saved the model instead. Returns false if the cable dialog or
        /// the Save As dialog is cancelled or an error is reported. The cable and voltage dialog
        /// must be confirmed before anything is written.
        /// </summary>
        protected virtual bool saveModel() {
            CableSelection cableAndVoltageSelection = new CableSelection();
            if (cableAndVoltageSelection.ShowDialog() == DialogResult.OK) {
                try {
                    try {
                        showMessageDisplay();
                        // The save runs while the please-wait window is up. If it throws, the hash
                        // below is not updated.
                        CController.instance.menuController.save(CLogicFacade.instance.model);
                    } finally {
                        hideMessageDisplay();
                    }

                    // Refreshing the hash after a successful save makes checkModified treat the
                    // saved state as unchanged.
                    m_strModelHash = CLogicFacade.instance.model.getSnapshotForDetectionOfChangesHash();
                } catch (CControllerException) {
                    // A CControllerException from the save hands over to saveAsModel without
                    // showing the cable dialog again. Its result becomes the result of this
                    // method.
                    return saveAsModel();
                } catch (Exception generalException) {
                    CController.instance.exceptionController.handleGeneralExceptions(generalException);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The chosen file name is stored before saving, because the controller's save writes to
        /// modelFileName. Returns true only when the model was written.
        /// </summary>
        protected virtual bool saveAsModel() {
            try {
                if (m_saveDlg.ShowDialog() == DialogResult.OK) {
                    // The dialog's file name is stored before saving, so the controller writes to
                    // the new path.
                    CController.instance.menuController.modelFileName = m_saveDlg.FileName;
                    try {
                        showMessageDisplay();
                        CController.instance.menuController.save(CLogicFacade.instance.model);
                    } finally {
                        hideMessageDisplay();
                    }

                    // The title shows the new file name. The hash is refreshed only when the save
                    // did not throw.
                    FileInfo fileInfo = new FileInfo(m_saveDlg.FileName);
                    this.Text = LMT.Resources.Strings.MainTitle + " - " + fileInfo.Name;
                    m_strModelHash = CLogicFacade.instance.model.getSnapshotForDetectionOfChangesHash();
                    return true;
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
            return false;
        }

        #endregion
        #region Event Handler

        protected virtual void newToolStripMenuItem_Click(object sender, EventArgs e) {
            newModel();
        }

        protected virtual void openToolStripMenuItem_Click(object sender, EventArgs e) {
            openNewModel();
        }

        protected virtual void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            saveModel();
        }

        /// <summary>
        /// Save As first needs the cable and voltage dialog to be confirmed, and cancelling it
        /// saves nothing. The Save As toolbar button uses this same handler.
        /// </summary>
        protected virtual void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            CableSelection cableSelection = new CableSelection();
            if (cableSelection.ShowDialog() == DialogResult.OK) {
                saveAsModel();
            }
        }

        /// <summary>
        /// Reuses the open dialog with the import title. activateSelectedView runs again only if
        /// the ImportFromFile dialog ends with OK.
        /// </summary>
        private void importFromFileToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                m_openDlg.Title = LMT.Resources.Strings.ImportFromFile;

                if (m_openDlg.ShowDialog() == DialogResult.OK) {
                    ImportFromFile importFromFile = new ImportFromFile(m_openDlg.FileName);
                    if (importFromFile.ShowDialog() == DialogResult.OK) {
                        activateSelectedView();
                    }
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Both the cable and voltage dialog and the channel routing dialog must end with OK before
        /// the preset is sent.
        /// </summary>
        protected virtual void sendPresetToAmplifierToolStripMenuItem_Click(object sender, EventArgs e) {
            CableSelection cableAndVoltageSelection = new CableSelection();
            if (cableAndVoltageSelection.ShowDialog() == DialogResult.OK) {
                if (new ChannelRouting().ShowDialog() == DialogResult.OK) {
                    sendPresetToAmplifier();
                }
            }
        }

        /// <summary>
        /// Close raises FormClosing, where checkModified can still cancel the exit.
        /// </summary>
        protected virtual void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        protected virtual void identificationModelToolStripMenuItem_Click(object sender, EventArgs e) {
            m_activeView = eActiveView.identificationModel;
            activateSelectedView();
        }

        /// <summary>
        /// No tab control is registered for the thermal views, so activateSelectedView only hides
        /// the identification view and clears its check marks.
        /// </summary>
        protected virtual void temperatureModelSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            m_activeView = eActiveView.thermalModelSettings;
            activateSelectedView();
        }

        protected virtual void temperatureModelToolStripMenuItem_Click(object sender, EventArgs e) {
            m_activeView = eActiveView.thermalModel;
            activateSelectedView();
        }

        private void thermalModelAnalysisToolStripMenuItem_Click(object sender, EventArgs e) {
            m_activeView = eActiveView.thermalModelAnalysis;
            activateSelectedView();
        }

        protected virtual void modelSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The dialog opens on the page that is selected in the identification tab control.
                ModelSettings modelSettings = new ModelSettings(m_tabControls[eActiveView.identificationModel].SelectedIndex,
                    imageListStatusIcons, toolTipLoadModelTool) {
                        Size = new System.Drawing.Size(Size.Width * 95 / 100, Size.Height * 95 / 100)
                    };

                if (modelSettings.ShowDialog() == DialogResult.OK) {

                    // Only after OK are the icons and the label refreshed, since the dialog may
                    // change the measurement state or names.
                    updateButtonIcons();
                    updateSpeakerAndModelName();
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        private void bandSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                BandSettings bandSettings = new BandSettings();
                bandSettings.ShowDialog();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// On OK, the dialog's dictionary of modified cable data and its added and deleted lists go
        /// to storeCableSettings together. Cancel stores nothing.
        /// </summary>
        private void cableSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                CableSettings cableSettings = new CableSettings();
                if (cableSettings.ShowDialog() == DialogResult.OK) {
                    CController.instance.menuController.storeCableSettings(cableSettings.cableToModifiedCableDataDictionary,
                        cableSettings.addedCables, cableSettings.deletedCables);
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        private void modelStatusToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The dialog gets the same status image list as the tab controls.
                ModelStatus modelStatus = new ModelStatus(this.imageListStatusIcons);
                modelStatus.ShowDialog();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        protected virtual void channelConnectionToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                ChannelRouting channelRouting = new ChannelRouting();
                channelRouting.ShowDialog();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// showPreferenceDialog already catches its own errors, and this outer handler only adds a
        /// second guard.
        /// </summary>
        protected virtual void preferencesToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                showPreferenceDialog();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// After confirmation, clears the R3 and C3 time constants of each band's selected
        /// temperature measurement. Bands without one are skipped. modelPublisher then sends a
        /// new-model notification. Unlike the other handlers, this one has no exception handler.
        /// </summary>
        private void removeThermalConstantsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Remove thermal time constants?", LMT.Resources.Strings.MessageBoxHeader,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                foreach (CBand band in CLogicFacade.instance.model.bands) {
                    if (band.selectedTemperatureMeasurement != null) {
                        band.selectedTemperatureMeasurement.temperatureCalculation_R3 = null;
                        band.selectedTemperatureMeasurement.temperatureCalculation_C3 = null;
                    }
                }

                CLogicFacade.instance.modelPublisher.notifyNewModel();
            }
        }

        protected virtual void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                AboutDlg aboutDlg = new AboutDlg();
                aboutDlg.ShowDialog();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Cancels the close whenever checkModified returns false, which happens on Cancel, on a
        /// failed save, or on an error. Otherwise closeApplication runs. An error from it is
        /// reported, but the form still closes.
        /// </summary>
        protected virtual void LoadModelToolGUI_FormClosing(object sender, FormClosingEventArgs e) {
            //Ask if the current model should be saved.
            if (!checkModified()) {
                e.Cancel = true;
                return;
            }

            try {
                CController.instance.formController.closeApplication();
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Shows a splash screen while the controls, dialogs and application settings are set up.
        /// toolStripMain starts disabled and is only enabled near the end, so it stays off if an
        /// earlier step throws.
        /// </summary>
        protected virtual void LoadModelToolGUI_Load(object sender, EventArgs e) {
            try {
                TopLevelControl.UseWaitCursor = true;
                Splash splash = new Splash();
                splash.Show(TopLevelControl);
                TopLevelControl.Refresh();
                splash.Refresh();

                // Must come before the dialogs are built, because it sets the folder they copy as
                // InitialDirectory.
                this.initializeGuiControls();

                // Create open and save dialogs.
                m_DelegateOpenFile = new DelegateOpenFile(openDraggedFile);

                m_openDlg = new OpenFileDialog();
                m_openDlg.AddExtension = true;
                m_openDlg.CheckFileExists = true;
                m_openDlg.CheckPathExists = true;
                m_openDlg.DefaultExt = LMT.Resources.Strings.SpeakerModelFileExtension;
                m_openDlg.Filter = LMT.Resources.Strings.SpeakerModelFileFilter;
                m_openDlg.InitialDirectory = m_strBaseModelFileDirectory;
                m_openDlg.Multiselect = false;

                m_saveDlg = new SaveFileDialog();
                m_saveDlg.AddExtension = true;
                m_saveDlg.CheckPathExists = true;
                m_saveDlg.DefaultExt = LMT.Resources.Strings.SpeakerModelFileExtension;
                m_saveDlg.Filter = LMT.Resources.Strings.SpeakerModelFileFilter;
                m_saveDlg.InitialDirectory = m_strBaseModelFileDirectory;
                m_saveDlg.OverwritePrompt = true;

                // Application settings are loaded before this form subscribes to the device
                // selection request.
                CController.instance.formController.tryLoadApplicationSettingsFile();

                CLogicFacade.instance.applicationSettings.deviceSelectionRequest += new EventHandler<EventArgs>(applicationSettings_deviceSelectionRequest);

                TopLevelControl.UseWaitCursor = false;
                splash.Close();
                // The toolbar is enabled here, although its model-dependent buttons stay disabled
                // until a model exists.
                toolStripMain.Enabled = true;

                // Element 0 is the program path, so a length of 2 means exactly one argument,
                // which is treated as a model file to open.
                string[] arguments = Environment.GetCommandLineArgs();
                if (arguments.Length == 2) {
                    openFile(arguments[1]);
                }
            } catch (Exception generalException) {
                CController.instance.exceptionController.handleGeneralExceptions(generalException);
            }
        }

        /// <summary>
        /// Opens the preferences dialog whenever the application settings ask for a device to be
        /// chosen.
        /// </summary>
        private void applicationSettings_deviceSelectionRequest(object sender, EventArgs e) {
            showPreferenceDialog();
        }

        #endregion

        #region Drag and Drop Handling

        /// <summary>
        /// Only the first dropped file is used. The open is queued with BeginInvoke so the drop
        /// event can finish before any save prompt or please-wait window appears. Errors here are
        /// ignored.
        /// </summary>
        private void LoadModelToolGUI_DragDrop(object sender, DragEventArgs e) {
            try {
                Array arrayOfFilenames = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (arrayOfFilenames != null) {
                    //Upload only one file
                    String filename = arrayOfFilenames.GetValue(0).ToString();
                    this.BeginInvoke(m_DelegateOpenFile, new object[] { filename });
                    this.Activate();
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Allows a copy only when the form can take focus and the first dropped file's extension
        /// contains the model file extension. The check is a substring match on the extension.
        /// Anything else, including an exception, falls through to None.
        /// </summary>
        private void LoadModelToolGUI_DragEnter(object sender, DragEventArgs e) {
            try {
                if (this.CanFocus && e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    Array arrayOfFilenames = (Array)e.Data.GetData(DataFormats.FileDrop);
                    if (arrayOfFilenames != null) {
                        if (Path.GetExtension(arrayOfFilenames.GetValue(0).ToString()).Contains(LMT.Resources.Strings.SpeakerModelFileExtension)) {
                            e.Effect = DragDropEffects.Copy;
                            return;
                        }
                    }
                }
            } catch (Exception) { }
            e.Effect = DragDropEffects.None;
        }

        #endregion

        /// <summary>
        /// Checks the amplifier software version before sending, so an old version throws before
        /// anything is sent. After the success message, a roll-off check may add a warning. Each
        /// exception type has its own handler. For application settings errors, only a missing port
        /// device shows a message, and other causes show nothing.
        /// </summary>
        protected virtual void sendPresetToAmplifier() {
            try {
                CLogicFacade.instance.measureFacade.checkP20SoftwareVersion();
                CLogicFacade.instance.serializationFacade.sendPresetToAmplifier();

                MessageBox.Show(LMT.Resources.Strings.PresetSentToPLM,
                    LMT.Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // If we pass preset warning, and all checks were completed,
                // then print out warning if we don't have a fulfilling roll-off
                if (!CLogicFacade.instance.bandVerificationFacade.checkRollOffAttributesLegal(CLogicFacade.instance.model)) {
                    MessageBox.Show(LMT.Resources.Strings.SampleGreaterThan40OhmWarning, LMT.Resources.Strings.MessageBoxHeader,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } catch (CP20SoftwareVersionException softwareException) {
                CController.instance.exceptionController.handleP20SoftwareException(softwareException);
            } catch (CCommunicationException communicationEception) {
                CController.instance.exceptionController.handleCommunicationException(communicationEception);
            } catch (CApplicationSettingsException ase) {
                eAPPLICATION_SETTINGS_EXCEPTION cause = ase.cause;

                if (cause == eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED) {
                    MessageBox.Show(LMT.Resources.Strings.NoPLMSelected,
                        LMT.Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception e) {
                CController.instance.exceptionController.handleGeneralExceptions(e);
            }
        }

        #region Dispose and Initialize Controls

        /// <summary>
        /// Disposes the designer container, which owns the status image list and the tooltip, and
        /// then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, toolbar and action panel, and links each menu item and toolbar button
        /// to its handler. The New, Open, Save, Save As, settings and identification buttons share
        /// the handlers of the matching menu items. The form accepts drops, opens maximized, and
        /// cannot be made smaller than 900 by 680.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadModelToolGUI));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendPresetToAmplifierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.identificationModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cableSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.removeThermalConstantsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListStatusIcons = new System.Windows.Forms.ImageList(this.components);
            this.toolTipLoadModelTool = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.labelSpeakerAndModelName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonNewModel = new System.Windows.Forms.ToolStripButton();
            this.buttonOpenModel = new System.Windows.Forms.ToolStripButton();
            this.buttonSaveModel = new System.Windows.Forms.ToolStripButton();
            this.buttonSaveModelAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonModelSettings = new System.Windows.Forms.ToolStripButton();
            this.buttonIdentificationModel = new System.Windows.Forms.ToolStripButton();
            this.groupBoxAction = new System.Windows.Forms.Panel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(892, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.importFromFileToolStripMenuItem,
            this.sendPresetToAmplifierToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.newToolStripMenuItem.ShortcutKeys = Keys.N | Keys.Control;
            this.newToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.newToolStripMenuItem.Text = "New...";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.openToolStripMenuItem.ShortcutKeys = Keys.O | Keys.Control;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.saveToolStripMenuItem.ShortcutKeys = Keys.S | Keys.Control;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // importFromFileToolStripMenuItem
            // 
            this.importFromFileToolStripMenuItem.Name = "importFromFileToolStripMenuItem";
            this.importFromFileToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.importFromFileToolStripMenuItem.Text = "Import from file...";
            this.importFromFileToolStripMenuItem.Click += new EventHandler(this.importFromFileToolStripMenuItem_Click);
            // 
            // sendPresetToAmplifierToolStripMenuItem
            // 
            this.sendPresetToAmplifierToolStripMenuItem.Name = "sendPresetToAmplifierToolStripMenuItem";
            this.sendPresetToAmplifierToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.sendPresetToAmplifierToolStripMenuItem.ShortcutKeys = Keys.E | Keys.Control;
            this.sendPresetToAmplifierToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.sendPresetToAmplifierToolStripMenuItem.Text = "Send preset to PLM...";
            this.sendPresetToAmplifierToolStripMenuItem.Click += new EventHandler(this.sendPresetToAmplifierToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(222, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.identificationModelToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // identificationModelToolStripMenuItem
            // 
            this.identificationModelToolStripMenuItem.Name = "identificationModelToolStripMenuItem";
            this.identificationModelToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.identificationModelToolStripMenuItem.ShortcutKeys = Keys.I | Keys.Control;
            this.identificationModelToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.identificationModelToolStripMenuItem.Text = "Speaker identification model";
            this.identificationModelToolStripMenuItem.Click += new EventHandler(this.identificationModelToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modelSettingsToolStripMenuItem,
            this.bandSettingsToolStripMenuItem,
            this.cableSettingsToolStripMenuItem,
            this.modelStatusToolStripMenuItem,
            this.toolStripSeparator2,
            this.preferencesToolStripMenuItem,
            this.toolStripSeparator3,
            this.removeThermalConstantsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // modelSettingsToolStripMenuItem
            // 
            this.modelSettingsToolStripMenuItem.Name = "modelSettingsToolStripMenuItem";
            this.modelSettingsToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.modelSettingsToolStripMenuItem.ShortcutKeys = Keys.M | Keys.Control;
            this.modelSettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.modelSettingsToolStripMenuItem.Text = "Model settings...";
            this.modelSettingsToolStripMenuItem.Click += new EventHandler(this.modelSettingsToolStripMenuItem_Click);
            // 
            // bandSettingsToolStripMenuItem
            // 
            this.bandSettingsToolStripMenuItem.Name = "bandSettingsToolStripMenuItem";
            this.bandSettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.bandSettingsToolStripMenuItem.Text = "Band settings...";
            this.bandSettingsToolStripMenuItem.Click += new EventHandler(this.bandSettingsToolStripMenuItem_Click);
            // 
            // cableSettingsToolStripMenuItem
            // 
            this.cableSettingsToolStripMenuItem.Name = "cableSettingsToolStripMenuItem";
            this.cableSettingsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.cableSettingsToolStripMenuItem.Text = "Cable settings...";
            this.cableSettingsToolStripMenuItem.Click += new EventHandler(this.cableSettingsToolStripMenuItem_Click);
            // 
            // modelStatusToolStripMenuItem
            // 
            this.modelStatusToolStripMenuItem.Name = "modelStatusToolStripMenuItem";
            this.modelStatusToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.modelStatusToolStripMenuItem.Text = "Model status...";
            this.modelStatusToolStripMenuItem.Click += new EventHandler(this.modelStatusToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(239, 6);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.preferencesToolStripMenuItem.ShortcutKeys = Keys.R | Keys.Control;
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(239, 6);
            // 
            // removeThermalConstantsToolStripMenuItem
            // 
            this.removeThermalConstantsToolStripMenuItem.Name = "removeThermalConstantsToolStripMenuItem";
            this.removeThermalConstantsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.removeThermalConstantsToolStripMenuItem.Text = "Remove thermal time constants";
            this.removeThermalConstantsToolStripMenuItem.Click += new EventHandler(this.removeThermalConstantsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // imageListStatusIcons
            // 
            this.imageListStatusIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatusIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatusIcons.Images.Add("Restricted_16x16.png", global::LoadModelTool.Properties.Resources.Restricted_16x16);
            this.imageListStatusIcons.Images.Add("Warning_16x16.png", global::LoadModelTool.Properties.Resources.Warning_16x16);
            this.imageListStatusIcons.Images.Add("Check_16x16.png", global::LoadModelTool.Properties.Resources.Check_16x16);
            // 
            // toolTipLoadModelTool
            // 
            this.toolTipLoadModelTool.IsBalloon = true;
            this.toolTipLoadModelTool.ToolTipIcon = ToolTipIcon.Info;
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.Enabled = false;
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.labelSpeakerAndModelName,
            this.toolStripSeparator4,
            this.buttonNewModel,
            this.buttonOpenModel,
            this.buttonSaveModel,
            this.buttonSaveModelAs,
            this.toolStripSeparator5,
            this.buttonModelSettings,
            this.buttonIdentificationModel});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.toolStripMain.Size = new System.Drawing.Size(892, 45);
            this.toolStripMain.TabIndex = 30;
            this.toolStripMain.Text = "Tools";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(50, 40);
            this.toolStripLabel2.Text = "Speaker:";
            // 
            // labelSpeakerAndModelName
            // 
            this.labelSpeakerAndModelName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSpeakerAndModelName.Name = "labelSpeakerAndModelName";
            this.labelSpeakerAndModelName.Size = new System.Drawing.Size(62, 42);
            this.labelSpeakerAndModelName.Text = "<EMPTY>";
            this.labelSpeakerAndModelName.TextDirection = ToolStripTextDirection.Horizontal;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(20, 43);
            // 
            // buttonNewModel
            // 
            this.buttonNewModel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonNewModel.Image = global::LoadModelTool.Properties.Resources.New;
            this.buttonNewModel.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonNewModel.ImageTransparentColor = Color.Magenta;
            this.buttonNewModel.Name = "buttonNewModel";
            this.buttonNewModel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonNewModel.Size = new System.Drawing.Size(40, 42);
            this.buttonNewModel.Text = "New";
            this.buttonNewModel.Click += new EventHandler(this.newToolStripMenuItem_Click);
            // 
            // buttonOpenModel
            // 
            this.buttonOpenModel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonOpenModel.Image = global::LoadModelTool.Properties.Resources.Folder;
            this.buttonOpenModel.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonOpenModel.ImageTransparentColor = Color.Magenta;
            this.buttonOpenModel.Name = "buttonOpenModel";
            this.buttonOpenModel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonOpenModel.Size = new System.Drawing.Size(40, 42);
            this.buttonOpenModel.Text = "Open";
            this.buttonOpenModel.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // buttonSaveModel
            // 
            this.buttonSaveModel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonSaveModel.Image = global::LoadModelTool.Properties.Resources.Save;
            this.buttonSaveModel.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonSaveModel.ImageTransparentColor = Color.Magenta;
            this.buttonSaveModel.Name = "buttonSaveModel";
            this.buttonSaveModel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonSaveModel.Size = new System.Drawing.Size(40, 42);
            this.buttonSaveModel.Text = "Save";
            this.buttonSaveModel.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // buttonSaveModelAs
            // 
            this.buttonSaveModelAs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonSaveModelAs.Image = global::LoadModelTool.Properties.Resources.Save_As;
            this.buttonSaveModelAs.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonSaveModelAs.ImageTransparentColor = Color.Magenta;
            this.buttonSaveModelAs.Name = "buttonSaveModelAs";
            this.buttonSaveModelAs.Padding = new System.Windows.Forms.Padding(2);
            this.buttonSaveModelAs.Size = new System.Drawing.Size(40, 42);
            this.buttonSaveModelAs.Text = "Save as";
            this.buttonSaveModelAs.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AutoSize = false;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(20, 43);
            // 
            // buttonModelSettings
            // 
            this.buttonModelSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonModelSettings.Image = global::LoadModelTool.Properties.Resources.Configuration;
            this.buttonModelSettings.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonModelSettings.ImageTransparentColor = Color.Magenta;
            this.buttonModelSettings.Name = "buttonModelSettings";
            this.buttonModelSettings.Padding = new System.Windows.Forms.Padding(2);
            this.buttonModelSettings.Size = new System.Drawing.Size(40, 42);
            this.buttonModelSettings.Text = "Model settings";
            this.buttonModelSettings.Click += new EventHandler(this.modelSettingsToolStripMenuItem_Click);
            // 
            // buttonIdentificationModel
            // 
            this.buttonIdentificationModel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonIdentificationModel.Image = global::LoadModelTool.Properties.Resources.Computer_Speaker_Black;
            this.buttonIdentificationModel.ImageScaling = ToolStripItemImageScaling.None;
            this.buttonIdentificationModel.ImageTransparentColor = Color.Magenta;
            this.buttonIdentificationModel.Name = "buttonIdentificationModel";
            this.buttonIdentificationModel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonIdentificationModel.Size = new System.Drawing.Size(40, 42);
            this.buttonIdentificationModel.Text = "Speaker identification model";
            this.buttonIdentificationModel.Click += new System.EventHandler(this.identificationModelToolStripMenuItem_Click);
            // 
            // groupBoxAction
            // 
            this.groupBoxAction.Dock = DockStyle.Fill;
            this.groupBoxAction.Location = new System.Drawing.Point(0, 69);
            this.groupBoxAction.Name = "groupBoxAction";
            this.groupBoxAction.Size = new System.Drawing.Size(892, 577);
            this.groupBoxAction.TabIndex = 31;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(78, 42);
            this.toolStripLabel1.Text = "toolStripLabel1";
            // 
            // LoadModelToolGUI
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(892, 646);
            this.Controls.Add(this.groupBoxAction);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new Size(900, 680);
            this.Name = "LoadModelToolGUI";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "LoadEd";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadModelToolGUI_FormClosing);
            this.Load += new EventHandler(this.LoadModelToolGUI_Load);
            this.DragDrop += new DragEventHandler(this.LoadModelToolGUI_DragDrop);
            this.DragEnter += new DragEventHandler(this.LoadModelToolGUI_DragEnter);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owns the components built with it, which Dispose releases.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem identificationModelToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem modelSettingsToolStripMenuItem;
        private ToolStripMenuItem cableSettingsToolStripMenuItem;
        private ToolStripMenuItem modelStatusToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem sendPresetToAmplifierToolStripMenuItem;
        private ImageList imageListStatusIcons;
        private ToolTip toolTipLoadModelTool;
        private ToolStripMenuItem bandSettingsToolStripMenuItem;
        private ToolStripMenuItem importFromFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem removeThermalConstantsToolStripMenuItem;
        private ToolStrip toolStripMain;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel labelSpeakerAndModelName;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton buttonNewModel;
        private ToolStripButton buttonOpenModel;
        private ToolStripButton buttonSaveModel;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton buttonIdentificationModel;
        /// <summary>
        /// A Panel docked to fill the space below the toolbar. initializeGuiControls adds the tab
        /// controls to it.
        /// </summary>
        private Panel groupBoxAction;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton buttonModelSettings;
        private ToolStripButton buttonSaveModelAs;

        #endregion
    }
}
