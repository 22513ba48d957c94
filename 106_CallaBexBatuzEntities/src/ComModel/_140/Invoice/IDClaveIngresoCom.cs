/*
 * A COM-visible holder for one income key, a single OperacionTrascendenciaTributariaIngresoEnum
 * value with no logic of its own.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.IDClaveIngresoCom")]
    [Guid("19935CF6-7678-40AC-B7C5-0C0794C60C61")]
    [ComSourceInterfaces(typeof(IIDClaveIngresoCom))]
    [ComVisible(true)]
    public class IDClaveIngresoCom : IIDClaveIngresoCom
    {
        public OperacionTrascendenciaTributariaIngresoEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
