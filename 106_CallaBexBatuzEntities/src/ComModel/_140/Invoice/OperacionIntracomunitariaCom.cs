/*
 * Groups an intra-community operation for COM clients from three parts: dispatch and receipt info,
 * a reference to the initial record, and the final-destination details.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("FD1F9838-19F6-4ADD-8897-FF5FEB8AD93C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.OperacionIntracomunitariaCom")]
    [ComSourceInterfaces(typeof(IOperacionIntracomunitariaCom))]
    [ComVisible(true)]
    public class OperacionIntracomunitariaCom : IOperacionIntracomunitariaCom
    {
        public IInfoExpedicionRecepcionCom InfoExpedicionRecepcion { get; set; }

        public IIDRegistroExpInicialCom IdRegistroExpInicial { get; set; }

        public IDestinoFinalExpedRecepCom DestinoFinalExpedRecep { get; set; }
        #region "Métodos"

        /// <summary>
        /// Each part is only dereferenced. Its own Dispose, where it has one, is not called, so
        /// objects such as the final recipient inside DestinoFinalExpedRecep stay referenced by
        /// that part.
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
        }
        #endregion
    }
}
