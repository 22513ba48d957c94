/*
 * Runs the services form's event handling: loading or duplicating a document from its number,
 * labelling the generated document, placing the options menu, wiring the materials grid, guarding
 * printing and marking the print button once printed. On load, the form subscribes handlers to the
 * service type, status, serial and materials grid controls. It then syncs the dependent browsers
 * with the document's current client and article. Pressing Enter in the number box either clones
 * the duplication source or loads the document, then refreshes the dependent data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        /// <summary>
        /// Only Enter acts. A blank box asks the document to advance its own number, while typed
        /// text becomes the number as is. In duplicating mode the document is filled from
        /// servicesNew and rebound; otherwise it is loaded and the cash data and generated-document
        /// label are refreshed.
        /// </summary>
        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
           // Check if the pressed key is Enter (KeyChar represents the ASCII value)
           if (e.KeyChar == (char)Keys.Enter)
           {
              if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
              {
                  Documento._Suma_Numero();
              }
              else
              {
                  Documento._Numero = ewtextboxNumero.Text;
              }
              if (EstadoDuplicando)
              {
                  Documento._Clonar((ewMante)servicesNew);
                  _Binding();
                  // Clearing the flag here matters: left set, every later Enter would clone again
                  // instead of loading the typed number.
                  EstadoDuplicando = false;
              }
              else
              {
                  Documento._Load();
                  RefrescarDatosContado();
                  _RefrescarLabelAlbaran();
              }
           }
        }
        /// <summary>
        /// Picks the label text from the type of document generated from the service. The series
        /// combo is hidden only for Factura; Ticket, PresupuestoVenta and any other type (shown as
        /// "Albarán") keep it visible.
        /// </summary>
        private void _RefrescarLabelAlbaran()
        {
           switch (services._TipoDocumentoGenerado())
           {
              case eTipoDocumento.Ticket:
              {
                 ewlabelAlbaran.Text = "Ticket";
                 txtAlbaranGenerado.cmbAlbaranDocSerie.Visible = true;
              }
              break;
              case eTipoDocumento.Factura:
              {
                 ewlabelAlbaran.Text = "Factura";
                 txtAlbaranGenerado.cmbAlbaranDocSerie.Visible = false;
              }
              break;
              case eTipoDocumento.PresupuestoVenta:
              {
                 ewlabelAlbaran.Text = "Presup.";
                 txtAlbaranGenerado.cmbAlbaranDocSerie.Visible = true;
              }
              break;
              default:
              {
                 ewlabelAlbaran.Text = "Albarán";
                 txtAlbaranGenerado.cmbAlbaranDocSerie.Visible = true;
              }
              break;
           }
        }
        private void frmServeis_Shown(object sender, EventArgs e)
        {
            ewtextboxNumero.Focus();
            // The navigation buttons get this form's document once the form is shown.
            btNavegacionOrden1._Documento = this.Documento;
        }
        private void btOpciones_Click(object sender, EventArgs e)
        {
            Point tDerecha = this.PointToScreen(btOpciones.Location);
            // Location is relative to the button's parent, so the parent's and grandparent's
            // offsets are added, plus the button height so the menu opens below it.
            tDerecha.Offset(btOpciones.Parent.Parent.Left + btOpciones.Parent.Left, (btOpciones.Parent.Parent.Top + btOpciones.Parent.Top) + btOpciones.Height);
            _oMenuOpciones.Show(tDerecha);
        }

        private void frmservices_Load(object sender, EventArgs e)
        {
            this.txtTiposerv._Mante_Click_After += TxtTiposerv__Mante_Click_After;
            this.txtEstadoserv._Browser_Click_Before += TxtEstadoserv__Browser_Click_Before;
            // _Grid is dynamic in the core: the materials grid is a Mantegrid, named so the events can be bound.
            brinoria.objetos.UserControls.Mantegrid loGridMateriales = this.services._oMateriales._Grid;
            // The F5 handler belongs to the materials object itself, while the three grid events
            // below route to this form.
            loGridMateriales._F5_BeforeClick += services._oMateriales.mantegrid__F5_BeforeClick;
            loGridMateriales._Grid.CellValueChanged += services__oMateriales_Grid_CellValueChanged;
            loGridMateriales._Grid.CellEndEdit += services__oMateriales_Grid_CellEndEdit;
            loGridMateriales._Grid.RowsRemoved += services__oMateriales_Grid_RowsRemoved;
            this._AddonPrepararMenu(this._oMenuOpciones);
            AbrirCerrarServicio();
            _RefrescarLabelAlbaran();
            // Initial sync of the serial/model and site browsers with the client and article
            // loaded in the document.
            browserSerieModelos_Change(this.services._Cliente, this.services._Articulo, true);
            browserObra_Change(this.services._Cliente, true);
            // Keeps the client and destination technician as they were at load.
            _clienteAnt = this.services._Cliente;
            _tec_outAnt = this.services._TecnicoDestino;
            this.btImprimir.Paint += BtImprimir_Paint;
            // The serial box length comes from the global field-length dictionary entry for
            // wn_serie.
            txtSerieArt1._Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_serie));
            txtSerieArt1._Mostrar_Mante = true;
            txtSerieArt1._Mante_Click_Before += TxtSerieArt1__Mante_Click_Before;
            txtModelos1._Mostrar_Mante = false;
        }

        private void services__oMateriales_Grid_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            this.ewTabPrincipal.Focus();
            ((ewgrid)sender).Focus();
        }

        private void services__oMateriales_Grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ewTabPrincipal.Focus();
            ((ewgrid)sender).Focus();
        }

        private void services__oMateriales_Grid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // Saves the row right after its cell changes, but only when the line reports
                // itself modifiable. Any exception from the check or the save is swallowed, so
                // editing continues without a message.
                if (this.services._oMateriales._Lineas[e.RowIndex]._EsLineaModificable())
                {
                    this.services._oMateriales._SaveLinea(this.services._oMateriales._Lineas[e.RowIndex]);   
                }
            }
            catch { }
        }
        private void TxtSerieArt1__Mante_Click_Before(ref bool tlOk)
        {
           // Article info is shown only when both the typed serial and the document's article are
           // non-blank.
           if (!string.IsNullOrEmpty(txtSerieArt1._Codigo.Trim()) && !string.IsNullOrEmpty(base._Documento._Articulo))
           {
              _Articulo.__Show_Info(txtSerieArt1._Codigo);
           }
           // tlOk is set to false on every path, whether or not info was shown.
           tlOk = false;
        }
        protected override void _Imprimir()
        {
           // Printing needs the minimal header; without it only the message about the problem text
           // appears. The document is saved first and printed only if the save succeeds.
           if (services._Cabecera_Minima())
           {
              if (base._Documento._Save())
              {
                  base._Imprimir();
              }
              // The repaint lets BtImprimir_Paint redraw the check mark from the document's
              // printed flag.
              btImprimir.Refresh();
           }
           else
           {
              FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.");
           }
        }
        private void BtImprimir_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The mark is drawn only for a Services document flagged as printed.
            if (this._oDocumento != null && (this._oDocumento is Services) && this._oDocumento._Impreso)
            {
                // The check image is inset 5 pixels from the right edge and top of the clip area.
                // For example, with a clip width of 100 and an image width of 16, x = 100 - 16 - 5
                // = 79.
                g.DrawImage(brinoria.images.Properties.Resources.check, e.ClipRectangle.Width - brinoria.images.Properties.Resources.check.Width - 5, e.ClipRectangle.Y + 5);
            }
        }

        private void ewlabelFecha_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelNumero_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelCliente_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelProblema_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelSolucion_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelTiposerv_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelEstadoserv_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelGarantia_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelAcabado_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelObserva_Click(object sender, EventArgs e)
        {

        }

        private void ewlabelTec_In_Click(object sender, EventArgs e)
        {

        }
        private void ewPanelContenido_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtCliente1_Load(object sender, EventArgs e)
        {

        }

        private void ewtextboxTec_Out_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
