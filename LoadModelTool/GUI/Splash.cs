namespace LoadModelTool.GUI
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Start-up picture with the program version, shown while the main form initialises.
    /// </summary>
    public partial class Splash : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Splash"/> class.
        /// </summary>
        public Splash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paints the window at once. The caller blocks the UI thread right after this call, and
        /// on Mono the repaint requested by base.Refresh waits for the message loop, so the window
        /// is also painted here directly.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            using (Graphics graphics = CreateGraphics())
            using (PaintEventArgs e = new PaintEventArgs(graphics, ClientRectangle))
            {
                OnPaintBackground(e);
                OnPaint(e);
            }
        }

        /// <summary>
        /// Draws the program version in the bottom right corner, over the background picture.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            TextRenderer.DrawText(e.Graphics, "Version " + CVersion.version, Font,
                Rectangle.Inflate(ClientRectangle, -6, -6), ForeColor,
                TextFormatFlags.Right | TextFormatFlags.Bottom);
        }
    }
}
