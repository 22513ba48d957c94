using brinoria.docsven;
using brinoria.listados.Clases;
using System;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// String para procesos que quiere obviar el incremento de riesgo debido a un presupuesto que haya superado el %credito
        /// </summary>
        private string cadenaDocumBloqCredito()
        {
            // Any document type not listed below leaves the result empty, so callers get an empty
            // code rather than an error.
            string str = String.Empty;
            switch (_TipoDocumento)
            {
                case eTipoDocumento.PresupuestoVenta:
                    str = "PRESUVEN";
                    break;
                case eTipoDocumento.PedidoVenta:
                    str = "PEDIVEN";
                    break;
                case eTipoDocumento.DepositoVenta:
                    str = "DEPOVEN";
                    break;
                case eTipoDocumento.AlbaranVenta:
                // Delivery notes and invoices share the delivery-note code, so an invoice is
                // treated like a delivery note when skipping the credit-risk increase.
                case eTipoDocumento.FacturaVenta:
                    str = "ALBAVEN";
                    break;
            }
            return str;
        }

    }
}
