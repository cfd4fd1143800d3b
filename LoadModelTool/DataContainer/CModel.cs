using System.Collections.Generic;

namespace LoadModelTool.DataContainer
{
    /// <summary>
    /// This class contains model informationm, a list of bands and list of cables
    /// </summary>
    public class CModel
    {
        #region Private fields

        private string m_strManufacture;
        private string m_strModel;
        private string m_strHosttext;

        /// <summary>
        /// Both lists are created empty in the constructor and handed out by reference, so callers
        /// edit them in place.
        /// </summary>
        private IList<CBand> m_iBand;                       // List of bands
        private IList<CCable> m_iCable;                       // List of cable
        #endregion

        /// <summary>
        /// Create an empty model
        /// </summary>
        /// <param name="strManufacture">Manufacturer of the Model</param>
        /// <param name="strModel">Name of the model</param>
        /// <param name="strHosttext">Host text of the model</param>
        public CModel(string strManufacture, string strModel, string strHosttext)
        {
            m_strManufacture = strManufacture;
            m_strModel = strModel;
            m_strHosttext = strHosttext;

            m_iBand = new List<CBand>();

            m_iCable = new List<CCable>();
        }

        #region Properties
        /// <summary>
        /// The manufacture of the loudspeaker
        /// </summary>
        public virtual string manufacture
        {
            get
            {
                return m_strManufacture;
            }
        }

        public virtual string model
        {
            get
            {
                return m_strModel;
            }
        }

        public virtual string hosttext
        {
            get
            {
                return m_strHosttext;
            }
        }

        public virtual IList<CBand> bandList
        {
            get
            {
                return m_iBand;
            }
        }

        public virtual IList<CCable> cableList
        {
            get
            {
                return m_iCable;
            }
        }
        #endregion
    }
}
