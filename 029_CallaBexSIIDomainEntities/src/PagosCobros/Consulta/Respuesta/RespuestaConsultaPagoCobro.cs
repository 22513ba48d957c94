/*
 * Base for payment and collection query entries: it holds only DatosPresentacion, in a container
 * typed with IDatosPresentacion and the concrete DatosPresentacion. It implements no interface
 * itself, so derived classes declare the interfaces.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta
{
    using CallaBex.SII.Interfaces.Entities;
    using System.Xml.Serialization;
    public class RespuestaConsultaPagoCobro
    {
        public bool DatosPresentacionInstantiated { get; set; }
        public IDatosPresentacion DatosPresentacion
        {
            // Every read sets the flag; it drops only when Instance reads back as null after an
            // assignment.
            get { DatosPresentacionInstantiated = true; return _datosPresentacionField.Instance; }
            set { _datosPresentacionField.Instance = value; if (_datosPresentacionField.Instance == null) DatosPresentacionInstantiated = false; }
        }
        private readonly Domain.Entities.COM.ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion> _datosPresentacionField = new Domain.Entities.COM.ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion>();
    }
}
#pragma warning restore 1591
