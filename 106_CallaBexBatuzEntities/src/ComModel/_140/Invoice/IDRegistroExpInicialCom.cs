/*
 * Identifies an initial dispatch record for COM clients by a fiscal year as an integer, a period
 * enum and the record identifier as text. No range or format check is made on any field, and the
 * class has no Dispose.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("839882D7-7554-4BC4-93CF-091126D93B64")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.IDRegistroExpInicialCom")]
    [ComSourceInterfaces(typeof(IIDRegistroExpInicialCom))]
    [ComVisible(true)]
    public class IDRegistroExpInicialCom : IIDRegistroExpInicialCom
    {
        public int Ejercicio { get; set; }

        public PeriodoEnum Periodo { get; set; }

        public string IDExpInicial { get; set; }
    }
}
