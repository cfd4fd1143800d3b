namespace LoadModelTool
{
    /// <summary>
    /// Enumeration of reasons for temperature measure exceptions that can occure
    /// </summary>
    public enum eTEMPERATURE_MEASURE_EXCEPTION_CAUSE
    {
        /// <summary>
        /// Voice coil fault threshold temperature has been reached
        /// </summary>
        E_VOICE_COIL_FAULT_TEMP=0,
        /// <summary>
        /// Magnet fault threshold temperature has been reached
        /// </summary>
        E_MAGNET_FAULT_TEMP=1,
        /// <summary>
        /// Temperature measure is finnished and a solution is avaliable
        /// </summary>
        E_TEMP_MEASURE_FINNISHED=2,
        /// <summary>
        /// The temperature measurement has achived illegal data for searching for the
        /// termal parameters
        /// </summary>
        E_TERM_PAR_SEARCH_ILLEGAL_ARRAY=3,
        /// <summary>
        /// The resistanse value is negative
        /// </summary>
        E_TERM_PAR_SEARCH_VALUE_NEGATIVE=4,
        /// <summary>
        /// The values are in an illegal order
        /// </summary>
        E_TERM_PAR_SEARCH_ILLEGAL_ORDER=5,
        /// <summary>
        /// The temperature measurement ran into a time out
        /// </summary>
        E_TEMP_MEASURE_TIME_OUT=6,
        /// <summary>
        /// Not enought temperature rise to calculate the thermal parameters
        /// </summary>
        E_NOT_ENOUGHT_TEMP_RISE=7,
        /// <summary>
        /// The amplifier has aborted the measurement
        /// </summary>
        E_AMPLIFIER_ABORT = 8
    };

    /// <summary>
    /// The return state of the temperature measurement thread.
    /// </summary>
    public enum eTEMPERATURE_THREAD_ABORT_STATUS
    {
        /// <summary>
        /// This enum is separate from the exception-cause enum, so the two E_AMPLIFIER_ABORT
        /// members have different numeric values, 1 here and 8 there.
        /// </summary>
        E_OK = 0,
        E_AMPLIFIER_ABORT = 1,
    }
}
