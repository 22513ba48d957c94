namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta.CobrosEmitidas
{
    using System.Xml.Serialization;
    using COM;
    using Suministro;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;

    /// <summary>
    /// Clase que implementa el Alta de cobros emitidas.
    /// </summary>
    public class AltaCobrosEmitidas : SuministroInformacion, ICobrosEmitidas
    {
        /// <summary>
        /// Contenedor.
        /// </summary>
        private readonly ObjectContainer<ICobrosEmitidaList, CobrosEmitidaList> _cobrosList = new ObjectContainer<ICobrosEmitidaList, CobrosEmitidaList>();

        /// <summary>
        /// Ckeack para lista de cobros.
        /// </summary>
        public bool RegistroCobrosInstantiated { get; set; }

        /// <summary>
        /// Propiedad setter/getter de la lista de cobros emitidas
        /// </summary>
        [XmlElement("RegistroLRCobros")]
        public ICobrosEmitidaList RegistroCobros
        {
            // Reading RegistroCobros sets RegistroCobrosInstantiated to true, even when the caller
            // only inspects it.
            get { RegistroCobrosInstantiated = true; return this._cobrosList.Instance; }
            // A non-null assignment does not raise the flag. Only a null value changes it, setting
            // it to false.
            set
            {
                this._cobrosList.Instance = value;
                // The flag follows the container's stored value after assignment.
                if (this._cobrosList.Instance == null) RegistroCobrosInstantiated = false;
            }
        }
    }
}
