namespace LoadModelTool
{
    /// <summary>
    /// Enumeration of reasons for impedance measure exceptions that can occure
    /// </summary>
    public enum eIMPEDANCE_MEASURE_EXCEPTION_CAUSE
    {
        /// <summary>
        /// The measurements is called with an illegal number of measure values
        /// </summary>
        E_ILLEGAL_NR_OF_VALUES= 0
    };
}
