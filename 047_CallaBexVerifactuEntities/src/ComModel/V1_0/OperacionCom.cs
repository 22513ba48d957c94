/*
 * Describes the kind of a record operation for COM clients: its type plus three optional markers
 * for correction, prior rejection and no prior record. Each optional enum has a paired Specified
 * flag, because an enum property always holds a value and cannot show that it was left out.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("0E444D39-4E71-4EFD-B918-F20FD7A92D6D")]
    [ProgId("CallaBex_Verifactu_V1_0.OperacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IOperacionCom))]
    [ComVisible(true)]
    public class OperacionCom: IOperacionCom
    {
        public TipoOperacionEnum TipoOperacion { get; set; }
        public SubsanacionEnum Subsanacion { get; set; }
        public bool SubsanacionSpecified { get; set; }
        public RechazoPrevioEnum RechazoPrevio { get; set; }
        public bool RechazoPrevioSpecified { get; set; }
        public SinRegistroPrevioEnum SinRegistroPrevio { get; set; }
        public bool SinRegistroPrevioSpecified { get; set; }
    }
}
