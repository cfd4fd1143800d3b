/*
 * Collects the data of one new band from six text boxes. On OK, buttonOK_Click has the shared
 * CBandInputVerification instance check every input, shows the message for the first input that
 * fails, and moves the focus to that box. Only when every check passes does it parse the texts
 * into the private fields and set DialogResult to OK, which closes the modal dialog. The read-only
 * properties return those fields.
 */
namespace LoadModelTool.GUI
{
    using System;
    using System.Windows.Forms;
    using LoadModelTool.Resources;

    /// <summary>
    /// Asks for the data of one new band. The values are checked on OK and are only valid after
    /// the dialog returned OK.
    /// </summary>
    public partial class AddBandDlg : Form
    {
        /// <summary>
        /// These fields are filled only by a successful OK click. Until then they keep their
        /// defaults: null for the name and zero for the numbers.
        /// </summary>
        private string m_strBandName;
        private int m_nLowFrequency;
        private int m_nHighFrequency;
        private int m_nSensitivity;
        private double m_fImpedance;
        private int m_nPower;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddBandDlg"/> class.
        /// </summary>
        public AddBandDlg()
        {
            InitializeComponent();
        }

        public string BandName
        {
            get { return m_strBandName; }
        }

        public int LowFrequency
        {
            get { return m_nLowFrequency; }
        }

        public int HighFrequency
        {
            get { return m_nHighFrequency; }
        }

        public int Sensitivity
        {
            get { return m_nSensitivity; }
        }

        public double impedance
        {
            get { return m_fImpedance; }
        }

        public int Power
        {
            get { return m_nPower; }
        }

        /// <summary>
        /// Checks the inputs in the order of the form and shows the first error found; the dialog
        /// then stays open with the focus on the wrong input.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // All six checks run before any branch. Only the first failing result, in form order,
            // is reported.
            CBandInputVerification verification = CBandInputVerification.Instance;
            eVERIFY_NAME eName = verification.VerifyName(textBoxName.Text);
            eVERIFY_INT eLow = verification.VerifyFrequency(textBoxLowFrequency.Text);
            eVERIFY_INT eHigh = verification.VerifyFrequency(textBoxHighFrequency.Text);
            eVERIFY_INT eSensitivity = verification.VerifySensitivity(textBoxSensitivity.Text);
            eVERIFY_FLOAT eImpedance = verification.VerifyImpedance(textBoxImpedance.Text);
            eVERIFY_INT ePower = verification.VerifyPower(textBoxPower.Text);

            string sErrorMessage = null;
            TextBox textBoxError = null;

            if (eName != eVERIFY_NAME.E_OK)
            {
                sErrorMessage = verification.ErrorTextName(eName);
                textBoxError = textBoxName;
            }
            else if (eLow != eVERIFY_INT.E_OK)
            {
                sErrorMessage = verification.ErrorTextLowFrequency(eLow);
                textBoxError = textBoxLowFrequency;
            }
            else if (eHigh != eVERIFY_INT.E_OK)
            {
                sErrorMessage = verification.ErrorTextHighFrequency(eHigh);
                textBoxError = textBoxHighFrequency;
            }
            // Both frequencies are valid integers here. Equal values are refused as in the band
            // grids.
            else if (int.Parse(textBoxLowFrequency.Text.Trim()) >= int.Parse(textBoxHighFrequency.Text.Trim()))
            {
                // For example, a low of 500 with a high of 200, or both set to 500, end up here.
                // The range is checked before sensitivity, so a bad range hides a bad sensitivity
                // until the range is corrected.
                sErrorMessage = verification.ErrorTextLowFreqGreaterOrEqualThanHiFreq();
                textBoxError = textBoxLowFrequency;
            }
            else if (eSensitivity != eVERIFY_INT.E_OK)
            {
                sErrorMessage = verification.ErrorTextSensitivity(eSensitivity);
                textBoxError = textBoxSensitivity;
            }
            else if (eImpedance != eVERIFY_FLOAT.E_OK)
            {
                sErrorMessage = verification.ErrorTextImpedance(eImpedance);
                textBoxError = textBoxImpedance;
            }
            else if (ePower != eVERIFY_INT.E_OK)
            {
                sErrorMessage = verification.ErrorTextPower(ePower);
                textBoxError = textBoxPower;
            }

            if (sErrorMessage != null)
            {
                // Each branch sets both the message and the box, so textBoxError is never null
                // here.
                MessageBox.Show(sErrorMessage, Strings.MessageBoxHeader,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxError.Focus();
                return;
            }

            // The name is stored exactly as typed, while the numbers are parsed from trimmed text
            // that has already passed its check.
            m_strBandName = textBoxName.Text;
            m_nLowFrequency = int.Parse(textBoxLowFrequency.Text.Trim());
            m_nHighFrequency = int.Parse(textBoxHighFrequency.Text.Trim());
            m_nSensitivity = int.Parse(textBoxSensitivity.Text.Trim());
            // Impedance is read back through the same verification object that accepted it, so
            // parsing matches the check.
            m_fImpedance = verification.ExtractFloat(textBoxImpedance.Text);
            m_nPower = int.Parse(textBoxPower.Text.Trim());

            // The error path returns before this point, so DialogResult stays unset and the dialog
            // remains open.
            DialogResult = DialogResult.OK;
        }
    }
}
