namespace CallaBex.FaceB2B.Model
{
    ///<summary>
    /// Resultado de la ejecución del servicio.
    ///</summary>
    public class ResultStatusType
    {
        ///<summary>
        /// Código.
        ///</summary>
        public string Code;

        ///<summary>
        /// Descripción del mensaje.
        ///</summary>
        public string Message;

        ///<summary>
        /// Detalle del mensaje.
        ///</summary>
        public string Detail;

        ///<summary>
        /// Código de seguimiento del mensaje.
        ///</summary>
        public string TrackingCode;
    }
}
