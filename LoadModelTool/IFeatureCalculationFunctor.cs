namespace LoadModelTool
{
    /// <summary>
    /// Feature calulcation functor interface
    /// </summary>
    public interface IFeatureCalculationFunctor
    {
        /// <summary>
        /// Perform the feature calculation and returns it
        /// </summary>
        /// <param name="arData">the data to use in the calculation</param>
        /// <returns>the caluclation</returns>
        double doCalculation(double[] arData);
    }
}
