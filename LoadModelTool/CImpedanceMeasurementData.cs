/*
 * Holds an array of complex impedance samples and an rdc0 value with no checks; the array
 * reference is stored and returned as it is.
 */
namespace LoadModelTool
{
    public class CImpedanceMeasurementData
    {
        private CComplex[] m_arImpedanceSample;
        private double m_fRdc0;

        public virtual CComplex[] impedanceSample
        {
            get { return this.m_arImpedanceSample; }
            set { this.m_arImpedanceSample = value; }
        }

        public virtual double rdc0
        {
            get { return this.m_fRdc0; }
            set { this.m_fRdc0 = value; }
        }

    }
}
