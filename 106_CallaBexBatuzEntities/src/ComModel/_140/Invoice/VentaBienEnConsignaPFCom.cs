/*
 * Models one consignment sale for COM clients: declarant key, operation type, the declared and
 * substitute recipient parties, the deposit and the intra-community operation.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("0D86D28E-BC84-4E92-8073-D60EF2A603F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.VentaBienEnConsignaPFCom")]
    [ComSourceInterfaces(typeof(IVentaBienEnConsignaPFCom))]
    [ComVisible(true)]
    public class VentaBienEnConsignaPFCom : IVentaBienEnConsignaPFCom
    {
        public ClaveDeclaranteEnum ClaveDeclarante { get; set; }

        public IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }

        public TipoOperacionVentasEnConsignaEnum TipoOperacion { get; set; }

        public IDocumentoPersonaCom Declarado { get; set; }

        public IDocumentoPersonaCom SustitutoDestinatarioInicial { get; set; }

        public IDepositoCom Deposito { get; set; }

        public IOperacionIntracomunitariaCom OperacionIntracomunitaria { get; set; }
        #region "Métodos"

        /// <summary>
        /// Drops the five object references without disposing them; the enum fields ClaveDeclarante
        /// and TipoOperacion keep their values. The caller must release the children, for example
        /// the deposit's depositary, on its own if it needs to.
        /// </summary>
        public void Dispose()
        {
            if (IdRegistroDeclarado != null)
            {
                IdRegistroDeclarado = null;
            }
            if (Declarado != null)
            {
                Declarado = null;
            }
            if (SustitutoDestinatarioInicial != null)
            {
                SustitutoDestinatarioInicial = null;
            }
            if (Deposito != null)
            {
                Deposito = null;
            }
            if (OperacionIntracomunitaria != null)
            {
                OperacionIntracomunitaria = null;
            }
        }
        #endregion
    }
}
