namespace NFCSmartTool
{
    /// <summary>
    /// Reader kinds and the tag and model lists that ReaderCotroller and DriverController check
    /// against.
    /// </summary>
    class ConstantsDefine
    {
        /// <summary>
        /// The reader found by IsReaderConneted. NO_READER is NONE and HEP_SANF is VELLANEX_SANF
        /// under the names that NFCSmartTool_Shown and DriverController test.
        /// </summary>
        public enum MANUFACTUR
        {
            NONE,
            NO_READER = NONE,
            FEIG_CPR30,
            FEIG_LR1002,
            VELLANEX_SANF,
            HEP_SANF = VELLANEX_SANF
        }

        /// <summary>
        /// IC references of the supported tags: M24LR (90, 78, 94), ST25DV (36, 38) and ICODE
        /// SLIX (56, 57).
        /// </summary>
        public static readonly byte[] TAG_LIST = { 90, 78, 94, 36, 38, 56, 57 };

        /// <summary>
        /// IDs of the model library's A+ DT8 models (DT8PLUS true).
        /// </summary>
        public static readonly string[] APLUSDT8_LIST = { "3C0A8001" };
    }
}
