/*
 * Plain COM-visible data holder for one pago entry. It keeps an IDocumentoPersonaCom for the
 * issuer of the received invoice, an IIDFacturaCom for the original operation, the date and
 * amounts as strings, and a MedioDeCobroPagoEnum with a description. CriterioCaja_PagosCom
 * collects these objects and calls Dispose on each one.
 */
using Remoting=CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("602E3989-B3E9-43F0-96CC-F80540CCDF7F")]
    [ProgId("CallaBex_Batuz_240_Invoice.CriterioCajaPagoPJCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom))]
    public class CriterioCajaPagoPJCom : Remoting.ICriterioCajaPagoPJCom
    {
        #region Propiedades Publicas

        /// <summary>
        /// An interface reference that the COM client supplies; this object only holds it.
        /// </summary>
        public Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom EmisorFacturaRecibida
        {
            get;
            set;
        }

        public Interfaces240.Entities.ComModel.Common.IIDFacturaCom OperacionOriginal
        {
            get;
            set;
        }

        public string FechaPago
        {
            get;
            set;
        }

        /// <summary>
        /// This amount and both cuota fields are strings with no parsing or validation here.
        /// </summary>
        public string ImportePagado
        {
            get;
            set;
        }

        public string CuotaIVASoportada
        {
            get;
            set;
        }

        public string CuotaIVADeducible
        {
            get;
            set;
        }

        public Interfaces.Entities.MedioDeCobroPagoEnum MedioDePago
        {
            get;
            set;
        }

        public string DescripcionMedio
        {
            get;
            set;
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Clears both object references without calling Dispose on them; scalar fields are left
        /// unchanged.
        /// </summary>
        public void Dispose()
        {
            if (this.EmisorFacturaRecibida != null)
                this.EmisorFacturaRecibida = null;

            if (this.OperacionOriginal != null)
                this.OperacionOriginal = null;
        }
        #endregion
    }
}
