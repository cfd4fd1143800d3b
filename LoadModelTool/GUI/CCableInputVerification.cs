/*
 * Validates the text a user types into the cable fields and turns each resulting status into a
 * localized message. Each numeric Verify method first passes the raw string to the inherited
 * VerifyFloat and returns any non-OK status unchanged. Only after that does it parse the trimmed
 * text with ExtractFloat and compare the value against the public static limits. The matching
 * ErrorText method takes that status and builds the message from the same static limits, so the
 * number it quotes is the bound that was checked. Callers can share one object through Instance.
 */
namespace LoadModelTool.GUI
{
    /// <summary>
    /// Checks cable fields typed by the user and maps each status to a localized message.
    /// </summary>
    public class CCableInputVerification : CInputVerification
    {
        /// <summary>
        /// Names of up to 10 characters pass, counted without trimming.
        /// </summary>
        public static ushort CABLE_NAME_MAX_LENGTH = 10;
        /// <summary>
        /// Length has only a lower limit; 0.1 passes and 0.09 gives E_TOO_SMALL.
        /// </summary>
        public static double LENGTH_MIN_VALUE = 0.1;
        /// <summary>
        /// Cross-section limits are inclusive, so 0.1 and 1000 pass.
        /// </summary>
        public static double AREA_MIN_VALUE = 0.1;
        /// <summary>
        /// AREA_MAX_VALUE is the only upper bound in this class. These limits are public and not
        /// readonly, so changing one at runtime moves both the check and the number quoted in the
        /// matching error message.
        /// </summary>
        public static double AREA_MAX_VALUE = 1000;
        public static double RESISTANCE_MIN_VALUE = 0; // Cable resistance of 0 Ohm allowed
        public static double RESISTIVITY_MIN_VALUE = 0; // Cable resistivity of 0 Ohm allowed

        public      eVERIFY_NAME         VerifyName(string name)
        {
            // A null name is reported as E_EMPTY instead of throwing, so callers need not test for
            // null before calling.
            if (null == name) return (eVERIFY_NAME.E_EMPTY);
            if (name.Length == 0) return (eVERIFY_NAME.E_EMPTY);
            // Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
            // counts as two toward the limit.
            if (name.Length > CABLE_NAME_MAX_LENGTH) return (eVERIFY_NAME.E_TOO_LONG);
            return (eVERIFY_NAME.E_OK);
        }
        public      eVERIFY_FLOAT        VerifyLength(string length)
        {
            // The float check has to come first, because ExtractFloat throws on text that parses
            // in neither culture.
            eVERIFY_FLOAT retval = VerifyFloat(length);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            // VerifyFloat received the untrimmed string, while the value compared below comes from
            // the trimmed one, so spaces around the number do not change it.
            double d = ExtractFloat(length.Trim());
            // There is no upper limit on length, so any finite positive value from 0.1 up passes.
            if (d < LENGTH_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            return (eVERIFY_FLOAT.E_OK);
        }
        public      eVERIFY_FLOAT        VerifyArea(string area)
        {
            eVERIFY_FLOAT retval = VerifyFloat(area);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            double d = ExtractFloat(area.Trim());
            if (d < AREA_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            // Example: 0.05 fails the previous test with E_TOO_SMALL, 1000.5 passes it and fails
            // here with E_TOO_BIG, and 1000 reaches E_OK because both comparisons are strict.
            if (d > AREA_MAX_VALUE) return (eVERIFY_FLOAT.E_TOO_BIG);
            return (eVERIFY_FLOAT.E_OK);
        }
        public      eVERIFY_FLOAT        VerifyResistivity(string resistivity)
        {
            eVERIFY_FLOAT retval = VerifyFloat(resistivity);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            double d = ExtractFloat(resistivity.Trim());
            // Only negative values fail: -0.01 gives E_TOO_SMALL, while 0 passes because the
            // comparison is strict.
            if (d < RESISTIVITY_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            return (eVERIFY_FLOAT.E_OK);
        }
        public      eVERIFY_FLOAT        VerifyResistance(string resistance)
        {
            eVERIFY_FLOAT retval = VerifyFloat(resistance);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            double d = ExtractFloat(resistance.Trim());
            // This is the same strict test as for resistivity, so -1 gives E_TOO_SMALL and 0 gives
            // E_OK.
            if (d < RESISTANCE_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            return (eVERIFY_FLOAT.E_OK);
        }
        /// <summary>
        /// Uses the same lower limit as cable resistance, so a contact resistance of 0 passes.
        /// </summary>
        public      eVERIFY_FLOAT        VerifyCableContactResistance(string resistance)
        {
            eVERIFY_FLOAT retval = VerifyFloat(resistance);
            if (eVERIFY_FLOAT.E_OK != retval) return (retval);
            double d = ExtractFloat(resistance.Trim());
            // This reads RESISTANCE_MIN_VALUE, so changing that field moves the limit for cable
            // resistance and contact resistance together.
            if (d < RESISTANCE_MIN_VALUE) return (eVERIFY_FLOAT.E_TOO_SMALL);
            return (eVERIFY_FLOAT.E_OK);
        }
        /// <summary>
        /// E_OK and unknown statuses give an empty string.
        /// </summary>
        public      string               ErrorTextName(eVERIFY_NAME eVerifyCableName)
        {
            switch (eVerifyCableName)
            {
                case eVERIFY_NAME.E_TOO_LONG:
                    // AppendFormat fills the resource string's placeholder with the current value
                    // of CABLE_NAME_MAX_LENGTH, so the message follows any change to that field.
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableNameTooLong, CABLE_NAME_MAX_LENGTH)
                        .ToString());
                case eVERIFY_NAME.E_EMPTY:
                    return (Resources.Strings.CableNameMissing);
            }
            return ("");
        }
        public      string               ErrorTextLength(eVERIFY_FLOAT eVerifyLength)
        {
            switch (eVerifyLength)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.CableLengthMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.CableLengthMustBeFloat);
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    // The limit is formatted with the current culture, so 0.1 may appear as 0,1
                    // where a comma is the decimal separator.
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableLengthTooSmall, LENGTH_MIN_VALUE)
                        .ToString());
            }
            // Statuses without a case give an empty string. These include E_OK and E_TOO_BIG,
            // which VerifyLength itself does not produce.
            return ("");
        }
        public      string               ErrorTextArea(eVERIFY_FLOAT eVerifyArea)
        {
            switch (eVerifyArea)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.CableAreaMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.CableAreaMustBeFloat);
                // Both limits are passed so the message can show the allowed range.
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableAreaTooSmall, AREA_MIN_VALUE, AREA_MAX_VALUE)
                        .ToString());
                case eVERIFY_FLOAT.E_TOO_BIG:
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableAreaTooBig, AREA_MIN_VALUE, AREA_MAX_VALUE)
                        .ToString());
            }
            // E_OK and any status without a case give an empty string, so an empty result means
            // there is nothing to report.
            return ("");
        }
        public      string               ErrorTextResistivity(eVERIFY_FLOAT eVerifyResistivity)
        {
            switch (eVerifyResistivity)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.CableResistivityMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.CableResistivityMustBeFloat);
                // This status is reached for negative input, and the message quotes
                // RESISTIVITY_MIN_VALUE, which is 0 as set above.
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableResistivityTooSmall, RESISTIVITY_MIN_VALUE)
                        .ToString());
            }
            return ("");
        }
        public      string               ErrorTextResistance(eVERIFY_FLOAT eVerifyResistance)
        {
            switch (eVerifyResistance)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.CableResistanceMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.CableResistanceMustBeFloat);
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableResistanceTooSmall, RESISTANCE_MIN_VALUE)
                        .ToString());
            }
            return ("");
        }
        public      string               ErrorTextCableContactResistance(eVERIFY_FLOAT eVerifyResistance)
        {
            switch (eVerifyResistance)
            {
                case eVERIFY_FLOAT.E_EMPTY:
                    return (Resources.Strings.CableContactResistanceMustBeEntered);
                case eVERIFY_FLOAT.E_NOT_A_FLOAT:
                    return (Resources.Strings.CableContactResistanceMustBeFloat);
                case eVERIFY_FLOAT.E_TOO_SMALL:
                    // The message quotes RESISTANCE_MIN_VALUE, the same limit
                    // VerifyCableContactResistance checks, so the text and the check stay in step.
                    return (new System.Text.StringBuilder()
                        .AppendFormat(Resources.Strings.CableContactResistanceTooSmall, RESISTANCE_MIN_VALUE)
                        .ToString());
            }
            return ("");
        }

        /// <summary>
        /// Lazily created and not locked, so this is meant for the UI thread only.
        /// </summary>
        private static CCableInputVerification m_singleton;
        public static CCableInputVerification Instance 
        { 
          get 
          {
            // The first read creates the object and later reads return that same object. The
            // methods shown read only static limits, so their results do not depend on which
            // instance is used.
            if (null == m_singleton)
            {
              m_singleton = new CCableInputVerification();
            }
            return (m_singleton); 
          }
        } // Instance
    } // CCableInputVerification class
} // LoadModelTool namespace
