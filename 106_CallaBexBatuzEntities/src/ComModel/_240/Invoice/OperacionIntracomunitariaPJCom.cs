/*
 * Groups four nested COM objects for one operation and has no scalar fields. Dispose clears all
 * four references in turn and does not call Dispose on any of them.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("DD9CC609-9A99-48D6-ABE3-84F1C4A506A3")]
    [ProgId("CallaBex_Batuz_240_Invoice.OperacionIntracomunitariaPJCom")]
    [ComSourceInterfaces(typeof(IOperacionIntracomunitariaPJCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OperacionIntracomunitariaPJCom : IOperacionIntracomunitariaPJCom
    {

        public IInfoExpedicionRecepcionCom InfoExpedicionRecepcion { get; set; }

        public IIDRegistroExpInicialCom IdRegistroExpInicial { get; set; }

        public IDestinoFinalExpedRecepCom DestinoFinalExpedRecep { get; set; }

        public IOtraInfTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        /// <summary>
        /// Calling this twice is harmless, because each reference is already null the second time.
        /// There is no try block, but only null assignments happen here.
        /// </summary>
        public void Dispose()
        {
            if (InfoExpedicionRecepcion != null)
            {
                InfoExpedicionRecepcion = null;
            }
            if (IdRegistroExpInicial != null)
            {
                IdRegistroExpInicial = null;
            }
            if (DestinoFinalExpedRecep != null)
            {
                DestinoFinalExpedRecep = null;
            }
            if (OtraInformacionTrascendenciaTributaria != null)
            {
                OtraInformacionTrascendenciaTributaria = null;
            }
        }
    }
}
