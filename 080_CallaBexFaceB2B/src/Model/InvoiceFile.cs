namespace CallaBex.FaceB2B.Model
{
    ///<summary>
    /// Modelo del fichero a enviar con la factura.
    ///</summary>
    public class InvoiceFile
    {
        /// <summary>
        /// Texto del fichero.
        /// </summary>
        public string content;
    }
}
