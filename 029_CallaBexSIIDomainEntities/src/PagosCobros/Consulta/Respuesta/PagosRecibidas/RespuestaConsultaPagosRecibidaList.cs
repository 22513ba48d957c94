/*
 * Typed list of PagosRecibidas query entries on top of ListBase, pairing the element interface
 * IRespuestaConsultaPagosRecibida with the concrete RespuestaConsultaPagosRecibida.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.PagosRecibidas
{
    using System.Collections.Generic;
    using System.Linq;
    using CallaBex.SII.Domain.Services;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;

    public class RespuestaConsultaPagosRecibidaList : CallaBex.SII.Domain.Entities.COM.ListBase<IRespuestaConsultaPagosRecibida, RespuestaConsultaPagosRecibida>, IRespuestaConsultaPagosRecibidaList
    {
        public RespuestaConsultaPagosRecibidaList()
            : base()
        {
        }
        public RespuestaConsultaPagosRecibidaList(List<IRespuestaConsultaPagosRecibida> list)
            : base(list)
        {
        }
        /// <summary>
        /// These three members are explicit interface implementations, reachable only through an
        /// IRespuestaConsultaPagosRecibidaList reference. Each returns or performs the same-named
        /// ListBase call unchanged.
        /// </summary>
        IList<IRespuestaConsultaPagosRecibida> IRespuestaConsultaPagosRecibidaList.ToList()
        {
            return base.ToList();
        }
        IRespuestaConsultaPagosRecibida[] IRespuestaConsultaPagosRecibidaList.ToArray()
        {
            return base.ToArray();
        }
        void IRespuestaConsultaPagosRecibidaList.ToObject(IList<IRespuestaConsultaPagosRecibida> list)
        {
            base.ToObject(list);
        }
    }
}
#pragma warning restore 1591
