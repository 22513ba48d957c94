namespace brinoria.db
{
    /// <summary>
    /// Enum eBotonesMessageBoxDb
    /// </summary>
    public enum eBotonesMessageboxDb
    {
        /// <summary>
        /// Declaration order sets the numeric values, from Ok = 0; keep it if values are stored or
        /// cast.
        /// </summary>
        Ok, Yes, No, Cancel, Abort, Retry, Ignore
    }
}
