using System;

namespace LoadModelTool
{
    /// <summary>
    /// The avaliable buffers to retrieve
    /// </summary>
    [Serializable()]
    public enum eBIN_SELECT_BUFFER
    {
        /// <summary>
        /// The LF buffer
        /// </summary>
        E_LF,
        /// <summary>
        /// The MF buffer
        /// </summary>
        E_MF,
        /// <summary>
        /// The HF buffer
        /// </summary>
        E_HF,
        /// <summary>
        /// Failed to retrieve selected buffer
        /// </summary>
        E_ILLEGAL
    };
}
