namespace LoadModelTool.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LoadModelTool.Resources;

    /// <summary>
    /// Edits the cables of the model in a <see cref="CablesGridViewControl"/>. The dialog only
    /// collects the changes; the caller applies them after OK.
    /// </summary>
    public partial class CableSettings : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CableSettings"/> class.
        /// </summary>
        public CableSettings()
        {
            InitializeComponent();

            cablesGridViewControl.channels = CController.instance.channelRoutingController.getChannels();
            cablesGridViewControl.lengthUnit = CController.instance.preferencesController.lengthUnit;
            cablesGridViewControl.areaUnit = CController.instance.preferencesController.areaUnit;
            cablesGridViewControl.cables = CController.instance.modelSettingsController.getModel().cables;
        }

        /// <summary>
        /// Gets every remaining model cable mapped to a cable built from its edited row.
        /// </summary>
        public IDictionary<CCable, CCable> cableToModifiedCableDataDictionary
        {
            get { return cablesGridViewControl.cableToModifiedCableDataDictionary; }
        }

        /// <summary>
        /// Gets the cables added by the user.
        /// </summary>
        public IList<CCable> addedCables
        {
            get { return cablesGridViewControl.addedCables; }
        }

        /// <summary>
        /// Gets the model cables deleted by the user.
        /// </summary>
        public IList<CCable> deletedCables
        {
            get { return cablesGridViewControl.deletedCables; }
        }

        /// <summary>
        /// Refuses to close while no cable remains, because the bands of deleted cables are moved
        /// to the first remaining cable. The remaining cables are the kept model cables plus the
        /// added ones.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (cableToModifiedCableDataDictionary.Count + addedCables.Count == 0)
            {
                MessageBox.Show(Strings.NoCablesAdded, Strings.MessageBoxHeader,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
