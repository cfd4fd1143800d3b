using System;

namespace LoadModelTool
{
    /// <summary>
    /// Enumerator for the distance selection methods
    /// </summary>
    [Serializable()]
    public enum eDISTANCE_SELECTION_METHOD
    {
        /// <summary>
        /// Not set: read from old model files only
        /// </summary>
        E_UNINITIALIZED = 0,
        /// <summary>
        /// The custom fit method
        /// </summary>
        E_CUSTOM_FIT = 1,
        /// <summary>
        /// The tight fit method
        /// </summary>
        E_TIGHT_FIT = 2,
        /// <summary>
        /// The medium fit method
        /// </summary>
        E_MEDIUM_FIT = 3,
        /// <summary>
        /// The loose fit method
        /// </summary>
        E_LOOSE_FIT = 4
    };
}
