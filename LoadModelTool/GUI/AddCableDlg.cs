namespace LoadModelTool.GUI
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using LoadModelTool.Resources;

    /// <summary>
    /// Asks for the data of one new cable. Length and area are entered, and returned, in the
    /// units chosen in the preferences; the caller converts them. The values are checked on OK
    /// and are only valid after the dialog returned OK.
    /// </summary>
    public partial class AddCableDlg : Form
    {
        private string m_strCableName;
        private double m_fLength;
        private double m_fArea;
        private double m_fResistivity;
        private double m_fContactResistance;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddCableDlg"/> class.
        /// </summary>
        public AddCableDlg()
        {
            InitializeComponent();

            // The unit labels follow the cable grid's column headers.
            if (CController.instance.preferencesController.lengthUnit == eISO_SELECTION.E_ISO)
                labelLength.Text = new StringBuilder().AppendFormat(Strings.Length, Strings.m).ToString();
            else
                labelLength.Text = new StringBuilder().AppendFormat(Strings.Length, Strings.Feet).ToString();

            if (CController.instance.preferencesController.areaUnit == eISO_SELECTION.E_ISO)
                labelArea.Text = new StringBuilder().AppendFormat(Strings.Area, Strings.mm2).ToString();
            else
                labelArea.Text = new StringBuilder().AppendFormat(Strings.Area, Strings.GaugeAWG).ToString();
        }

        public string CableName
        {
            get { return m_strCableName; }
        }

        /// <summary>
        /// Length in the UI unit (m or feet).
        /// </summary>
        public double Length
        {
            get { return m_fLength; }
        }

        /// <summary>
        /// Area in the UI unit (mm² or AWG).
        /// </summary>
        public double Area
        {
            get { return m_fArea; }
        }

        /// <summary>
        /// Resistivity in Ωm.
        /// </summary>
        public double Resistivity
        {
            get { return m_fResistivity; }
        }

        /// <summary>
        /// Contact resistance in Ω.
        /// </summary>
        public double contactResistance
        {
            get { return m_fContactResistance; }
        }

        /// <summary>
        /// Checks the inputs in the order of the form and shows the first error found; the dialog
        /// then stays open with the focus on the wrong input.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            CCableInputVerification verification = CCableInputVerification.Instance;
            eVERIFY_NAME eName = verification.VerifyName(textBoxName.Text);
            eVERIFY_FLOAT eLength = verification.VerifyLength(textBoxLength.Text);
            eVERIFY_FLOAT eArea = verification.VerifyArea(textBoxArea.Text);
            eVERIFY_FLOAT eResistivity = verification.VerifyResistivity(textBoxResistivity.Text);
            eVERIFY_FLOAT eContactResistance = verification.VerifyCableContactResistance(textBoxContactResistance.Text);

            string sErrorMessage = null;
            TextBox textBoxError = null;

            if (eName != eVERIFY_NAME.E_OK)
            {
                sErrorMessage = verification.ErrorTextName(eName);
                textBoxError = textBoxName;
            }
            else if (eLength != eVERIFY_FLOAT.E_OK)
            {
                sErrorMessage = verification.ErrorTextLength(eLength);
                textBoxError = textBoxLength;
            }
            else if (eArea != eVERIFY_FLOAT.E_OK)
            {
                sErrorMessage = verification.ErrorTextArea(eArea);
                textBoxError = textBoxArea;
            }
            else if (eResistivity != eVERIFY_FLOAT.E_OK)
            {
                sErrorMessage = verification.ErrorTextResistivity(eResistivity);
                textBoxError = textBoxResistivity;
            }
            else if (eContactResistance != eVERIFY_FLOAT.E_OK)
            {
                sErrorMessage = verification.ErrorTextCableContactResistance(eContactResistance);
                textBoxError = textBoxContactResistance;
            }

            if (sErrorMessage != null)
            {
                MessageBox.Show(sErrorMessage, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxError.Focus();
                return;
            }

            m_strCableName = textBoxName.Text;
            m_fLength = verification.ExtractFloat(textBoxLength.Text);
            m_fArea = verification.ExtractFloat(textBoxArea.Text);
            m_fResistivity = verification.ExtractFloat(textBoxResistivity.Text);
            m_fContactResistance = verification.ExtractFloat(textBoxContactResistance.Text);

            DialogResult = DialogResult.OK;
        }
    }
}
