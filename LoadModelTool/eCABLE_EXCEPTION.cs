namespace LoadModelTool
{
    /// <summary>
    /// Enumeration of exceptions that can occure in the
    /// Cable Compensation module.
    /// </summary>
    public enum eCABLE_EXCEPTION
    {
        /// <summary>
        /// Indicates that all value must be checked
        /// </summary>
        E_UNABLE_TO_CALCULATE_CABLE_RESISTANCE = 0,
        /// <summary>
        /// Something wrong in the module it self, check implementation
        /// </summary>
        E_CABLE_INTERNAL_ERROR = 1,
        /// <summary>
        /// Set osme data and try to calculate cable resistance
        /// </summary>
        E_CABLE_RESISTANCE_CALCULATION_ERROR = 2,
        /// <summary>
        /// Indicates that the contact resistance contains an illegal value
        /// that can not be calculated into the cable resistance
        /// </summary>
        E_CONTACT_RESISTANCE_ILLEGAL_VALUE =3
    };
}
