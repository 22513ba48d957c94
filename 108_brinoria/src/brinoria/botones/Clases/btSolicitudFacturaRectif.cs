/*
 * Handles a button that requests a corrective invoice for the selected line of a sales document.
 * On click it runs a chain of checks on the document, the selected grid line and `_Articulo`, and
 * shows a message for the first check that fails. If every check passes, it opens `frmDocOrigen`,
 * prefilled with the line's origin series, year and number. If that dialog closes with OK, the
 * edited values go to `_Asignar_Factura_Rectificativa` along with the line.
 */
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.tpv.Forms;
using System;
using System.Windows.Forms;


namespace brinoria.botones.Clases
{
    /// <summary>
    /// The click handler reads `_Documento`, `_GridArt` and `_Articulo`, so the host has to set all
    /// three before the button can be used.
    /// </summary>
    public class btSolicitudFacturaRectif : ewbutton, IObjetoDocumento
    {
        private object _oDocumento = null;
        /// <summary>
        /// Because this is `dynamic`, members such as `_MessageBox`, `_Lineas` and `_Cabecera` are
        /// bound at run time, and a missing member only fails when clicked.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        public gridArtDocVenta _GridArt;

        /// <summary>
        /// A blank or whitespace-only value stops the action with the "no article" message.
        /// </summary>
        public string _Articulo = "";

        public btSolicitudFacturaRectif()
        {
            this.Text = "Solicitud de factura rectificativa";
            this.Click += new System.EventHandler(this.btSolicitudFacturaRectif_Click);

        }

        public void btSolicitudFacturaRectif_Click(System.Object sender, System.EventArgs e)
        {
            string Ser;
            string Ejer;
            string Num;

            Ser = string.Empty;
            Ejer = string.Empty;
            Num = string.Empty;

            // Only the first failing condition shows its message, and the dialog opens only when
            // none fail.
            if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
            {
                _Documento._MessageBox("Los documentos ticket no pueden generar facturas rectificativas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Es necesario entrar el número del documento.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (string.IsNullOrWhiteSpace(_Documento._oCliente._Cabecera._Codigo))
            {
                _Documento._MessageBox("Es necesario entrar el código del cliente.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (_Articulo.Trim() == "")
            {
                _Documento._MessageBox("El documento no tiene ninguna línea o la línea seleccionada no contiene ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                _Documento._MessageBox("El documento está facturado no se puede modificar/asignar una factura rectificativa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (Convert.ToDecimal(_GridArt._Grid.CurrentRow.Cells[gridArtDocVenta.NomColsArtDocVenta.Importe.ToString()].Value) >= 0)
            {
                _Documento._MessageBox("El importe de la línea seleccionada no es negativo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                frmDocOrigen f = new frmDocOrigen();
                f._Documento = _Documento;
                // The grid's current row index picks the matching entry in `_Lineas`, so grid rows
                // and document lines must share the same order.
                f._Serie = (string)_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._LetAlbOri.Trim();
                f._Ejercicio = (string)_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._EjeAlbOri.Trim();
                f._Numero = (string)_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._NumAlbOri.Trim();

                f._ShowDialog();

                if (f.DialogResult == DialogResult.OK)
                {
                    Ser = f._Serie;
                    Ejer = f._Ejercicio;
                    Num = f._Numero;

                    // Arguments go in the order year, series, number, which differs from the order
                    // the dialog fields are read.
                    _Documento._Asignar_Factura_Rectificativa(_Documento._Lineas[_GridArt._Grid.CurrentRow.Index], Ejer, Ser, Num);
                }
            }
        }
    }
}
