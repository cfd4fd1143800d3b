/*
 * Holds a speaker material name with its warning and fault temperatures, set once through the
 * constructor and exposed read-only.
 */
namespace LoadModelTool.GUI
{
    public class CSpeakerMaterial
    {
        private string m_strMaterial;
        private double m_fWarningTemp;
        private double m_fFaultTemp;

        /// <summary>
        /// Values are stored unchanged, with no ordering or range check between the two
        /// temperatures.
        /// </summary>
        public CSpeakerMaterial(string strMaterial, double fWarningTemp, double fFaultTemp)
        {
            m_strMaterial = strMaterial;
            m_fWarningTemp = fWarningTemp;
            m_fFaultTemp = fFaultTemp;
        }


        public string material
        {
            get
            {
                return m_strMaterial;
            }
        }
        public double warningTemp
        {
            get
            {
                return m_fWarningTemp;
            }
        }
        public double faultTemp
        {
            get
            {
                return m_fFaultTemp;
            }
        }
    }
}
