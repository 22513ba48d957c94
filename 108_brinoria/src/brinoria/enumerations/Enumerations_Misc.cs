namespace brinoria.enumerations
{
    /// <summary>
    /// Written from its callers (SageNetworkOnboardingBU, through "using static"): the product type
    /// codes of wn_TipoProd and the results written to the log of the external applications.
    /// </summary>
    public static class Enumerations_Misc
    {
        /// <summary>
        /// Product type stored in wn_TipoProd: 0 Essential, 1 Standard, 2 Premium (as
        /// EW_GLOBAL._SetSage50Version reads it).
        /// </summary>
        public enum COD_TIPOPRODUCTO
        {
            PROD_ESSENTIAL = 0,
            PROD_STANDARD = 1,
            PROD_PREMIUM = 2
        }

        /// <summary>
        /// Result column of SN_SINCLOG: 2 for a step done, 3 for an error (the values the
        /// expenses connector writes to the same column).
        /// </summary>
        public enum EnumLogsExternalAppsActions
        {
            INFORMACIÓN = 2,
            ERROR = 3
        }
    }
}
