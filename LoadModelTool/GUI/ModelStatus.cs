namespace LoadModelTool.GUI
{
    using System.Windows.Forms;

    /// <summary>
    /// Lists every band of the model with the identification state of its impedance
    /// measurements, using the icons and texts of the band tab pages.
    /// </summary>
    public partial class ModelStatus : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelStatus"/> class.
        /// </summary>
        /// <param name="imageListStatusIcons">The status icons: 0 restricted, 1 warning, 2 check.</param>
        public ModelStatus(ImageList imageListStatusIcons)
        {
            InitializeComponent();

            listViewStatus.SmallImageList = imageListStatusIcons;

            foreach (CBand band in CController.instance.modelSettingsController.getModel().bands)
            {
                // CGUIUtility sets the icon index and the help text of a band tab page; a scratch
                // page and tooltip take them here so that thresholds and texts stay in one place.
                using (TabPage tabPage = new TabPage())
                using (ToolTip toolTip = new ToolTip())
                {
                    CGUIUtility.setImpedanceTabPageIcon(tabPage, CGUIUtility.calculateNrOfActiveImpedanceMeasurements(band), toolTip);

                    ListViewItem item = new ListViewItem(band.name, tabPage.ImageIndex);
                    item.SubItems.Add(toolTip.GetToolTip(tabPage));
                    listViewStatus.Items.Add(item);
                }
            }
        }
    }
}
