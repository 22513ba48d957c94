/*
 * Request entity on SuministroInformacion that carries the same CobrosMetalicoList type used by
 * AltaCobrosMetalicos. Here the list is serialized under RegistroLRBajaCobrosMetalico and exposed
 * as RegistroBaja, with a flag recording whether it has been read.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Baja
{
    public class BajaCobrosMetalicos : 
        SuministroInformacion,
        IBajaCobrosMetalicos
    {
        private readonly ObjectContainer<ICobrosMetalicoList, CobrosMetalicoList> _cobrosMetalicoList = new ObjectContainer<ICobrosMetalicoList, CobrosMetalicoList>();

        public bool RegistroBajaInstantiated { get; set; }

        [XmlElement("RegistroLRBajaCobrosMetalico")]
        public ICobrosMetalicoList RegistroBaja
        {
            get
            {
                // Any read of RegistroBaja sets the flag, whether or not entries are later added.
                RegistroBajaInstantiated = true;
                return _cobrosMetalicoList.Instance;
            }

            set
            {
                _cobrosMetalicoList.Instance = value;
                // Assigning null, or anything the container reads back as null, clears the flag; a
                // non-null assignment does not set it.
                if (_cobrosMetalicoList.Instance == null) RegistroBajaInstantiated = false;
            }
        }
    }
}
