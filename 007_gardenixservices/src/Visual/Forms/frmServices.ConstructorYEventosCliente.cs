/*
 * Sets up and wires the service-document form. Field initializers read global settings and the
 * current user's option flags, and the constructor uses them to show or hide the series,
 * work-site, cost and price controls, move the inner lines panel into the third tab, build the
 * options and generate menus, and subscribe the handlers. The handlers keep the bound services
 * object and the textboxes in step. A customer or outgoing-technician change can reassign the
 * route, customer and article changes drop a series or assembly that no longer fits, and a
 * customer change clears the work site. _clienteAnt and _tec_outAnt hold the last validated codes,
 * so the Validated handlers act only on a real change.
 */
using gardenix.services.Negocio.Mantes;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
	public partial class frmServices : brinoria.formul.FormBaseDocumento
	{
        /// <summary>
        /// Read once per form instance. It controls whether the series and model controls, the
        /// property button and the customer-information menu entry appear.
        /// </summary>
        private bool _lUsaSeries = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
        private bool trabajaConObras = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));
        /// <summary>
        /// Label text for the work-site field. It falls back to "Obra" when the setting is null,
        /// empty or whitespace.
        /// </summary>
        private string obra = string.IsNullOrWhiteSpace(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra"))) ? "Obra" : Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra"));
        /// <summary>
        /// When this is blank, the Ticket entry is left out of the generate menu even if
        /// SERVICES.HayTPV() returns true.
        /// </summary>
        string lcCajaTPV = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));
        /// <summary>
        /// When _Opcesp returns true, the constructor hides the income, profit, currency and total
        /// controls.
        /// </summary>
        bool llAccesoDenegadoUsuarioVerPrecioServicio = Usuario._This._Opcesp("0072");
        /// <summary>
        /// When _Opcesp returns true, the constructor hides the cost label, cost textbox, cost
        /// breakdown title and the per-cost-type grid.
        /// </summary>
        bool llAccesoDenegadoUsuarioVerCostesServicio = Usuario._This._Opcesp("0082");

        /// <summary>
        /// Both menus are filled in the constructor.
        /// </summary>
        protected brinoria.objetos.ewcontextmenustrip _oMenuGenerar = new brinoria.objetos.ewcontextmenustrip();
        protected brinoria.objetos.ewcontextmenustrip _oMenuOpciones = new brinoria.objetos.ewcontextmenustrip();

		/// <summary>
		/// Customer code as of the last customer Validated event. It starts empty, so the first
		/// validation with a non-blank code counts as a change.
		/// </summary>
		private string _clienteAnt = "";
		/// <summary>
		/// Technician code as of the last technician Validated event. It is compared with the
		/// trimmed textbox code.
		/// </summary>
		private string _tec_outAnt = "";

		
		
		
		/// <summary>
		/// In txtClienteDocVen1_Validated, a customer whose code equals this value is handled the
		/// same as a cash customer.
		/// </summary>
		string lcClivarios = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_clivarios"));

		public string lcNewCodigo = "";
		public string lcMsgError = "";



        public frmServices()
		{

			// This must run first, because every later line refers to designer-created controls.
			this.InitializeComponent();
            // The customer textbox is found inside the composite control by the name
            // "txtCliente1". The subscriptions on txtCli further down depend on this lookup.
            txtCli = (txtCliente)txtClienteDocVen1.Controls["txtCliente1"];

            ewlabelObra.Visible = trabajaConObras;
            txtObra.Visible = trabajaConObras;
            ewlabelObra.Text = obra;
            ewlabel1.Visible = _lUsaSeries;
            txtSerieArt1.Visible = _lUsaSeries;
            ewlabel2.Visible = _lUsaSeries;
            txtModelos1.Visible = _lUsaSeries;
            ewBtPropiedad.Visible = _lUsaSeries;
            
            // When the user may see neither costs nor prices, both groups below are hidden and the
            // main tab is given a fixed height of 420.
            if (llAccesoDenegadoUsuarioVerCostesServicio && llAccesoDenegadoUsuarioVerPrecioServicio)
			{
				ewTabPrincipal.Height = 420;
			}
            ewlabelCoste.Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
            ewtextboxCoste.Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
            ewPanelTituloDesgloseCostes.Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
            ewgridResumenPorTipoCoste.Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
            ewlabelIngreso.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelBeneficio.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewtextboxIngreso.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewtextboxBeneficio.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelEuros.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelCantidadTotal.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelTotal.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewRectangulo1.Visible = !llAccesoDenegadoUsuarioVerPrecioServicio;
            // Section titles and the generated delivery-note fields stay visible while at least
            // one of the cost or price groups is visible. They are hidden only when both are
            // denied.
            ewPanelTituloResumenCostes.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewPanelTituloDocumento.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelAlbaran.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
            txtAlbaranGenerado.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewlabelEjercicioAlbaran.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
            ewtextboxEjercicioAlbaran.Visible = !llAccesoDenegadoUsuarioVerCostesServicio || !llAccesoDenegadoUsuarioVerPrecioServicio;
			
            brinoria.objetos.ExtensionesGrids.__AutoSizeColumnsMode(mantegridLinies._Grid);
            mantegridLinies._Grid.CellClick += mantegridLiniesGridCellClick;

            // Both line panels are taken off the form, but only the inner one is re-added, into
            // TabPages[2]. This requires the tab control to have at least three pages.
            Controls.Remove(ewpanelLineasInterior);
            Controls.Remove(ewpanelLineas);
            ewTabPrincipal.TabPages[2].Controls.Add(ewpanelLineasInterior);
			this._Pantalla = "frmServices";

			ewpanelLineas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelBorderCabecera._Panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelContenido.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewtextboxNumero.KeyPress += new KeyPressEventHandler(ewtextboxNumero_KeyPress);
            btNuevo.Click += new EventHandler(btNuevo_Click);

            // The generated delivery-note number and its year are shown for reading only.
            txtAlbaranGenerado.Enabled = false;
            ewtextboxEjercicioAlbaran.Enabled = false;
            txtClienteDocVen1.Validated += new EventHandler(txtClienteDocVen1_Validated);
            txtCli._btMante.OnClickAfter += new EventHandler(txtCli__btMante_OnClickAfter);
            ewtextboxTec_Out.Validated += new EventHandler(ewtextboxTec_Out_Validated);
            // Each item is added and then set up through Items[Count - 1], so its settings must
            // directly follow its Add. The "-" entries are added with no further setup.
            _oMenuOpciones.Items.Add("Duplicar servicio");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "duplicarservicio";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += duplicarServicio;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Duplicar servicio";
            _oMenuOpciones.Items.Add("Traspaso entre empresas");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "traspasarservicio";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += traspasarServicio;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Traspasar servicio";
            _oMenuOpciones.Items.Add("-");
            _oMenuOpciones.Items.Add("Visualizar documento");
            // The same name "albaranventa" is used for an item in the generate menu. Any lookup by
            // name has to go through the correct menu.
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "albaranventa";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += visualizarDocumento;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Visualizar documento asociado";
            _oMenuOpciones.Items.Add("Datos al contado");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "datoscontado";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += visualizarDatosContado;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Visualizar datos de cliente contado";
            _oMenuOpciones.Items.Add("-");

            // The customer-information entry exists only when series are in use. The positions of
            // the entries after it therefore depend on that setting.
            if (_lUsaSeries)
            {
                _oMenuOpciones.Items.Add("Información del cliente");
                _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "informacion_cliente";
                _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += (sender, e) => ShowInfoCliente();
                _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
                _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Información del cliente";
            }
            
            _oMenuOpciones.Items.Add("Listado de servicios");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "list_servicios";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += (sender, e) => ShowListado("LISTADOSERVICIOS");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Listado de servicios";
            _oMenuOpciones.Items.Add("Listado de técnicos");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "list_costes";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += (sender, e) => ShowListado("LISTADOCOSTES");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Listado de técnicos";
			
            _oMenuGenerar.Items.Add("Presupuesto de venta general");
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Name = "presuven";
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Click += new System.EventHandler(GenerarPresupuesto);
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Visible = true;
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].ToolTipText = "Generar presupuesto a partir del servicio";
            _oMenuGenerar.Items.Add("Presupuesto de venta desglosado");
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Name = "presuvendesglosado";
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Click += new System.EventHandler(GenerarPresupuestoDesglosado);
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Visible = true;
			_oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].ToolTipText = "Generar presupuesto desglosado a partir del servicio";
            _oMenuGenerar.Items.Add("-");
            _oMenuGenerar.Items.Add("Albarán de venta");
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Name = "albaranventa";
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Click += new System.EventHandler(GenerarAlbaran);
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Visible = true;
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].ToolTipText = "Generar albarán a partir del servicio";
            
            // Ticket is offered only when SERVICES.HayTPV() is true and a TPV cash register is
            // configured. In that case it sits between the delivery-note and invoice entries.
            if (SERVICES.HayTPV() && !string.IsNullOrWhiteSpace(lcCajaTPV))
            {
                _oMenuGenerar.Items.Add("Ticket");
                _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Name = "ticket";
                _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Click += new System.EventHandler(GenerarTicket);
                _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Visible = true;
                _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].ToolTipText = "Generar Ticket a partir del servicio";
            }

            _oMenuGenerar.Items.Add("Factura de venta");
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Name = "factura";
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Click += new System.EventHandler(GenerarFactura);
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].Visible = true;
            _oMenuGenerar.Items[_oMenuGenerar.Items.Count - 1].ToolTipText = "Generar factura a partir del servicio";
            txtFecha.Validated += new EventHandler(txtFecha_Validated);
            ewdatetimeFech_Garan.Validated += new EventHandler(ewdatetimeFech_Garan_Validated);
            ewdatetimeFech_Out.Validated += new EventHandler(ewdatetimeFech_Out_Validated);
            ewdatetimeFech_End.Validated += new EventHandler(ewdatetimeFech_End_Validated);
            ewFechaPrevista.Validated += new EventHandler(ewFechaPrevista_Validated);
            // The series and model textboxes share one browser-before handler.
            txtSerieArt1._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtSerieArt1__Browser_Click_Before);
            txtModelos1._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtSerieArt1__Browser_Click_Before);
            txtArticulo1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtArticulo1__Codigo_Cambiado);
            txtModelos1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtModelos1__Codigo_Cambiado);
            txtCli._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtCli__Codigo_Cambiado);
            txtCli._Codigo_Cambiado_Before += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(txtCli__Codigo_Cambiado_Before);

            txtSerieArt1._Validar_Codigo = false;
            txtSerieArt1._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtSerieArt1__Codigo_Cambiado_Before_Extended);
            txtModelos1._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtModelos1__Codigo_Cambiado_Before_Extended);

            ewtablelayoutpanel3.Paint += ewtablelayoutpanel3_Paint;
            tabPage3.Paint += tabPage3_Paint;
            _cBrownserEstadosCondicionOri = txtEstadoserv._Browser_Condicion;

            btBrowServices1.OnClickAfter += btBrowServices1_OnClickAfter;
            // Activated fires each time the form becomes active again, not only on first show.
            // _GotFocus therefore repeats its refresh on every return to the form.
            Activated += _GotFocus;
        }

        /// <summary>
        /// Rebinds the associated document, refreshes the delivery-note label, then redraws the
        /// stamps on the services object and on the form, in that order.
        /// </summary>
        private void _GotFocus(object sender, EventArgs e)
        {
            _BindingDocumentoasociado();
            _RefrescarLabelAlbaran();
            this.services._RepintarSellos();
            _Refrescar_Sellos();
        }

        private void btBrowServices1_OnClickAfter(object sender, EventArgs e)
        {
            _RefrescarLabelAlbaran();
        }

        /// <summary>
        /// Paint handlers run on every redraw, so _Pintar_Series here and
        /// _Bloquear_Controles_Datos_envio below run as often as the tab page or panel repaints.
        /// </summary>
        private void tabPage3_Paint(object sender, PaintEventArgs e)
        {
            _Pintar_Series(null, -999999999);
        }

        private void txtCli__btMante_OnClickAfter(object sender, EventArgs e)
        {
            _Bloquear_Controles_Cliente();
        }

		private void ewtablelayoutpanel3_Paint(object sender, PaintEventArgs e)
		{
			_Bloquear_Controles_Datos_envio();
		}

        /// <summary>
        /// Acts only when the technician code differs from _tec_outAnt after trimming and is not
        /// blank. If that technician has a route, the route overwrites both services._Ruta and
        /// txtRuta1. Example: switching to technician T whose route is R sets the route to R; a
        /// technician with a blank route leaves it unchanged.
        /// </summary>
        private void ewtextboxTec_Out_Validated(object sender, EventArgs e)
        {
			if (_tec_outAnt.Trim() != ewtextboxTec_Out._Codigo.Trim() && !string.IsNullOrWhiteSpace(ewtextboxTec_Out._Codigo))
			{
                Tecnicos tecnico = new Tecnicos(ewtextboxTec_Out._Codigo);
                if (tecnico != null && !string.IsNullOrWhiteSpace(tecnico._Ruta))
                {
                    services._Ruta = tecnico._Ruta;
                    txtRuta1._Codigo = tecnico._Ruta;
                }
			}
			// The reference value is taken from services._TecnicoDestino rather than from the
			// textbox.
			_tec_outAnt = services._TecnicoDestino;
        }

        /// <summary>
        /// On a real customer change, this resets the series, model and work-site selection for the
        /// new customer. It opens the cash-customer data when needed, sets the route and may show
        /// the customer's message. Finally it reapplies the series and assembly filters.
        /// </summary>
        private void txtClienteDocVen1_Validated(object sender, EventArgs e)
        {
            bool rutaCliente = true;
			if (_clienteAnt.Trim() != txtCli._Codigo.Trim())
			{
                browserSerieModelos_Change(txtCli._Codigo, services._Articulo, false);
                browserObra_Change(txtCli._Codigo, false);
                // A technician who has a route takes priority over the customer's route. Example:
                // technician with route R keeps R; technician without a route lets the customer's
                // route be used.
                if (!string.IsNullOrWhiteSpace(ewtextboxTec_Out._Codigo))
                {
                    Tecnicos tecnico = new Tecnicos(ewtextboxTec_Out._Codigo);
                    if (tecnico != null && !string.IsNullOrWhiteSpace(tecnico._Ruta))
                    {
                        rutaCliente = false;
                    }
                }
				using (brinoria.cliente.Cliente cliente = new brinoria.cliente.Cliente(txtCli._Codigo))
				{
					// For cash customers, or the code held in lcClivarios, the cash-data dialog is
					// shown. If the service's customer then differs from the textbox, the textbox
					// is reset to services._Cliente before the cash data is refreshed.
					if (cliente._Es_Contado() || cliente._Codigo == lcClivarios) 
					{
						services._DatosContado._Show();
                        if (services._Cliente != txtCli._Codigo)
                        {
                            txtCli._Codigo = services._Cliente;
                        }
						RefrescarDatosContado();
					}
    
                    if (rutaCliente)
                    {
                        services._Ruta = cliente._Ruta;
                        txtRuta1._Codigo = cliente._Ruta;
                    }

					// Only when the setting is on and the customer message is not blank, the
					// message is shown with a Yes/No prompt that defaults to No. The observations
					// appear only after Yes.
					if (SERVICES._ServicesConfig._VerMensajeCliente)
					{
						string lcMensaje = cliente._MensajePedAlba.Trim();
						string lcObservaciones = cliente._Observaciones.Trim();
						if (!string.IsNullOrWhiteSpace(lcMensaje) && DialogResult.Yes == _MessageBox(lcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea ver las observaciones del Cliente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes))
						{
							_MessageBox(lcObservaciones, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
						}

					}
				}

                _EstableceFiltrosSeriesMontajes(txtCli._Codigo, services._Articulo);
            }
			// The reference value is taken from services._Cliente, so it reflects any reset made
			// by the cash-data step above.
			_clienteAnt = services._Cliente;
        }
        
        /// <summary>
        /// When the article really changes, the series is cleared in both the object and the
        /// textbox. _bCambiandoArticulo is raised around browserSerieModelos_Change so that the
        /// series validity check is skipped there. The filters are reapplied whether or not the
        /// article changed.
        /// </summary>
        private void TxtArticulo1__Codigo_Cambiado()
        {
            string articulo = txtArticulo1._Codigo;
            if (articulo != services._Articulo)
            {
                _bCambiandoArticulo = true;
                services._Serie = txtSerieArt1._Codigo = "";
                browserSerieModelos_Change(services._Cliente, articulo, false);
                _bCambiandoArticulo = false;
            }
            _EstableceFiltrosSeriesMontajes(services._Cliente, txtArticulo1._Codigo);
		}

        /// <summary>
        /// When tbEsEnCarga is true, only the filters are reapplied. Otherwise the series is
        /// cleared if the article is blank or _ComprobarSerieValida rejects it, unless an article
        /// change is in progress.
        /// </summary>
        private void browserSerieModelos_Change(string tcCliente, string tcArticulo, bool tbEsEnCarga)
        {
            if (!tbEsEnCarga)
            {
			    if (!_bCambiandoArticulo)
			    {
                    if (string.IsNullOrEmpty(tcArticulo.Trim()) || !_ComprobarSerieValida(tcCliente, tcArticulo, services._Serie, false))
				    {
                        services._Serie = "";
                        txtSerieArt1._Codigo = "";
				    }
			    }
                // A model survives only if its assembly row has a blank ARTICULO or one equal to
                // the trimmed article. Example: model M with ARTICULO "A1" and article "A2" is
                // cleared. If no assembly row is found, lcCodigo stays "" and the model is cleared
                // too.
                if (!string.IsNullOrEmpty(services._Modelo))
                {
                    string SerieArtData;
                    string lcCodigo = "";
                    DataRow row = services._GetMontaje(services._Modelo);
                    if (row != null)
                    {
                        SerieArtData = Convert.ToString(row["ARTICULO"]).Trim();
                        lcCodigo = string.IsNullOrEmpty(SerieArtData) || SerieArtData == tcArticulo.Trim() ? services._Modelo : "";
                    }
                    services._Modelo = txtModelos1._Codigo = lcCodigo;
                }
            }


			_EstableceFiltrosSeriesMontajes(tcCliente, tcArticulo);
        }

        /// <summary>
        /// Skipped while _IsShowing is true or the textbox is blank. When
        /// _PermitirModificarCosteTecnico is false, the change is allowed without asking. Otherwise
        /// the user must answer Yes to a prompt that defaults to No.
        /// </summary>
        private void txtCli__Codigo_Cambiado_Before(ref bool tlOk)
        {
			if (!_IsShowing)
			{
                if (!string.IsNullOrWhiteSpace(txtCli._Codigo))
                {
                    tlOk = !SERVICES._ServicesConfig._PermitirModificarCosteTecnico || _MessageBox("Al cambiar de cliente no se modificarán los precios ni descuentos del documento.\n" + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes;
                    // On refusal, tlOk goes back false and services._Cliente is set from
                    // txtCli._Codigo.
                    if (!tlOk)
                    {
                        services._Cliente = txtCli._Codigo;
                    }
                }
			}

        }
        
        private void TxtCli__Codigo_Cambiado()
        {
			browserObra_Change(txtCli._Codigo, false);
		}

        /// <summary>
        /// Clears the selected work site unless called during a load or while _bLoading is set. It
        /// always passes the customer code to txtObra._Cliente.
        /// </summary>
        private void browserObra_Change(string _Cliente, bool _esEnCarga)
        {
            if (!_esEnCarga && !_bLoading)
            {
                services._Obra = "";
                txtObra._Codigo = "";
            }
            txtObra._Cliente = _Cliente;
        }
        
        private void mantegridLiniesGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // ColumnIndex is -1 for row-header clicks, so the check avoids indexing Columns with
            // it. The message appears only for the "_Coste" column and only when editing
            // technician cost is not permitted by configuration.
            if (e.ColumnIndex >= 0 && ((brinoria.objetos.ewgrid)sender).Columns[e.ColumnIndex].Name == "_Coste" && !SERVICES._ServicesConfig._PermitirModificarCosteTecnico)
            {  ////CoSer190 Avisar al atecnico de miprmiso para modificar el coste
                brinoria.functions.FUNCTIONS._MessageBox("No puedes modificar el coste del técnico.\nSi quieres modificar el coste debes establecer el permiso en la configuración del add-on en la empresa.", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }
        }
        
        
    }
}
