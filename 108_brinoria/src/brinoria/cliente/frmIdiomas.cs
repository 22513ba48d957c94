/*
 * Edits the report settings of one record of the "IDIOMA" screen, with one report control per
 * sales document and one per purchase document. The `_lhera` flag is read from a global variable
 * when the form is built, and it picks which of two control sets is shown. When true, the
 * `txtReport` file boxes are shown; when false, the `txtReportSelector` pickers are shown.
 * `_AfterConstructor` hides the unused set and may remove tabs, panels and pixels from the form.
 * `_Binding` ties every file box to a property of `_ewMante` and, when the flag is false, gives
 * each picker the record's template list. `_BloquearControles` copies the name box's read-only
 * state onto whichever set is in use.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.images;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.cliente
{
    /// <summary>
    /// Relies on members of `FormMante` that this file only uses: `_ewMante`, `ewtcPaginas`,
    /// `tpGeneral`, `ewtextboxNombre`, `_Pantalla`, and the overridden hooks.
    /// </summary>
    public class frmIdiomas : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.txtbox.UserControls.txtReport txtReportPediven;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.txtbox.UserControls.txtReport txtReportTicket;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.txtbox.UserControls.txtReport txtReportFactura;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtReport txtReportAlbaran;
        private brinoria.txtbox.UserControls.txtReport txtReportDeposito;
        private brinoria.objetos.ewlabel ewLabeDepositoV;
        /// <summary>
        /// This page can be removed from `ewtcPaginas` at startup, but the field keeps pointing at
        /// it. Later code still binds and locks the controls on the removed page.
        /// </summary>
        private System.Windows.Forms.TabPage tpCompras;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.txtbox.UserControls.txtReport txtReportDepCompra;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.txtbox.UserControls.txtReport txtReportAlbCompra;
        private brinoria.txtbox.UserControls.txtReport txtReportPresuCompra;
        private brinoria.txtbox.UserControls.txtReport txtReportPedCompra;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.txtbox.UserControls.txtReport txtReportFactCompra;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewLabelPresu;
        private brinoria.txtbox.UserControls.txtReport txtReportPresupuesto;
        /// <summary>
        /// In each panel, a picker sits at the same spot (108, 9) as the `txtReport` beside it, so
        /// exactly one of the two must be visible.
        /// </summary>
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPediven;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorFactucom;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbacom;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPedicom;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPrecom;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorDepocom;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorTicket;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorFactuven;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaven;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPresuven;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorDepoven;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPedidoVentaPanel;
        private brinoria.objetos.ewpanel ewAlbaranVentaPanel;
        private brinoria.objetos.ewpanel ewDepositoVentaPanel;
        private brinoria.objetos.ewpanel ewPresupuestoVentaPanel;
        private brinoria.objetos.ewpanel ewFacturaVentaPanel;
        private brinoria.objetos.ewpanel ewTicketVentaPanel;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanel5;

        /// <summary>
        /// A field initializer runs before the constructor body, so `_AfterConstructor` already
        /// sees the final value. `Convert.ToBoolean` gives false for null, so an unset variable
        /// means the picker layout.
        /// </summary>
        private bool _lhera = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        public frmIdiomas()
        {
            InitializeComponent();
            _Pantalla = "IDIOMA";

            // Must come after `InitializeComponent`, because every control it hides is created
            // there.
            _AfterConstructor();
        }

        private void _AfterConstructor()
        {
            // File box layout: the purchases tab, the deposit and budget rows, and all pickers are
            // dropped.
            if (_lhera)
            {
                ewDepositoVentaPanel.Visible = false;
                ewPresupuestoVentaPanel.Visible = false;

                // `Remove` detaches the page without disposing it, so its controls still exist for
                // `_Binding` and `_BloquearControles`.
                ewtcPaginas.TabPages.Remove(tpCompras);

                // Reducir ancho de la pantalla
                Size = new System.Drawing.Size(Size.Width - 100, Size.Height);

                txtReportSelectorPresuven.Visible = false;
                txtReportSelectorPediven.Visible = false;
                txtReportSelectorFactuven.Visible = false;
                txtReportSelectorDepoven.Visible = false;
                txtReportSelectorAlbaven.Visible = false;
                txtReportSelectorTicket.Visible = false;
                txtReportSelectorPrecom.Visible = false;
                txtReportSelectorDepocom.Visible = false;
                txtReportSelectorAlbacom.Visible = false;
                txtReportSelectorFactucom.Visible = false;
                txtReportSelectorPedicom.Visible = false;
            }
            else
            {
                // Picker layout: every file box is hidden, so only the pickers remain in the
                // shared positions.
                txtReportPresupuesto.Visible = false;
                txtReportDeposito.Visible = false;
                txtReportFactura.Visible = false;
                txtReportTicket.Visible = false;
                txtReportAlbaran.Visible = false;
                txtReportPediven.Visible = false;
                txtReportPresuCompra.Visible = false;
                txtReportPedCompra.Visible = false;
                txtReportDepCompra.Visible = false;
                txtReportFactCompra.Visible = false;
                txtReportAlbCompra.Visible = false;

                // Only the `AsesorContable` flavour loses the purchases tab in this branch; other
                // flavours keep both tabs.
                if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
                {
                    ewtcPaginas.TabPages.Remove(tpCompras);

                    // With billable concepts on, only the budget and invoice rows remain on the
                    // sales tab. The top-down flow panel closes the gaps left by the hidden
                    // panels.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                    {
                        ewPedidoVentaPanel.Visible = false;
                        ewAlbaranVentaPanel.Visible = false;
                        ewTicketVentaPanel.Visible = false;
                        // Hiding a panel does not change its `Height`, so the next resize takes 2
                        // × 42 = 84 pixels off the height and 100 off the width.
                        ewDepositoVentaPanel.Visible = false;

                        // Reducir ancho de la pantalla
                        Size = new System.Drawing.Size(Size.Width - 100, Size.Height - ewDepositoVentaPanel.Height * 2);
                    }
                    else
                    {
                        // Without billable concepts, the sales tab is emptied and the purchases
                        // tab is already gone, so no report control stays on screen. The cleared
                        // controls remain referenced and are still bound.
                        tpGeneral.Text = "";
                        tpGeneral.Controls.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Runs for both layouts, so hidden file boxes are bound too. Each block either refreshes
        /// an existing `_Fichero` binding or creates one with formatting enabled. Repeat calls
        /// reuse the binding instead of adding a duplicate, which `DataBindings.Add` would reject.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            // The string indexer returns null when no binding targets `_Fichero`. The refresh
            // branch reads index 0, which assumes that binding is the control's first one.
            if (txtReportPediven.DataBindings["_Fichero"] != null)
                txtReportPediven.DataBindings[0].ReadValue();
            else
                txtReportPediven.DataBindings.Add("_Fichero", _ewMante, "_Pediven", true);

            if (txtReportAlbaran.DataBindings["_Fichero"] != null)
                txtReportAlbaran.DataBindings[0].ReadValue();
            else
                txtReportAlbaran.DataBindings.Add("_Fichero", _ewMante, "_Albaven", true);

            if (txtReportTicket.DataBindings["_Fichero"] != null)
                txtReportTicket.DataBindings[0].ReadValue();
            else
                txtReportTicket.DataBindings.Add("_Fichero", _ewMante, "_Ticket", true);

            if (txtReportFactura.DataBindings["_Fichero"] != null)
                txtReportFactura.DataBindings[0].ReadValue();
            else
                txtReportFactura.DataBindings.Add("_Fichero", _ewMante, "_Factuven", true);

            if (txtReportDeposito.DataBindings["_Fichero"] != null)
                txtReportDeposito.DataBindings[0].ReadValue();
            else
                txtReportDeposito.DataBindings.Add("_Fichero", _ewMante, "_Depoven", true);


            if (txtReportPresuCompra.DataBindings["_Fichero"] != null)
                txtReportPresuCompra.DataBindings[0].ReadValue();
            else
                txtReportPresuCompra.DataBindings.Add("_Fichero", _ewMante, "_Precom", true);

            if (txtReportPedCompra.DataBindings["_Fichero"] != null)
                txtReportPedCompra.DataBindings[0].ReadValue();
            else
                txtReportPedCompra.DataBindings.Add("_Fichero", _ewMante, "_Pedicom", true);

            if (txtReportAlbCompra.DataBindings["_Fichero"] != null)
                txtReportAlbCompra.DataBindings[0].ReadValue();
            else
                txtReportAlbCompra.DataBindings.Add("_Fichero", _ewMante, "_Albacom", true);

            if (txtReportDepCompra.DataBindings["_Fichero"] != null)
                txtReportDepCompra.DataBindings[0].ReadValue();
            else
                txtReportDepCompra.DataBindings.Add("_Fichero", _ewMante, "_Depcom", true);

            if (txtReportFactCompra.DataBindings["_Fichero"] != null)
                txtReportFactCompra.DataBindings[0].ReadValue();
            else
                txtReportFactCompra.DataBindings.Add("_Fichero", _ewMante, "_Factucom", true);

            if (txtReportDeposito.DataBindings["_Fichero"] != null)
                txtReportDeposito.DataBindings[0].ReadValue();
            else
                txtReportDeposito.DataBindings.Add("_Fichero", _ewMante, "_Depoven", true);

            if (txtReportPresupuesto.DataBindings["_Fichero"] != null)
                txtReportPresupuesto.DataBindings[0].ReadValue();
            else
                txtReportPresupuesto.DataBindings.Add("_Fichero", _ewMante, "_Presuven", true);

            // The cast throws `InvalidCastException` if `_ewMante` is not an `Idiomas`. That cast
            // only happens in the picker layout, where the pickers are visible.
            if (!_lhera)
            {
                // All eleven pickers share one `_ReportTemplates` reference taken from the record.
                // Each picker's own `_TipoReport` number, set in the designer, tells them apart.
                txtReportSelectorPresuven._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorPediven._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorFactuven._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorDepoven._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorAlbaven._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorTicket._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorPrecom._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorDepocom._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorAlbacom._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorFactucom._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
                txtReportSelectorPedicom._ReportTemplates = ((Idiomas)_ewMante)._ReportTemplates;
            }
        }

        /// <summary>
        /// The keys match the `Name` of the two tab pages, so the images pair with `tpGeneral` and
        /// `tpCompras`.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.doc_sales);
            _ImagenesOpciones.Add("tpCompras", brinoria.images.Properties.Resources.doc_last_buys);
        }

        /// <summary>
        /// The base call runs first and settles `ewtextboxNombre`. Its `ReadOnly` state then drives
        /// every report control, so the two can never disagree.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            Boolean lReadOnly = ewtextboxNombre.ReadOnly;

            // The chained assignment gives these four boxes the same value.
            txtReportPediven._ReadOnly = txtReportAlbaran._ReadOnly = txtReportFactura._ReadOnly = txtReportTicket._ReadOnly = lReadOnly;

            txtReportDeposito._ReadOnly = lReadOnly;

            txtReportPresuCompra._ReadOnly = lReadOnly;
            txtReportPedCompra._ReadOnly = lReadOnly;
            txtReportAlbCompra._ReadOnly = lReadOnly;
            txtReportDepCompra._ReadOnly = lReadOnly;
            txtReportFactCompra._ReadOnly = lReadOnly;

            txtReportPresupuesto._ReadOnly = lReadOnly;

            // Pickers use `Enabled`, the inverse of read-only. They are left alone in the file box
            // layout, where they are hidden anyway.
            if (!_lhera)
            {
                txtReportSelectorPresuven.Enabled = !lReadOnly;
                txtReportSelectorPediven.Enabled = !lReadOnly;
                txtReportSelectorFactuven.Enabled = !lReadOnly;
                txtReportSelectorDepoven.Enabled = !lReadOnly;
                txtReportSelectorAlbaven.Enabled = !lReadOnly;
                txtReportSelectorTicket.Enabled = !lReadOnly;
                txtReportSelectorPrecom.Enabled = !lReadOnly;
                txtReportSelectorDepocom.Enabled = !lReadOnly;
                txtReportSelectorAlbacom.Enabled = !lReadOnly;
                txtReportSelectorFactucom.Enabled = !lReadOnly;
                txtReportSelectorPedicom.Enabled = !lReadOnly;
            }
        }

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // `components` is only assigned null in this file, so this branch disposes nothing
            // unless the container is set elsewhere. The base call still runs on every path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 340 × 42 panel per document, with the label at (10, 13) and the file box and
        /// picker stacked at (108, 9). The panels go into two top-down flow panels, 42 pixels
        /// apart, so hidden panels free their slot. Layout is suspended on every container until
        /// all children are added, then resumed in the same nesting order.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtReportTicket = new brinoria.txtbox.UserControls.txtReport();
            this.txtReportFactura = new brinoria.txtbox.UserControls.txtReport();
            this.txtReportAlbaran = new brinoria.txtbox.UserControls.txtReport();
            this.txtReportPediven = new brinoria.txtbox.UserControls.txtReport();
            this.ewLabeDepositoV = new brinoria.objetos.ewlabel();
            this.txtReportDeposito = new brinoria.txtbox.UserControls.txtReport();
            this.tpCompras = new System.Windows.Forms.TabPage();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorPrecom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportPresuCompra = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorPedicom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportPedCompra = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorAlbacom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportAlbCompra = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.txtReportSelectorDepocom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.txtReportDepCompra = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorFactucom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportFactCompra = new brinoria.txtbox.UserControls.txtReport();
            this.ewLabelPresu = new brinoria.objetos.ewlabel();
            this.txtReportPresupuesto = new brinoria.txtbox.UserControls.txtReport();
            this.txtReportSelectorPediven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorDepoven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorPresuven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorAlbaven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorFactuven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorTicket = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPresupuestoVentaPanel = new brinoria.objetos.ewpanel();
            this.ewDepositoVentaPanel = new brinoria.objetos.ewpanel();
            this.ewPedidoVentaPanel = new brinoria.objetos.ewpanel();
            this.ewAlbaranVentaPanel = new brinoria.objetos.ewpanel();
            this.ewFacturaVentaPanel = new brinoria.objetos.ewpanel();
            this.ewTicketVentaPanel = new brinoria.objetos.ewpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpCompras.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPresupuestoVentaPanel.SuspendLayout();
            this.ewDepositoVentaPanel.SuspendLayout();
            this.ewPedidoVentaPanel.SuspendLayout();
            this.ewAlbaranVentaPanel.SuspendLayout();
            this.ewFacturaVentaPanel.SuspendLayout();
            this.ewTicketVentaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(693, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(685, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpCompras);
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.Size = new System.Drawing.Size(695, 210);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCompras, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowLayoutPanel1);
            this.tpGeneral.Size = new System.Drawing.Size(687, 178);
            this.tpGeneral.Text = "Ventas";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(693, 391);
            this._oToolStripContainer.Size = new System.Drawing.Size(693, 416);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.AllowDrop = true;
            this.ewPanelTituloLineaDetalles._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloLineaDetalles._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLineaDetalles._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLineaDetalles._Panel.Name = "_Panel";
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(679, 22);
            this.ewPanelTituloLineaDetalles._Panel.TabIndex = 1;
            this.ewPanelTituloLineaDetalles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(679, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1365, 1);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 13);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(52, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Pedido:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 13);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(56, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Albarán:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(10, 13);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(53, 17);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "Factura:";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(10, 13);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(44, 17);
            this.ewlabel4.TabIndex = 4;
            this.ewlabel4.Text = "Ticket:";
            // 
            // txtReportTicket
            // 
            this.txtReportTicket._EditarNET = true;
            this.txtReportTicket._Fichero = null;
            this.txtReportTicket._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportTicket._Len = ((short)(15));
            this.txtReportTicket._RutaReportsServDef = "";
            this.txtReportTicket._RutaReportsTermDef = "";
            this.txtReportTicket._TipoEtiqueta = "";
            this.txtReportTicket._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Ticket;
            this.txtReportTicket._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportTicket.Location = new System.Drawing.Point(108, 9);
            this.txtReportTicket.Name = "txtReportTicket";
            this.txtReportTicket.Size = new System.Drawing.Size(226, 25);
            this.txtReportTicket.TabIndex = 5;
            // 
            // txtReportFactura
            // 
            this.txtReportFactura._EditarNET = true;
            this.txtReportFactura._Fichero = null;
            this.txtReportFactura._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactura._Len = ((short)(15));
            this.txtReportFactura._RutaReportsServDef = "";
            this.txtReportFactura._RutaReportsTermDef = "";
            this.txtReportFactura._TipoEtiqueta = "";
            this.txtReportFactura._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Factuven;
            this.txtReportFactura._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportFactura.Location = new System.Drawing.Point(108, 9);
            this.txtReportFactura.Name = "txtReportFactura";
            this.txtReportFactura.Size = new System.Drawing.Size(226, 25);
            this.txtReportFactura.TabIndex = 7;
            // 
            // txtReportAlbaran
            // 
            this.txtReportAlbaran._EditarNET = true;
            this.txtReportAlbaran._Fichero = null;
            this.txtReportAlbaran._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbaran._Len = ((short)(15));
            this.txtReportAlbaran._RutaReportsServDef = "";
            this.txtReportAlbaran._RutaReportsTermDef = "";
            this.txtReportAlbaran._TipoEtiqueta = "";
            this.txtReportAlbaran._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Albaven;
            this.txtReportAlbaran._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportAlbaran.Location = new System.Drawing.Point(108, 9);
            this.txtReportAlbaran.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportAlbaran.Name = "txtReportAlbaran";
            this.txtReportAlbaran.Size = new System.Drawing.Size(226, 25);
            this.txtReportAlbaran.TabIndex = 3;
            // 
            // txtReportPediven
            // 
            this.txtReportPediven._EditarNET = true;
            this.txtReportPediven._Fichero = null;
            this.txtReportPediven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPediven._Len = ((short)(15));
            this.txtReportPediven._RutaReportsServDef = "";
            this.txtReportPediven._RutaReportsTermDef = "";
            this.txtReportPediven._TipoEtiqueta = "";
            this.txtReportPediven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pediven;
            this.txtReportPediven._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportPediven.Location = new System.Drawing.Point(108, 9);
            this.txtReportPediven.Name = "txtReportPediven";
            this.txtReportPediven.Size = new System.Drawing.Size(226, 25);
            this.txtReportPediven.TabIndex = 1;
            // 
            // ewLabeDepositoV
            // 
            this.ewLabeDepositoV.AutoSize = true;
            this.ewLabeDepositoV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabeDepositoV.Location = new System.Drawing.Point(10, 13);
            this.ewLabeDepositoV.Name = "ewLabeDepositoV";
            this.ewLabeDepositoV.Size = new System.Drawing.Size(64, 17);
            this.ewLabeDepositoV.TabIndex = 12;
            this.ewLabeDepositoV.Text = "Depósito:";
            // 
            // txtReportDeposito
            // 
            this.txtReportDeposito._EditarNET = true;
            this.txtReportDeposito._Fichero = null;
            this.txtReportDeposito._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDeposito._Len = ((short)(15));
            this.txtReportDeposito._RutaReportsServDef = "";
            this.txtReportDeposito._RutaReportsTermDef = "";
            this.txtReportDeposito._TipoEtiqueta = "";
            this.txtReportDeposito._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Depoven;
            this.txtReportDeposito._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportDeposito.Location = new System.Drawing.Point(108, 9);
            this.txtReportDeposito.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportDeposito.Name = "txtReportDeposito";
            this.txtReportDeposito.Size = new System.Drawing.Size(226, 25);
            this.txtReportDeposito.TabIndex = 1;
            // 
            // tpCompras
            // 
            this.tpCompras.BackColor = System.Drawing.SystemColors.Control;
            this.tpCompras.Controls.Add(this.ewpanel9);
            this.tpCompras.Location = new System.Drawing.Point(4, 28);
            this.tpCompras.Name = "tpCompras";
            this.tpCompras.Padding = new System.Windows.Forms.Padding(3);
            this.tpCompras.Size = new System.Drawing.Size(687, 178);
            this.tpCompras.TabIndex = 1;
            this.tpCompras.Text = "Compras";
            // 
            // ewpanel9
            // 
            this.ewpanel9.Controls.Add(this.ewFlowLayoutPanel2);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(3, 3);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(681, 172);
            this.ewpanel9.TabIndex = 18;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(681, 172);
            this.ewFlowLayoutPanel2.TabIndex = 18;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel6);
            this.ewpanel1.Controls.Add(this.txtReportSelectorPrecom);
            this.ewpanel1.Controls.Add(this.txtReportPresuCompra);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(340, 42);
            this.ewpanel1.TabIndex = 15;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(10, 13);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(70, 17);
            this.ewlabel6.TabIndex = 14;
            this.ewlabel6.Text = "Propuesta:";
            // 
            // txtReportSelectorPrecom
            // 
            this.txtReportSelectorPrecom._Codigo = "";
            this.txtReportSelectorPrecom._MostrarMante = true;
            this.txtReportSelectorPrecom._TipoReport = 7;
            this.txtReportSelectorPrecom._ValorVacio = false;
            this.txtReportSelectorPrecom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPrecom.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorPrecom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorPrecom.Name = "txtReportSelectorPrecom";
            this.txtReportSelectorPrecom.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorPrecom.TabIndex = 8;
            // 
            // txtReportPresuCompra
            // 
            this.txtReportPresuCompra._EditarNET = true;
            this.txtReportPresuCompra._Fichero = null;
            this.txtReportPresuCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPresuCompra._Len = ((short)(15));
            this.txtReportPresuCompra._RutaReportsServDef = "";
            this.txtReportPresuCompra._RutaReportsTermDef = "";
            this.txtReportPresuCompra._TipoEtiqueta = "";
            this.txtReportPresuCompra._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Precom;
            this.txtReportPresuCompra._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportPresuCompra.Location = new System.Drawing.Point(108, 9);
            this.txtReportPresuCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPresuCompra.Name = "txtReportPresuCompra";
            this.txtReportPresuCompra.Size = new System.Drawing.Size(220, 25);
            this.txtReportPresuCompra.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewlabel7);
            this.ewpanel2.Controls.Add(this.txtReportSelectorPedicom);
            this.ewpanel2.Controls.Add(this.txtReportPedCompra);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 42);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(340, 42);
            this.ewpanel2.TabIndex = 16;
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(10, 13);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(52, 17);
            this.ewlabel7.TabIndex = 0;
            this.ewlabel7.Text = "Pedido:";
            // 
            // txtReportSelectorPedicom
            // 
            this.txtReportSelectorPedicom._Codigo = "";
            this.txtReportSelectorPedicom._MostrarMante = true;
            this.txtReportSelectorPedicom._TipoReport = 8;
            this.txtReportSelectorPedicom._ValorVacio = false;
            this.txtReportSelectorPedicom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPedicom.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorPedicom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorPedicom.Name = "txtReportSelectorPedicom";
            this.txtReportSelectorPedicom.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorPedicom.TabIndex = 9;
            // 
            // txtReportPedCompra
            // 
            this.txtReportPedCompra._EditarNET = true;
            this.txtReportPedCompra._Fichero = null;
            this.txtReportPedCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPedCompra._Len = ((short)(15));
            this.txtReportPedCompra._RutaReportsServDef = "";
            this.txtReportPedCompra._RutaReportsTermDef = "";
            this.txtReportPedCompra._TipoEtiqueta = "";
            this.txtReportPedCompra._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pedicom;
            this.txtReportPedCompra._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportPedCompra.Location = new System.Drawing.Point(108, 9);
            this.txtReportPedCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPedCompra.Name = "txtReportPedCompra";
            this.txtReportPedCompra.Size = new System.Drawing.Size(222, 25);
            this.txtReportPedCompra.TabIndex = 1;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewlabel8);
            this.ewpanel3.Controls.Add(this.txtReportSelectorAlbacom);
            this.ewpanel3.Controls.Add(this.txtReportAlbCompra);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 84);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(340, 42);
            this.ewpanel3.TabIndex = 17;
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(10, 13);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(56, 17);
            this.ewlabel8.TabIndex = 2;
            this.ewlabel8.Text = "Albarán:";
            // 
            // txtReportSelectorAlbacom
            // 
            this.txtReportSelectorAlbacom._Codigo = "";
            this.txtReportSelectorAlbacom._MostrarMante = true;
            this.txtReportSelectorAlbacom._TipoReport = 9;
            this.txtReportSelectorAlbacom._ValorVacio = false;
            this.txtReportSelectorAlbacom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorAlbacom.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorAlbacom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorAlbacom.Name = "txtReportSelectorAlbacom";
            this.txtReportSelectorAlbacom.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorAlbacom.TabIndex = 10;
            // 
            // txtReportAlbCompra
            // 
            this.txtReportAlbCompra._EditarNET = true;
            this.txtReportAlbCompra._Fichero = null;
            this.txtReportAlbCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbCompra._Len = ((short)(15));
            this.txtReportAlbCompra._RutaReportsServDef = "";
            this.txtReportAlbCompra._RutaReportsTermDef = "";
            this.txtReportAlbCompra._TipoEtiqueta = "";
            this.txtReportAlbCompra._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Albacom;
            this.txtReportAlbCompra._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportAlbCompra.Location = new System.Drawing.Point(108, 9);
            this.txtReportAlbCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportAlbCompra.Name = "txtReportAlbCompra";
            this.txtReportAlbCompra.Size = new System.Drawing.Size(220, 25);
            this.txtReportAlbCompra.TabIndex = 3;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.txtReportSelectorDepocom);
            this.ewpanel4.Controls.Add(this.ewlabel9);
            this.ewpanel4.Controls.Add(this.txtReportDepCompra);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 126);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(340, 42);
            this.ewpanel4.TabIndex = 18;
            // 
            // txtReportSelectorDepocom
            // 
            this.txtReportSelectorDepocom._Codigo = "";
            this.txtReportSelectorDepocom._MostrarMante = true;
            this.txtReportSelectorDepocom._TipoReport = 11;
            this.txtReportSelectorDepocom._ValorVacio = false;
            this.txtReportSelectorDepocom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorDepocom.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorDepocom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorDepocom.Name = "txtReportSelectorDepocom";
            this.txtReportSelectorDepocom.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorDepocom.TabIndex = 11;
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(10, 13);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(64, 17);
            this.ewlabel9.TabIndex = 6;
            this.ewlabel9.Text = "Depósito:";
            // 
            // txtReportDepCompra
            // 
            this.txtReportDepCompra._EditarNET = true;
            this.txtReportDepCompra._Fichero = null;
            this.txtReportDepCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDepCompra._Len = ((short)(15));
            this.txtReportDepCompra._RutaReportsServDef = "";
            this.txtReportDepCompra._RutaReportsTermDef = "";
            this.txtReportDepCompra._TipoEtiqueta = "";
            this.txtReportDepCompra._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Depocom;
            this.txtReportDepCompra._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportDepCompra.Location = new System.Drawing.Point(108, 9);
            this.txtReportDepCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportDepCompra.Name = "txtReportDepCompra";
            this.txtReportDepCompra.Size = new System.Drawing.Size(220, 25);
            this.txtReportDepCompra.TabIndex = 3;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewlabel11);
            this.ewpanel5.Controls.Add(this.txtReportSelectorFactucom);
            this.ewpanel5.Controls.Add(this.txtReportFactCompra);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(340, 0);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(340, 42);
            this.ewpanel5.TabIndex = 19;
            // 
            // ewlabel11
            // 
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(10, 13);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(53, 17);
            this.ewlabel11.TabIndex = 17;
            this.ewlabel11.Text = "Factura:";
            // 
            // txtReportSelectorFactucom
            // 
            this.txtReportSelectorFactucom._Codigo = "";
            this.txtReportSelectorFactucom._MostrarMante = true;
            this.txtReportSelectorFactucom._TipoReport = 10;
            this.txtReportSelectorFactucom._ValorVacio = false;
            this.txtReportSelectorFactucom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorFactucom.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorFactucom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorFactucom.Name = "txtReportSelectorFactucom";
            this.txtReportSelectorFactucom.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorFactucom.TabIndex = 12;
            // 
            // txtReportFactCompra
            // 
            this.txtReportFactCompra._EditarNET = true;
            this.txtReportFactCompra._Fichero = null;
            this.txtReportFactCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactCompra._Len = ((short)(15));
            this.txtReportFactCompra._RutaReportsServDef = "";
            this.txtReportFactCompra._RutaReportsTermDef = "";
            this.txtReportFactCompra._TipoEtiqueta = "";
            this.txtReportFactCompra._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Factucom;
            this.txtReportFactCompra._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportFactCompra.Location = new System.Drawing.Point(108, 9);
            this.txtReportFactCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportFactCompra.Name = "txtReportFactCompra";
            this.txtReportFactCompra.Size = new System.Drawing.Size(220, 25);
            this.txtReportFactCompra.TabIndex = 7;
            // 
            // ewLabelPresu
            // 
            this.ewLabelPresu.AutoSize = true;
            this.ewLabelPresu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelPresu.Location = new System.Drawing.Point(10, 13);
            this.ewLabelPresu.Name = "ewLabelPresu";
            this.ewLabelPresu.Size = new System.Drawing.Size(83, 17);
            this.ewLabelPresu.TabIndex = 14;
            this.ewLabelPresu.Text = "Presupuesto:";
            // 
            // txtReportPresupuesto
            // 
            this.txtReportPresupuesto._EditarNET = true;
            this.txtReportPresupuesto._Fichero = null;
            this.txtReportPresupuesto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPresupuesto._Len = ((short)(15));
            this.txtReportPresupuesto._RutaReportsServDef = "";
            this.txtReportPresupuesto._RutaReportsTermDef = "";
            this.txtReportPresupuesto._TipoEtiqueta = "";
            this.txtReportPresupuesto._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Presuven;
            this.txtReportPresupuesto._TipoReportPath = ((brinoria.reports.Report.TipoReport)(0));
            this.txtReportPresupuesto.Location = new System.Drawing.Point(108, 9);
            this.txtReportPresupuesto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPresupuesto.Name = "txtReportPresupuesto";
            this.txtReportPresupuesto.Size = new System.Drawing.Size(226, 25);
            this.txtReportPresupuesto.TabIndex = 1;
            // 
            // txtReportSelectorPediven
            // 
            this.txtReportSelectorPediven._Codigo = "";
            this.txtReportSelectorPediven._MostrarMante = true;
            this.txtReportSelectorPediven._TipoReport = 2;
            this.txtReportSelectorPediven._ValorVacio = false;
            this.txtReportSelectorPediven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPediven.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorPediven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorPediven.Name = "txtReportSelectorPediven";
            this.txtReportSelectorPediven.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorPediven.TabIndex = 9;
            // 
            // txtReportSelectorDepoven
            // 
            this.txtReportSelectorDepoven._Codigo = "";
            this.txtReportSelectorDepoven._MostrarMante = true;
            this.txtReportSelectorDepoven._TipoReport = 5;
            this.txtReportSelectorDepoven._ValorVacio = false;
            this.txtReportSelectorDepoven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorDepoven.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorDepoven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorDepoven.Name = "txtReportSelectorDepoven";
            this.txtReportSelectorDepoven.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorDepoven.TabIndex = 13;
            // 
            // txtReportSelectorPresuven
            // 
            this.txtReportSelectorPresuven._Codigo = "";
            this.txtReportSelectorPresuven._MostrarMante = true;
            this.txtReportSelectorPresuven._TipoReport = 1;
            this.txtReportSelectorPresuven._ValorVacio = false;
            this.txtReportSelectorPresuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPresuven.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorPresuven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorPresuven.Name = "txtReportSelectorPresuven";
            this.txtReportSelectorPresuven.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorPresuven.TabIndex = 14;
            // 
            // txtReportSelectorAlbaven
            // 
            this.txtReportSelectorAlbaven._Codigo = "";
            this.txtReportSelectorAlbaven._MostrarMante = true;
            this.txtReportSelectorAlbaven._TipoReport = 3;
            this.txtReportSelectorAlbaven._ValorVacio = false;
            this.txtReportSelectorAlbaven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorAlbaven.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorAlbaven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorAlbaven.Name = "txtReportSelectorAlbaven";
            this.txtReportSelectorAlbaven.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorAlbaven.TabIndex = 10;
            // 
            // txtReportSelectorFactuven
            // 
            this.txtReportSelectorFactuven._Codigo = "";
            this.txtReportSelectorFactuven._MostrarMante = true;
            this.txtReportSelectorFactuven._TipoReport = 4;
            this.txtReportSelectorFactuven._ValorVacio = false;
            this.txtReportSelectorFactuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorFactuven.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorFactuven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorFactuven.Name = "txtReportSelectorFactuven";
            this.txtReportSelectorFactuven.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorFactuven.TabIndex = 11;
            // 
            // txtReportSelectorTicket
            // 
            this.txtReportSelectorTicket._Codigo = "";
            this.txtReportSelectorTicket._MostrarMante = true;
            this.txtReportSelectorTicket._TipoReport = 6;
            this.txtReportSelectorTicket._ValorVacio = false;
            this.txtReportSelectorTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorTicket.Location = new System.Drawing.Point(108, 9);
            this.txtReportSelectorTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportSelectorTicket.Name = "txtReportSelectorTicket";
            this.txtReportSelectorTicket.Size = new System.Drawing.Size(220, 25);
            this.txtReportSelectorTicket.TabIndex = 12;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPresupuestoVentaPanel);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewDepositoVentaPanel);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPedidoVentaPanel);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewAlbaranVentaPanel);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewFacturaVentaPanel);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewTicketVentaPanel);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(681, 172);
            this.ewFlowLayoutPanel1.TabIndex = 7;
            // 
            // ewPresupuestoVentaPanel
            // 
            this.ewPresupuestoVentaPanel.Controls.Add(this.ewLabelPresu);
            this.ewPresupuestoVentaPanel.Controls.Add(this.txtReportSelectorPresuven);
            this.ewPresupuestoVentaPanel.Controls.Add(this.txtReportPresupuesto);
            this.ewPresupuestoVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPresupuestoVentaPanel.Location = new System.Drawing.Point(0, 0);
            this.ewPresupuestoVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPresupuestoVentaPanel.Name = "ewPresupuestoVentaPanel";
            this.ewPresupuestoVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewPresupuestoVentaPanel.TabIndex = 20;
            // 
            // ewDepositoVentaPanel
            // 
            this.ewDepositoVentaPanel.Controls.Add(this.ewLabeDepositoV);
            this.ewDepositoVentaPanel.Controls.Add(this.txtReportSelectorDepoven);
            this.ewDepositoVentaPanel.Controls.Add(this.txtReportDeposito);
            this.ewDepositoVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDepositoVentaPanel.Location = new System.Drawing.Point(0, 42);
            this.ewDepositoVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewDepositoVentaPanel.Name = "ewDepositoVentaPanel";
            this.ewDepositoVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewDepositoVentaPanel.TabIndex = 19;
            // 
            // ewPedidoVentaPanel
            // 
            this.ewPedidoVentaPanel.Controls.Add(this.ewlabel1);
            this.ewPedidoVentaPanel.Controls.Add(this.txtReportSelectorPediven);
            this.ewPedidoVentaPanel.Controls.Add(this.txtReportPediven);
            this.ewPedidoVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPedidoVentaPanel.Location = new System.Drawing.Point(0, 84);
            this.ewPedidoVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPedidoVentaPanel.Name = "ewPedidoVentaPanel";
            this.ewPedidoVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewPedidoVentaPanel.TabIndex = 15;
            // 
            // ewAlbaranVentaPanel
            // 
            this.ewAlbaranVentaPanel.Controls.Add(this.ewlabel2);
            this.ewAlbaranVentaPanel.Controls.Add(this.txtReportSelectorAlbaven);
            this.ewAlbaranVentaPanel.Controls.Add(this.txtReportAlbaran);
            this.ewAlbaranVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewAlbaranVentaPanel.Location = new System.Drawing.Point(0, 126);
            this.ewAlbaranVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewAlbaranVentaPanel.Name = "ewAlbaranVentaPanel";
            this.ewAlbaranVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewAlbaranVentaPanel.TabIndex = 16;
            // 
            // ewFacturaVentaPanel
            // 
            this.ewFacturaVentaPanel.Controls.Add(this.ewlabel3);
            this.ewFacturaVentaPanel.Controls.Add(this.txtReportSelectorFactuven);
            this.ewFacturaVentaPanel.Controls.Add(this.txtReportFactura);
            this.ewFacturaVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFacturaVentaPanel.Location = new System.Drawing.Point(340, 0);
            this.ewFacturaVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewFacturaVentaPanel.Name = "ewFacturaVentaPanel";
            this.ewFacturaVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewFacturaVentaPanel.TabIndex = 17;
            // 
            // ewTicketVentaPanel
            // 
            this.ewTicketVentaPanel.Controls.Add(this.ewlabel4);
            this.ewTicketVentaPanel.Controls.Add(this.txtReportSelectorTicket);
            this.ewTicketVentaPanel.Controls.Add(this.txtReportTicket);
            this.ewTicketVentaPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTicketVentaPanel.Location = new System.Drawing.Point(340, 42);
            this.ewTicketVentaPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewTicketVentaPanel.Name = "ewTicketVentaPanel";
            this.ewTicketVentaPanel.Size = new System.Drawing.Size(340, 42);
            this.ewTicketVentaPanel.TabIndex = 18;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Idiomas";
            this._TituloMenu = "Idioma";
            // 
            // frmIdiomas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(693, 449);
            this.Name = "frmIdiomas";
            this.Text = "frmIdiomas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpCompras.ResumeLayout(false);
            this.ewpanel9.ResumeLayout(false);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPresupuestoVentaPanel.ResumeLayout(false);
            this.ewPresupuestoVentaPanel.PerformLayout();
            this.ewDepositoVentaPanel.ResumeLayout(false);
            this.ewDepositoVentaPanel.PerformLayout();
            this.ewPedidoVentaPanel.ResumeLayout(false);
            this.ewPedidoVentaPanel.PerformLayout();
            this.ewAlbaranVentaPanel.ResumeLayout(false);
            this.ewAlbaranVentaPanel.PerformLayout();
            this.ewFacturaVentaPanel.ResumeLayout(false);
            this.ewFacturaVentaPanel.PerformLayout();
            this.ewTicketVentaPanel.ResumeLayout(false);
            this.ewTicketVentaPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
