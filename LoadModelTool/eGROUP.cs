using System;
using System.Linq;

namespace LoadModelTool
{
    /// <summary>
    /// Which group to select the measurements from
    /// </summary>
    [Serializable()]
    public enum eGROUP
    {
        /// <summary>
        /// Get the all measurements
        /// </summary>
        E_ALL_MEASUREMENTS=0,

        /// <summary>
        /// Get the temperature compensation measurements
        /// </summary>
        E_TEMPERATURE_TRACKING=1
    };
}
