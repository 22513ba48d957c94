/*
 * Submission entity that extends SuministroInformacion with one CobrosMetalicoList, serialized as
 * the RegistroLRCobrosMetalico element. A flag beside the list records whether Registro has been
 * read since the list was last set to null.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta
{
    public class AltaCobrosMetalicos :
        SuministroInformacion,
        IAltaCobrosMetalicos
    {
        private readonly ObjectContainer<ICobrosMetalicoList, CobrosMetalicoList> _cobrosMetalicoList = new ObjectContainer<ICobrosMetalicoList, CobrosMetalicoList>();

        public bool RegistroInstantiated { get; set; }

        [XmlElement("RegistroLRCobrosMetalico")]
        public ICobrosMetalicoList Registro
        {
            get
            {
                // A read alone is enough to set the flag, even if no entries are ever added.
                RegistroInstantiated = true;
                return _cobrosMetalicoList.Instance;
            }

            set
            {
                _cobrosMetalicoList.Instance = value;
                // Only a null Instance clears the flag; assigning a list never sets it to true.
                if (_cobrosMetalicoList.Instance == null) RegistroInstantiated = false;
            }
        }
    }
}
