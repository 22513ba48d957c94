/*
 * Base record holding a tax period in an ObjectContainer typed as IPeriodoImpositivo over
 * PeriodoImpositivo; RegistroFiltroSii and, through it, RegistroFiltroFacturasSii build on this.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.OperacionTributaria;

namespace CallaBex.SII.Domain.Entities
{
    public class RegistroSii : IRegistroSii
    {

        private readonly ObjectContainer<Interfaces.Entities.IPeriodoImpositivo, PeriodoImpositivo> _periodoImpositivoField = new ObjectContainer<Interfaces.Entities.IPeriodoImpositivo, PeriodoImpositivo>();

        public bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }

        public Interfaces.Entities.IPeriodoImpositivo PeriodoImpositivo
        {
            get
            {
                // Raised before returning, so merely reading PeriodoImpositivo marks it as
                // instantiated, whatever the container returns.
                PeriodoImpositivoInstantiated = true;
                return _periodoImpositivoField.Instance;
            }
            set
            {
                _periodoImpositivoField.Instance = value;
                // Cleared only when the stored value reads back as null; a non-null assignment
                // does not raise the flag.
                if (_periodoImpositivoField.Instance == null)
                    PeriodoImpositivoInstantiated = false;
            }
        }
    }
}
