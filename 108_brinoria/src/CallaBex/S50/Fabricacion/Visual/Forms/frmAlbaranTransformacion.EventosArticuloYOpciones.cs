/*
 * Reacts to the article and options events of the transformation delivery note form. Once an
 * article is validated, it turns the size, colour and weight inputs on or off and refreshes the
 * header and detail labels. The options button needs an article first, then builds a popup menu
 * whose click handlers are attached by item position. Automatic lot assignment runs only on an
 * editable document with at least one component line still pending a lot. It asks for a lot and
 * expiry date and then refreshes the form.
 */
namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.objetos;
    using System;
    using System.Windows.Forms;
    using CallaBex.S50.Fabricacion.Negocio.Documentos;

    /// <summary>
    /// Formulario del albaran de transformacion.
    /// </summary>
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        #region eventosArticulo
        /// <summary>
        /// Evento de validación TxtArticulo_Validated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtArticulo_Validated(object sender, EventArgs e)
        {
            // With no article loaded, the controls keep their current enabled state and the labels
            // are not refreshed.
            if (albaranTransformacion._oArticulo == null)
            {
                return;
            }

            // Size and colour are both controlled by the same form flag. Each is enabled only if
            // the article also supports sizes and colours.
            txtTalla.Enabled = _lColor && albaranTransformacion._oArticulo._Con_TallasyColores;
            txtColor.Enabled = _lColor && albaranTransformacion._oArticulo._Con_TallasyColores;
            ewnumericupdownPeso.Enabled = _lPeso && albaranTransformacion._oArticulo._Con_Peso;

            actualizarLabelTransformacionCabecera();
            actualizarLabelTransformacionDetalle(null);
        }

        /// <summary>
        /// Function to display if product is inactive
        /// </summary>
        /// <param name="message">message to show</param>
        /// <param name="title">title to show</param>
        /// <returns>true if article is enabled, false if deactivated</returns>
        private bool AlbaranTransformacion_DisplayMessageArticuloBaja(string message, string title)
        {
            // The default button is the second one, so pressing Enter answers No. The method
            // returns true only when the user chooses Yes.
            return FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
        #endregion eventosArticulo

        #region eventosDocumento
        #region eventosBoton

        /// <summary>
        /// Click en el boton de opciones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtOpciones_Click(object sender, System.EventArgs e)
        {
            // An empty or whitespace-only article code stops the menu from opening.
            if (string.IsNullOrWhiteSpace(albaranTransformacion._Articulo))
            {
                _MessageBox("Se debe informar primero el artículo a transformar.", "Albarán de transformación", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            ewcontextmenustrip mnuPopup = new ewcontextmenustrip();
            // The counter holds the index of the item just added, so each Click handler is
            // attached to its own entry. Because the lot item is optional, "Imprimir etiquetas" is
            // at index 2 without it and at index 3 with it.
            int opcion = 0;
            mnuPopup.Items.Clear();

            mnuPopup.Items.Add("Tarifas del artículo a transformar");
            mnuPopup.Items[opcion].Click += new EventHandler(ArticuloPVP_Click);
            opcion += 1;

            mnuPopup.Items.Add("Tarifas del componente seleccionado");
            mnuPopup.Items[opcion].Click += new EventHandler(ComponentePVP_Click);
            opcion += 1;

            if (instalacionConLotes && _lUtilizarPrevistas)
            {
                // The configured name for lots is lower-cased and its trailing blanks are trimmed,
                // so it reads naturally inside the menu text.
                var lotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower().TrimEnd();

                mnuPopup.Items.Add($"Asignar {lotes} a componentes");
                mnuPopup.Items[opcion].Click += new EventHandler(AsignarLotes);
                opcion += 1;
            }

            mnuPopup.Items.Add("Imprimir etiquetas");
            mnuPopup.Items[opcion].Click += new EventHandler(ImprimirEtiquetas_Click);
            opcion += 1;

            // The menu opens at the mouse pointer's screen position.
            mnuPopup.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Metodo para asignar lotes automaticamente
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Args.</param>
        private void AsignarLotes(object sender, System.EventArgs e)
        {
            // When the document cannot be edited, the method returns without any message.
            if (_SePuedeEditar())
            {
                var tieneLineaPendienteDeLote = false;
                var lotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower().TrimEnd();
                foreach (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia linea in albaranTransformacion._Detalle._Items)
                {
                    // A line is pending if it uses lots and its units equal zero. Because the flag
                    // is OR-accumulated, one pending line is enough to go on.
                    tieneLineaPendienteDeLote = tieneLineaPendienteDeLote || (linea._UsaLotes && linea._Unidades == default(decimal));
                }

                if (!tieneLineaPendienteDeLote)
                {
                    _MessageBox($"Las líneas de componentes no trabajan con {lotes} o ya tienen {lotes} asignados", "Albarán de transformación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                var frmAux = new frmAsignarLote();
                // Only OK applies the chosen lot and expiry. Cancelling leaves the document
                // unchanged.
                if (frmAux.ShowDialog() == DialogResult.OK)
                {
                    albaranTransformacion._Transformacion_Asignar_Lotes_Previstas(frmAux._Lote, frmAux._Caducidad);
                    // The refresh makes the form show the document after the lots have been
                    // assigned.
                    _Refresh();
                }
            }
        }
        #endregion eventosBoton
        #endregion
    }
}
