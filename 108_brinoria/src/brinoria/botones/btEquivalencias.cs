/*
 * Implements a button that checks whether the bound document can be edited, then opens an
 * equivalences dialog for one item and writes the chosen code onto the grid's current line. The
 * click runs a chain of checks and shows a warning for the first one that fails. If every check
 * passes, it raises _Click_Before, which can cancel. It then picks a rate for sales documents,
 * shows frmEquivalenciasArticulo, stores any selection and raises _Click_After. _Documento and
 * _GridArt must be set before the first click. _Articulo is cleared after a cancel and after the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btEquivalencias : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// The flag is passed by ref so that a subscriber can veto the click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Because this field is dynamic, members such as _Numero, _Lineas and _Cabecera are
        /// resolved only at runtime, so a document lacking one throws when clicked rather than
        /// failing to compile.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        /// <summary>
        /// The current row index of this grid indexes _Documento._Lineas, both when reading the
        /// item and when writing the selection.
        /// </summary>
        public brinoria.objetos.UserControls.Mantegrid _GridArt;
        private string _cArticulo = "";
        public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }

        //==============================================================================================
        public btEquivalencias()
        {
            Text = "Equivalencias disponibles por artículo";
            // The handler is wired in the constructor, so every instance reacts to its own clicks.
            Click += new System.EventHandler(btEquivalencias_Click);
        }
        //==============================================================================================
        public void btEquivalencias_Click(object sender, System.EventArgs e)
        {
            // This starts true, so the flow goes ahead when no before handler is attached.
            bool tlOk = true;
            string lcOpcion = String.Empty;
            string lcMensaje = "";

            // This is an else-if chain, so only the first failing check is reported. For example,
            // a document with no number and no lines warns only about the number.
            if (String.IsNullOrWhiteSpace(_Documento._Numero))
                lcMensaje = "Es necesario entrar el número del documento.";
            else if (_Documento._Lineas.Count == 0)
                lcMensaje = "El documento no tiene lineas.";
            else if (_Documento._EnUso)
                lcMensaje = "El documento esta en uso, no se puede modificar.";
            else if (
                (
                    (_Documento._TipoDocumento == docsven.eTipoDocumento.PedidoVenta) 
                    || (
                        _Documento._TipoDocumento == docsven.eTipoDocumento.PresupuestoVenta
                    ) 
                    || (
                        _Documento._TipoDocumento == docsven.eTipoDocumento.PropuestaCompra
                    ) 
                    || (
                        _Documento._TipoDocumento == docsven.eTipoDocumento.PedidoCompra
                    )
                ) && ((_Documento._Cabecera._Traspasado)
                    || (_Documento._Cabecera._Cancelado)
                )
            )
                lcMensaje = string.Format("El documento no se puede modificar, esta {0}.", ((_Documento._Cabecera._Traspasado)) ? "traspasado" : "cancelado");

            else if (
                (_Documento._TipoDocumento == docsven.eTipoDocumento.Factura
                || _Documento._TipoDocumento == docsven.eTipoDocumento.FacturaVenta)
                && !String.IsNullOrEmpty(_Documento._Asi?.Trim())
            )
                lcMensaje = "La factura no se puede modificar, esta contabilizada.";
            else if (_Documento._Solo_Lectura && !EsFacturaCompraAutoFactura())
                lcMensaje = "El documento esta en modo solo lectura, no se puede modificar.";

            else if (String.IsNullOrEmpty(_Articulo.Trim()) == true)
            {
                // _Articulo is filled only when it is blank, so a value set from outside before
                // the click is used instead of the item on the current line. This
                // indexes the lines by the grid's current row, so the grid rows must line up with
                // _Documento._Lineas.
                _Articulo = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Articulo;
                if (String.IsNullOrEmpty(_Articulo.Trim()) == true)
                    lcMensaje = "El documento no tiene ninguna línea, o la linea seleccionada no contiene ningún artículo.";
            }

            // An empty message means every check passed and an item code is known.
            if (!String.IsNullOrEmpty(lcMensaje))
            {
                _Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                // A handler may set tlOk to false to cancel the click.
                if (_Click_Before != null)
                    _Click_Before(ref tlOk);
                // On a cancel, _Articulo is cleared so that the next click reads the item from the
                // grid again.
                if (!tlOk) { _Articulo = ""; return; }

                // Buscar "Tarifa del documento". Si no se encuentra "Tarifa del documento", pasar "" como default.
                lcOpcion = String.Empty;

                // Only sales documents get a rate; every other type passes an empty string to the
                // dialog.
                if (_Documento._TipoDocumentoGeneral == global.eTipoDocumentoGeneral.Ventas)
                {
                    if (_Documento._TipoDocumento == docsven.eTipoDocumento.PedidoVenta)
                    {
                        // This flag is passed by ref, and its value is not used afterwards.
                        bool llBotonCambioTarifa = false;

                        // For sales orders the rate comes from the customer rather than from the
                        // header, and the owning form is passed along.
                        lcOpcion = _Documento._Cabecera._oCliente._Tarifa_Cliente(ref llBotonCambioTarifa, toForm: this.FindForm());
                    }
                    else
                    {
                        lcOpcion = _Documento._Cabecera._Tarifa;
                    }
                }

                // Se muestra el formulario de búsqueda de artículos con los datos iniciales, como el almacen, la tarifa y el artículo actual
                brinoria.formul.Forms.frmEquivalenciasArticulo frmA = new global::brinoria.formul.Forms.frmEquivalenciasArticulo();
                frmA._Articulo = _Articulo;
                frmA._Almacen = _Documento._Cabecera._Almacen;
                frmA._Tarifa = lcOpcion;
                frmA._Documento = _Documento;

                frmA._ShowDialog();

                string lcStrCodigoArticuloSeleccinado = frmA._ArticuloSeleccionado;
                // The earlier check lets a read-only document through when it is a self-invoiced
                // purchase invoice. Such a document still sees the dialog, but it returns here
                // before anything is written.
                if (_Documento._Solo_Lectura) { _Articulo = ""; return; }
                // Si se está en modo solo lectura no se permite modificar el documento

                if (!String.IsNullOrWhiteSpace(lcStrCodigoArticuloSeleccinado) && lcStrCodigoArticuloSeleccinado.ToString() != "False")
                {
                    // The selection is written only when it is non-blank and not the text "False",
                    // onto the line under the grid's current row.
                    _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Articulo = lcStrCodigoArticuloSeleccinado;
                }

                // tlOk is always true at this point because a false value returned earlier. The
                // after hook fires even when nothing was selected.
                if (tlOk && _Click_After != null)
                    _Click_After(tlOk);

                // This clearing makes the next click take the item from the current grid line.
                _Articulo = "";
            }
        }

        /// <summary>
        /// The purchase self-invoice test is delegated to DocsCompraUtils, which is given the whole
        /// document.
        /// </summary>
        private bool EsFacturaCompraAutoFactura()
        {
            docscompra.DocsCompraUtils utilsCompra = new docscompra.DocsCompraUtils();

            return utilsCompra.EsFacturaCompraAutoFactura(_Documento);
        }
    }
}
