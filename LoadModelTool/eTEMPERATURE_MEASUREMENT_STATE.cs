namespace LoadModelTool
{
    /// <summary>
    /// The states of the temperature state machine
    /// </summary>
    public enum eTEMPERATURE_MEASUREMENT_STATE
    {
        /// <summary>
        /// The state when the state machine is idle
        /// </summary>
        E_IDLE=0,
        /// <summary>
        /// The measurement state
        /// </summary>
        E_MEASURE=1,
        /// <summary>
        /// Abort the measurement
        /// </summary>
        E_ABORT=2
    };
}
