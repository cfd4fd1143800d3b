/*
 * Holds one instance of each GUI sub-controller and hands them out through read-only properties of
 * a single shared CController. The instance getter creates it on first use, and the constructor
 * then creates every sub-controller in turn. Any preconditions of those constructors, such as the
 * amplifier channel count read by the two routing controllers, must therefore hold when
 * CController.instance is first read. CControllerException carries an eCONTROLLER_ERROR code for
 * callers to inspect.
 */
using System;
using System.Windows.Forms;

namespace LoadModelTool.GUI
{
    public class CController
    {
        //
        // Operations
        //
        private static CController m_instance;

        public static CController instance
	    {
		    get 
		    {
			    // The getter is the only place m_instance is assigned, and it assigns it only
			    // after the constructor has returned.
			    if (m_instance == null)
				    m_instance = new CController();
			    return m_instance;
		    }
	    }

        public CController()
        {
            // Once the getter has stored an instance, any further construction throws
            // CSingletonException, so code outside the getter must not call this constructor.
            if (CController.m_instance != null)
            {
                throw new CSingletonException("CController.Ctor : only one instance of CController is allowed! Use CController.instance to get an instance of CController.");
            }

            // The sub-controllers are created in this order and live as long as the singleton; the
            // properties below return these same objects.
            m_preferencesController = new CPreferencesController();
            m_menuController = new CMenuController();
            m_formController = new CFormController();
            m_impedanceMeasureController = new CImpedanceMeasureController();
            // Reads the amplifier's channel count now, so later changes to currentAmplifier are
            // not reflected in its channel list.
            m_channelRoutingController = new CChannelRoutingController();
            m_newImpedanceMeasurementController = new CNewImpedanceMeasurementController();
            m_modelSettingsController = new CModelSettingsController();
            m_exceptionController = new CExceptionController();
            m_newSpeakerModelController = new CNewSpeakerModelController();
            m_importFromFileController = new CImportFromFileController();
        }
        //
        // Attributes
        //
        private CPreferencesController m_preferencesController;
        private CMenuController m_menuController;
        private CFormController m_formController;
        private CImpedanceMeasureController m_impedanceMeasureController;
        private CChannelRoutingController m_channelRoutingController;
        private CNewImpedanceMeasurementController m_newImpedanceMeasurementController;
        private CModelSettingsController m_modelSettingsController;
        private CExceptionController m_exceptionController;
        private CNewSpeakerModelController m_newSpeakerModelController;
        private CImportFromFileController m_importFromFileController;

        //
        // Operations
        //
        public CPreferencesController preferencesController
        {
            get { return m_preferencesController; }
        }

        public CMenuController menuController
        {
            get { return m_menuController; }
        }

        public CFormController formController
        {
            get { return m_formController; }
        }

        public CImpedanceMeasureController impedanceMeasureController
        {
            get { return m_impedanceMeasureController; }
        }

        public CChannelRoutingController channelRoutingController
        {
            get
            {
                return m_channelRoutingController;
            }
        }

        public CNewImpedanceMeasurementController newImpedanceMeasurementController
        {
            get { return m_newImpedanceMeasurementController; }
        }
        public CModelSettingsController modelSettingsController
        {
            get { return m_modelSettingsController; }
        }
        public CExceptionController exceptionController
        {
            get { return m_exceptionController; }
        }
        public CNewSpeakerModelController newSpeakerModelController
        {
            get { return m_newSpeakerModelController; }
        }
        public CImportFromFileController importFromFileController
        {
            get { return m_importFromFileController; }
        }
    }

    /// <summary>
    /// Exception that carries only an eCONTROLLER_ERROR value, exposed through errorcode; this
    /// constructor sets no message text.
    /// </summary>
    public class CControllerException : Exception
    {
        //
        // Attributes
        //
        private eCONTROLLER_ERROR m_eControllerError;
        
        //
        // Operations
        //
        public CControllerException(eCONTROLLER_ERROR eControllerError)
        {
            m_eControllerError = eControllerError;
        }
        
        public eCONTROLLER_ERROR errorcode
        {
            get { return m_eControllerError; }
        }
}
}
