namespace LoadModelTool
{
    /// <summary>
    /// The data types that are stored in memory and trasfered between the GUI
    /// and the amplifier.
    /// </summary>
    public enum eMEMORY_DATA_TYPE
    {
        /// <summary>
        /// A float type
        /// </summary>
        E_FLOAT=0,
        /// <summary>
        /// An integer type
        /// </summary>
        E_INTEGER=1
    };
}
