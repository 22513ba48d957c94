/*
 * A button that inserts a new line into the on-screen document, at the position of the grid's
 * current row. A click runs a chain of guard checks: a document with a number, a client or
 * supplier in the header, not in use, not a purchase invoice that produced a self-invoice, not
 * read-only, with lines, and a non-empty current row. Each failing check shows a message through
 * the document and stops. When all pass, the document's _InsertLinea gets the current line's
 * number, and the grid selects the new line and focuses it. _Documento and _GridArt must be
 * assigned before a click.
 */
using System;
using System.Windows.Forms;
using brinoria;
using brinoria.docscompra;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.botones
{
    /// <summary>
    /// Document and grid are dynamic, so members such as _Numero or _InsertLinea are bound at
    /// runtime, and a missing member fails only when the click runs.
    /// </summary>
    public class btInsertarLinea : ewbutton, IObjetoDocumento 
    {
        dynamic _oDocumento;
        /// <summary>
        /// Grid wrapper whose current row chooses the insertion point and which then selects and
        /// focuses the new line.
        /// </summary>
        public dynamic _GridArt;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        

        #region Constructores

        public btInsertarLinea()
            : base()
        {
            base.Text = "Insertar línea";
            base.Click += new EventHandler(btInsertarLinea_Click);
        }
        #endregion

        /// <summary>
        /// Builds a new DocsCompraUtils on each call and passes it the current document.
        /// </summary>
        private bool EsFacturaCompraAutoFactura()
        {
            DocsCompraUtils comprautils = new DocsCompraUtils();
            return comprautils.EsFacturaCompraAutoFactura(_Documento);
        }

        public void btInsertarLinea_Click(object sender, EventArgs e)
        {

            bool ok = true;
            String sMensaje = "";
            //0. Se comprueba que hay un número de documento en pantalla.
            if (_Documento == null)
            {
                return;
            }
            else if (String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para añadir una línea debe haber un número de documento en pantalla.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            //Añado que si es cabecera de venta no piedo insertar líneas.
            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas) //Documento de Venta
            {
                if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
                {
                    _Documento._MessageBox("Para añadir una línea debe haber código de cliente.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    return;
                }
            }
            else //Documento de Compra
            {
                if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
                {
                    _Documento._MessageBox("Para añadir una línea debe haber código de proveedor.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            //1. Se comprueba que no esté en uso.
            if (_Documento._EnUso)
            {
                String mensaje = String.Empty;
                
                {
                    _Documento._MessageBox("No se pueden introducir líneas, el documento está en uso.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            // Check if document is Factura Compra with Autofactura relationship
            if (EsFacturaCompraAutoFactura())
            {
                _Documento._MessageBox("Imposible insertar líneas. El documento de compra ha generado una autofactura.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Mantis 15885 Si el documento es de solo lectura no se pueden insertar líneas
            if (_Documento._Solo_Lectura == true)
            {
                _Documento._MessageBox("No se pueden introducir líneas, el documento es de solo lectura.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            //2. Si no hay filas no hay más nada que hacer.
            if (_Documento._Lineas.Count == 0)
            {
                return;
            }

            //3. Se obtienen los valores necesarios para insertar una línea
            int Index = _GridArt._Grid.CurrentRow.Index;
            int NewRowIndex = _GridArt._Documento._Lineas[Index]._Linea;

            // A current row with neither article nor definition counts as empty and nothing is
            // inserted.
            if (String.IsNullOrWhiteSpace(_GridArt._Documento._Lineas[Index]._Articulo) &&
                String.IsNullOrWhiteSpace(_GridArt._Documento._Lineas[Index]._Definicion))
            {
                return;
            }

            //4. Se añade la línea en el Grid
            if (NewRowIndex > 0)
            {
                var oLinea = _Documento._InsertLinea(NewRowIndex);
                // A null result from _InsertLinea is the only failure signal.
                ok = oLinea != null;

                if (ok && _GridArt != null)
                {
                    _GridArt._Fila_Sel(oLinea);
                    // After selecting the new line, the current cell moves to the first visible
                    // column so typing starts there.
                    DataGridViewColumn col = _GridArt._ProperaColumnaVisible(); //Acceso al grid y primera columna visible del grid.

                    _GridArt._Grid.CurrentCell = _GridArt._Grid.CurrentRow.Cells[col.Name];
                }
            }
            if (!ok)
            {
                // Uses the document's own error text when it has one, otherwise a generic message.
                sMensaje = String.IsNullOrWhiteSpace(_Documento._Mensaje_Error) ? "No se ha añadido la línea en el documento." : _Documento._Mensaje_Error;
                _Documento._MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            // Focus goes back to the grid whether or not the insertion succeeded.
            if (_GridArt != null)
            {
                _GridArt.Focus();
            }
        }
    }
}
