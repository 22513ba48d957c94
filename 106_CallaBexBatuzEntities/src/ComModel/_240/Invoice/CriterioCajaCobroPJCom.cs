/*
 * Plain COM-visible data holder for one cobro entry. It keeps an IIDFacturaCom reference to the
 * original operation, the date and amounts as strings, and a MedioDeCobroPagoEnum with a free-text
 * description. CriterioCaja_CobrosCom collects these objects and calls Dispose on each one.
 */
using Remoting=CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("7F5AEBB3-3155-44D4-85FC-2EFBBEE57DF4")]
    [ProgId("CallaBex_Batuz_240_Invoice.CriterioCajaCobroPJCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom))]
    public class CriterioCajaCobroPJCom : Remoting.ICriterioCajaCobroPJCom
    {
        #region Propiedades Publicas
        public Interfaces240.Entities.ComModel.Common.IIDFacturaCom OperacionOriginal
        {
            get;
            set;
        }

        public string FechaCobro
        {
            get;
            set;
        }

        /// <summary>
        /// Amounts stay as strings; this class does no numeric parsing or range check.
        /// </summary>
        public string ImporteCobrado
        {
            get;
            set;
        }

        public string CuotaIVADevengada
        {
            get;
            set;
        }

        public Interfaces.Entities.MedioDeCobroPagoEnum MedioDeCobro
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
        /// Drops the OperacionOriginal reference without disposing it; the string and enum fields
        /// keep their values.
        /// </summary>
        public void Dispose()
        {
            if (this.OperacionOriginal != null)
                this.OperacionOriginal = null;
        }
        #endregion
    }
}
