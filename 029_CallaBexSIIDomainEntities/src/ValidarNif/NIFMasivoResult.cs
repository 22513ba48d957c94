/*
 * Holds a NIFResultList behind INIFMasivoResultList, the result-side counterpart of NIFMasivoList,
 * through a property that is also named NIFList. Its flag follows the same rule: set on every
 * read, and cleared only when null is stored.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIFMasivoResult : INIFMasivoResultList
    {
        private ObjectContainer<INIFResultList, Domain.Entities.ValidarNif.NIFResultList> _nIfMasivoResultListField = new ObjectContainer<INIFResultList, Domain.Entities.ValidarNif.NIFResultList>();

        /// <summary>
        /// Shares its name with the flag in NIFMasivoList but tracks the result list, not a list of
        /// NIF items.
        /// </summary>
        public bool NIFListInstantiated { get; set; }

        public INIFResultList NIFList
        {
            get
            {
                NIFListInstantiated = true;
                return _nIfMasivoResultListField.Instance;
            }
            set
            {
                _nIfMasivoResultListField.Instance = value;
                if (_nIfMasivoResultListField.Instance == null)
                    NIFListInstantiated = false;
            }
        }
    }
}
