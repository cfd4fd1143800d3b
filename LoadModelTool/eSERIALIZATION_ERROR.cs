namespace LoadModelTool
{
    /// <summary>
    /// Different serialization errors
    /// </summary>
    public enum eSERIALIZATION_ERROR
    {
        /// <summary>
        /// The serialized data failed something
        /// </summary>
        E_CORRUPT_DATA=0,
        /// <summary>
        /// Check sum error
        /// </summary>
        E_CHECKSUM_ERROR=1,
        /// <summary>
        /// The serialized object is of an other format than expected
        /// </summary>
        E_MODEL_DATA_VERSION=2
    };
}
