/*
 * A COM-visible holder for one expense key, a single OperacionTrascendenciaTributariaGastoEnum
 * value with no logic of its own.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.IDClaveGastoCom")]
    [Guid("11B2F3D6-634D-492E-A472-73CCBA4720BB")]
    [ComSourceInterfaces(typeof(IIDClaveGastoCom))]
    [ComVisible(true)]
    public class IDClaveGastoCom : IIDClaveGastoCom
    {
        public OperacionTrascendenciaTributariaGastoEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
