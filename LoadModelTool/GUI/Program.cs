namespace LoadModelTool.GUI
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// class Program
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Entry point. Takes no arguments because the main form reads the command line itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoadModelToolGUI());
        }
    }
}
