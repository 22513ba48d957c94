/*
 * Posting button for sales invoices, which counts an invoice as having an account once a customer
 * is set. Before posting, _Valid checks the loaded invoice's entry against the one stored in the
 * database and reloads the invoice if the two disagree.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.db;

namespace brinoria.docsven
{
    public class btContabilizarFactura : objetos.btContabilizarFactura
    {
        public btContabilizarFactura()
        {

        }

        public override bool _TenemosCuenta()
        {
            return (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente));
        }

        public override bool _Contabilizar()
        {
            // An empty entry means the invoice is unposted, so posting goes through the print
            // dialog opened in posting mode; otherwise the document's own _Contabilizar handles
            // it.
            if (string.IsNullOrEmpty(_Documento._Asi.Trim()))
            {
                ((DocPrintVentaFRA)_Documento._DocPrint)._OpenFrom = DocPrintVentaFRA.OpenFrom.Contabilizar;
                _Documento._Show_Print(2);
                _Refresh();
            }
            else
            { 
                _Documento._Contabilizar(); 
            }

            return true;
        }

        public override bool _Valid()
        {
            if (base._Valid() == false) return false;

            bool _EstaContabilizada = (!string.IsNullOrWhiteSpace(_Documento._Asi));
            string _Empresa = _Documento._Empresa;
            // The invoice key is the letter followed by the number, e.g. "A" and 123 give "A123".
            string _Factura = _Documento._Letra + _Documento._Numero;
            string _Asiento = Convert.ToString(DB.SQLValor("C_ALBVEN", new string[] { "empresa", "factura" }, new object[] { _Empresa, _Factura }, "asi", "GESTION"));
            bool _Contabilizado = true;
            
            // If the loaded state and the stored state differ, another change happened since
            // loading, so the action is refused.
            if (_EstaContabilizada && string.IsNullOrWhiteSpace(_Asiento))
            {
                FUNCTIONS._MessageBox("La factura ya ha sido descontabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _Contabilizado = false;
            }
            else if (!_EstaContabilizada && !string.IsNullOrWhiteSpace(_Asiento))
            {
                FUNCTIONS._MessageBox("La factura ya ha sido contabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _Contabilizado = false;
            }

            if (!_Contabilizado)
            { 
                // Reloading brings the screen up to date with the stored state before returning
                // false.
                _Documento._DescargarDatos();
                _Documento._Load(_Empresa, _Factura);
            }

            return _Contabilizado;
        }
    }
}
