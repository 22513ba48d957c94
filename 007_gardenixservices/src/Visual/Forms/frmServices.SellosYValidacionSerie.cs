/*
 * Handles several menu, button and tab events of the service document form, and checks assembly
 * and serial codes typed into it. The two checks run from the controls' "before changed" events
 * and hand their result back through tlOk. Each check looks up a row through services and builds
 * at most one message, which it shows only if asked to. It then copies the row's client and
 * article into the document through _SetClienteArticulo, which fills only fields that are still
 * blank. Both checks accept any value while _bLoading is set or the document is finished.
 */
using gardenix.services.Negocio.Clases;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Visual.UserControls;
using brinoria.articulo;
using brinoria.docventatpv.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        private void enviarServicioAlTécnicoDestinoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sending needs the minimum header, which here means the problem text; without it the
            // user is warned and nothing is saved.
            if (!services._Cabecera_Minima(false))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            // The email goes out only when the save returns true, so a failed save sends nothing.
            if (this._Documento._Save())
                services._EnviarEmailTecnicoDestino(true);
        }

        private void ewbuttonVentas_Click(object sender, EventArgs e)
        {
            // Opens the client's recent sales just for viewing: the selection column and the
            // capture and return buttons are hidden, and the currency filter is left empty.
            frmUltimasVentasCliente f = new frmUltimasVentasCliente();
            f._Cliente = this._Documento._Cliente;
            f._Documento = this._Documento;
            f._Divisa = "";
            f._ShowDevolucionButton = false;
            f._ShowCapturarButton = false;
            f._VisibleColumnaSeleccionar = false;

            f._ShowDialog();
        }

        private void txtGarantia_Load(object sender, EventArgs e)
        {

        }

        private void ewBtEtiquetas_Click(object sender, EventArgs e)
        {
            // The print type must be set before _Print is called; it is not reset here afterwards.
            _Documento._DocPrint._TipoImpresion = DocPrintService.TipoImpresion.Etiquetas;
            _Documento._DocPrint._Print();
        }

        private void ewBtPropiedad_Click(object sender, EventArgs e)
        {
            BtSeriesLotesServices BTseries = new BtSeriesLotesServices();
            Mantegrid gridart = servicesserv_mat1.mantegridserv_mat;
            if (gridart != null && gridart._Grid != null && gridart._Grid.CurrentRow != null)
            {
                // The grid row index is used directly as the index into _Lineas, so grid rows and
                // material lines must stay in the same order.
                int iActRow = gridart._Grid.CurrentRow.Index;
               Articulo ar = services._oMateriales._Lineas[iActRow]._oArticulo;
               
               if (ar == null)
                {
                    return;
                }

                // Serial-tracked articles open the series maintenance for the grid; all other
                // articles go to _Pintar_Series with a null first argument and the line.
                if (ar._UsaSeries)
                {
                    //Series
                    BTseries._GridArt = gridart;
                    BTseries.btMante_Click(sender, e);
                }
                else
                {
                    _Pintar_Series(null, services._oMateriales._Lineas[iActRow]._Linea);
                }
            }
        }

        private void ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Refrescar_Sellos();
        }

        /// <summary>
        /// Repinta los sellos
        /// </summary>
        private void _Refrescar_Sellos()
        {
            // Each stamp is redrawn only if it exists, so a document with no stamps yet does not
            // fail.
            if (services._loSelloFacturado != null)
                services._loSelloFacturado.Invalidate();

            if (services._loSelloGeneradoAlbabaran != null)
                services._loSelloGeneradoAlbabaran.Invalidate();

            if (services._loSelloGeneradoTicket != null)
                services._loSelloGeneradoTicket.Invalidate();

            if (services._loSelloAcabado != null)
                services._loSelloAcabado.Invalidate();
        }

        private void txtSerAtTec1_Load(object sender, EventArgs e)
        {

        }

        private void txtAgen_Out_Load(object sender, EventArgs e)
        {

        }

        private void TxtModelos1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // A false result is passed back through tlOk to the control raising the event.
            tlOk = _ComprobarMontajeValida(services._Cliente, services._Articulo, tcValorCandidato, true);
        }

        /// <summary>
        /// Comprueba que el montaje sea correcto
        /// </summary>
        private bool _ComprobarMontajeValida(string tcCliente, string tcArticulo, string tcValor, bool tbMensajes)
        {
            // An empty message means valid, so when the guard below skips the check the method
            // returns true.
            string lcMensaje = "";

            if (!_bLoading && !services._Acabado && !string.IsNullOrEmpty(tcValor))
            {
                DataRow rowMontaje = services._GetMontaje(tcValor);

                if (rowMontaje != null)
                {
                    // A mismatch counts only when both values are non-blank. The client check runs
                    // second, so if both differ, the client message replaces the article message.
                    if (!string.IsNullOrEmpty(tcArticulo.Trim()) && !string.IsNullOrEmpty(Convert.ToString(rowMontaje["ARTICULO"]).Trim()) && tcArticulo.Trim() != Convert.ToString(rowMontaje["ARTICULO"]).Trim())
                    {
                        lcMensaje = "El montaje esta asignado a un artículo diferente al del documento.";
                    }
                    if (!string.IsNullOrEmpty(tcCliente.Trim()) && !string.IsNullOrEmpty(Convert.ToString(rowMontaje["CLIENTE"]).Trim()) && tcCliente.Trim() != Convert.ToString(rowMontaje["CLIENTE"]).Trim())
                    {
                        lcMensaje = "El montaje esta asignado a un cliente diferente al del documento.";
                    }

                    // This runs even after a mismatch, but it only fills a client or article that
                    // is still blank.
                    _SetClienteArticulo(Convert.ToString(rowMontaje["CLIENTE"]).Trim(), Convert.ToString(rowMontaje["ARTICULO"]).Trim());
                }
                else
                {
                    lcMensaje = "El montaje no existe.";
                }

                if (tbMensajes && !string.IsNullOrEmpty(lcMensaje))
                {
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            
            return string.IsNullOrEmpty(lcMensaje);
        }

        private void TxtSerieArt1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // While the article is being changed the check is skipped and tlOk keeps whatever
            // value the caller passed in.
            if (!_bCambiandoArticulo)
            {
                tlOk = _ComprobarSerieValida(services._Cliente, services._Articulo, tcValorCandidato, true);
            }
        }

        /// <summary>
        /// Comprueba que la serie sea validad
        /// </summary>
        private bool _ComprobarSerieValida(string tcCliente, string tcArticulo, string tcValor, bool tbMensajes)
        {
            string lcMensaje = "";

            // Retyping the serial the document already holds is not checked again.
            if (!_bLoading && !services._Acabado && _Documento._Serie != tcValor && !string.IsNullOrEmpty(tcValor))
            {
                DataRow rowSerie = services._GetSerie(tcValor, false);

                if (rowSerie != null)
                {
                    // Only a BAJA value of exactly "S" passes on to the client and article checks;
                    // any other value gives the not-sold message.
                    if (Convert.ToString(rowSerie["BAJA"]) == "S")
                    {
                        // Unlike the assembly check, the row's article is not required to be
                        // non-blank. A document article "A1" against a blank ARTICULO counts as a
                        // mismatch.
                        if (!string.IsNullOrEmpty(tcArticulo.Trim()) && tcArticulo.Trim() != Convert.ToString(rowSerie["ARTICULO"]).Trim())
                        {
                            lcMensaje = "La serie esta asignada a un artículo diferente al artículo del documento.";
                        }
                        if (!string.IsNullOrEmpty(tcCliente.Trim()) && tcCliente.Trim() != Convert.ToString(rowSerie["CLIENTE"]).Trim())
                        {
                            lcMensaje = "La serie esta asignada a un cliente diferente al cliente del documento.";
                        }

                        // This runs even when one of the messages above was set.
                        _SetClienteArticulo(Convert.ToString(rowSerie["CLIENTE"]).Trim(), Convert.ToString(rowSerie["ARTICULO"]).Trim());
                    }
                    else
                    {
                        lcMensaje = "La serie no ha sido vendida.";
                    }
                }
                else
                {
                    lcMensaje = "La serie no existe.";
                }

                if (tbMensajes && !string.IsNullOrEmpty(lcMensaje))
                {
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return string.IsNullOrEmpty(lcMensaje);
        }

        /// <summary>
        /// Asigna el cliente y el artículo al documento de Servicios
        /// </summary>
        private void _SetClienteArticulo(string tcCliente, string tcArticulo)
        {
            // Existing values are never overwritten. A value that is only whitespace counts as
            // blank and gets replaced.
            if (string.IsNullOrEmpty(services._Cliente.Trim()))
            {
                services._Cliente = tcCliente;
            }
            if (string.IsNullOrEmpty(services._Articulo.Trim()))
            {
                services._Articulo = tcArticulo;
            }
        }
    }
}
