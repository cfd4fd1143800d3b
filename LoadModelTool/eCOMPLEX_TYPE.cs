using System;

namespace LoadModelTool
{
    /// <summary>
    /// Complex type representation
    /// </summary>
    [Serializable()]
    public enum eCOMPLEX_TYPE
    {
        /// <summary>
        /// Magnitude and phase
        /// </summary>
        E_MAGNITUDE_PHASE = 0
    };
}
