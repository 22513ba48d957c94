/*
 * Carries the rectified amounts of a corrective breakdown for COM clients: base, quota and
 * surcharge quota. Amounts are plain strings, so no parsing or numeric check happens in this
 * class.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("5009610B-9DF7-40F3-8DB2-3B5762AB7CAF")]
    [ProgId("CallaBex_Verifactu_V1_0.DesgloseRectificacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDesgloseRectificacionCom))]
    [ComVisible(true)]
    public class DesgloseRectificacionCom : IDesgloseRectificacionCom
    {
        public string BaseRectificada { get; set ; }
        public string CuotaRectificada { get; set; }
        public string CuotaRecargoRectificado { get; set; }
    }
}
