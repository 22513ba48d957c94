namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas
{
    using System.Xml.Serialization;
    using COM;
    using Suministro;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;

    /// <summary>
    /// Clase que implementa el Alta de pagos recibidas.
    /// </summary>
    public class AltaPagosRecibidas : SuministroInformacion, IPagosRecibidas
    {
        /// <summary>
        /// Contenedor.
        /// </summary>
        private readonly ObjectContainer<IPagosRecibidaList, PagosRecibidaList> _pagosList = new ObjectContainer<IPagosRecibidaList, PagosRecibidaList>();

        /// <summary>
        /// Ckeack para lista de pagos.
        /// </summary>
        public bool RegistroPagosInstantiated { get; set; }

        /// <summary>
        /// Propiedad setter/getter de la lista de pagos recibidas
        /// </summary>
        [XmlElement("RegistroLRPagos")]
        public IPagosRecibidaList RegistroPagos
        {
            // Any read of RegistroPagos, even one only to test it, sets RegistroPagosInstantiated
            // to true.
            get { RegistroPagosInstantiated = true; return this._pagosList.Instance; }
            // A non-null assignment leaves the flag unchanged. A null assignment clears it.
            set
            {
                this._pagosList.Instance = value;
                // The flag is tested against the container's contents after storing, not against
                // the argument.
                if (this._pagosList.Instance == null) RegistroPagosInstantiated = false;
            }
        }
    }
}
