/*
 * Carries the investment-asset records to be removed. It uses the same SuministroInformacion
 * header and the same list type as the registration request, serialized under its own element
 * name, and tracks with a flag whether the list was read.
 */
namespace CallaBex.SII.Domain.Entities.BienesInversion.Baja
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Suministro;
    using CallaBex.SII.Interfaces.Entities.BienesInversion;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;

    public class BajaBienesInversion : SuministroInformacion, IBajaBienesInversion
    {
        /// <summary>
        /// Uses the same list container type as the registration request, so removal entries reuse
        /// the asset record shape.
        /// </summary>
        private readonly ObjectContainer<IBienInversionList, BienInversionList> _registroBajaBienesInversionField = new ObjectContainer<IBienInversionList, BienInversionList>();

        /// <summary>
        /// Obtiene o establece RegistroBajaBienesInversionInstantiated del
        /// RegistroBajaBienesInversion de la BajaBienesInversion
        /// </summary>
        public bool RegistroBajaBienesInversionInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad RegistroBajaBienesInversion de la BajaBienesInversion
        /// </summary>
        [XmlElement("RegistroLRBajaBienesInversion")]
        public IBienInversionList RegistroBajaBienesInversion
        {
            get
            {
                // Set on every read, so the flag records access, not whether the list holds
                // entries.
                this.RegistroBajaBienesInversionInstantiated = true;
                return this._registroBajaBienesInversionField.Instance;
            }

            set
            {
                this._registroBajaBienesInversionField.Instance = value;
                // Tests the container after the store. Storing a non-null list leaves the flag
                // unchanged, so the property must be read for the flag to become true.
                if (this._registroBajaBienesInversionField.Instance == null) { this.RegistroBajaBienesInversionInstantiated = false; }
            }
        }
    }
}
