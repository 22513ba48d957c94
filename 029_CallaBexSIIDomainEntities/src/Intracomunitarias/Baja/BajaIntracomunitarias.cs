/*
 * Models the submission that removes intra-community operation records. It reuses the generic
 * invoice list type for the entries rather than the operation-detail list that registration uses.
 * The list sits in an object container, with a flag recording whether it has been read.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Baja
{
    using Baja;
    using COM;

    using Entities.Factura;
    using Entities.Suministro;

    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Intracomunitarias.Alta;
    using Interfaces.Entities.Intracomunitarias.Baja;
    using System.Xml.Serialization;

    public class BajaIntracomunitarias : SuministroInformacion, IBajaIntracomunitarias
    {
        private readonly ObjectContainer<IFacturaList, FacturaList> _registroBajaIntracomunitariasField = new ObjectContainer<IFacturaList, FacturaList>();

        public bool RegistroBajaIntracomunitariasInstantiated { get; set; }
        /// <summary>
        /// XmlSerializer writes and reads this property under the element name given here instead
        /// of the property name.
        /// </summary>
        [XmlElement("RegistroLRBajaDetOperacionIntracomunitaria")]
        public IFacturaList RegistroBajaIntracomunitarias
        {
            get {
                // Every read sets the flag, whether or not Instance is null.
                RegistroBajaIntracomunitariasInstantiated = true;
                return this._registroBajaIntracomunitariasField.Instance;
            }
            set
            {
                this._registroBajaIntracomunitariasField.Instance = value;
                // After assigning, the flag clears only if the container holds null; a non-null
                // value keeps the earlier flag.
                if (this._registroBajaIntracomunitariasField.Instance == null) RegistroBajaIntracomunitariasInstantiated = false;
            }
        }
    }
}
