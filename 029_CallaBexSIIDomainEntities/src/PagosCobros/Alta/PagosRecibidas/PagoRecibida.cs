namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    using COM;
    using Interfaces.Entities.PagosCobros;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;

    /// <summary>
    /// Clase que implementa el tipo pago de la interface IPagoRecibida
    /// </summary>
    public class PagoRecibida : PagoCobro, IPagoRecibida
    {
        #region Atritbutos

        /// <summary>
        /// contenedor de pagos recibidas
        /// </summary>
        private readonly ObjectContainer<IDatosPagoCobroList, DatosPagoCobroList> _pagosField = new ObjectContainer<IDatosPagoCobroList, DatosPagoCobroList>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool PagosInstantiated { get; set; }


        #endregion

        #region Propiedades

        /// <summary>
        /// propiedad setter/getter de pago recibida
        /// </summary>
        [XmlArrayItem("Pago")]
        public IDatosPagoCobroList Pagos
        {
            // Reading Pagos sets PagosInstantiated to true. This includes reads by code that only
            // checks for content.
            get { PagosInstantiated = true; return this._pagosField.Instance; }
            // Only a null value affects the flag here, and it sets the flag to false.
            set
            {
                // Each "Pago" item is written through XmlArrayItem when this list is serialized.
                this._pagosField.Instance = value;
                // The flag is evaluated against the stored instance. After a null assignment it is
                // always false.
                if (this._pagosField.Instance == null) PagosInstantiated = false;
            }
        }


        #endregion

    }

    /// <summary>
    /// Clase lista que implementa pagos recibidas
    /// </summary>
    public class PagosRecibidaList : ListBase<IPagoRecibida, PagoRecibida>, IPagosRecibidaList
    {
        /// <summary>
        /// Colección de pagos recibidas.
        /// </summary>
        public PagosRecibidaList()
        {

        }

        /// <summary>
        /// Colección de pagos recibidas con parámetros.
        /// </summary>
        /// <param name="list">Lista de pagos recibidas.</param>
        public PagosRecibidaList(List<IPagoRecibida> list)
            : base(list)
        {

        }

        /// <summary>
        /// Convierte en una lista.
        /// </summary>
        /// <returns>Devuelve la lista de pagos recibidas.</returns>
        IList<IPagoRecibida> IPagosRecibidaList.ToList()
        {
            // This is an explicit interface implementation that forwards to ListBase.ToList. It is
            // visible only through IPagosRecibidaList.
            return base.ToList();
        }

        /// <summary>
        /// Convierte en una array.
        /// </summary>
        /// <returns>Devuelve la lista de pagos recibidas.</returns>
        IPagoRecibida[] IPagosRecibidaList.ToArray()
        {
            // This forwards to ListBase.ToArray and adds no conversion of its own.
            return base.ToArray();
        }

        /// <summary>
        /// Convierte en un objeto.
        /// </summary>
        /// <param name="list">Lista de pagos recibidas.</param>
        void IPagosRecibidaList.ToObject(IList<IPagoRecibida> list)
        {
            // This passes the list straight to ListBase.ToObject. Handling of null or empty input
            // belongs to the base class.
            base.ToObject(list);
        }
    }
}
