namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using COM;
    using Interfaces.Entities.PagosCobros;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;

    /// <summary>
    /// Clase que implementa el tipo cobro de la interface ICobroEmitida
    /// </summary>
    public class CobroEmitida : PagoCobro, ICobroEmitida
    {
        #region Atritbutos

        /// <summary>
        /// contenedor de cobros emitidas
        /// </summary>
        private readonly ObjectContainer<IDatosPagoCobroList, DatosPagoCobroList> _cobrosField = new ObjectContainer<IDatosPagoCobroList, DatosPagoCobroList>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool CobrosInstantiated { get; set; }


        #endregion

        #region Propiedades

        /// <summary>
        /// propiedad setter/getter de cobro emitida
        /// </summary>
        [XmlArrayItem("Cobro")]
        public IDatosPagoCobroList Cobros
        {
            // Any read of Cobros marks CobrosInstantiated as true.
            get { CobrosInstantiated = true; return this._cobrosField.Instance; }
            // The setter touches the flag only for null, and then sets it to false.
            set
            {
                // Each "Cobro" item is written through XmlArrayItem when this list is serialized.
                this._cobrosField.Instance = value;
                // The check runs on the container's value after storing. A null assignment always
                // leaves the flag false.
                if (this._cobrosField.Instance == null) CobrosInstantiated = false;
            }
        }


        #endregion

    }

    /// <summary>
    /// Clase lista que implementa cobros emitidas
    /// </summary>
    public class CobrosEmitidaList : ListBase<ICobroEmitida, CobroEmitida>, ICobrosEmitidaList
    {
        /// <summary>
        /// Colección de cobros emitidas.
        /// </summary>
        public CobrosEmitidaList()
        {

        }

        /// <summary>
        /// Colección de cobros emitidas con parámetros.
        /// </summary>
        /// <param name="list">Lista de cobros emitidas.</param>
        public CobrosEmitidaList(List<ICobroEmitida> list)
            : base(list)
        {

        }

        /// <summary>
        /// Convierte en una lista.
        /// </summary>
        /// <returns>Devuelve la lista de cobros emitidas.</returns>
        IList<ICobroEmitida> ICobrosEmitidaList.ToList()
        {
            // This is an explicit interface implementation that forwards to ListBase.ToList. It is
            // reachable only through ICobrosEmitidaList.
            return base.ToList();
        }

        /// <summary>
        /// Convierte en una array.
        /// </summary>
        /// <returns>Devuelve la lista de cobros emitidas.</returns>
        ICobroEmitida[] ICobrosEmitidaList.ToArray()
        {
            // This forwards to ListBase.ToArray with no change.
            return base.ToArray();
        }

        /// <summary>
        /// Convierte en un objeto.
        /// </summary>
        /// <param name="list">Lista de cobros emitidas.</param>
        void ICobrosEmitidaList.ToObject(IList<ICobroEmitida> list)
        {
            // This passes the list unchanged to ListBase.ToObject. Null or empty input is handled
            // there.
            base.ToObject(list);
        }
    }
}
