/*
 * Checks the text a user types for a band's name, low and high frequency, sensitivity, impedance
 * and power, and turns each check result into a message from the string resources. Each numeric
 * check first runs the base class test for empty or unparsable text. Only when that passes does it
 * parse the trimmed text and compare it with the public static limits. The matching ErrorText
 * method takes the returned code and formats the same limits into its message, so checks and texts
 * stay in step. One shared instance is created lazily through Instance.
 */
using System.Text;

namespace LoadModelTool.GUI
{
    public class CBandInputVerification : CInputVerification
    {
        /// <summary>
        /// These limits are used by the checks below and also formatted into the messages; being
        /// public static and not readonly, a change made anywhere affects every later check and
        /// text.
        /// </summary>
        public static ushort BAND_NAME_MAX_LENGTH = 4;
        public static uint   FREQUENCY_MIN_VALUE = 20;
        public static uint   FREQUENCY_MAX_VALUE = 20000;
        public static ushort SENSITIVITY_MIN_VALUE = 10;
        public static ushort SENSITIVITY_MAX_VALUE = 210;
        public static double IMPEDANCE_MIN_VALUE = 0;
        public static uint   POWER_MIN_VALUE = 0;
        public static uint   POWER_MAX_VALUE = 5000;

        /// <summary>
        /// Null and zero length both give E_EMPTY. The name is not trimmed, so two spaces pass as a
        /// name of length 2, while 'ABCDE' with length 5 exceeds the limit of 4.
        /// </summary>
        public      eVERIFY_NAME         VerifyName(string name)
        {
            if (null == name) return (eVERIFY_NAME.E_EMPTY);
            if (name.Length == 0) return (eVERIFY_NAME.E_EMPTY);
            if (name.Length > BAND_NAME_MAX_LENGTH) return (eVERIFY_NAME.E_TOO_LONG);
            return (eVERIFY_NAME.E_OK);
        }
        /// <summary>
        /// Serves both low and high frequency, and does not compare the two with each other.
        /// Example: ' 25000 ' trims and parses, then 25000 &gt; 20000 gives E_TOO_BIG, and '15'
        /// gives E_TOO_SMALL. '99999999999' fails int parsing and so gives E_NOT_AN_INT rather than
        /// E_TOO_BIG.
        /// </summary>
        public      eVERIFY_INT          VerifyFrequency(string freq)
        {
            eVERIFY_INT retval = VerifyInt(freq);
            if (eVERIFY_INT.E_OK != retval) return (retval);
            // int.Parse cannot throw here because VerifyInt has already accepted the same trimmed
            // text.
            int fr = int.Parse(freq.Trim());
            // The int is compared with a uint limit, which C# does as long, so a negative entry
            // such as -5 counts as below 20 and gives E_TOO_SMALL instead of wrapping around.
            if (fr < FREQUENCY_MIN_VALUE) return (eVERIFY_INT.E_TOO_SMALL);
            if (fr > FREQUENCY_MAX_VALUE) return (eVERIFY_INT.E_TOO_BIG);
            return (eVERIFY_INT.E_OK);
        }
        public      eVERIFY_INT          VerifySensitivity(string strN)
        {
            eVERIFY_INT retval = VerifyInt(strN);
            if (eVERIFY_INT.E_OK != retval) return (retval);
            // Same order as for frequency: VerifyInt has passed, so the parse succeeds. Then 5
            // gives E_TOO_SMALL and 300 gives E_TOO_BIG against the 10 to 210 range.
            int sens = int.Parse(strN.Trim());
            if (sens < SENSITIVITY_MIN_VALUE) return (eVERIFY_INT.E_TOO_SMALL);
            if (sens > SENSITIVITY_MAX_VALUE) return (eVERIFY_INT.E_TOO_BIG);
            return (eVERIFY_INT.E_OK);
        }
        /// <summary>
        /// Only a lower limit exists, so this method never returns E_TOO_BIG. Zero is accepted,
        /// while -0.5 gives E_TOO_SMALL.
        /// </summary>
        public      eVERIFY_FLOAT        VerifyImpedance(string strImpedance)
        {
            eVERIFY_FLOAT retval = VerifyFloat(strImpedance);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            // ExtractFloat throws when neither culture can parse the text; VerifyFloat succeeding
            // above rules that out and guarantees the same culture order.
            double d = ExtractFloat(strImpedance.Trim());
            if (d < IMPEDANCE_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            return (eVERIFY_FLOAT.E_OK);
        }
        public      eVERIFY_INT          VerifyPower(string strN)
        {
            eVERIFY_INT retval = VerifyInt(strN);
            if (eVERIFY_INT.E_OK != retval) return (retval);
            int pwr = int.Parse(strN.Trim());
            // Uses the same long comparison as frequency: -5 is below 0 and gives E_TOO_SMALL, and
            // 5001 gives E_TOO_BIG.
            if (pwr < POWER_MIN_VALUE) return (eVERIFY_INT.E_TOO_SMALL);
            if (pwr > POWER_MAX_VALUE) return (eVERIFY_INT.E_TOO_BIG);
            return (eVERIFY_INT.E_OK);
        }
        /// <summary>
        /// Maps a VerifyName result to its message. E_OK, like any unlisted value, falls through to
        /// an empty string, so an empty result means there is no message.
        /// </summary>
        public      string               ErrorTextName(eVERIFY_NAME eVerifyBandName)
        {
            switch (eVerifyBandName)
            {
                case eVERIFY_NAME.E_TOO_LONG:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandNameTooLong, BAND_NAME_MAX_LENGTH)
                        .ToString());
                case eVERIFY_NAME.E_EMPTY:
                    return (Resources.Strings.BandNameMissing);
            }
            return ("");
        }
        /// <summary>
        /// Both limits are passed to the format string for either range error, so the resource text
        /// decides which placeholders appear.
        /// </summary>
        public      string               ErrorTextLowFrequency(eVERIFY_INT eVerifyLowFreq)
        {
            switch (eVerifyLowFreq)
            {
                case eVERIFY_INT.E_EMPTY:
                    return (Resources.Strings.BandLowFrequencyMustBeEntered);
                case eVERIFY_INT.E_NOT_AN_INT:
                    return (Resources.Strings.BandLowFrequencyMustBeInteger);
                case eVERIFY_INT.E_TOO_BIG:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandLowFrequencyTooBig,
                            FREQUENCY_MIN_VALUE, 
                            FREQUENCY_MAX_VALUE)
                        .ToString());
                case eVERIFY_INT.E_TOO_SMALL:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandLowFrequencyTooSmall, 
                            FREQUENCY_MIN_VALUE, 
                            FREQUENCY_MAX_VALUE)
                        .ToString());
            }
            return ("");
        }
        /// <summary>
        /// This mirrors the low frequency texts with its own resources but the same shared
        /// frequency limits.
        /// </summary>
        public      string               ErrorTextHighFrequency(eVERIFY_INT eVerifyHighFreq)
        {
            switch (eVerifyHighFreq)
            {
                case eVERIFY_INT.E_EMPTY:
                    return (Resources.Strings.BandHighFrequencyMustBeEntered);
                case eVERIFY_INT.E_NOT_AN_INT:
                    return (Resources.Strings.BandHighFrequencyMustBeInteger);
                case eVERIFY_INT.E_TOO_BIG:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandHighFrequencyTooBig, 
                            FREQUENCY_MIN_VALUE, 
                            FREQUENCY_MAX_VALUE)
                        .ToString());
                case eVERIFY_INT.E_TOO_SMALL:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandHighFrequencyTooSmall, 
                            FREQUENCY_MIN_VALUE, 
                            FREQUENCY_MAX_VALUE)
                        .ToString());
            }
            return ("");
        }
        public      string               ErrorTextSensitivity(eVERIFY_INT eVerifySensivity)
        {
            switch (eVerifySensivity)
            {
                case eVERIFY_INT.E_EMPTY:
                    return (Resources.Strings.BandSensitivityMustBeEntered);
                case eVERIFY_INT.E_NOT_AN_INT:
                    return (Resources.Strings.BandSensitivityMustBeInteger);
                case eVERIFY_INT.E_TOO_BIG:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandSensitivityTooBig, 
                            SENSITIVITY_MIN_VALUE, 
                            SENSITIVITY_MAX_VALUE)
                        .ToString());
                case eVERIFY_INT.E_TOO_SMALL:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandSensitivityTooSmall, 
                            SENSITIVITY_MIN_VALUE, 
                            SENSITIVITY_MAX_VALUE)
                        .ToString());
            }
            return ("");
        }
        /// <summary>
        /// There is no E_TOO_BIG case, which matches VerifyImpedance having no upper limit; only
        /// the minimum is formatted in.
        /// </summary>
        public      string               ErrorTextImpedance(eVERIFY_FLOAT eVerifyImpedance)
        {
            switch (eVerifyImpedance)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.BandImpedanceMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.BandImpedanceMustBeFloat);
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandImpedanceTooSmall, IMPEDANCE_MIN_VALUE)
                        .ToString());
            }
            return ("");
        }
        /// <summary>
        /// Power messages format 0 and 5000 for both range errors; E_OK gives an empty string.
        /// </summary>
        public      string               ErrorTextPower(eVERIFY_INT eVerifyPower)
        {
            switch (eVerifyPower)
            {
                case eVERIFY_INT.E_EMPTY:
                    return (Resources.Strings.BandPowerMustBeEntered);
                case eVERIFY_INT.E_NOT_AN_INT:
                    return (Resources.Strings.BandPowerMustBeInteger);
                case eVERIFY_INT.E_TOO_BIG:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandPowerTooBig, POWER_MIN_VALUE, POWER_MAX_VALUE)
                        .ToString());
                case eVERIFY_INT.E_TOO_SMALL:
                    return (new StringBuilder()
                        .AppendFormat(Resources.Strings.BandPowerTooSmall, POWER_MIN_VALUE, POWER_MAX_VALUE)
                        .ToString());
            }
            return ("");
        }
        /// <summary>
        /// Returns a fixed message and performs no comparison; the caller decides when the low
        /// frequency is at or above the high one.
        /// </summary>
        public      string               ErrorTextLowFreqGreaterOrEqualThanHiFreq()
        {
            return (Resources.Strings.BandLowFrequencyLargerThanHighFrequency);
        }

        /// <summary>
        /// Backs Instance and stays null until it is first read.
        /// </summary>
        private static CBandInputVerification m_singleton;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static CBandInputVerification Instance 
        { 
            get 
            {
                if (null == m_singleton)
                {
                    m_singleton = new CBandInputVerification();
                }
                return (m_singleton); 
            }
        } // Instance
    } // CBandInputVerification class
} // LoadModelTool namespace
