/*
 * A toolbar button for invoice forms that shows, and on click opens, the delivery note behind the
 * selected invoice line. Assigning the document or the line grid, in either order, hooks the
 * grid's row-change event for purchase invoices, so each row change rewrites the caption with the
 * current line's number. _Refresh updates the caption the same way on demand. A click validates
 * and saves the invoice, then finds the line's delivery note in the invoice's _dicAlbaranes and
 * asks the invoice to show the line's origin. For purchase invoices it also reloads and refocuses
 * the form, and it finally calls _Bloquear_Documento(true) on both documents.
 */
using System;
using System.Windows.Forms;
using brinoria.docscompra.Forms;

namespace brinoria.botones.Clases
{
    public class btVerAlbaranLinea : objetos.ewbutton, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {

        /// <summary>
        /// Both setters rerun EventosGridArtDocCompra, because the grid may be assigned before or
        /// after the document.
        /// </summary>
        private object _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                EventosGridArtDocCompra();
            }
        }

        private object _oGridArt;
        public dynamic _GridArt
        {
            get { return _oGridArt; }
            set
            {
                _oGridArt = value;
                EventosGridArtDocCompra();
            }
        }

        /// <summary>
        /// The long caption stays unless EventosGridArtDocCompra shortens it to "Alb." for purchase
        /// invoices.
        /// </summary>
        public btVerAlbaranLinea()
        {

            this.Text = "Ver albarán de la línea";

            if(!this.DesignMode)
            {
                // eventos
                this.Click += new System.EventHandler(this.btVerAlbaranLinea_Click);

                // Hidden for accounting-advisor sessions unless profile editing is on.
                if (!@global.EW_GLOBAL._EdicionPerfiles && @global.EW_GLOBAL._EsAsesorContable)
                {
                    this.Visible = false;
                    return;
                }
            }

        }

        /// <summary>
        /// Wires the event only when both grid and document are set and the document is a purchase
        /// invoice. Any other type keeps the long caption and gets no row-change updates.
        /// </summary>
        private void EventosGridArtDocCompra()
        {
            if (_GridArt != null && _Documento != null && _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                this.Text = "Alb.";

                // The cast requires a gridArtDocCompra; any other grid type throws
                // InvalidCastException here.
                brinoria.docscompra.UserControls.gridArtDocCompra gridArtDocCompra = (brinoria.docscompra.UserControls.gridArtDocCompra)(_GridArt);

                gridArtDocCompra._RowChange += new brinoria.objetos.UserControls.Mantegrid._RowChange_Handler(gridArtDocumento__RowChange);

            }
        }

        private void gridArtDocumento__RowChange(System.Windows.Forms.DataGridViewRow tdgvCurrentRow)
        {
            RefrescarDocumento();
        }

        /// <summary>
        /// Builds "Alb. " plus the trimmed number of the current line, so a number of " 4512 "
        /// gives "Alb. 4512". With no current row the caption is just "Alb. ". The grid row index
        /// is used directly into _Lineas, so grid rows and document lines must share the same
        /// order.
        /// </summary>
        private void RefrescarDocumento()
        {

            string strTexto = "Alb. ";

            if (_GridArt != null && _GridArt._Grid.CurrentRow != null)
            {
                brinoria.docscompra.ewDocCompraLinFACTURA dcl = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];

                strTexto += dcl._Numero.Trim();
            }

            // Assigns only when the text differs.
            if(this.Text != strTexto)
            {
                this.Text = strTexto;
            }
        }

        /// <summary>
        /// Limited to purchase invoices, the only documents whose lines RefrescarDocumento can read
        /// as ewDocCompraLinFACTURA.
        /// </summary>
        public void _Refresh()
        {

            if (_Documento == null)
                return;

            if (_Documento._TipoDocumento != brinoria.docsven.eTipoDocumento.FacturaCompra)
                return;

            RefrescarDocumento();

        }

        public void btVerAlbaranLinea_Click(object sender, EventArgs e)
        {

            if (_Documento == null)
                return;

            // Stops if there is no document or it has no lines; each check receives the message to
            // show.
            if (!_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayDocumento) ||
                !_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayLineasDocumento))
                return;

            if ((_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta ||
                _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra) && !_Documento._Es_Valido())
                return;

            // Requires a current row whose index lies within the grid rows, because the same index
            // is used into _Lineas below.
            if (_GridArt == null || _GridArt._Grid.CurrentRow == null ||
                _GridArt._Grid.CurrentRow.Index < 0 || _GridArt._Grid.CurrentRow.Index >= _GridArt._Grid.Rows.Count)
                return;

            if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta ||
                _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                // Hasta que no se guarde NO existirán albaranes en el dictionary incluidos .
                if (!_Documento._Save())
                {
                    // A failed save ends the click, and the error is shown only when the message
                    // is not blank.
                    if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
                    {
                        _Documento._MessageBox(_Documento._Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    }
                    return;
                }
            }

            // Holds the delivery note found below, if any, so it can get _Bloquear_Documento(true)
            // at the end.
            dynamic dynDialog = null;

            if (_Documento is brinoria.docsven.obveVanFRA || _Documento is brinoria.docscompra.ewDocCompraFACTURA)
            {

                if (_Documento is brinoria.docsven.obveVanFRA)
                {
                    brinoria.docventatpv.obveVanTPV docFactura = null;

                    brinoria.docsven.Docsven.IDocVentaLin docLinea = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];

                    // Sales invoices key their delivery notes by letter followed by the untrimmed
                    // number, so "A" and "100" give "A100".
                    if (docLinea != null && (_Documento as brinoria.docsven.obveVanFRA)._dicAlbaranes.TryGetValue(docLinea._Letra + docLinea._Numero, out docFactura))
                    {

                        // Only a note not already in use gets _Bloquear_Documento(false).
                        if (!docFactura._EnUso)
                        {
                            docFactura._Bloquear_Documento(false);
                        }
                        dynDialog = docFactura;
                    }
                }
                else
                {
                    brinoria.docscompra.ewDocCompraALBARAN docA3 = null;

                    brinoria.interficies.IDocCompraLin docLineaA3 = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];

                    // Purchase invoices key by the trimmed line number alone.
                    if (docLineaA3 != null && (_Documento as brinoria.docscompra.ewDocCompraFACTURA)._dicAlbaranes.TryGetValue(docLineaA3._Numero.Trim(), out docA3))
                    {

                        if (!docA3._EnUso)
                        {
                            docA3._Bloquear_Documento(false);
                        }
                        dynDialog = docA3;
                    }
                }

            }

            // Runs even when no delivery note was found.
            _Documento._Show_Documento_Linea_Origen(_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]);

            if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {

                string strNumDoc = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Numero;

                // The number is passed by ref, so the form focuses whatever value _Reload leaves
                // in it.
                _Documento._Reload(ref strNumDoc);

                // FindForm returning null is handled, but a form of another type makes this cast
                // throw.
                frmDocCompraFactura frmFactura = (frmDocCompraFactura)this.FindForm();

                if (frmFactura != null)
                {
                    frmFactura._SearcDocumentoFocus(strNumDoc);
                }
            }

            // _EnUso is checked again here, after the origin has been shown.
            if (dynDialog != null && !dynDialog._EnUso)
            {
                dynDialog._Bloquear_Documento(true);
            }

            if (!_Documento._EnUso)
            {
                _Documento._Bloquear_Documento(true);
            }
        }
    }
}
