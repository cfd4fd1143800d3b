/*
 * Holds the one application-wide object that owns the model, its publisher, the measure,
 * band-verification, serialization, preferences and cable-band facades, the application settings
 * and the current amplifier, reached by other classes through instance.
 */
using LoadModelTool.AmplifierFactory;

namespace LoadModelTool
{
    public class CLogicFacade
    {
        private CModel m_theModel;
        private CModelPublisher m_modelPublisher;
        private CMeasureFacade m_measureFacade;
        private CBandVerificationFacade m_bandVerificationFacade;
        private CSerializationFacade m_serializationFacade;
        private CPreferencesFacade m_preferencesFacade;
        private CCableBandFacade m_cableBandFacade;
        private CAmplifierFactory m_amplifierFactory;
        private IAmplifier m_currentAmplifier;
        private CApplicationSettings m_applicationSettings;
        /// <summary>
        /// Assigned only by the instance getter.
        /// </summary>
        private static CLogicFacade m_singleton;

        /// <summary>
        /// Builds every owned object, and the factory always creates the amplifier as E_PLM10000Q.
        /// The guard throws CSingletonException once m_singleton is set, and only instance sets it.
        /// </summary>
        public CLogicFacade()
        {
            if (m_singleton != null)
            {
                throw new CSingletonException("CLogicFacade.Ctor : a CLogicFacade object is already constructed.");
            }

            m_theModel = new CModel();
            m_modelPublisher = new CModelPublisher();
            m_measureFacade = new CMeasureFacade();
            m_bandVerificationFacade = new CBandVerificationFacade();
            m_serializationFacade = new CSerializationFacade();
            m_preferencesFacade = new CPreferencesFacade();
            m_cableBandFacade = new CCableBandFacade();
            
            m_amplifierFactory = new CAmplifierFactory();
            m_amplifierFactory.create(eAMPLIFIER.E_PLM10000Q);
            m_currentAmplifier = m_amplifierFactory.getResult;

            m_applicationSettings = new CApplicationSettings();
        }

        public virtual CModel model
        {
            get { return m_theModel; }
            // Assigning a model calls notifyNewModel after the field is updated, so anything the
            // publisher informs already sees the new model.
            set
            {
                m_theModel = value;
                m_modelPublisher.notifyNewModel();
            }
        }

        public virtual CModelPublisher modelPublisher
        {
            get { return m_modelPublisher; }
        }
        public virtual CMeasureFacade measureFacade
        {
            get { return m_measureFacade; }
        }
        public virtual CBandVerificationFacade bandVerificationFacade
        {
            get { return m_bandVerificationFacade; }
        }
        public virtual CSerializationFacade serializationFacade
        {
            get { return m_serializationFacade; }
        }
        public virtual IAmplifier currentAmplifier
        {
            get { return m_currentAmplifier; }
        }
        public virtual CPreferencesFacade preferencesFacade
        {
            get { return m_preferencesFacade; }
        }
        public virtual CCableBandFacade cableBandFacade
        {
            get { return m_cableBandFacade; }
        }
        public virtual CApplicationSettings applicationSettings
        {
            get { return m_applicationSettings; }
            set { m_applicationSettings = value; }
        }
        /// <summary>
        /// Creates the object on first access and returns that same object on every later access.
        /// </summary>
        public static CLogicFacade instance
        {
            get
            {
                if (m_singleton == null)
                {
                    m_singleton = new CLogicFacade();
                }
                return m_singleton;
            }
        }
    }
}
