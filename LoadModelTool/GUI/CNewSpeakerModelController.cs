/*
 * Two input helpers for the speaker-model form: one turns a number into text rounded to two
 * decimals, and one checks a host name's characters.
 */
using System;

namespace LoadModelTool.GUI
{
    public class CNewSpeakerModelController
    {
        public CNewSpeakerModelController()
        {
        }
        
        public string adjustDecimals(double n)
        {
            // Trailing zeros are dropped, so 1.5 gives "1.5", not "1.50". The decimal separator
            // follows the current culture.
            return Convert.ToString(Math.Round(n,2));
        }
        
        /// <summary>
        /// Allows only letters, digits, spaces and hyphens. An empty string passes.
        /// </summary>
        public Boolean checkHostText(String hosttext)
        {
            char test;
            for (int i = 0; i < hosttext.Length; ++i)
            {
                test = hosttext[i];
                // IsLetterOrDigit accepts any Unicode letter or digit, such as ä, not only ASCII.
                if (!Char.IsLetterOrDigit(test) && test != ' ' && test != '-') return false;
            }
            return true;
        }
}
}
