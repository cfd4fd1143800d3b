using System;
using System.Windows.Forms;
using System.IO;


namespace LoadModelTool.GUI
{
    public class CFormController
    {
        //
        // Operations
        //
        public CFormController()
        {
        }
        
        public void closeApplication()
        {
        }

        /// <summary>
        /// A missing or unreadable settings file is silently ignored, and the current
        /// applicationSettings stay in place. The file is looked for in the user's application-data
        /// folder, where the serialization facade saves and loads it.
        /// </summary>
        public void tryLoadApplicationSettingsFile()
        {
            if (File.Exists(Application.LocalUserAppDataPath + @"\" + CFormController.C_APPLICATION_SETTINGS_FILENAME))
            {
                try
                {
                    CLogicFacade.instance.applicationSettings = CLogicFacade.instance.serializationFacade.loadApplicationSettings(CFormController.C_APPLICATION_SETTINGS_FILENAME);
                }
                catch (Exception)
                {
                    //do nothing.
                    //we don't need to bother the user with error messages about loading ApplicationSettings each time the LoadEd starts
                }
            }
        }

        public void saveApplicationSettingsFile()
        {
            CLogicFacade.instance.serializationFacade.saveApplicationSettings(CFormController.C_APPLICATION_SETTINGS_FILENAME, CLogicFacade.instance.applicationSettings);
        }


        /// <summary>
        /// This is a static field rather than a const, so it can be reassigned at runtime.
        /// </summary>
        public static string C_APPLICATION_SETTINGS_FILENAME = "ApplicationSettings.bin";

    }
}
