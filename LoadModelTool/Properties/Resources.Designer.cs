using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace LoadModelTool.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LoadModelTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static Bitmap getBitmap(string strName)
        {
            return (Bitmap)ResourceManager.GetObject(strName, resourceCulture);
        }

        internal static Bitmap Analyze
        {
            get { return getBitmap("Analyze"); }
        }

        internal static Bitmap Analyze_Check
        {
            get { return getBitmap("Analyze_Check"); }
        }

        internal static Bitmap Analyze_Restricted
        {
            get { return getBitmap("Analyze_Restricted"); }
        }

        internal static Bitmap Analyze_Warning
        {
            get { return getBitmap("Analyze_Warning"); }
        }

        internal static Bitmap Check_16x16
        {
            get { return getBitmap("Check_16x16"); }
        }

        internal static Bitmap Computer_Speaker_Black
        {
            get { return getBitmap("Computer_Speaker_Black"); }
        }

        internal static Bitmap Computer_Speaker_Black_48x48
        {
            get { return getBitmap("Computer_Speaker_Black_48x48"); }
        }

        internal static Bitmap Computer_Speaker_Black_Check
        {
            get { return getBitmap("Computer_Speaker_Black_Check"); }
        }

        internal static Icon Computer_Speaker_Black_icon
        {
            get { return (Icon)ResourceManager.GetObject("Computer_Speaker_Black_icon", resourceCulture); }
        }

        internal static Bitmap Computer_Speaker_Black_Restricted
        {
            get { return getBitmap("Computer_Speaker_Black_Restricted"); }
        }

        internal static Bitmap Computer_Speaker_Black_Warning
        {
            get { return getBitmap("Computer_Speaker_Black_Warning"); }
        }

        internal static Bitmap Computer_Speaker_Red
        {
            get { return getBitmap("Computer_Speaker_Red"); }
        }

        internal static Bitmap Computer_Speaker_Red_Check
        {
            get { return getBitmap("Computer_Speaker_Red_Check"); }
        }

        internal static Bitmap Computer_Speaker_Red_Restricted
        {
            get { return getBitmap("Computer_Speaker_Red_Restricted"); }
        }

        internal static Bitmap Computer_Speaker_Red_Warning
        {
            get { return getBitmap("Computer_Speaker_Red_Warning"); }
        }

        internal static Bitmap Configuration
        {
            get { return getBitmap("Configuration"); }
        }

        internal static Bitmap Configuration_Check
        {
            get { return getBitmap("Configuration_Check"); }
        }

        internal static Bitmap Configuration_Restricted
        {
            get { return getBitmap("Configuration_Restricted"); }
        }

        internal static Bitmap Configuration_Warning
        {
            get { return getBitmap("Configuration_Warning"); }
        }

        internal static Bitmap Folder
        {
            get { return getBitmap("Folder"); }
        }

        internal static Bitmap LoadEd_Splash
        {
            get { return getBitmap("LoadEd_Splash"); }
        }

        internal static Bitmap New
        {
            get { return getBitmap("New"); }
        }

        internal static Bitmap Restricted_16x16
        {
            get { return getBitmap("Restricted_16x16"); }
        }

        internal static Bitmap Save
        {
            get { return getBitmap("Save"); }
        }

        internal static Bitmap Save_As
        {
            get { return getBitmap("Save_As"); }
        }

        internal static Bitmap Settings
        {
            get { return getBitmap("Settings"); }
        }

        internal static Bitmap Settings_Check
        {
            get { return getBitmap("Settings_Check"); }
        }

        internal static Bitmap Settings_Restricted
        {
            get { return getBitmap("Settings_Restricted"); }
        }

        internal static Bitmap Settings_Warning
        {
            get { return getBitmap("Settings_Warning"); }
        }

        internal static Bitmap Warning_16x16
        {
            get { return getBitmap("Warning_16x16"); }
        }
    }
}
