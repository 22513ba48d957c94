using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Services to third parties. For the bool? members, false is not the default value, so an
    /// explicit "N" (false) is still emitted; only null is dropped.
    /// </summary>
    [DataContract]
    public class AnnualAccountsServicesToThirdPartiesEntry
    {
        /// <summary>
        /// Ámbito territorial en el que se realizan los servicios prestados del grupo 1. E180
        /// </summary>
        [DataMember(Order=10, EmitDefaultValue = false)]
        public string TerritorialScope { get; set; }

        /// <summary>
        /// País en el que se prestan E180
        /// </summary>
        [DataMember(Order=20, EmitDefaultValue = false)]
        public string Countries { get; set; }

        /// <summary>
        /// Provincia en la que se prestan E180
        /// </summary>
        [DataMember(Order=30, EmitDefaultValue = false)]
        public string Provinces { get; set; }

        /// <summary>
        /// Municipios en los que se prestan los servicios. Si hay más de un municipio, separar por comas
        /// </summary>
        [DataMember(Order=40, EmitDefaultValue = false)]
        public string Municipalities { get; set; }

        /// <summary>
        /// 2.7.7 - Estando incluidas en los ámbitos territoriales marcados el ES1 y ES2, indique si la entidad presta servicios a no residentes. Valores posibles S / N
        /// </summary>
        [DataMember(Order=50, EmitDefaultValue = false)]
        public bool? ProvideServicesToNonResidents { get; set; }

        /// <summary>
        /// 2.7.7 - Indicar si única y exclusivamente se trata de servicios regulados en el artículo 8 de la ley 10/2010 (Valores posibles S / N)
        /// </summary>
        [DataMember(Order=60, EmitDefaultValue = false)]
        public bool? OnlyProvideServicesLaw10_2010 { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (último ejercicio)
        /// </summary>
        [DataMember(Order=70, EmitDefaultValue = false)]
        public decimal? LastExercice { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (ejercicio cerrado anterior)
        /// </summary>
        [DataMember(Order=80, EmitDefaultValue = false)]
        public decimal? PreviousExercice { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (No cuantificable) Valores posibles S / N
        /// </summary>
        [DataMember(Order=90, EmitDefaultValue = false)]
        public bool? Unquantifiable { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Constitución de entidades y/o modificación de cláusulas societarias)
        /// </summary>
        [DataMember(Order=100, EmitDefaultValue = false)]
        public int? LegalEntitiesCreation { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Funciones de secretariados o asesoría)
        /// </summary>
        [DataMember(Order=110, EmitDefaultValue = false)]
        public int? ManagementSecretariatConsultary { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Ocupar cargos de administrador, consejero o presta el servicio de domiciliación
        /// </summary>
        [DataMember(Order=120, EmitDefaultValue = false)]
        public int? AssociationMember { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Proveer a terceros direcciones de negocios para su uso)
        /// </summary>
        [DataMember(Order=130, EmitDefaultValue = false)]
        public int? ProvideAddressesToLegalEntity { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Ejercer o suministrar directores, fiduciarios, socios o accionistas formales)
        /// </summary>
        [DataMember(Order=140, EmitDefaultValue = false)]
        public int? FiduciaryFunctions { get; set; }

        /// <summary>
        /// Cifra aproximada de ingresos (Posibilitar el ejercicio)del derecho de voto en nombre de accionistas de la sociedad..   
        /// </summary>
        [DataMember(Order=150, EmitDefaultValue = false)]
        public int? OnBehalfShareholderFunctions { get; set; }

        /// <summary>
        /// Every member starts unset. This constructor is skipped when the serializer rebuilds an
        /// instance.
        /// </summary>
        public AnnualAccountsServicesToThirdPartiesEntry()
        {
            this.TerritorialScope = null;
            this.Countries = null;
            this.Provinces = null;
            this.Municipalities = null;
            this.ProvideServicesToNonResidents = null;
            this.OnlyProvideServicesLaw10_2010 = null;
            this.LastExercice = null;
            this.PreviousExercice = null;
            this.Unquantifiable = null;
            this.LegalEntitiesCreation = null;
            this.ManagementSecretariatConsultary = null;
            this.AssociationMember = null;
            this.ProvideAddressesToLegalEntity = null;
            this.FiduciaryFunctions = null;
            this.OnBehalfShareholderFunctions = null;
        }
    }
}
