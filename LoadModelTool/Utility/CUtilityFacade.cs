/*
 * Gives access to one shared, lazily created object through the static instance property. That
 * object owns the CConstantsFacade built in its constructor.
 */
namespace LoadModelTool.Utility
{
    public class CUtilityFacade
    {
        private static CUtilityFacade       m_instance;
        private CConstantsFacade            m_constantsFacade;
        public CUtilityFacade()
        {
            m_constantsFacade = new CConstantsFacade();
        }
        public CConstantsFacade constantsFacade
        {
            get
            {
                return m_constantsFacade;
            }
        }
        public static CUtilityFacade instance
        {
            get
            {
                // The first read creates the instance, and later reads return that same object.
                if (m_instance == null)
                {
                    m_instance = new CUtilityFacade();
                }
                return m_instance;
            }
        }
    }
}
