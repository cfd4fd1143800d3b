/*
 * Real and imaginary impedance addresses share one count; Rdc0 has its own address.
 */
namespace LoadModelTool.AmplifierFactory
{
    public interface IMeasure
    {
        #region Properties
        uint addressImpedanceReal { get; }
        uint addressImpedanceImaginary { get; }
        uint impedanceCount { get; }
        uint addressRdc0 { get; }
        #endregion
    }
}
