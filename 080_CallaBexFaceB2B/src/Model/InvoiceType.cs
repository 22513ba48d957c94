namespace CallaBex.FaceB2B.Model
{
    ///<summary>
    /// Modelo de la factura a enviar.
    ///</summary>
    public class InvoiceType
    {
        ///<summary>
        /// Registro
        ///</summary>
        public string RegistryNumber;

        ///<summary>
        /// Número de la factura.
        ///</summary>
        public string InvoiceNumber;

        ///<summary>
        /// Serie de la factura.
        ///</summary>
        public string InvoiceSeriesCode;
    }
}
