/*
 * Submission entity that extends SuministroInformacion with one OperacionesSeguroList, serialized
 * as RegistroLROperacionesSeguros and exposed as Registro, together with a flag recording whether
 * it has been read.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    public class AltaOperacionesSeguros :
        SuministroInformacion,
        IAltaOperacionesSeguros
    {
        /// <summary>
        /// The container holds the OperacionesSeguroList behind Registro.
        /// </summary>
        private readonly ObjectContainer<IOperacionesSeguroList, OperacionesSeguroList> _cobrosMetalicoList = new ObjectContainer<IOperacionesSeguroList, OperacionesSeguroList>();

        public bool RegistroInstantiated { get; set; }

        [XmlElement("RegistroLROperacionesSeguros")]
        public IOperacionesSeguroList Registro
        {
            get
            {
                // Any read sets the flag before the list is returned.
                RegistroInstantiated = true;
                return _cobrosMetalicoList.Instance;
            }

            set
            {
                _cobrosMetalicoList.Instance = value;
                // A null Instance clears the flag; a non-null assignment does not set it.
                if (_cobrosMetalicoList.Instance == null) RegistroInstantiated = false;
            }
        }
    }
}
