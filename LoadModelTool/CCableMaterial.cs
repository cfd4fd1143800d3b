namespace LoadModelTool
{
    /// <summary>
    /// Entry of the cable material combo boxes: data-bound with DisplayMember "name" and
    /// ValueMember "material".
    /// </summary>
    public class CCableMaterial
    {
        private eCABLE_MATERIAL m_eMaterial;
        private string m_strName;

        /// <summary>
        /// The resistivity is accepted but not kept: the grid takes a fixed material's resistivity
        /// from CCable.cableMaterialMap() and nothing reads it from this entry.
        /// </summary>
        public CCableMaterial(eCABLE_MATERIAL eMaterial, string strName, double fResistivity)
        {
            m_eMaterial = eMaterial;
            m_strName = strName;
        }

        /// <summary>
        /// Text shown in the combo box.
        /// </summary>
        public virtual string name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Value stored in the combo box cell.
        /// </summary>
        public virtual eCABLE_MATERIAL material
        {
            get { return m_eMaterial; }
        }
    }
}
