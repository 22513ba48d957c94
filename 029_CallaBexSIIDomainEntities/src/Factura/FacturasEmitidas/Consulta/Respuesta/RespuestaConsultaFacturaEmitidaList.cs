/*
 * Typed ListBase over IRespuestaConsultaFacturaEmitida with RespuestaConsultaFacturaEmitida as the
 * concrete element, and the list RespuestaConsultaFacturasEmitidas holds. The explicit interface
 * members add no logic: ToList, ToArray and ToObject each forward to the ListBase method of the
 * same name.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using _Domain = CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    public class RespuestaConsultaFacturaEmitidaList : ListBase<_Interface.IRespuestaConsultaFacturaEmitida, RespuestaConsultaFacturaEmitida>, _Interface.IRespuestaConsultaFacturaEmitidaList
    {
        public RespuestaConsultaFacturaEmitidaList() { }

        /// <summary>
        /// Wraps an existing list by passing it to the ListBase constructor.
        /// </summary>
        public RespuestaConsultaFacturaEmitidaList(List<_Interface.IRespuestaConsultaFacturaEmitida> list)
            : base(list) { }

        IList<_Interface.IRespuestaConsultaFacturaEmitida> _Interface.IRespuestaConsultaFacturaEmitidaList.ToList() { return base.ToList(); }

        _Interface.IRespuestaConsultaFacturaEmitida[] _Interface.IRespuestaConsultaFacturaEmitidaList.ToArray() { return base.ToArray(); }

        void _Interface.IRespuestaConsultaFacturaEmitidaList.ToObject(IList<_Interface.IRespuestaConsultaFacturaEmitida> list) { base.ToObject(list); }
    }

}
