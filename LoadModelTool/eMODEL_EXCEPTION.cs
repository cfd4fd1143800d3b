namespace LoadModelTool
{
    /// <summary>
    /// Enumeration of model exceptions
    /// </summary>
    public enum eMODEL_EXCEPTION
    {
        /// <summary>
        /// The length of the host text is to long
        /// </summary>
        E_HOST_TEXT_LENGTH_TO_LONG = 0,
        /// <summary>
        /// Failed to find a connection in the connector
        /// </summary>
        E_FAILED_TO_FIND_A_CONNECTION_IN_CONNECTOR = 1
    };
}
