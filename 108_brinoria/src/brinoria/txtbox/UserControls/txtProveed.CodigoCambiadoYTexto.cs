/*
 * Validates a supplier code before the supplier box accepts it, and exposes the box's code through
 * a get/set pair. The check runs only when a document is attached and the visual type is Estandar,
 * and it rejects the code by setting tlOk to false. For a purchase delivery note, it can also fill
 * in the document number by looking it up from the company, the supplier and the header invoice
 * number.
 */
using System;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtProveed : ewtxtcodlabel, interficies.IObjetoDocumento
    {

        private void txtProveedor__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_oDocumento != null && _Tipo_Visual == _Tipos_Visuales.Estandar)
            {
                // Documents other than purchase delivery notes and invoices need a number before a
                // supplier. Execution does not return here, so the checks below still run.
                if (_oDocumento._TipoDocumento != docsven.eTipoDocumento.AlbaranCompra && _oDocumento._TipoDocumento != docsven.eTipoDocumento.FacturaCompra && String.IsNullOrWhiteSpace(_oDocumento._Numero))
                {
                    _oDocumento._MessageBox("Para poder entrar el código de proveedor debe haber entrado el número de documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    tlOk = false;
                }
                if (_oDocumento._TipoDocumento == docsven.eTipoDocumento.AlbaranCompra)
                {
                    string sCod_Proveedor = "";
                    string sEmpresa = "";

                    sCod_Proveedor = ewtextbox.Text;
                    sEmpresa = Convert.ToString (brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

                    // An empty supplier code leaves tlOk unchanged and skips the lookup.
                    if (String.IsNullOrWhiteSpace (sCod_Proveedor))
                        return;

                    // The lookup runs only while the document has no number and no content, and
                    // the header already holds an invoice number.
                    if (String.IsNullOrWhiteSpace(_oDocumento._Numero) && !String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura) && _oDocumento._Documento_Vacio())
                    {
                        string sNumero = Obtener_NumAlbFacturaCompra(sEmpresa, sCod_Proveedor, _oDocumento._Cabecera._Factura);
                        if (String.IsNullOrWhiteSpace(sNumero))
                        {
                            // On a failed lookup, the invoice number is cleared and the form is
                            // refreshed before the code is rejected.
                            _oDocumento._MessageBox("Este número de factura '" + _oDocumento._Cabecera._Factura.Trim() + "' no existe para el proveedor '" + sCod_Proveedor + "'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            _oDocumento._Cabecera._Factura = "";
                            _oDocumento._Refrescar_Form();
                            tlOk = false;
                            return;
                        }
                        System.Windows.Forms.Form oForm = this.FindForm();
                        if (oForm != null)
                        {
                            // The search includes nested controls, and the first match is set
                            // read-only.
                            Control[] controls = oForm.Controls.Find("txtNumFacCompra", true);
                            if (controls.Length > 0)
                            {
                                ((brinoria.docscompra.UserControls.txtNumFacCompra)controls[0])._ReadOnly = true;
                            }
                        }
                        _oDocumento._Numero = sNumero;
                    }
                }
            }
        }

        // Written from its callers (the documents-by-supplier screen): reads and sets the supplier
        // code shown in the box.
        public string txt_Texto()
        {
            // Both overloads work on _Codigo directly rather than on the inner textbox text.
            return _Codigo;
        }

        public void txt_Texto(string tcTexto)
        {
            _Codigo = tcTexto;
        }
    }
}
