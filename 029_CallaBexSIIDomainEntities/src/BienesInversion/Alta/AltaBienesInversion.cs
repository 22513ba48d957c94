/*
 * Carries a batch of investment-asset records for submission on top of the shared
 * SuministroInformacion data, and keeps a flag saying whether the record list has been touched.
 * Reading the list sets the flag to true. An assignment that leaves the container null sets it
 * back to false.
 */
namespace CallaBex.SII.Domain.Entities.BienesInversion.Alta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Suministro;
    using CallaBex.SII.Domain.Entities.BienesInversion;
    using CallaBex.SII.Interfaces.Entities.BienesInversion;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;

    public class AltaBienesInversion : SuministroInformacion, IAltaBienesInversion
    {
        private readonly ObjectContainer<IBienInversionList, BienInversionList> _listBienInversionField = new ObjectContainer<IBienInversionList, BienInversionList>();

        /// <summary>
        /// Obtiene o establece RegistroBienesInversionInstantiated del
        /// RegistroBienesInversion de la AltaBienesInversion
        /// </summary>
        public bool RegistroBienesInversionInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad RegistroBienesInversion de la AltaBienesInversion
        /// </summary>
        [XmlElement("RegistroLRBienesInversion")]
        public IBienInversionList RegistroBienesInversion
        {
            get
            {
                // Every read sets the flag, including a read by a serializer walking the
                // properties, so the flag means the list was accessed, not that it holds entries.
                this.RegistroBienesInversionInstantiated = true;
                return _listBienInversionField.Instance;
            }

            set
            {
                _listBienInversionField.Instance = value;
                // The container is checked after the store, not the incoming value. A non-null
                // assignment leaves the flag as it was, for example false on a fresh object until
                // the getter runs.
                if (this._listBienInversionField.Instance == null) { this.RegistroBienesInversionInstantiated = false; }
            }
        }
    }
}
