/*
 * Reports an anomaly found in the invoicing records: the anomaly type, free-text details, and the
 * identifier of the anomalous invoice record, given as an issued-invoice ID rather than a full
 * record. DatosPropiosEventoCom can carry it as its event payload.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("622FD942-7A7A-48F3-AA34-1272B9AD56A7")]
    [ProgId("CallaBex_Verifactu_V1_0.DeteccionAnomaliasRegFacturacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDeteccionAnomaliasRegFacturacionCom))]
    [ComVisible(true)]
    public class DeteccionAnomaliasRegFacturacionCom : IDeteccionAnomaliasRegFacturacionCom
    {
        public TipoAnomaliaEnum TipoAnomalia { get; set; }
        public string OtrosDatosAnomalia { get; set; }
        public IIDFacturaExpedidaCom RegistroFacturacionAnomalo { get; set; }
    }
}
