namespace LoadModelTool
{
    /// <summary>
    /// The version type that needs to be checked
    /// </summary>
    public enum eVERSION_TYPE
    {
        /// <summary>
        /// The meta data format version
        /// </summary>
        E_DEVICE_INFO_FORMAT,
        /// <summary>
        /// The Software id version
        /// </summary>
        E_SWFID,
        /// <summary>
        /// The load monitor model format version
        /// </summary>
        E_LOAD_MONITOR_MODEL_FORMAT,
    };
}
