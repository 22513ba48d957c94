/*
 * Query request for CobrosEmitidas that extends ConsultaInformacion with one filter, kept in a
 * container that pairs IFiltroCobrosEmitidas with the concrete FiltroPagosCobros.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta
{
    using CallaBex.SII.Domain.Entities.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;

    public class ConsultaCobrosEmitidas : ConsultaInformacion, IConsultaCobrosEmitidas
    {
        public bool FiltroConsultaCobrosInstantiated { get; set; }
        public IFiltroCobrosEmitidas FiltroConsultaCobros
        {
            // Every read raises the flag, whatever Instance returns, so just inspecting the filter
            // marks it as instantiated.
            get { FiltroConsultaCobrosInstantiated = true; return _filtroConsultaField.Instance; }
            // After storing, Instance is read back, and only a null result clears the flag; a
            // non-null value leaves the flag as it was.
            set { _filtroConsultaField.Instance = value; if (_filtroConsultaField.Instance == null) FiltroConsultaCobrosInstantiated = false; }
        }
        private readonly Domain.Entities.COM.ObjectContainer<IFiltroCobrosEmitidas, FiltroPagosCobros> _filtroConsultaField = new Domain.Entities.COM.ObjectContainer<IFiltroCobrosEmitidas, FiltroPagosCobros>();
    }
}
#pragma warning restore 1591
