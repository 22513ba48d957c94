/*
 * COM-visible result for one submitted invoice. It holds the invoice identifier, operation,
 * external reference and registration state with its error code and text, plus an optional
 * duplicate-record object.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("A3DD22A0-77F9-487E-AF21-B8C5D385D797")]
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaExpedidaCom")]
    [ComSourceInterfaces(typeof(IRespuestaExpedidaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaExpedidaCom : IRespuestaExpedidaCom
    {
        public IIDFacturaExpedidaCom IDFactura { get;  set; }

        public IOperacionCom Operacion { get;  set; }

        public string RefExterna { get; set; }

        public EstadoRegistroEnum EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        /// <summary>
        /// Stays null unless the code that fills the response assigns it.
        /// </summary>
        public IRegistroDuplicadoCom RegistroDuplicado { get; set; }
    }
}
