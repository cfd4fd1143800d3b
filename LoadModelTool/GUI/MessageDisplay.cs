namespace LoadModelTool.GUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modeless box that shows a wait message while the UI thread is busy. It has no buttons;
    /// the caller closes it.
    /// </summary>
    public partial class MessageDisplay : Form
    {
        /// <summary>
        /// The message, painted in the middle of the box.
        /// </summary>
        private string m_strText;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDisplay"/> class.
        /// </summary>
        /// <param name="text">The message shown.</param>
        public MessageDisplay(string text)
        {
            InitializeComponent();

            m_strText = text;
        }

        /// <summary>
        /// Paints the box at once. Callers block the UI thread right after this call, and on Mono
        /// the repaint requested by base.Refresh waits for the message loop, so the box is also
        /// painted here directly.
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
        /// Draws the message centred, wrapped at word boundaries if it is too wide.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            TextRenderer.DrawText(e.Graphics, m_strText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        /// <summary>
        /// Centres the box on its owner; StartPosition CenterParent is ignored by Show(owner).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Owner != null)
            {
                CenterToParent();
            }
        }
    }
}
