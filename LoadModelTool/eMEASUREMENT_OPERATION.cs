namespace LoadModelTool
{
    /// <summary>
    /// Which measurement operation that will be performed
    /// </summary>
    public enum eMEASUREMENT_OPERATION
    {
        /// <summary>
        /// A Rdc0 measurement
        /// </summary>
        E_RDC0 = 0,
        /// <summary>
        /// An impedance measurement
        /// </summary>
        E_IMPEDANCE = 1,
        /// <summary>
        /// A temperature measurement
        /// </summary>
        E_TEMPERATURE = 2,
        /// <summary>
        /// Stop the measurement
        /// </summary>
        E_STOP_MEASURE = 3
    };
}
