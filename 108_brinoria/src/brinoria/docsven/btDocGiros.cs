/*
 * Gives a WinForms button that opens the giros dialog for the document object assigned to it. The
 * `_Documento` setter copies the document's general type, and both `_Refresh` and the click
 * handler switch on that copy. A click first requires a loaded document number. It then sends
 * sales documents to `Click_Ventas` and purchase documents to `Click_Compras`. Each of these
 * refuses with an information message when previsions are settled or the invoice spans several
 * albaranes; otherwise it opens `frmDocVenGiros` and saves the document if the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using Ew = brinoria.@global.EW_GLOBAL;
using eEw = brinoria.@global;

namespace brinoria.docsven
{
    public class btDocGiros : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        public eEw.eTipoDocumentoGeneral _TipoDocumentoGeneral;

        // Properties
        private dynamic _oDocumento;
        /// <summary>
        /// Because the document is dynamic, `_TipoDocumentoGeneral` is read at runtime, so any
        /// assigned object must expose that member.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;

                this._TipoDocumentoGeneral = _oDocumento._TipoDocumentoGeneral;
            }
        }

        // Constructor
        public btDocGiros()
        {
            this.Click += new System.EventHandler(this.btDocGiros_Click);
            this.Text = "Giros";
        }

        public void _Refresh()
        {
            // Until a document is assigned, visibility is left as it was.
            if (_oDocumento != null)
            {
                switch (_TipoDocumentoGeneral)
                {
                    case eEw.eTipoDocumentoGeneral.Ventas:
                        // For sales, the button hides only when the header `_Tipo_Doc` equals 1; a
                        // value of 2, for example, shows it. Purchases and every other type fall
                        // to the default and stay visible.
                        this.Visible = _oDocumento._Cabecera._Tipo_Doc != 1;
                        break;
                    default:
                        this.Visible = true;
                        break;
                }
            }
        }

        public void btDocGiros_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para visualizar los giros debe tener cargado un documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Types other than Ventas and Compras match no case, so the click does nothing
            // further.
            switch (_TipoDocumentoGeneral)
            {
                case eEw.eTipoDocumentoGeneral.Ventas:
                    Click_Ventas();
                    break;
                case eEw.eTipoDocumentoGeneral.Compras:
                    Click_Compras();
                    break;
            }
        }

        private void Click_Ventas()
        {
            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para visualizar los giros debe haber código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string sMensaje = "";
            string sFactura = _Documento._Cabecera._Factura;

            // With no invoice number, both checks are skipped and the dialog opens directly.
            if (!string.IsNullOrWhiteSpace(sFactura))
            {
                if (_Documento._Cabecera._oCliente._Previsiones_Cobradas(sFactura))
                {
                    sMensaje = System.Environment.NewLine + "Hay previsiones cobradas o en remesas.";
                }

                // This check does not depend on the first one, so both reasons can be collected.
                // Each reason is prefixed with a newline.
                if (_Documento._Albaranes_Factura(sFactura).Rows.Count > 1)
                {
                    sMensaje = sMensaje + System.Environment.NewLine + "La factura está formada por más de un albarán .";
                }
            }

            if (!string.IsNullOrWhiteSpace(sMensaje))
            {
                // Since each reason already starts with a newline, the final text has a blank line
                // between the header and the reasons.
                sMensaje = "No se pueden modificar los giros." + System.Environment.NewLine + sMensaje;
                _Documento._MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            ShowFormularioGiros();
        }

        private void ShowFormularioGiros()
        {
            brinoria.formul.Forms.frmDocVenGiros frm = new brinoria.formul.Forms.frmDocVenGiros();

            // Only a usable, undisposed form gets the document and is shown modally.
            if (frm != null && !frm.IsDisposed && !frm.Disposing)
            {
                frm._Documento = this._Documento;
                frm._ShowDialog();

                // `_SaveData` runs only for an OK result; any other result leaves the document
                // unsaved.
                if (frm.DialogResult == DialogResult.OK)
                {
                    frm._Documento._SaveData();
                }
            }
        }

        private void Click_Compras()
        {
            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                _Documento._MessageBox("Para visualizar los giros debe haber código de proveedor.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string sMensaje = string.Empty;
            string sGiro = _Documento._Cabecera._Factura;

            if (!string.IsNullOrWhiteSpace(sGiro))
            {
                if (_Documento._Cabecera._oProveedor._Previsiones_Pagadas(sGiro))
                {
                    sMensaje = "Hay previsiones cobradas o en remesas.";
                }

                // Unlike the sales path, the albarán count is queried only when no message exists
                // yet, so at most one reason appears. This query also passes the supplier code
                // along with the invoice.
                if (string.IsNullOrWhiteSpace(sMensaje) && _Documento._Albaranes_Factura(sGiro, _Documento._Cabecera._Proveedor).Rows.Count > 1)
                {
                    sMensaje = sMensaje + System.Environment.NewLine + "La factura está formada por más de un albarán .";
                }
            }

            if (!string.IsNullOrWhiteSpace(sMensaje))
            {
                sMensaje = "No se pueden modificar los giros." + System.Environment.NewLine + sMensaje;
                _Documento._MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            ShowFormularioGiros();
        }
    }
}
