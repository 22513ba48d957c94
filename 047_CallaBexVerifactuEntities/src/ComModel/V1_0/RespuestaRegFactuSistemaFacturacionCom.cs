/*
 * COM-visible response for a whole submission. It carries the same CSV, presentation data, header,
 * wait time and send state as RespuestaBaseCom, plus the per-line results. The line results follow
 * an array-over-list rule: an assigned array is returned as is, and otherwise the private list is
 * copied into an array.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("4187E2D3-6613-43E6-892D-BBE43F5008E9")]
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaRegFactuSistemaFacturacionCom")]
    [ComSourceInterfaces(typeof(IRespuestaRegFactuSistemaFacturacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaRegFactuSistemaFacturacionCom : IRespuestaRegFactuSistemaFacturacionCom
    {
        private List<IRespuestaExpedidaCom> _respuestaLineaList;
        private IRespuestaExpedidaCom[] _respuestaLineaField;
        public IRespuestaExpedidaCom[] RespuestaLinea
        {
            get
            {
                if (_respuestaLineaField != null)
                {
                    return _respuestaLineaField;
                }
                if (_respuestaLineaList != null && _respuestaLineaList.Count > 0)
                {
                    // Each read returns a new array copy of the list, so changing its slots does
                    // not affect the list.
                    return _respuestaLineaList.ToArray();
                }
                // With no array assigned and no list items, the result is null, not an empty
                // array.
                return _respuestaLineaField;
            }
            set { _respuestaLineaField = value; }
        }

        public string CSV { get;  set; }

        public IDatosPresentacionCom DatosPresentacion { get;  set; }

        public ICabeceraCom Cabecera { get;  set; }

        public string TiempoEsperaEnvio { get; set; }

        public EstadoEnvioEnum EstadoEnvio { get; set; }
    }
}
