/*
 * Provides shared checks that text is a non-empty int or double, plus a double reader that tries
 * the current culture first and US English second. VerifyFloat and ExtractFloat use that same
 * order, so any text one accepts is read the same way by the other.
 */
using System.Globalization;

namespace LoadModelTool.GUI
{
    public enum eVERIFY_NAME { E_OK = 0, E_TOO_LONG, E_EMPTY }
    public enum eVERIFY_INT { E_OK = 0, E_EMPTY, E_NOT_AN_INT, E_TOO_SMALL, E_TOO_BIG }
    public enum eVERIFY_FLOAT { E_OK = 0, E_EMPTY, E_NOT_A_FLOAT, E_TOO_SMALL, E_TOO_BIG }

    public class CInputVerification
    {
        /// <summary>
        /// Whitespace-only text has length, so it is not E_EMPTY; it trims to nothing and fails
        /// parsing, giving E_NOT_AN_INT.
        /// </summary>
        public eVERIFY_INT VerifyInt(string strN)
        {
            if (null == strN) return (eVERIFY_INT.E_EMPTY);
            if (strN.Length == 0) return (eVERIFY_INT.E_EMPTY);
            int n = 0;
            if (!int.TryParse(strN.Trim(), out n)) return (eVERIFY_INT.E_NOT_AN_INT);
            return (eVERIFY_INT.E_OK);
        }
        public eVERIFY_FLOAT VerifyFloat(string strD)
        {
            if (null == strD) return (eVERIFY_FLOAT.E_EMPTY);
            if (strD.Length == 0) return (eVERIFY_FLOAT.E_EMPTY);
            double d = 0;
            // NumberStyles.Float allows no group separators, so under a culture using a dot for
            // grouping, '3.5' fails here and is read as 3.5 by the en-US retry.
            if (!double.TryParse(strD.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out d))
            {
                CultureInfo ci = new CultureInfo("en-US");
                if (!double.TryParse(strD.Trim(), NumberStyles.Float, ci.NumberFormat, out d))
                {
                    return (eVERIFY_FLOAT.E_NOT_A_FLOAT);
                }
            }
            return (eVERIFY_FLOAT.E_OK);
        }
        /// <summary>
        /// The text must be non-null and already accepted by VerifyFloat; otherwise Trim or the
        /// en-US Parse throws.
        /// </summary>
        public double ExtractFloat(string strD)
        {
            double d = 0;
            if (!double.TryParse(strD.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out d))
            {
                CultureInfo ci = new CultureInfo("en-US");
                d = double.Parse(strD.Trim(), NumberStyles.Float, ci.NumberFormat);
            }
            else
            {
                d = double.Parse(strD.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat);
            }
            return (d);
        }
    } // CInputVerification class
} // LoadModelTool namespace
