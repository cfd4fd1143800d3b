namespace LoadModelTool
{
    /// <summary>
    /// Enumeration of exceptions that can occure in the
    /// Application settings.
    /// </summary>
    public enum eAPPLICATION_SETTINGS_EXCEPTION
    {
        /// <summary>
        /// Indicates that no port device is selected
        /// </summary>
        E_PORT_DEVICE_NOT_SELECTED = 0
    };
}
