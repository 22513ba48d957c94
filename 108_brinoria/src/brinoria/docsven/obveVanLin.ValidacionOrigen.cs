// Written from its caller (Docsven.LineaUnidadesYEntregas.cs, ValidacionModificacionUnidades): the sales twin of
// the purchase line's check of the same name (docscompra/DocsCompra.ew.cs).
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Checks the origin document of a copied line (first row of toResultados): a line
            /// that came from a sales deposit may only be changed in a sales deposit, and a line
            /// of a bundle breakdown not at all.
            /// </summary>
            private bool ValidacionModificacionUnidadesDocumentoOrigen(DataTable toResultados)
            {
                bool tlPermitido = true;
                string tcTipo = Convert.ToString(toResultados.Rows[0]["tipo"]).ToLower().Trim();

                if (_oDocVentaRef._TipoDocumento != eTipoDocumento.DepositoVenta && tcTipo == "depósito de venta")
                {
                    _oDocVentaRef._MessageBox("No se puede modificar la línea del documento porque el origen de la línea es un depósito. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    tlPermitido = false;
                }

                return tlPermitido && ValidarArticuloEscandallo();
            }
        }
    }
}
