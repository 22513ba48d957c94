/*
 * Models the submission that registers travel agency operations. It holds the record list in an
 * object container alongside the inherited submission fields.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using Entities.COM;
    using Entities.Suministro;

    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using System.Xml.Serialization;

    public class AltaAgenciasViajes : SuministroInformacion, IAltaAgenciasViajes
    {
        /// <summary>
        /// Backs the Registro property; it is created once and never replaced.
        /// </summary>
        private readonly ObjectContainer<IAgenciasViajeList, AgenciasViajeList> _cobrosMetalicoList = new ObjectContainer<IAgenciasViajeList, AgenciasViajeList>();
        
        public bool RegistroInstantiated { get; set; }
        /// <summary>
        /// Serialized under the RegistroLRAgenciasViajes element name.
        /// </summary>
        [XmlElement("RegistroLRAgenciasViajes")]
        public IAgenciasViajeList Registro
        {
            get {
                RegistroInstantiated = true;
                return this._cobrosMetalicoList.Instance;
            }
            set
            {
                this._cobrosMetalicoList.Instance = value;
                // Reading sets the flag, and only a null left in the container after assignment
                // clears it.
                if (this._cobrosMetalicoList.Instance == null) RegistroInstantiated = false;
            }
        }
    }
}
