/*
 * Shows a client's entregas a cuenta on one page of the client maintenance screen: a grid bound to
 * the client's _TRelEntregas relation, three read-only totals and a Facturar entrega button. The
 * constructor first wires the grid and button events, then stores the maintenance object and form,
 * then sizes the columns; constructorVarios casts _ewMante to Cliente, so the object must be set
 * first. Grid edits, row deletions and _Binding all lead to refrescarTotalesEntregas, which
 * recomputes the totals from the relation's items. Each public _MenuEntregas_* action starts with
 * menuEntregas_Validar and then works on the entrega bound to the current grid row. The global
 * flag held in lFacEntCli chooses between two invoicing paths and changes how an invoice is
 * printed.
 */
using brinoria.botones.Clases;
using brinoria.docsven.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria;
using brinoria.formul;
using brinoria.formul.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;

namespace brinoria.cliente.UserControls
{
    /// <summary>
    /// Page control for the client's entregas a cuenta; it is created with the client maintenance
    /// object and the form that hosts it.
    /// </summary>
    public class ClientesPaginaEntregas : PaginaManteBase, ITabMante
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Top-down container that stacks the title, the grid panel and the totals panel.
        /// </summary>
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelEntregas;
        private ewPanelTitulo ewPanelTituloEntregasACuenta;
        private ewpanel ewpanelGridEntregas;
        private ewbutton ewbtFacturarEntrega;
        /// <summary>
        /// Grid whose Cliente.EntregasCliente relation is bound in constructorVarios; its current
        /// row decides which entrega every menu action uses.
        /// </summary>
        private Mantegrid mtgEntregas;
        private ewpanel ewpanelEntregasControles;
        private ewPanelBorder ewPanelBorderTraspasadaOtroEjercicio;
        private ewPanelBorder ewPanelBorderPendiLiquidar;
        private ewPanelBorder ewPanelBorderPendiAsentar;
        private ewlabel ewlblTotEntreLiquidado;
        /// <summary>
        /// The three total boxes are always read-only and are filled only by
        /// refrescarTotalesEntregas.
        /// </summary>
        private ewtextbox ewtxtboxEntregasTotalDisponible;
        private ewtextbox ewtxtboxEntregasTotalLiquidado;
        private ewtextbox ewtxtboxEntregasTotal;
        private ewlabel ewlblTotEntreDisponible;
        private ewlabel ewlblTotEntregasTotal;
        private ewlabel ewlblPendiAsentar;
        private ewlabel ewlblPendiLiquidar;
        private ewlabel ewlblTraspasadaOtroEjercicio;
        // 21/04/2021 - #31122
        public Cliente _oCliente { get { return (Cliente)_ewMante; } }
        /// <summary>
        /// Client code from the maintenance object; menuEntregas_Validar treats a blank code as no
        /// client loaded.
        /// </summary>
        public string _Cliente { get { return (_ewMante._Codigo); } }
        /// <summary>
        /// Read once, when the page is created, from the global variable wl_fac_ent_cli; true sends
        /// invoicing to _FacturarEntrega_FacturaDirecta and lets Imprimir Factura print the linked
        /// invoice document.
        /// </summary>
        bool lFacEntCli = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));



        // 14/04/2021 - #MASPORTADA
        public ClientesPaginaEntregas() { InitializeComponent(); }
        /// <summary>
        /// Outside design mode, events are wired before _ewMante is set; that order works because
        /// the handlers only read _ewMante when they run, not when they are attached.
        /// </summary>
        public ClientesPaginaEntregas(ewbase.ewMante toCliente, FormBase loForm = null)
        {
            InitializeComponent();
            // The designer creates the control with no client, so everything that needs a Cliente
            // is skipped in design mode.
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toCliente;
                _oForm = loForm;
                // Needs _ewMante already set, because it casts it to Cliente to reach the entregas
                // relation.
                constructorVarios();
            }
        }

        // 14/04/2021 - #MASPORTADA
        private void constructorVarios()
        {
            // Ajustes comunes columnas de los grids
            mantegridAjustesColumnas(mtgEntregas);

            // The relation keeps the grid it is bound to; a grid already assigned is kept and not
            // replaced by this page's grid.
            Cliente.EntregasCliente oEntregas = ((Cliente)_ewMante)._TRelEntregas;
            if (oEntregas._Grid == null)
            {
                oEntregas._Grid = mtgEntregas;
            }

            // Parámetros columnas entregas a cuenta
            mtgEntregas._Grid.Columns["_Fecha"].Width = 85;
            mtgEntregas._Grid.Columns["_Concepto"].Width = 200;
            // Fill makes the concept column take whatever width the fixed-width columns leave
            // free.
            mtgEntregas._Grid.Columns["_Concepto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mtgEntregas._Grid.Columns["_TipoIva"].Width = 40;
            mtgEntregas._Grid.Columns["_Entrega"].Width = 110;
            mtgEntregas._Grid.Columns["_Liquidado"].Width = 110;
            // The currency column is hidden with zero width, so it takes no space in the grid.
            mtgEntregas._Grid.Columns["_Moneda"].Width = 0;
            mtgEntregas._Grid.Columns["_Moneda"].Visible = false;
            // The account column width is the number of account digits times the grid font size.
            // For example, 10 digits at 9.5 pt gives 95 pixels. It is skipped when _lTorbetro is set.
            if (!_lTorbetro) mtgEntregas._Grid.Columns["_Cuenta"].Width = Convert.ToInt16(_lnDigitos * mtgEntregas._Grid.Font.Size);
            
            // Issued-invoice and settling-invoice columns; the Ver Factura and Ver Factura
            // Liquidada actions read these two fields.
            mtgEntregas._Grid.Columns["_Factura"].Width = 130;
            mtgEntregas._Grid.Columns["_N_Factura"].Width = 130;

            // Si resolución 1366x768 ó similar para forzarlo igual que el de Torbetro porque no cabe en el tamaño de la ventana el control
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpanelGridEntregas.Height -= 85;
                mtgEntregas.Height -= 85;
            }
        }

        // 14/04/2021 - #MASPORTADA
        protected override void eventosControles()
        {
            // Repaints each row's background from the entrega's state, so colours follow the data
            // without being stored in the grid.
            mtgEntregas._Grid.RowPrePaint += mtgEntregas_Grid_RowPrePaint;
            mtgEntregas._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgEntregas_CellValueChanged);
            // The Before handler can cancel a deletion through its ref flag, and the After handler
            // recomputes the totals once the row is gone.
            mtgEntregas._Row_Delete_Before += mtgEntregas__Row_Delete_Before;
            mtgEntregas._Row_Delete_After += mtgEntregas__Row_Delete_After;
            mtgEntregas._Row_New_Before += mtgEntregas__Row_New_Before;

            ewbtFacturarEntrega.Click += new EventHandler(ewbtFacturarEntrega_Click);
        }

        /// <summary>
        /// The button runs the same action as the Facturar entrega menu option.
        /// </summary>
        private void ewbtFacturarEntrega_Click(object sender, EventArgs e)
        {
            _MenuEntregas_FacturarEntrega();
        }

        // 31/05/2021 - Bug 31290: No se puede borrar una entrega traspasada a ejercicio siguiente ni una ya liquidada sin factura asociada.
        private void mtgEntregas__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete.DataBoundItem is ewbase.EntregasFactura.Entrega)
            {
                ewbase.EntregasFactura.Entrega loEntrega = (ewbase.EntregasFactura.Entrega)tdgvRowDelete.DataBoundItem;
                if (loEntrega.TraspasadoASiguienteEjercicio())
                {
                    tlOk = false;
                    functions.FUNCTIONS._MessageBox("Entrega a cuenta traspasada el siguiente ejercicio." + Environment.NewLine + Environment.NewLine +
                        "Ejecute esta opción en dicho ejercicio.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                else if (String.IsNullOrWhiteSpace(loEntrega._Guid_Ori) && loEntrega._Liquidado > 0)
                {
                    tlOk = false;
                    functions.FUNCTIONS._MessageBox("No se puede eliminar una entrega liquidada.", 
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        // 19/08/2021 - Bug 31602: No tiene actualizado el total de Entregas a cuenta tras borrar un registro
        private void mtgEntregas__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            refrescarTotalesEntregas();
        }

        /// <summary>
        /// Picks one background per row, with the first matching state winning: carried over to the
        /// next year (orange), no journal entry in _Asi (pink, Pendiente de facturar), nothing
        /// settled (yellow, Pendiente de liquidar), otherwise white. The orange, pink and yellow
        /// match the legend swatches built in InitializeComponent.
        /// </summary>
        private void mtgEntregas_Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            Color lcColor;
            ewgrid grid = mtgEntregas._Grid;
            EntregasFactura.Entrega loEntrega = (EntregasFactura.Entrega)grid.Rows[e.RowIndex].DataBoundItem;

            // Traspasado a siguiente ejercicio
            if (loEntrega.TraspasadoASiguienteEjercicio())
            {
                lcColor = Color.FromArgb(239, 103, 0);
            }
            // 06/03/2022 - 34242: Colores de filas en Entregable cliente vienen al revés.
            // Pendiente de facturar
            else if (String.IsNullOrWhiteSpace(loEntrega._Asi))
            {
                lcColor = Color.FromArgb(255, 185, 185);
            }
            // Pendiente de liquidar
            else if (loEntrega._Liquidado == 0.0m)
            {
                lcColor = Color.FromArgb(255, 255, 184);
            }
            else
            {
                lcColor = Color.FromArgb(255, 255, 255);
            }

            // The style is written only when the colour differs, so repainting does not reassign
            // an unchanged colour on every pass.
            if (lcColor != grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
            {
                grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = lcColor;
            }
        }

        /// <summary>
        /// The column is taken from the sender's current cell, so only a change made while the
        /// current cell is in the _Entrega column recomputes the totals.
        /// </summary>
        private void mtgEntregas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Si se ha cambiado un importe Entrega, se debe refrescar el total para actualizar el Entregado, Liquidado y disponible.
            // 16/12/2021 - Regresión cuando se cambió un valor númerico en el grid de Entregas a cuenta: Bug 33629
            if (((ewgrid)sender).CurrentCell.OwningColumn.Name == "_Entrega")
            {
                refrescarTotalesEntregas();
            }
        }

        /// <summary>
        /// Called before the grid adds a row; tlOk starts true and each check below may change it,
        /// with the currency question running after the Cliente Factura check.
        /// </summary>
        private void mtgEntregas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = true;
            Cliente cliente = _ewMante as Cliente;

            // "No se puede generar facturas si el campo "Cliente Factura" está informado"
            if (!String.IsNullOrEmpty(cliente._ClienteFactura?.Trim()))
            {
                // Añadir una entrega a cuenta en "clienteFactura" y no en cliente actual.
                // Añadir mensaje para que añada la entrega a cuenta en "clienteFactura" y no aquí.
                functions.FUNCTIONS._MessageBox("Debería crear las entregas a cuenta en el cliente " + cliente._ClienteFactura?.Trim() + " que es el cliente para el cual se crearán facturas y por lo tanto se podrán liquidar con las entregas a cuenta.",
                    "Entrega a cuenta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                tlOk = false;
            }

            // When the client has a currency that differs from the company's, the user is asked to
            // confirm, because the amount is entered in the company currency; answering Yes allows
            // the row and any other answer refuses it.
            if (!String.IsNullOrWhiteSpace(cliente._Moneda) && (EW_GLOBAL._Moneda as Divisa)._Codigo != cliente._Moneda)
            {
                DialogResult ldMensaje = functions.FUNCTIONS._MessageBox("El cliente tiene marcado la divisa " + Divisa._ObtenerNombreDivisa(cliente._Moneda) +
                    " y está realizando una entrega a cuenta. El importe de esta entrega a cuenta es en " + (EW_GLOBAL._Moneda as Divisa)._Nombre + " (moneda de la empresa). " +
                    "¿Desea continuar añadiendo la entrega a cuenta?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "");
                tlOk = ldMensaje == DialogResult.Yes;
            }
        }

        // 17/02/2021 - #29673
        private void refrescarTotalesEntregas()
        {
            Cliente.EntregasCliente oEntregas = ((Cliente)_ewMante)._TRelEntregas;
            decimal ldEntregado = 0.0m;
            decimal ldLiquidado = 0.0m;

            if (oEntregas._Items.Count > 0)
            {
                ldEntregado = oEntregas._Items.Sum(x => x._Entrega);
                ldLiquidado = oEntregas._Items.Sum(x => x._Liquidado);
            }

            // Each value is formatted with the import mask, so the boxes show text in the same
            // format as the grid amounts.
            ewtxtboxEntregasTotal.Text = ldEntregado.ToString(_oMascaraImport._Mascara_Net);
            ewtxtboxEntregasTotalLiquidado.Text = ldLiquidado.ToString(_oMascaraImport._Mascara_Net);
            ewtxtboxEntregasTotalDisponible.Text = (ldEntregado - ldLiquidado).ToString(_oMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Guard shared by every menu action. A missing client always shows the fixed message;
        /// tcMensaje replaces the default text only when no grid row is current. Returns true only
        /// when both a client and a current row exist.
        /// </summary>
        private bool menuEntregas_Validar(string tcMensaje = "")
        {
            if (String.IsNullOrWhiteSpace(_Cliente))
            {
                functions.FUNCTIONS._MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.",
                   "Entrega a cuenta",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            else if (mtgEntregas._Grid.CurrentRow == null)
            {
                if (String.IsNullOrWhiteSpace(tcMensaje)) tcMensaje = "Debe estar situado sobre una entrega a cuenta para activar esta opción.";
                functions.FUNCTIONS._MessageBox(tcMensaje,
                   "Entrega a cuenta",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Facturar Entrega
        // Si selecciona línea Entrega y que no tenga S_Factura ni S_Albaran
        public void _MenuEntregas_FacturarEntrega()
        {
            // After validation CurrentRow is non-null, so the row's bound entrega can be read
            // directly.
            if (!menuEntregas_Validar()) return;

            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            Cliente loCli = (Cliente)_ewMante;
            Cliente.EntregasCliente oEntregas = loCli._TRelEntregas;

            // The relation checks whether this entrega may be invoiced; on failure its
            // _Error_Message is shown and then cleared, so the same text is not shown again by a
            // later call.
            if (!oEntregas._FacturarValidarEntrega(loEntregaLinea))
            {
                functions.FUNCTIONS._MessageBox(oEntregas._Error_Message,
                    "Entrega a cuenta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                oEntregas._Error_Message = string.Empty;
                return;
            }

            // The date dialog starts from the entrega's date and the client's default series, and
            // it returns the print choice in _EntregaFacturaImpresion.
            frmFechaFacturaVenta frmFecha = new frmFechaFacturaVenta();
            frmFecha._Entrega = loEntregaLinea;
            frmFecha._FechaFactura = loEntregaLinea._Fecha;
            frmFecha._SerieDefecto = loCli._SerieDefecto;
            frmFecha._ShowDialog();

            // Cancelling the dialog does nothing; on OK, lFacEntCli chooses the direct-invoice
            // method or the standard one.
            if (frmFecha.DialogResult == DialogResult.OK)
            {
                bool llFacturado = false;
                if (lFacEntCli)
                {
                    llFacturado = oEntregas._FacturarEntrega_FacturaDirecta(loEntregaLinea, frmFecha._EntregaFacturaImpresion);
                }
                else
                {
                    llFacturado = oEntregas._FacturarEntrega(loEntregaLinea, frmFecha._EntregaFacturaImpresion);
                }

                // Imprimir si Entrega Facturada
                if (llFacturado)
                {
                  // A _TipoImpresion of zero means no print is requested, so printing happens only
                  // for positive values and only after a successful invoice.
                  if (frmFecha._EntregaFacturaImpresion._TipoImpresion > 0) oEntregas._Print(loEntregaLinea, frmFecha._EntregaFacturaImpresion._TipoImpresion);
                }
                else
                {
                    // 19/08/2021 - Bug 31595: Mensaje error y no se quita el filtro manual
                    if (!String.IsNullOrWhiteSpace(oEntregas._Error_Message))
                    {
                        functions.FUNCTIONS._MessageBox(oEntregas._Error_Message,
                            "Entrega a cuenta",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        oEntregas._Error_Message = string.Empty;
                    }
                }
            }
        }

        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Imprimir Factura
        // Si selecciona línea Entrega y sí que tenga S_Factura (!tiene S_Albaran?) sino mensaje "Debe facturar la entrega"
        public void _MenuEntregas_ImprimirFactura()
        {
            // Prints only entregas that carry an invoice in _Factura. In direct-invoice mode, the
            // linked invoice document is printed when it loads; otherwise, or when it does not
            // load, the entrega itself is printed with print type 1.
            if (!menuEntregas_Validar("Seleccione una línea de entrega para imprimir la entrega.")) return;
            string lcMensaje = "";
            bool llOkFacRel = true;
            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            Cliente.EntregasCliente oEntregas = ((Cliente)_ewMante)._TRelEntregas;
            
            // 14/09/2022 - Bug 35862: [Nuevo control] Entrega a cuenta - Imprimir Factura
            string lcFactura = loEntregaLinea._Factura;
            // A blank _Factura skips all printing and only sets the warning text shown at the end.
            if (!String.IsNullOrWhiteSpace(lcFactura))
            {
                // 02/09/2021 - fac_ent_cli
                if (lFacEntCli)
                {
                    // 02/09/2021 - Bug 31579: Entrega a cuenta creada en ejercicio anterior
                    // #31424
                    // Una entrega a cuenta no se podrá imprimir si pertenece a una factura de otro ejercicio.
                    if (loEntregaLinea.EsFacturadoEjercicioAnterior())
                    {
                        functions.FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." + Environment.NewLine + Environment.NewLine +
                             "Ejecute esta opción en dicho ejercicio.",
                             "Entrega a cuenta",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        // The invoice is loaded by the entrega's company and the trimmed invoice
                        // code; when it loads, llOkFacRel is cleared so the entrega print below is
                        // skipped.
                        obveVanFRA loDoc = new obveVanFRA();
                        if (loDoc._Load(loEntregaLinea._Empresa, lcFactura.Trim()))
                        {
                            llOkFacRel = false;
                            loDoc._Show_Print(2);
                        }
                    }
                }
                // A failed entrega print takes its warning text from the print document's
                // _ErrorMessage.
                if (llOkFacRel && !oEntregas._Print(loEntregaLinea, 1))
                {
                    lcMensaje = oEntregas._DocPrint._ErrorMessage;
                }
            }
            else
            {
                lcMensaje = "Seleccione una línea de entrega facturada para imprimir la entrega.";
            }

            // One warning box covers both the unbilled case and a failed print; an empty message
            // means success.
            if (!String.IsNullOrEmpty(lcMensaje))
            {
                functions.FUNCTIONS._MessageBox(lcMensaje,
                    "Entrega a cuenta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }



        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Imprimir Recibo
        // Si selecciona línea Entrega y sí que tenga S_Factura (!tiene S_Albaran?) sino mensaje "Debe facturar la entrega"
        public void _MenuEntregas_ImprimirRecibo()
        {
            // Prints the receipt for an invoiced entrega with print type 2; an entrega without
            // _Factura gets a warning and nothing is printed.
            if (!menuEntregas_Validar("Seleccione una línea de entrega para imprimir el recibo de la entrega.")) return;
            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            Cliente.EntregasCliente oEntregas = ((Cliente)_ewMante)._TRelEntregas;

            // Si tenga S_Factura (!tiene S_Albaran?) sino mensaje "Debe facturar la entrega"
            if (String.IsNullOrWhiteSpace(loEntregaLinea._Factura))
            {
                functions.FUNCTIONS._MessageBox("Seleccione una línea de entrega facturada para imprimir el recibo de la entrega.",
                    "Entrega a cuenta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            oEntregas._Print(loEntregaLinea, /*TipoImpresionEntrega.ReciboCobroEntrega*/ 2);
        }

        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Ver factura
        // Si selecciona línea Entrega y sí que tenga S_Factura (!tiene S_Albaran?) sino mensaje "....."
        public void _MenuEntregas_VerFactura()
        {
            // Opens the invoice linked to the entrega after refusing entregas invoiced in an
            // earlier year, then reloads the entregas so the grid reflects what the invoice screen
            // changed.
            if (!menuEntregas_Validar("Seleccione una línea de entrega facturada para ver la factura de la entrega.")) return;
            
            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            if (loEntregaLinea != null)
            {
                // #31424
                // Una entrega a cuenta no se podrá imprimir si pertenece a una factura de otro ejercicio.
                if (loEntregaLinea.EsFacturadoEjercicioAnterior())
                {
                    functions.FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." + Environment.NewLine + Environment.NewLine +
                        "Ejecute esta opción en dicho ejercicio.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // 19/08/2021 - Bug 31592: Error al pinchar ver factura.
                if (!String.IsNullOrWhiteSpace(loEntregaLinea._Factura))
                {
                    // At most the first 10 characters are used. A 10-character value splits into a
                    // 2-character company and an 8-character number: "0112345678" gives company
                    // "01" and invoice "12345678". A shorter value such as "A123" keeps an empty
                    // company and is passed whole.
                    string factura = loEntregaLinea._Factura.Substring(0, Math.Min(10, loEntregaLinea._Factura.Length));
                    string empresaFactura = string.Empty;

                    if (factura.Length == 10)
                    {
                        empresaFactura = factura.Substring(0, 2);
                        factura = factura.Substring(2);
                    }

                    // The navigation button is created only to run its click action, which opens
                    // the invoice.
                    btNavegarFactura Btboton = new btNavegarFactura(factura, empresaFactura, "");
                    Btboton.PerformClick();

                    // 19/08/2021 - Bug 31594: Al borrar la factura l'entrega a cuenta no s'ha descomptabilitzat
                    // Le pongo que refresque, porque ha debido fallar por dejarme editando la factura.
                    ((EntregasFactura)loEntregaLinea._Parent)._Load();
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("Esta línea no pertenece a una entrega de albarán facturado.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        // 29/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Ver Factura Liquidada
        // Si selecciona línea Entrega y sí que tenga N_Factura sino mensaje "....."
        public void _MenuEntregas_VerFacturaLiquidada()
        {
            // Opens the invoice that settled the entrega, taken from _N_Factura and split with the
            // same 10-character rule as Ver Factura. There is no earlier-year check and no reload
            // afterwards.
            if (!menuEntregas_Validar("Seleccione una línea de entrega liquidada para ver la factura liquidada de la entrega.")) return;

            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            if (loEntregaLinea != null)
            {
                // Si tiene N_Factura se muestra
                if (!String.IsNullOrWhiteSpace(loEntregaLinea._N_Factura))
                {
                    string factura = loEntregaLinea._N_Factura.Substring(0, Math.Min(10, loEntregaLinea._N_Factura.Length));
                    string empresaFactura = string.Empty;

                    if (factura.Length == 10)
                    {
                        empresaFactura = factura.Substring(0, 2);
                        factura = factura.Substring(2);
                    }

                    btNavegarFactura Btboton = new btNavegarFactura(factura, empresaFactura, "");
                    Btboton.PerformClick();
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("Esta línea no pertenece a una entrega de albarán facturado y liquidado.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }


        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Ver Previsión
        // Si selecciona línea Entrega y sí que tenga S_Factura (!tiene S_Albaran?) sino mensaje "....."
        public void _MenuEntregas_VerPrevision()
        {
            // Opens the collection forecast for the entrega's invoice, after the same earlier-year
            // check used by the other actions.
            if (!menuEntregas_Validar("Seleccione una línea de entrega facturada para ver la previsión de la factura.")) return;

            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            if (loEntregaLinea != null)
            {
                // #31424
                // Una entrega a cuenta no se podrá imprimir si pertenece a una factura de otro ejercicio.
                if (loEntregaLinea.EsFacturadoEjercicioAnterior())
                {
                    functions.FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." + Environment.NewLine + Environment.NewLine +
                        "Ejecute esta opción en dicho ejercicio.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (!String.IsNullOrWhiteSpace(loEntregaLinea._Factura))
                {
                    // When _Asi does not give a nonzero entry number, nothing is opened and no
                    // message is shown.
                    if (functions.FUNCTIONS._Numero_Asiento(loEntregaLinea._Asi) != 0)
                    {
                        Asientos loAsiento = new Asientos(loEntregaLinea._Asi, eTipoOrigenAsiento.Defecto);
                        // The forecast period comes from the invoice date held on the journal
                        // entry, not from the entrega's own date.
                        DateTime ldFechaFactura = loAsiento._FechaFactura(false, 0);
                        // Selecciono el registro por la Factura, Periodo, FechaFactura y Orden sin Cobros (0) y sin Pendientes (0)
                        PrevisionCobro prevision = new PrevisionCobro();
                        prevision._Empresa = loEntregaLinea._Empresa;
                        prevision._Ejercicio = functions.FUNCTIONS._PeriodoPrevision(ldFechaFactura);
                        prevision._Factura = loEntregaLinea._Factura;
                        prevision._Orden = 1;
                        prevision._Impagado = 0;
                        prevision._Pendiente = 0;
                        // The key joins company, period, invoice, order 1, impagado 0 and
                        // pendiente 0 with "|", in the same order as the properties set above, to
                        // pick the first forecast line with no collections or pending amounts.
                        prevision._Codigo = loEntregaLinea._Empresa + "|" + functions.FUNCTIONS._PeriodoPrevision(ldFechaFactura).ToString() + "|" + loEntregaLinea._Factura + "|1|0|0";
                        prevision._Show();
                    }
                }
                else if (String.IsNullOrWhiteSpace(loEntregaLinea._Albaran))
                {
                    functions.FUNCTIONS._MessageBox("Esta entrega no está facturada.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("Esta línea no es una entrega.",
                       "Entrega a cuenta",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        // 20/04/2021 - #<sage>.<control>.<menu>
        // Menú Entregas a cuenta: Ver Asiento
        // Si selecciona línea Entrega y sí que tenga S_Factura (!tiene S_Albaran?) sino mensaje "....."
        public void _MenuEntregas_VerAsiento()
        {
            // Opens the journal entry named in _Asi, after the same earlier-year check; a blank
            // _Asi gets one of two messages depending on _Albaran.
            if (!menuEntregas_Validar("Seleccione una línea de entrega facturada para ver el asiento de la factura.")) return;

            EntregasFactura.Entrega loEntregaLinea = (ewbase.EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            if (loEntregaLinea != null)
            {
                // #31424
                // Una entrega a cuenta no se podrá imprimir si pertenece a una factura de otro ejercicio.
                if (loEntregaLinea.EsFacturadoEjercicioAnterior())
                {
                    functions.FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." + Environment.NewLine + Environment.NewLine +
                        "Ejecute esta opción en dicho ejercicio.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (String.IsNullOrWhiteSpace(loEntregaLinea._Asi))
                {
                    if (String.IsNullOrWhiteSpace(loEntregaLinea._Albaran))
                    {
                        functions.FUNCTIONS._MessageBox("Esta entrega no está contabilizada.",
                            "Entrega a cuenta",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        functions.FUNCTIONS._MessageBox("Esta línea no es una entrega.",
                        "Entrega a cuenta",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else
                {
                    Asientos loAsiento = new Asientos(loEntregaLinea._Asi, eTipoOrigenAsiento.Defecto);
                    // An Asientos built from _Asi with a number of zero or less counts as not
                    // found, and the user is told so instead of opening it.
                    if (loAsiento._Numero > 0)
                    {
                        loAsiento._Show();
                    }
                    else
                    {
                        functions.FUNCTIONS._MessageBox("No se ha podido localizar el asiento.",
                            "Entrega a cuenta",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }
        }

        // 19/04/2021 - #<sage>.<form>.<control>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgEntregas._ReadOnly = llReadOnlyPaginas;
            ewtxtboxEntregasTotal.ReadOnly = true;
            ewtxtboxEntregasTotalLiquidado.ReadOnly = true;
            ewtxtboxEntregasTotalDisponible.ReadOnly = true;

            // 19/08/2021 - Bug 31593
            // Activo botón Facturar Entrega se cumplen estas validaciones.
            bool lNoReadOnly = true;
            // Facturar entrega is enabled only when the hosting form grants Completo access and
            // the record is being shown (MostrandoRegistro). If no form is found yet, the access
            // check passes and only the state decides.
            Form lForm = this.FindForm();
            if (lForm != null)
            {
                FormBase lFormBase = (FormBase)lForm as FormBase;
                if (lFormBase != null)
                    lNoReadOnly = lFormBase._NivelAcceso == _TiposAccesosPantalla.Completo;
            }
            bool llActivo = lNoReadOnly && (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro);
            ewbtFacturarEntrega.Enabled = llActivo;
        }

        // 06/03/2022 - 34242: Colores de filas en Entregable cliente vienen al revés.
        public override void _Binding()
        {
            Cliente.EntregasCliente oEntregas = _oCliente._TRelEntregas;

            // Campos calculados que no se pueden hacer con Binding
            refrescarTotalesEntregas();
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top-down flow of title, grid panel (the button sits over the grid)
        /// and totals panel with the colour legend. The Facturar button starts disabled until
        /// _BloquearControles enables it, and the grid panel and grid heights are the values
        /// constructorVarios shrinks on small screens.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowPanelEntregas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloEntregasACuenta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelGridEntregas = new brinoria.objetos.ewpanel();
            this.ewbtFacturarEntrega = new brinoria.objetos.ewbutton();
            this.mtgEntregas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelEntregasControles = new brinoria.objetos.ewpanel();
            this.ewPanelBorderTraspasadaOtroEjercicio = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelBorderPendiLiquidar = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelBorderPendiAsentar = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlblTotEntreLiquidado = new brinoria.objetos.ewlabel();
            this.ewtxtboxEntregasTotalDisponible = new brinoria.objetos.ewtextbox();
            this.ewtxtboxEntregasTotalLiquidado = new brinoria.objetos.ewtextbox();
            this.ewtxtboxEntregasTotal = new brinoria.objetos.ewtextbox();
            this.ewlblTotEntreDisponible = new brinoria.objetos.ewlabel();
            this.ewlblTotEntregasTotal = new brinoria.objetos.ewlabel();
            this.ewlblPendiAsentar = new brinoria.objetos.ewlabel();
            this.ewlblPendiLiquidar = new brinoria.objetos.ewlabel();
            this.ewlblTraspasadaOtroEjercicio = new brinoria.objetos.ewlabel();
            this.ewFlowPanelEntregas.SuspendLayout();
            this.ewPanelTituloEntregasACuenta.SuspendLayout();
            this.ewpanelGridEntregas.SuspendLayout();
            this.ewpanelEntregasControles.SuspendLayout();
            this.SuspendLayout();
            this.ewFlowPanelEntregas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEntregas.Controls.Add(this.ewPanelTituloEntregasACuenta);
            this.ewFlowPanelEntregas.Controls.Add(this.ewpanelGridEntregas);
            this.ewFlowPanelEntregas.Controls.Add(this.ewpanelEntregasControles);
            this.ewFlowPanelEntregas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEntregas.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelEntregas.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelEntregas.Name = "ewFlowPanelEntregas";
            this.ewFlowPanelEntregas.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelEntregas.Size = new System.Drawing.Size(914, 532);
            this.ewFlowPanelEntregas.TabIndex = 25;
            // 
            // ewPanelTituloEntregasACuenta
            // 
            this.ewPanelTituloEntregasACuenta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEntregasACuenta._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEntregasACuenta._Panel.Name = "_Panel";
            this.ewPanelTituloEntregasACuenta._Panel.Size = new System.Drawing.Size(911, 38);
            this.ewPanelTituloEntregasACuenta._Panel.TabIndex = 1;
            this.ewPanelTituloEntregasACuenta._Panel.TabStop = true;
            this.ewPanelTituloEntregasACuenta._Titulo = "Entregas a cuenta";
            this.ewPanelTituloEntregasACuenta.AllowDrop = true;
            this.ewPanelTituloEntregasACuenta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEntregasACuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEntregasACuenta.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloEntregasACuenta.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloEntregasACuenta.Name = "ewPanelTituloEntregasACuenta";
            this.ewPanelTituloEntregasACuenta.Size = new System.Drawing.Size(911, 26);
            this.ewPanelTituloEntregasACuenta.TabIndex = 0;
            // 
            // ewpanelGridEntregas
            // 
            this.ewpanelGridEntregas.Controls.Add(this.ewbtFacturarEntrega);
            this.ewpanelGridEntregas.Controls.Add(this.mtgEntregas);
            this.ewpanelGridEntregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGridEntregas.Location = new System.Drawing.Point(13, 42);
            this.ewpanelGridEntregas.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.ewpanelGridEntregas.Name = "ewpanelGridEntregas";
            this.ewpanelGridEntregas.Size = new System.Drawing.Size(898, 410);
            this.ewpanelGridEntregas.TabIndex = 30;
            // 
            // ewbtFacturarEntrega
            // 
            this.ewbtFacturarEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtFacturarEntrega._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtFacturarEntrega._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtFacturarEntrega._Tooltip = "";
            this.ewbtFacturarEntrega.Enabled = false;
            this.ewbtFacturarEntrega.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewbtFacturarEntrega.Location = new System.Drawing.Point(771, 5);
            this.ewbtFacturarEntrega.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtFacturarEntrega.Name = "ewbtFacturarEntrega";
            this.ewbtFacturarEntrega.Size = new System.Drawing.Size(122, 25);
            this.ewbtFacturarEntrega.TabIndex = 0;
            this.ewbtFacturarEntrega.Text = "Facturar entrega";
            this.ewbtFacturarEntrega.UseVisualStyleBackColor = true;
            // 
            // mtgEntregas
            // 
            this.mtgEntregas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEntregas._Anadir_Text = "&Añadir";
            this.mtgEntregas._Anadir_Tooltip = "";
            this.mtgEntregas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEntregas._Borrar_Text = "&Borrar";
            this.mtgEntregas._Borrar_Tooltip = "";
            this.mtgEntregas._CurrentCel = null;
            this.mtgEntregas._Insertar_Text = "Insertar";
            this.mtgEntregas._Insertar_Tooltip = "";
            this.mtgEntregas._InsertarConIntro = true;
            this.mtgEntregas._ManteTRel = null;
            this.mtgEntregas._MostrarBrowMante = false;
            this.mtgEntregas._PrintTitle = null;
            this.mtgEntregas._ReadOnly = false;
            this.mtgEntregas._RecuadroVisible = true;
            this.mtgEntregas._Tactil = false;
            this.mtgEntregas._Texto_Borrar_Registro = "¿ Desea borrar el registro de entrega a cuenta ?";
            this.mtgEntregas.Location = new System.Drawing.Point(1, 1);
            this.mtgEntregas.Margin = new System.Windows.Forms.Padding(0);
            this.mtgEntregas.Name = "mtgEntregas";
            this.mtgEntregas.Size = new System.Drawing.Size(897, 407);
            this.mtgEntregas.TabIndex = 24;
            // 
            // ewpanelEntregasControles
            // 
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderTraspasadaOtroEjercicio);
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderPendiLiquidar);
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderPendiAsentar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntreLiquidado);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotalDisponible);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotalLiquidado);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotal);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntreDisponible);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntregasTotal);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblPendiAsentar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblPendiLiquidar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTraspasadaOtroEjercicio);
            this.ewpanelEntregasControles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEntregasControles.Location = new System.Drawing.Point(13, 458);
            this.ewpanelEntregasControles.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.ewpanelEntregasControles.Name = "ewpanelEntregasControles";
            this.ewpanelEntregasControles.Size = new System.Drawing.Size(901, 68);
            this.ewpanelEntregasControles.TabIndex = 29;
            // 
            // ewPanelBorderTraspasadaOtroEjercicio
            // 
            this.ewPanelBorderTraspasadaOtroEjercicio._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.AllowDrop = true;
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(103)))), ((int)(((byte)(0)))));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Name = "_Panel";
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.TabIndex = 0;
            this.ewPanelBorderTraspasadaOtroEjercicio.AllowDrop = true;
            this.ewPanelBorderTraspasadaOtroEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderTraspasadaOtroEjercicio.Location = new System.Drawing.Point(410, 4);
            this.ewPanelBorderTraspasadaOtroEjercicio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderTraspasadaOtroEjercicio.Name = "ewPanelBorderTraspasadaOtroEjercicio";
            this.ewPanelBorderTraspasadaOtroEjercicio.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderTraspasadaOtroEjercicio.TabIndex = 44;
            // 
            // ewPanelBorderPendiLiquidar
            // 
            this.ewPanelBorderPendiLiquidar._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderPendiLiquidar._Panel.AllowDrop = true;
            this.ewPanelBorderPendiLiquidar._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(184)))));
            this.ewPanelBorderPendiLiquidar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderPendiLiquidar._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderPendiLiquidar._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderPendiLiquidar._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderPendiLiquidar._Panel.Name = "_Panel";
            this.ewPanelBorderPendiLiquidar._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderPendiLiquidar._Panel.TabIndex = 0;
            this.ewPanelBorderPendiLiquidar.AllowDrop = true;
            this.ewPanelBorderPendiLiquidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderPendiLiquidar.Location = new System.Drawing.Point(208, 4);
            this.ewPanelBorderPendiLiquidar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderPendiLiquidar.Name = "ewPanelBorderPendiLiquidar";
            this.ewPanelBorderPendiLiquidar.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderPendiLiquidar.TabIndex = 43;
            // 
            // ewPanelBorderPendiAsentar
            // 
            this.ewPanelBorderPendiAsentar._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderPendiAsentar._Panel.AllowDrop = true;
            this.ewPanelBorderPendiAsentar._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.ewPanelBorderPendiAsentar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderPendiAsentar._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderPendiAsentar._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderPendiAsentar._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderPendiAsentar._Panel.Name = "_Panel";
            this.ewPanelBorderPendiAsentar._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderPendiAsentar._Panel.TabIndex = 0;
            this.ewPanelBorderPendiAsentar.AllowDrop = true;
            this.ewPanelBorderPendiAsentar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderPendiAsentar.Location = new System.Drawing.Point(6, 4);
            this.ewPanelBorderPendiAsentar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderPendiAsentar.Name = "ewPanelBorderPendiAsentar";
            this.ewPanelBorderPendiAsentar.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderPendiAsentar.TabIndex = 42;
            // 
            // ewlblTotEntreLiquidado
            // 
            this.ewlblTotEntreLiquidado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntreLiquidado.AutoSize = true;
            this.ewlblTotEntreLiquidado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntreLiquidado.Location = new System.Drawing.Point(323, 38);
            this.ewlblTotEntreLiquidado.Name = "ewlblTotEntreLiquidado";
            this.ewlblTotEntreLiquidado.Size = new System.Drawing.Size(69, 17);
            this.ewlblTotEntreLiquidado.TabIndex = 40;
            this.ewlblTotEntreLiquidado.Text = "Liquidado:";
            // 
            // ewtxtboxEntregasTotalDisponible
            // 
            this.ewtxtboxEntregasTotalDisponible._CanChangeStyle = false;
            this.ewtxtboxEntregasTotalDisponible._DescripcionError = "";
            this.ewtxtboxEntregasTotalDisponible._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotalDisponible._EditMode = false;
            this.ewtxtboxEntregasTotalDisponible._ErrorValidation = false;
            this.ewtxtboxEntregasTotalDisponible._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotalDisponible._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotalDisponible._PasswordChar = '\0';
            this.ewtxtboxEntregasTotalDisponible._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotalDisponible._SoloNumeros = false;
            this.ewtxtboxEntregasTotalDisponible._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotalDisponible._Tooltip = "";
            this.ewtxtboxEntregasTotalDisponible._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotalDisponible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotalDisponible.Location = new System.Drawing.Point(719, 34);
            this.ewtxtboxEntregasTotalDisponible.Name = "ewtxtboxEntregasTotalDisponible";
            this.ewtxtboxEntregasTotalDisponible.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotalDisponible.TabIndex = 39;
            this.ewtxtboxEntregasTotalDisponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtboxEntregasTotalLiquidado
            // 
            this.ewtxtboxEntregasTotalLiquidado._CanChangeStyle = false;
            this.ewtxtboxEntregasTotalLiquidado._DescripcionError = "";
            this.ewtxtboxEntregasTotalLiquidado._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotalLiquidado._EditMode = false;
            this.ewtxtboxEntregasTotalLiquidado._ErrorValidation = false;
            this.ewtxtboxEntregasTotalLiquidado._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotalLiquidado._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotalLiquidado._PasswordChar = '\0';
            this.ewtxtboxEntregasTotalLiquidado._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotalLiquidado._SoloNumeros = false;
            this.ewtxtboxEntregasTotalLiquidado._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotalLiquidado._Tooltip = "";
            this.ewtxtboxEntregasTotalLiquidado._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotalLiquidado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotalLiquidado.Location = new System.Drawing.Point(396, 34);
            this.ewtxtboxEntregasTotalLiquidado.Name = "ewtxtboxEntregasTotalLiquidado";
            this.ewtxtboxEntregasTotalLiquidado.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotalLiquidado.TabIndex = 38;
            this.ewtxtboxEntregasTotalLiquidado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtboxEntregasTotal
            // 
            this.ewtxtboxEntregasTotal._CanChangeStyle = false;
            this.ewtxtboxEntregasTotal._DescripcionError = "";
            this.ewtxtboxEntregasTotal._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotal._EditMode = false;
            this.ewtxtboxEntregasTotal._ErrorValidation = false;
            this.ewtxtboxEntregasTotal._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotal._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotal._PasswordChar = '\0';
            this.ewtxtboxEntregasTotal._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotal._SoloNumeros = false;
            this.ewtxtboxEntregasTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotal._Tooltip = "";
            this.ewtxtboxEntregasTotal._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotal.Location = new System.Drawing.Point(75, 34);
            this.ewtxtboxEntregasTotal.Name = "ewtxtboxEntregasTotal";
            this.ewtxtboxEntregasTotal.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotal.TabIndex = 37;
            this.ewtxtboxEntregasTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotEntreDisponible
            // 
            this.ewlblTotEntreDisponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntreDisponible.AutoSize = true;
            this.ewlblTotEntreDisponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntreDisponible.Location = new System.Drawing.Point(642, 38);
            this.ewlblTotEntreDisponible.Name = "ewlblTotEntreDisponible";
            this.ewlblTotEntreDisponible.Size = new System.Drawing.Size(73, 17);
            this.ewlblTotEntreDisponible.TabIndex = 31;
            this.ewlblTotEntreDisponible.Text = "Disponible:";
            // 
            // ewlblTotEntregasTotal
            // 
            this.ewlblTotEntregasTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntregasTotal.AutoSize = true;
            this.ewlblTotEntregasTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntregasTotal.Location = new System.Drawing.Point(2, 38);
            this.ewlblTotEntregasTotal.Name = "ewlblTotEntregasTotal";
            this.ewlblTotEntregasTotal.Size = new System.Drawing.Size(72, 17);
            this.ewlblTotEntregasTotal.TabIndex = 30;
            this.ewlblTotEntregasTotal.Text = "Entregado:";
            // 
            // ewlblPendiAsentar
            // 
            this.ewlblPendiAsentar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPendiAsentar.AutoSize = true;
            this.ewlblPendiAsentar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPendiAsentar.Location = new System.Drawing.Point(29, 4);
            this.ewlblPendiAsentar.Name = "ewlblPendiAsentar";
            this.ewlblPendiAsentar.Size = new System.Drawing.Size(133, 17);
            this.ewlblPendiAsentar.TabIndex = 28;
            this.ewlblPendiAsentar.Text = "Pendiente de facturar";
            // 
            // ewlblPendiLiquidar
            // 
            this.ewlblPendiLiquidar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPendiLiquidar.AutoSize = true;
            this.ewlblPendiLiquidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPendiLiquidar.Location = new System.Drawing.Point(231, 4);
            this.ewlblPendiLiquidar.Name = "ewlblPendiLiquidar";
            this.ewlblPendiLiquidar.Size = new System.Drawing.Size(132, 17);
            this.ewlblPendiLiquidar.TabIndex = 27;
            this.ewlblPendiLiquidar.Text = "Pendiente de liquidar";
            // 
            // ewlblTraspasadaOtroEjercicio
            // 
            this.ewlblTraspasadaOtroEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTraspasadaOtroEjercicio.AutoSize = true;
            this.ewlblTraspasadaOtroEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTraspasadaOtroEjercicio.Location = new System.Drawing.Point(432, 4);
            this.ewlblTraspasadaOtroEjercicio.Name = "ewlblTraspasadaOtroEjercicio";
            this.ewlblTraspasadaOtroEjercicio.Size = new System.Drawing.Size(132, 17);
            this.ewlblTraspasadaOtroEjercicio.TabIndex = 27;
            this.ewlblTraspasadaOtroEjercicio.Text = "Traspasada a otro ejercicio";
            // 
            // ClientesPaginaEntregas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelEntregas);
            this.Name = "ClientesPaginaEntregas";
            this.Size = new System.Drawing.Size(914, 600);
            this.ewFlowPanelEntregas.ResumeLayout(false);
            this.ewPanelTituloEntregasACuenta.ResumeLayout(false);
            this.ewpanelGridEntregas.ResumeLayout(false);
            this.ewpanelEntregasControles.ResumeLayout(false);
            this.ewpanelEntregasControles.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
