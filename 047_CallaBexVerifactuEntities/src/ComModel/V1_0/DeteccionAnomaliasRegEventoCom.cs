/*
 * Reports an anomaly found in the event records to COM clients: the anomaly type, free text with
 * further details, and the event record judged anomalous. It is one of the payloads that
 * DatosPropiosEventoCom can hold in its shared item.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("86B12166-D797-423D-9CDE-EFD31052F356")]
    [ProgId("CallaBex_Verifactu_V1_0.DeteccionAnomaliasRegEventoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDeteccionAnomaliasRegEventoCom))]
    [ComVisible(true)]
    public class DeteccionAnomaliasRegEventoCom : IDeteccionAnomaliasRegEventoCom
    {
        public TipoAnomaliaEnum TipoAnomalia { get; set; }
        public string OtrosDatosAnomalia { get; set; }
        public IRegEventoCom RegEventoAnomalo { get; set; }
    }
}
