namespace LoadModelTool.GUI
{
    using System.Reflection;

    /// <summary>
    /// Version of this program, stored with each impedance measurement.
    /// </summary>
    public static class CVersion
    {
        /// <summary>
        /// The assembly version of the program, e.g. "1.0.0.0".
        /// </summary>
        public static string version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
