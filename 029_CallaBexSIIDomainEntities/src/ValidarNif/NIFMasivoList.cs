/*
 * Wraps one NIFList behind INIFMasivoList. Reading NIFList sets NIFListInstantiated; storing null
 * clears it, while storing a non-null list leaves the flag as it was.
 */
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Domain.Entities.COM;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIFMasivoList : INIFMasivoList
    {
        private ObjectContainer<INIFList, Domain.Entities.ValidarNif.NIFList> _nIfListField = new ObjectContainer<INIFList, Domain.Entities.ValidarNif.NIFList>();

        public bool NIFListInstantiated { get; set; }

        public INIFList NIFList
        {
            get
            {
                NIFListInstantiated = true;
                return _nIfListField.Instance;
            }
            set
            {
                _nIfListField.Instance = value;
                if (_nIfListField.Instance == null)
                    NIFListInstantiated = false;
            }
        }
    }
}
