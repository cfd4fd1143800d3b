namespace LoadModelTool
{
    /// <summary>
    /// Interface for being able to save sample measurements
    /// </summary>
    public interface ISampleMeasure
    {
        /// <summary>
        /// GEt the impedance measurements
        /// </summary>
        CComplex[] samples
        {
            // Each sample is one complex impedance value.
            get;
        }
    }
}
