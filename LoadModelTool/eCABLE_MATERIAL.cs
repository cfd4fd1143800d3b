namespace LoadModelTool
{
    /// <summary>
    /// The materials that can be used in a cable
    /// </summary>
    public enum eCABLE_MATERIAL
    {
        /// <summary>
        /// Custom material
        /// </summary>
        E_CUSTOM = 0,
        /// <summary>
        /// Pure Copper
        /// </summary>
        E_OXYGEN_FREE_COPPER = 1,
        /// <summary>
        /// Copper
        /// </summary>
        E_ORDINARY_COPPER = 2,
        /// <summary>
        /// Copper coated with tin
        /// </summary>
        E_TINNED_COPPER = 3
    };
}
