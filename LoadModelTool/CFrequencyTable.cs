using System;

namespace LoadModelTool
{
    /// <summary>
    /// Simple frequency table defines all frequency ranges, which the load model has to implement.
    /// </summary>
    public class CFrequencyTable
    {
        /// <summary>
        /// The table holds 148 entries, but only bins 0 to 118 belong to a capture buffer. Bins 119
        /// to 147 are reachable only through binToFrequency.
        /// </summary>
        private static uint C_FREQUENCY_TABLE_LENGTH = 148;
        /// <summary>
        /// Bins 0 to 49 form the low range. The next range starts at 50, so moving this boundary
        /// also moves the start of the mid range.
        /// </summary>
        private static uint C_LF_LAST_BIN = 49;
        /// <summary>
        /// Bins 50 to 98 form the mid range. This must stay above C_LF_LAST_BIN, or getBufferForBin
        /// never returns E_MF.
        /// </summary>
        private static uint C_MF_LAST_BIN = 98;
        /// <summary>
        /// Bins 99 to 118 form the high range. Bins above this map to E_ILLEGAL in getBufferForBin.
        /// </summary>
        private static uint C_HF_LAST_BIN = 118;
        /// <summary>
        /// The table is filled lazily by initializeFrequencyTable on first use, and it stays null
        /// until then.
        /// </summary>
        private static double[] m_fFrequencyTable;

        /// <summary>
        /// Property to receive the length of the frequency table.
        /// </summary>
        public static uint length
        {
            get
            {
                return C_FREQUENCY_TABLE_LENGTH;
            }
        }

        /// <summary>
        /// Sampling instances are captured from a signal generator in 3 separately. One for each frequency range are the signal generator settings different. <br/>
        /// In order to represent this simplification this method returns the frequency buffer, from which the bin should be use.
        /// </summary>
        /// <param name="uBin">Is the bin</param>
        /// <returns>Returns the buffer, which captures the frequency of the bin value</returns>
        public static eBIN_SELECT_BUFFER getBufferForBin(uint uBin)
        {
            // The checks must run in ascending order, because each one only tests the upper bound
            // of its range. For example, bin 60 fails the low check and passes the mid check.
            if (uBin <= C_LF_LAST_BIN)
                return eBIN_SELECT_BUFFER.E_LF;
            if (uBin <= C_MF_LAST_BIN)
                return eBIN_SELECT_BUFFER.E_MF;
            if (uBin <= C_HF_LAST_BIN)
                return eBIN_SELECT_BUFFER.E_HF;
            // Bins 119 and above fall here, although they still have table frequencies.
            return eBIN_SELECT_BUFFER.E_ILLEGAL;
        }

        /// <summary>
        /// Sampling instances are captured from a signal generator in 3 separately. One for each frequency range are the signal generator settings different. <br/>
        /// In order to represent this simplification this method returns the range of bins, which are captured from the signal generator by the corresponding buffer.
        /// </summary>
        /// <param name="eBinBuffer">Buffer for which the corresponding bins are returned</param>
        /// <returns>Range of bins</returns>
        public static CBinRange getRangeForBuffer(eBIN_SELECT_BUFFER eBinBuffer)
        {
            CBinRange oRange;
            switch (eBinBuffer)
            {
                case eBIN_SELECT_BUFFER.E_LF:
                    oRange = new CBinRange(0, C_LF_LAST_BIN);
                    break;
                case eBIN_SELECT_BUFFER.E_MF:
                    // The mid range starts right after the last low bin, so the three ranges never
                    // overlap. For example, the mid range is 50..98.
                    oRange = new CBinRange(C_LF_LAST_BIN + 1, C_MF_LAST_BIN);
                    break;
                case eBIN_SELECT_BUFFER.E_HF:
                    oRange = new CBinRange(C_MF_LAST_BIN + 1, C_HF_LAST_BIN);
                    break;
                default:
                    // An unknown buffer gets the empty sentinel range (148, 148), which lies past
                    // every valid index.
                    oRange = new CBinRange(C_FREQUENCY_TABLE_LENGTH, C_FREQUENCY_TABLE_LENGTH);
                    break;
            }
            return oRange;
        }

        /// <summary>
        /// Method returns to a frequency value the corresponding bin.
        /// </summary>
        /// <param name="fFrequency">The frequency which is evaluated</param>
        /// <returns>Returns the bin, which captured the frequency best. (Bin with smallest frequency or equal frequency of the table.)</returns>
        public static uint frequencyToBin(double fFrequency)
        {
            if (m_fFrequencyTable == null)
                CFrequencyTable.initializeFrequencyTable();

            // Only bins 0..117 are tested, so any frequency above 4875 gives C_HF_LAST_BIN (118).
            // This is true even above 19313, so the result never leaves the high range.
            for (uint uBin = 0; uBin < C_HF_LAST_BIN; uBin++)
            {
                // The table is ascending, so the first entry at or above the frequency is
                // returned. For example, 29 gives bin 8 (30), and 10 gives bin 0.
                if (fFrequency <= m_fFrequencyTable[uBin])
                    return uBin;
            }
            return C_HF_LAST_BIN;
        }

        /// <summary>
        /// Returns to the bin value the equivalent frequency.
        /// </summary>
        /// <param name="uBin">Bin value.</param>
        /// <returns>Frequency of the bin</returns>
        public static double binToFrequency(uint uBin)
        {
            if (m_fFrequencyTable == null)
                CFrequencyTable.initializeFrequencyTable();

            // Out-of-range bins are clamped to the last entry (19313) instead of throwing.
            if (uBin >= C_FREQUENCY_TABLE_LENGTH)
            {
                return m_fFrequencyTable[C_FREQUENCY_TABLE_LENGTH - 1];
            }
            return m_fFrequencyTable[uBin];
        }

        /// <summary>
        /// Initializes each frequency with the corresponding bin value.
        /// </summary>
        protected static void initializeFrequencyTable()
        {
            // The table is rebuilt when it is missing or its length differs from
            // C_FREQUENCY_TABLE_LENGTH. Changing the length constant therefore needs a matching
            // set of values here.
            if (m_fFrequencyTable == null || m_fFrequencyTable.Length != C_FREQUENCY_TABLE_LENGTH)
            {
                m_fFrequencyTable = new double[C_FREQUENCY_TABLE_LENGTH];
                // The values must stay strictly ascending, because frequencyToBin relies on this
                // to pick the first bin at or above a frequency.
                m_fFrequencyTable[0] = 21; m_fFrequencyTable[1] = 22; m_fFrequencyTable[2] = 23; m_fFrequencyTable[3] = 24; m_fFrequencyTable[4] = 25; 
                m_fFrequencyTable[5] = 26; m_fFrequencyTable[6] = 27; m_fFrequencyTable[7] = 28; m_fFrequencyTable[8] = 30; m_fFrequencyTable[9] = 31; 
                m_fFrequencyTable[10] = 33; m_fFrequencyTable[11] = 34; m_fFrequencyTable[12] = 36; m_fFrequencyTable[13] = 38; m_fFrequencyTable[14] = 39; 
                m_fFrequencyTable[15] = 41; m_fFrequencyTable[16] = 43; m_fFrequencyTable[17] = 45; m_fFrequencyTable[18] = 47; m_fFrequencyTable[19] = 49; 
                m_fFrequencyTable[20] = 52; m_fFrequencyTable[21] = 53; m_fFrequencyTable[22] = 56; m_fFrequencyTable[23] = 59; m_fFrequencyTable[24] = 62; 
                m_fFrequencyTable[25] = 65; m_fFrequencyTable[26] = 68; m_fFrequencyTable[27] = 70; m_fFrequencyTable[28] = 74; m_fFrequencyTable[29] = 77;
                m_fFrequencyTable[30] = 81; m_fFrequencyTable[31] = 84; m_fFrequencyTable[32] = 89; m_fFrequencyTable[33] = 93; m_fFrequencyTable[34] = 98;
                m_fFrequencyTable[35] = 102; m_fFrequencyTable[36] = 107; m_fFrequencyTable[37] = 112; m_fFrequencyTable[38] = 117; m_fFrequencyTable[39] = 122;
                m_fFrequencyTable[40] = 128; m_fFrequencyTable[41] = 134; m_fFrequencyTable[42] = 141; m_fFrequencyTable[43] = 147; m_fFrequencyTable[44] = 154;
                m_fFrequencyTable[45] = 161; m_fFrequencyTable[46] = 169; m_fFrequencyTable[47] = 176; m_fFrequencyTable[48] = 185; m_fFrequencyTable[49] = 193;
                m_fFrequencyTable[50] = 216; m_fFrequencyTable[51] = 225; m_fFrequencyTable[52] = 244; m_fFrequencyTable[53] = 253; m_fFrequencyTable[54] = 263;
                m_fFrequencyTable[55] = 272; m_fFrequencyTable[56] = 281; m_fFrequencyTable[57] = 300; m_fFrequencyTable[58] = 309; m_fFrequencyTable[59] = 328;
                m_fFrequencyTable[60] = 338; m_fFrequencyTable[61] = 356; m_fFrequencyTable[62] = 375; m_fFrequencyTable[63] = 394; m_fFrequencyTable[64] = 413;
                m_fFrequencyTable[65] = 431; m_fFrequencyTable[66] = 450; m_fFrequencyTable[67] = 469; m_fFrequencyTable[68] = 488; m_fFrequencyTable[69] = 516;
                m_fFrequencyTable[70] = 534; m_fFrequencyTable[71] = 563; m_fFrequencyTable[72] = 591; m_fFrequencyTable[73] = 619; m_fFrequencyTable[74] = 647;
                m_fFrequencyTable[75] = 675; m_fFrequencyTable[76] = 703; m_fFrequencyTable[77] = 741; m_fFrequencyTable[78] = 769; m_fFrequencyTable[79] = 806;
                m_fFrequencyTable[80] = 844; m_fFrequencyTable[81] = 891; m_fFrequencyTable[82] = 928; m_fFrequencyTable[83] = 975; m_fFrequencyTable[84] = 1022;
                m_fFrequencyTable[85] = 1069; m_fFrequencyTable[86] = 1116; m_fFrequencyTable[87] = 1172; m_fFrequencyTable[88] = 1219; m_fFrequencyTable[89] = 1275;
                m_fFrequencyTable[90] = 1341; m_fFrequencyTable[91] = 1406; m_fFrequencyTable[92] = 1472; m_fFrequencyTable[93] = 1538; m_fFrequencyTable[94] = 1613;
                m_fFrequencyTable[95] = 1688; m_fFrequencyTable[96] = 1763; m_fFrequencyTable[97] = 1847; m_fFrequencyTable[98] = 1931; m_fFrequencyTable[99] = 2156;
                m_fFrequencyTable[100] = 2250; m_fFrequencyTable[101] = 2438; m_fFrequencyTable[102] = 2531; m_fFrequencyTable[103] = 2625; m_fFrequencyTable[104] = 2719;
                m_fFrequencyTable[105] = 2813; m_fFrequencyTable[106] = 3000; m_fFrequencyTable[107] = 3094; m_fFrequencyTable[108] = 3281; m_fFrequencyTable[109] = 3375;
                m_fFrequencyTable[110] = 3563; m_fFrequencyTable[111] = 3750; m_fFrequencyTable[112] = 3938; m_fFrequencyTable[113] = 4125; m_fFrequencyTable[114] = 4313;
                m_fFrequencyTable[115] = 4500; m_fFrequencyTable[116] = 4688; m_fFrequencyTable[117] = 4875; m_fFrequencyTable[118] = 5156; m_fFrequencyTable[119] = 5344;
                m_fFrequencyTable[120] = 5625; m_fFrequencyTable[121] = 5906; m_fFrequencyTable[122] = 6188; m_fFrequencyTable[123] = 6469; m_fFrequencyTable[124] = 6750;
                m_fFrequencyTable[125] = 7031; m_fFrequencyTable[126] = 7406; m_fFrequencyTable[127] = 7688; m_fFrequencyTable[128] = 8063; m_fFrequencyTable[129] = 8438;
                m_fFrequencyTable[130] = 8906; m_fFrequencyTable[131] = 9281; m_fFrequencyTable[132] = 9750; m_fFrequencyTable[133] = 10219; m_fFrequencyTable[134] = 10688;
                m_fFrequencyTable[135] = 11156; m_fFrequencyTable[136] = 11719; m_fFrequencyTable[137] = 12188; m_fFrequencyTable[138] = 12750; m_fFrequencyTable[139] = 13406;
                m_fFrequencyTable[140] = 14063; m_fFrequencyTable[141] = 14719; m_fFrequencyTable[142] = 15375; m_fFrequencyTable[143] = 16125; m_fFrequencyTable[144] = 16875;
                m_fFrequencyTable[145] = 17625; m_fFrequencyTable[146] = 18469; m_fFrequencyTable[147] = 19313;
            }
        }
    }
}
