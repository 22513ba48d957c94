/*
 * COM-visible data holder for one issued invoice detail. It keeps a TicketBai string and an
 * OtraInformacionTrascendenciaTributaria object. FacturasEmitidas_ConSGCom collects these objects
 * and disposes each one.
 */
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("AD136844-9B54-47F5-8F7E-154F4C84EA8A")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleEmitidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom))]
    public class DetalleEmitidaCom : Remoting.IDetalleEmitidaCom
    {
        #region Propiedades Publicas

        /// <summary>
        /// Stored as given; this class does no check on its content or length.
        /// </summary>
        public string TicketBai
        {
            get;
            set;
        }

        public Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria
        {
            get;
            set;
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Unlike DetalleEmitidaSinSGCom, this disposes the nested object before dropping it.
        /// </summary>
        public void Dispose()
        {
            if (this.OtraInformacionTrascendenciaTributaria != null)
            {
                this.OtraInformacionTrascendenciaTributaria.Dispose();
                this.OtraInformacionTrascendenciaTributaria = null;
            }
        }
        #endregion
    }
}
