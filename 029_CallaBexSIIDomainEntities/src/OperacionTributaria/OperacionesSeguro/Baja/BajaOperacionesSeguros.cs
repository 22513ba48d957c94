/*
 * Request entity on SuministroInformacion that reuses the OperacionesSeguroList type from the Alta
 * side. Here the list is serialized under RegistroLRBajaOperacionesSeguro and exposed as
 * RegistroBaja, with a flag recording reads.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Baja
{
    public class BajaOperacionesSeguros :
        SuministroInformacion,
        IBajaOperacionesSeguros
    {
        /// <summary>
        /// Holds the OperacionesSeguroList behind RegistroBaja.
        /// </summary>
        private readonly ObjectContainer<IOperacionesSeguroList, OperacionesSeguroList> _cobrosMetalicoList = new ObjectContainer<IOperacionesSeguroList, OperacionesSeguroList>();

        public bool RegistroBajaInstantiated { get; set; }

        [XmlElement("RegistroLRBajaOperacionesSeguro")]
        public IOperacionesSeguroList RegistroBaja
        {
            get
            {
                // Any read of RegistroBaja marks it as instantiated, whether or not entries are
                // added afterwards.
                RegistroBajaInstantiated = true;
                return _cobrosMetalicoList.Instance;
            }

            set
            {
                _cobrosMetalicoList.Instance = value;
                // A null Instance clears the flag; a non-null assignment does not set it.
                if (_cobrosMetalicoList.Instance == null) RegistroBajaInstantiated = false;
            }
        }
    }
}
