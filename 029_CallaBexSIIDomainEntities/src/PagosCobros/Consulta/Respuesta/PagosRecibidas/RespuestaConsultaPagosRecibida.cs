/*
 * One PagosRecibidas entry of a query response: DatosPresentacion comes from
 * RespuestaConsultaPagoCobro, and this class adds DatosPago, held in a container that pairs
 * IDatosPagoCobro with the concrete DatosPagoCobro.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.PagosRecibidas
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaConsultaPagosRecibida : RespuestaConsultaPagoCobro, IRespuestaConsultaPagosRecibida
    {
        public bool DatosPagoInstantiated { get; set; }
        public IDatosPagoCobro DatosPago
        {
            // A read raises DatosPagoInstantiated whatever Instance returns; only a null read back
            // after assignment lowers it.
            get { DatosPagoInstantiated = true; return _datosPagosField.Instance; }
            set { _datosPagosField.Instance = value; if (_datosPagosField.Instance == null) DatosPagoInstantiated = false; }
        }
        private readonly Domain.Entities.COM.ObjectContainer<IDatosPagoCobro, Domain.Entities.DatosPagoCobro> _datosPagosField = new Domain.Entities.COM.ObjectContainer<IDatosPagoCobro, Domain.Entities.DatosPagoCobro>();
    }
}
#pragma warning restore 1591
