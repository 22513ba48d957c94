/*
 * Models the submission that removes travel agency operations. It reuses the same
 * AgenciasViajeList type that registration uses for its entries.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Baja
{
    using Alta;
    using Entities.COM;
    using Entities.OperacionTributaria.AgenciasViaje.Alta;
    using Entities.Suministro;

    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
    using System.Xml.Serialization;

    public class BajaAgenciasViajes : SuministroInformacion, IBajaAgenciasViajes
    {
        private readonly ObjectContainer<IAgenciasViajeList, AgenciasViajeList> _cobrosMetalicoList = new ObjectContainer<IAgenciasViajeList, AgenciasViajeList>();

        public bool RegistroBajaInstantiated { get; set; }
        /// <summary>
        /// Written and read under the RegistroLRBajaAgenciasViaje element, which differs from the
        /// registration element name.
        /// </summary>
        [XmlElement("RegistroLRBajaAgenciasViaje")]
        public IAgenciasViajeList RegistroBaja
        {
            get {
                // The flag turns true on any read of RegistroBaja.
                RegistroBajaInstantiated = true;
                return this._cobrosMetalicoList.Instance;
            }
            set
            {
                this._cobrosMetalicoList.Instance = value;
                // Reset only when the container holds null after assignment; non-null values keep
                // the current flag.
                if (this._cobrosMetalicoList.Instance == null) RegistroBajaInstantiated = false;
            }
        }
    }
}
