using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Intermediary company in the beneficial-ownership control chain. Every member is nullable and
    /// uses EmitDefaultValue=false, so an unset member is left out of the serialized output rather
    /// than written as empty.
    /// </summary>
    [DataContract]
    public class AnnualAccountsRealOwnerInterveningCompaniesIdentificationEntry
    {
        /// <summary>
        /// Identificacion de DNI del intermediario ENTERO(2)
        /// </summary>
        [DataMember(Order=10, EmitDefaultValue = false)]
        public string DNIIdentification { get; set; }

        /// <summary>
        /// Nivel de intervencion en la cadena de control. ENTERO(3)
        /// </summary>
        [DataMember(Order=20, EmitDefaultValue = false)]
        public int? LevelInTheControlChain { get; set; }

        /// <summary>
        /// Nombre de la sociedad intermediaria ENTERO(4)
        /// </summary>
        [DataMember(Order=30, EmitDefaultValue = false)]
        public string CompanyName { get; set; }

        /// <summary>
        /// NIF de la entidad LC(5)
        /// </summary>
        [DataMember(Order=40, EmitDefaultValue = false)]
        public string NIFIdentification { get; set; }

        /// <summary>
        /// Nacionalidad de la sociedad LC(6)
        /// </summary>
        [DataMember(Order=50, EmitDefaultValue = false)]
        public string NationalityCode {get; set; }

        /// <summary>
        /// Domicilio LC(7)
        /// </summary>
        [DataMember(Order=60, EmitDefaultValue = false)]
        public string Address { get; set; }

        /// <summary>
        /// Identificador de entidad legal* ENTERO(8)
        /// </summary>
        [DataMember(Order=70, EmitDefaultValue = false)]
        public string LegalEntityIdentifierCode {get; set; }

        /// <summary>
        /// Cuentas anuales, ¿prestan sociedades intermediarias servicios a terceros?. S/N  ENTERO(9)
        /// </summary>
        [DataMember(Order=80, EmitDefaultValue = false)]
        public bool? AnnualAccountsServicesToThirdParties { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor when deserializing. These
        /// assignments only apply to instances created in code, and they leave every member unset,
        /// so nothing is emitted.
        /// </summary>
        public AnnualAccountsRealOwnerInterveningCompaniesIdentificationEntry()
        {
            this.DNIIdentification = null;
            this.LevelInTheControlChain = null;
            this.CompanyName = null;
            this.NIFIdentification = null;
            this.NationalityCode = null;
            this.Address = null;
            this.LegalEntityIdentifierCode = null;
            this.AnnualAccountsServicesToThirdParties = null;
        }
    }
}
