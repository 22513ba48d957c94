/*
 * Query request for PagosRecibidas built like the CobrosEmitidas one: ConsultaInformacion plus one
 * filter, held in a container typed with IFiltroPagosRecibidas and FiltroPagosCobros.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta
{
    using CallaBex.SII.Domain.Entities.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;

    public class ConsultaPagosRecibidas : ConsultaInformacion, IConsultaPagosRecibidas
    {
        public bool FiltroConsultaPagosInstantiated { get; set; }
        public IFiltroPagosRecibidas FiltroConsultaPagos
        {
            // Reading always sets FiltroConsultaPagosInstantiated to true before returning, even
            // if Instance is null.
            get { FiltroConsultaPagosInstantiated = true; return _filtroConsultaField.Instance; }
            // Assigning lowers the flag only when Instance reads back as null; it never raises it.
            set { _filtroConsultaField.Instance = value; if (_filtroConsultaField.Instance == null) FiltroConsultaPagosInstantiated = false; }
        }
        private readonly Domain.Entities.COM.ObjectContainer<IFiltroPagosRecibidas, FiltroPagosCobros> _filtroConsultaField = new Domain.Entities.COM.ObjectContainer<IFiltroPagosRecibidas, FiltroPagosCobros>();
    }
}
#pragma warning restore 1591
