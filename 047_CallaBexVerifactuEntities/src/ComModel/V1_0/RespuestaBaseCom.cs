/*
 * COM-visible response holder with a CSV string, presentation data, a header, a wait time kept as
 * text and a send state. All are plain settable properties with no validation.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("F3D034B3-819E-4550-8ED5-463B045D1747")]
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaBaseCom")]
    [ComSourceInterfaces(typeof(IRespuestaBaseCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaBaseCom : IRespuestaBaseCom
    {
        public string CSV { get;  set; }

        public IDatosPresentacionCom DatosPresentacion { get;  set; }

        public ICabeceraCom Cabecera { get;  set; }

        public string TiempoEsperaEnvio { get; set; }

        public EstadoEnvioEnum EstadoEnvio { get; set; }
    }
}
