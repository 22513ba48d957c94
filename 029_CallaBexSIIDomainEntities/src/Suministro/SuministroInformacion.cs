/*
 * Wraps a single CabeceraSii header behind ISuministroInformacion. The Cabecera getter raises
 * CabeceraInstantiated on every read, and the setter clears it only when the stored header reads
 * back null; a non-null assignment leaves the flag unchanged.
 */
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Suministro
{
    public class SuministroInformacion : ISuministroInformacion
    {
        private ObjectContainer<ICabeceraSii, CabeceraSii> _cabeceraSii = new ObjectContainer<ICabeceraSii, CabeceraSii>();

        public bool CabeceraInstantiated
        {
            get;
            set;
        }

        public ICabeceraSii Cabecera
        {
            get
            {
                CabeceraInstantiated = true;
                return _cabeceraSii.Instance;
            }
            set
            {
                _cabeceraSii.Instance = value;
                if (_cabeceraSii.Instance == null)
                    CabeceraInstantiated = false;
            }
        }
    }
}
