namespace LoadModelTool.GUI
{
    using System.Windows.Forms;
    using LoadModelTool.Resources;
    using LoadModelTool.Utility;

    /// <summary>
    /// Shows the product name, the program version and the amplifier firmware formats this
    /// version supports.
    /// </summary>
    public partial class AboutDlg : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutDlg"/> class.
        /// </summary>
        public AboutDlg()
        {
            InitializeComponent();

            CConstantsFacade.CVersionConstants version = CUtilityFacade.instance.constantsFacade.version;

            labelProductName.Text = Strings.MainTitle;
            labelVersion.Text = CVersion.version;
            // Each line names the format as the firmware error messages do, followed by the
            // supported value; SWFID lists every supported identifier.
            labelDeviceInfoFormat.Text = Strings.DeviceInfoFormat + ": " + version.deviceInfoFormat;
            labelSWFID.Text = Strings.SWFID + ": " + string.Join(", ", version.SWFID);
            labelLoadMonitorModelFormat.Text = Strings.LoadMonitorModelFormat + ": " + version.loadMonitorModelFormat;
        }
    }
}
