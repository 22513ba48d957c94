/*
 * Purchase-invoice variant of the accounting-posting button. It reports that an account exists
 * once a supplier is set. Before posting or unposting, it blocks unposting when the entry date
 * falls in a closed month. It also compares the loaded document's entry with the one stored in the
 * database and reloads the document when they disagree. The posting itself is left to the
 * document.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{

    public class btContabilizarFactura : brinoria.objetos.btContabilizarFactura
    {
        public btContabilizarFactura()
        {
        }

        public override bool _TenemosCuenta()
        {
            // An account counts as present only when a document is loaded and its header has a
            // non-blank supplier.
            return _Documento != null && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor);
        }

        public override bool _Valid()
        {
            if (!base._Valid()) { return false; }

            // A non-blank entry means this action would unpost, so a closed month for the entry
            // date stops it here.
            if (!string.IsNullOrWhiteSpace(_Documento._Asi) && _Documento._Cabecera._Fecha_Asi != null && brinoria.functions.FUNCTIONS._Comprovar_Mes_Cerrado(_Documento._Cabecera._Fecha_Asi))
            {
                _Documento._MessageBox("La fecha del asiento pertenece a un mes cerrado." + Environment.NewLine + "No puede descontabilizar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            bool _L_asi = !string.IsNullOrWhiteSpace(_Documento._Asi);
            string _L_empresa = _Documento._Empresa, _L_factura = _Documento._Cabecera._Factura, _L_proveedor = _Documento._Cabecera._Proveedor, _L_Contabilizar = "";

            // Reads the stored entry for this company, invoice and supplier from C_ALBCOM, so the
            // on-screen state can be checked against the database.
            _L_Contabilizar = Convert.ToString(brinoria.db.DB.SQLValor("C_ALBCOM", new string[] { "empresa", "factura", "proveedor" }, new string[] { _L_empresa, _L_factura, _L_proveedor }, "asi", "GESTION"));

            bool _L_Valido = true;

            // For example, the screen shows an entry but the stored one is blank, so the invoice
            // was already unposted elsewhere.
            if (_L_asi && string.IsNullOrWhiteSpace(_L_Contabilizar))
            {
                brinoria.functions.FUNCTIONS._MessageBox("La factura ya ha sido descontabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                _L_Valido = false;
            }
            else if (!_L_asi && !string.IsNullOrWhiteSpace(_L_Contabilizar))
            {
                brinoria.functions.FUNCTIONS._MessageBox("La factura ya ha sido contabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                _L_Valido = false;
            }

            // On a mismatch, the document is cleared and reloaded so the screen shows the stored
            // state before the user tries again.
            if (!_L_Valido)
            {
                _Documento._DescargarDatos();
                _Documento._Load(_L_empresa, _L_factura, _L_proveedor);
            }

            return _L_Valido;
        }

        public override bool _Contabilizar()
        {
            return _Documento._Contabilizar();
        }


    }

}
