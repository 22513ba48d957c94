namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta
{
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura;

    /// <summary>
    /// Clase base que implementa el tipo Pago@Cobro
    /// </summary>
    public class PagoCobro
    {
        #region Atributos
        /// <summary>
        /// conteedor de objetos
        /// </summary>
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaField = new ObjectContainer<IIDFactura, IDFactura>();


        #endregion

        #region Propiedades
        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool IdFacturaInstantiated { get; set; }

        /// <summary>
        /// factura
        /// </summary>
        /// <remarks>
        /// <para>
        /// este elemento puede estar instanciado o no en función de si el cliente que consuma el servicio lo necesita
        /// </para>
        /// </remarks>
        public IIDFactura IdFactura
        {
            // Reading IdFactura marks it as instantiated. Callers that only want to check it
            // should read IdFacturaInstantiated first, so the check does not set the flag.
            get { IdFacturaInstantiated = true; return this._iDFacturaField.Instance; }
            // Setting a value leaves the flag alone unless the stored instance is null.
            set
            {
                this._iDFacturaField.Instance = value;

                // After a null assignment the flag is forced to false, whatever its previous
                // value.
                if (this._iDFacturaField.Instance == null) IdFacturaInstantiated = false;
            }
        }


        #endregion
    }
}
