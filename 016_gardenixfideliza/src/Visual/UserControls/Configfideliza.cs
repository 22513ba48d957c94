/*
 * Edits the loyalty module's configuration, which is held in the business object _Negocio. The
 * settings are the web name, a single store code or a multi-store grid, gift-article rows, the
 * payment methods for loyalty and gift cards, and several option checkboxes. _Binding attaches
 * each control to a _Negocio property the first time and afterwards only re-reads values, and
 * _BloquearControles switches editability for the current maintenance state. The store code and
 * the multi-store option exclude each other: turning multi-store on requires the code to be zero
 * and locks the code, and the grid is editable only in multi-store mode. The buttons check
 * connectivity after saving, look up the registered web name over HTTP, or open the registration
 * page, each identified by the license and a SHA1 token derived from it.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using gardenix.fideliza.Negocio.Clases;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.UserControls
{
	public class Configfideliza : UserControl, ITabMante
	{
		/// <summary>
		/// Business object every binding, grid and the _ewMante property work against; it must be
		/// non-null before _Binding, _BloquearControles or _ewMante are used.
		/// </summary>
		public Negocio.Clases.Configfideliza _Negocio;

		/// <summary>
		/// Copied once in the constructor from FIDELIZA's _BajaSuscripcion; while true,
		/// _BloquearControles treats every request as read-only.
		/// </summary>
		private bool _lBajaSuscripcion;

		private IContainer components;

		private ewFlowLayoutPanel ewFlowFideliza;

		private ewFlowLayoutPanel ewFlowPanelFidelizaConfWeb;

		private ewPanelTitulo ewPanelFidelizaConfWeb;

		private ewpanel ewpanelWebFidelizacion;

		private ewlabel ewlblWebFidelizacion;

		private ewtextbox ewtxtWebFidelizacion;

		private ewFlowLayoutPanel ewFlowPanelFidelizaConfGestion;

		private ewPanelTitulo ewPanelFidelizaConfGestion;

		private ewFlowLayoutPanel ewFlowPanelFidelizaConfTpv;

		private ewPanelTitulo ewPanelFidelizaConfTpv;

		private ewpanel ewPanelFcobFid;

		private txtFormaCobro txtFcobFid;

		private ewlabel ewlblFcobFid;

		private ewpanel ewPanelFcobReg;

		private ewlabel ewlblFcobReg;

		private txtFormaCobro txtFcobReg;

		private ewbutton cmdComprobarDisponibilidad;

		private ewPanelTitulo ewPanelFidelizaTiendas;

		private ewpanel ewPanelMultiplesTiendas;

		private Mantegrid mtgTiendas;

		private ewpanel ewPanelAcumularPuntos;

		private Mantegrid mtgRegalos;

		private ewpanel ewPanelCodigoTienda;

		private ewlabel ewlblCodigoTienda;

		private ewnumericupdown spCodigoTienda;

		private ewcheckbox ewchkMultiplesTiendas;

		/// <summary>
		/// Browser and maintenance buttons that _Binding attaches to the grids' F4 and F5 keys;
		/// each grid column gets its own instance.
		/// </summary>
		private btBrowTarifa _btBrowTarifa = new btBrowTarifa();

		private btBrowArticulo _btBrowArticulo = new btBrowArticulo();

		private btBrowLetra _btBrowLetra = new btBrowLetra();

		private btManteTarifas _btManteTarifa = new btManteTarifas();

		private btManteArticulos _btManteArticulo = new btManteArticulos();

		private btManteLetras _btManteLetra = new btManteLetras();

		private ewtabcontrol ewtabfideliza;

		private TabPage tabPageGeneral;

		private TabPage tabPageAvanzadas;

		private ewFlowLayoutPanel ewFlowAvanzadas;

		private ewpanel ewPanelGridTiendas;

		/// <summary>
		/// Company currency read once when the control is created; it filters both payment-method
		/// pickers and the tariff browser.
		/// </summary>
		private string _cMonedaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));

		private TabPage tabPageOpciones;

		private ewFlowLayoutPanel ewFlowPanelFidelizaOpciones;

		private ewPanelTitulo ewPanelFidelizaOpciones;

		private ewpanel ewPanelPresentarPantalla;

		private ewcheckbox ewchkPresentarPantalla;

		private ewpanel ewPanelAcumularDirectamente;

		private ewcheckbox ewchkAcumularDirectamente;

		private ewpanel ewPanelLiquidarSecundarias;

		private ewcheckbox ewchkLiquidarSecundarias;

		private ewpanel ewPanelOrigenAbonos;

		private ewcheckbox ewchkOrigenAbonos;

		private ewpanel ewPanelAcumularTraspaso;

		private ewcheckbox ewchkAcumularPuntos;

		private ewbutton btnRegistrar;

		private ewbutton btnObtenerWeb;

		/// <summary>
		/// Leaves _Negocio null, so the caller must assign it before binding.
		/// </summary>
		public Configfideliza()
		{
			InitializeComponent();
			_lBajaSuscripcion = FIDELIZA._Get_Objeto_Fideliza()._BajaSuscripcion;
			ConstructorAdicional();
		}

		public Configfideliza(Negocio.Clases.Configfideliza toNegocio)
		{
			InitializeComponent();
			_Negocio = toNegocio;
			_lBajaSuscripcion = FIDELIZA._Get_Objeto_Fideliza()._BajaSuscripcion;
			ConstructorAdicional();
		}

		private void ConstructorAdicional()
		{
			btnRegistrar._Tooltip = "Permite registrar por primera vez la web del TuEfideliza y toda la creación inicial de la web";
			btnObtenerWeb._Tooltip = "Permite obtener el nombre de la web asociada a la licencia, una vez registrada, y asignarla automáticamente al módulo";
			cmdComprobarDisponibilidad._Tooltip = "Comprobar la disponibilidad de la web establecida en el campo nombre de web";
			FUNCTIONS.EstablecerProtocoloTLS();
			// ServicePointManager is process-wide, so this callback applies to every HTTPS request
			// in the application: a certificate passes only when SslPolicyErrors is None.
			ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)((object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);
			// The panel is hidden, but its checkbox is still bound and still locked and unlocked
			// like the others.
			ewPanelOrigenAbonos.Visible = false;
		}

		/// <summary>
		/// Applies the lock to every editable control. The multi-store block below then overrides
		/// the store code and tiendas grid settings made earlier.
		/// </summary>
		public void _BloquearControles(bool tlReadOnly)
		{
			if (!tlReadOnly && _lBajaSuscripcion)
			{
				tlReadOnly = true;
			}
			cmdComprobarDisponibilidad.Enabled = !tlReadOnly;
			ewtxtWebFidelizacion.ReadOnly = tlReadOnly;
			spCodigoTienda.ReadOnly = tlReadOnly;
			ewchkAcumularPuntos.Enabled = !tlReadOnly;
			txtFcobFid._ReadOnly = tlReadOnly;
			txtFcobReg._ReadOnly = tlReadOnly;
			ewchkPresentarPantalla.Enabled = !tlReadOnly;
			ewchkAcumularDirectamente.Enabled = !tlReadOnly;
			ewchkLiquidarSecundarias.Enabled = !tlReadOnly;
			ewchkOrigenAbonos.Enabled = !tlReadOnly;
			ewchkMultiplesTiendas.Enabled = !tlReadOnly;
			mtgRegalos._ReadOnly = tlReadOnly;
			mtgTiendas._ReadOnly = tlReadOnly;
			// In multi-store mode the store code is always locked and the grid follows tlReadOnly;
			// otherwise the code follows tlReadOnly and the grid is always locked.
			if (_Negocio._MultiplesTiendas)
			{
				spCodigoTienda.ReadOnly = true;
				mtgTiendas._ReadOnly = tlReadOnly;
			}
			else
			{
				spCodigoTienda.ReadOnly = tlReadOnly;
				mtgTiendas._ReadOnly = true;
			}
			btnObtenerWeb.Enabled = !tlReadOnly;
			btnRegistrar.Enabled = !tlReadOnly;
		}

		/// <summary>
		/// Safe to call repeatedly. When a binding already exists, ReadValue pulls the current
		/// _Negocio value into the control; otherwise the binding is created. DataBindings[0] is
		/// the binding added here as long as nothing else binds the control.
		/// </summary>
		public void _Binding()
		{
			if (ewtxtWebFidelizacion.DataBindings["Text"] != null)
			{
				ewtxtWebFidelizacion.DataBindings[0].ReadValue();
			}
			else
			{
				ewtxtWebFidelizacion.DataBindings.Add("Text", _Negocio, "_Url", formattingEnabled: true);
			}
			if (spCodigoTienda.DataBindings["Value"] != null)
			{
				spCodigoTienda.DataBindings[0].ReadValue();
			}
			else
			{
				spCodigoTienda.DataBindings.Add("Value", _Negocio, "_CodigoTienda", formattingEnabled: true);
			}
			if (ewchkAcumularPuntos.DataBindings["Checked"] != null)
			{
				ewchkAcumularPuntos.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkAcumularPuntos.DataBindings.Add("Checked", _Negocio, "_AcumularPuntos", formattingEnabled: true);
			}
			if (txtFcobFid.DataBindings["_Codigo"] != null)
			{
				txtFcobFid.DataBindings[0].ReadValue();
			}
			else
			{
				// The picker's browse condition and not-found message are set only on first
				// binding, limiting choices to payment methods in the company currency.
				txtFcobFid._Browser_Condicion = "moneda = " + DB.SQLString(_cMonedaEmpresa);
				txtFcobFid._Mensaje_No_Existe = "El código de la forma de cobro no existe o corresponde a una forma de cobro en una divisa diferente a la divisa de la empresa";
				txtFcobFid.DataBindings.Add("_Codigo", _Negocio, "_FcobroFideliza", formattingEnabled: true);
			}
			if (txtFcobReg.DataBindings["_Codigo"] != null)
			{
				txtFcobReg.DataBindings[0].ReadValue();
			}
			else
			{
				txtFcobReg._Browser_Condicion = "moneda = " + DB.SQLString(_cMonedaEmpresa);
				txtFcobReg._Mensaje_No_Existe = "El código de la forma de cobro no existe o corresponde a una forma de cobro en una divisa diferente a la divisa de la empresa";
				txtFcobReg.DataBindings.Add("_Codigo", _Negocio, "_FcobroRegalo", formattingEnabled: true);
			}
			if (ewchkPresentarPantalla.DataBindings["Checked"] != null)
			{
				ewchkPresentarPantalla.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkPresentarPantalla.DataBindings.Add("Checked", _Negocio, "_PresentarPantalla", formattingEnabled: true);
			}
			if (ewchkAcumularDirectamente.DataBindings["Checked"] != null)
			{
				ewchkAcumularDirectamente.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkAcumularDirectamente.DataBindings.Add("Checked", _Negocio, "_AcumularDirectamente", formattingEnabled: true);
			}
			if (ewchkLiquidarSecundarias.DataBindings["Checked"] != null)
			{
				ewchkLiquidarSecundarias.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkLiquidarSecundarias.DataBindings.Add("Checked", _Negocio, "_LiquidarSecundarias", formattingEnabled: true);
			}
			if (ewchkOrigenAbonos.DataBindings["Checked"] != null)
			{
				ewchkOrigenAbonos.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkOrigenAbonos.DataBindings.Add("Checked", _Negocio, "_OrigenAbonos", formattingEnabled: true);
			}
			if (ewchkMultiplesTiendas.DataBindings["Checked"] != null)
			{
				ewchkMultiplesTiendas.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkMultiplesTiendas.DataBindings.Add("Checked", _Negocio, "_MultiplesTiendas", formattingEnabled: true);
			}
			// A null _Grid marks the first binding, so the grid is attached and the key and event
			// handlers are subscribed only once; subscribing again would run the handlers twice.
			if (_Negocio._ArticuloRegalos._Grid == null)
			{
				_Negocio._ArticuloRegalos._Grid = mtgRegalos;
				mtgRegalos._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				_btBrowTarifa._Condicion = "moneda = " + DB.SQLString(_cMonedaEmpresa);
				mtgRegalos._TeclaF4("_Tarifa", _btBrowTarifa);
				mtgRegalos._TeclaF4("_Articulo", _btBrowArticulo);
				mtgRegalos._TeclaF5("_Tarifa", _btManteTarifa);
				mtgRegalos._TeclaF5("_Articulo", _btManteArticulo);
			}
			if (_Negocio._Multitiendas._Grid == null)
			{
				_Negocio._Multitiendas._Grid = mtgTiendas;
				mtgTiendas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				mtgTiendas._TeclaF4("_Letra", _btBrowLetra);
				mtgTiendas._TeclaF5("_Letra", _btManteLetra);
				mtgTiendas._Row_New_After += mtgTiendas__Row_New_After;
				mtgTiendas._Grid.DataError += _Grid_DataError;
			}
			if (_Negocio._MultiplesTiendas)
			{
				spCodigoTienda.ReadOnly = true;
				// The grid or the store code is editable only while the maintenance state is
				// EntrandoNuevo or EditandoRegistro.
				mtgTiendas._ReadOnly = _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && !(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
			}
			else
			{
				spCodigoTienda.ReadOnly = _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && !(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
				mtgTiendas._ReadOnly = true;
			}
		}

		private void _Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			FUNCTIONS._MessageBox("Error de introducción de datos. Debe rellenar correctamente las casillas de múltiples tiendas", "Multitienda", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Gives the new row the next store code, one more than the highest _Codigo in the grid.
		/// For example, codes 1, 4 and 2 give 5. A null cell converts to 0, so with no other rows
		/// the first code is 1.
		/// </summary>
		private void mtgTiendas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
		{
			int num = 0;
			Negocio.Clases.Configfideliza.Multitiendas.Tienda tienda = (Negocio.Clases.Configfideliza.Multitiendas.Tienda)tdgvRowLastInsert.DataBoundItem;
			foreach (DataGridViewRow row in mtgTiendas._Grid.Rows)
			{
				num = Math.Max(Convert.ToInt32(row.Cells["_Codigo"].Value), num);
			}
			tienda._Codigo = num + 1;
		}

		public ewMante _ewMante
		{
			get
			{
				return _Negocio._ewMante;
			}
			set
			{
				_Negocio._ewMante = value;
			}
		}

		/// <summary>
		/// Checks the trimmed web name. A blank value shows a warning and moves focus back;
		/// otherwise nothing happens unless the user agrees to save first.
		/// </summary>
		private void cmdComprobarDisponibilidad_Click(object sender, EventArgs e)
		{
			string text = ewtxtWebFidelizacion.Text.Trim();
			if (!string.IsNullOrWhiteSpace(text))
			{
				if (FUNCTIONS._MessageBox("Antes de poder comprobar la disponibilidad del servidor deben actualizarse los cambios. ¿Desea aceptar la configuración actual?", "Guardar cambios", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					fideliza _FIDELIZA = FIDELIZA._Get_Objeto_Fideliza();
					// The saved configuration is what the web service reloads from. A load failure
					// only copies the error message and does not stop the test below.
					_FIDELIZA._Configuracion._Save();
					if (!_FIDELIZA._FidelizaWS._Load(_FIDELIZA._Configuracion._Url, _FIDELIZA._Configuracion._MultiplesTiendas, _FIDELIZA._Configuracion._CodigoTienda))
					{
						_FIDELIZA._Error_Message = _FIDELIZA._FidelizaWS._Error_Message;
					}
					// Tests the name typed in the text box.
					_Negocio._ofideliza._FidelizaFuncs._Probar_Url_Fideliza(text);
				}
			}
			else
			{
				FUNCTIONS._MessageBox("Debe informar el nombre de la web de fidelización para realizar la comprobación.", "Probar URL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				ewtxtWebFidelizacion.Focus();
			}
		}

		/// <summary>
		/// Runs after the checkbox has toggled, so Checked is the new state. If both conditions
		/// fail, the store-code message replaces the series message, so only one message is shown
		/// before the box is unchecked again.
		/// </summary>
		private void ewchkMultiplesTiendas_Click(object sender, EventArgs e)
		{
			if (ewchkMultiplesTiendas.Checked)
			{
				string text = string.Empty;
				if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_FactSer")))
				{
					text = "Debe activar la series de venta en la configuración de empresa" + Environment.NewLine + "para poder activar la gestión de multitienda por serie de venta.";
				}
				if (spCodigoTienda.Value != 0m)
				{
					text = "Esta opción únicamente se puede activar si el campo número de tienda está a cero.";
				}
				if (string.IsNullOrWhiteSpace(text))
				{
					spCodigoTienda.ReadOnly = true;
					mtgTiendas._ReadOnly = false;
					return;
				}
				FUNCTIONS._MessageBox(text, "Multitienda", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				ewchkMultiplesTiendas.Checked = false;
			}
			else
			{
				spCodigoTienda.ReadOnly = false;
				mtgTiendas._ReadOnly = true;
			}
		}

		/// <summary>
		/// Resets a nonzero code to 0 while multi-store is checked. The reset raises ValueChanged
		/// again, but the condition is then false, so it does not loop.
		/// </summary>
		private void spCodigoTienda_ValueChanged(object sender, EventArgs e)
		{
			if (spCodigoTienda.Value != 0m && ewchkMultiplesTiendas.Checked)
			{
				FUNCTIONS._MessageBox("No puede asignar un código de tienda único. Desmarque la opción de multitienda en la pestaña de avanzadas.", "Código tienda", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				spCodigoTienda.Value = 0m;
			}
		}

		/// <summary>
		/// Queries registrocheck.php with the license and a SHA1 token. A non-blank
		/// FIDELIZA._Entorno is inserted as an extra subdomain, so "x" gives "registro.x." before
		/// the domain.
		/// </summary>
		private void btnObtenerWeb_Click(object sender, EventArgs e)
		{
			string currentContent = "";
			string empresa = LICENCIAS._Licencia;
			string url = FUNCTIONS._SHA1("#" + empresa + "TOKEN_SALT_PLACEHOLDER");
			FUNCTIONS.EstablecerProtocoloTLS();
			string url2 = FIDELIZA._ProtocoloWeb + "://registro." + ((!string.IsNullOrWhiteSpace(FIDELIZA._Entorno)) ? (FIDELIZA._Entorno + ".") : "") + "loyaltyportal.example/admin/registrocheck.php?licencia=" + empresa + "&token=" + url;
			// The request is made before the try block, so only deserialization and the steps
			// after it are caught and logged below.
			string text = FUNCTIONS.Realizar_Peticion_Web(url2, ref currentContent);
			try
			{
				// The response is expected as JSON with nombreWeb and msgError. A blank nombreWeb
				// shows msgError instead of changing anything.
				CheckRegistro checkRegistro = new JavaScriptSerializer().Deserialize<CheckRegistro>(text);
				if (!string.IsNullOrWhiteSpace(checkRegistro.nombreWeb))
				{
					FUNCTIONS._MessageBox("Nombre web fidelización obtenido correctamente: " + checkRegistro.nombreWeb, "Consulta web", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// Both the business property and the text box are set, so the value and the
					// display match immediately.
					_Negocio._Url = checkRegistro.nombreWeb;
					ewtxtWebFidelizacion.Text = checkRegistro.nombreWeb;
				}
				else
				{
					FUNCTIONS._MessageBox("No se ha podido consultar el nombre web fidelización: (" + checkRegistro.msgError + ")", "Consulta web", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				FUNCTIONS._MessageBox("Se ha producido un error en la consulta de la web", "Consulta web", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				DB.Registrar_Error(ex);
			}
		}

		/// <summary>
		/// Builds the same license and token query string as btnObtenerWeb, but for registro.php,
		/// and opens it with Process.Start.
		/// </summary>
		private void btnRegistrar_Click(object sender, EventArgs e)
		{
			string text = LICENCIAS._Licencia;
			string str = FUNCTIONS._SHA1("#" + text + "TOKEN_SALT_PLACEHOLDER");
			Process.Start(FIDELIZA._ProtocoloWeb + "://registro." + ((!string.IsNullOrWhiteSpace(FIDELIZA._Entorno)) ? (FIDELIZA._Entorno + ".") : "") + "loyaltyportal.example/admin/registro.php?licencia=" + text + "&token=" + str);
		}

		/// <summary>
		/// Disposes the designer components container before the base class releases the controls.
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
		/// Builds three tabs: General for the web, store code, gift grid and payment methods;
		/// Opciones for the checkboxes; and Avanzadas for multi-store. It wires the click and
		/// ValueChanged handlers, caps the store code at 999, and loads both payment pickers' code
		/// lists from resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configfideliza));
			ewtabfideliza = new brinoria.objetos.ewtabcontrol();
			tabPageGeneral = new System.Windows.Forms.TabPage();
			ewFlowFideliza = new brinoria.objetos.ewFlowLayoutPanel();
			ewFlowPanelFidelizaConfWeb = new brinoria.objetos.ewFlowLayoutPanel();
			ewPanelFidelizaConfWeb = new brinoria.objetos.UserControls.ewPanelTitulo();
			ewpanelWebFidelizacion = new brinoria.objetos.ewpanel();
			ewlblWebFidelizacion = new brinoria.objetos.ewlabel();
			ewtxtWebFidelizacion = new brinoria.objetos.ewtextbox();
			cmdComprobarDisponibilidad = new brinoria.objetos.ewbutton();
			ewPanelCodigoTienda = new brinoria.objetos.ewpanel();
			btnRegistrar = new brinoria.objetos.ewbutton();
			btnObtenerWeb = new brinoria.objetos.ewbutton();
			ewlblCodigoTienda = new brinoria.objetos.ewlabel();
			spCodigoTienda = new brinoria.objetos.ewnumericupdown();
			ewFlowPanelFidelizaConfGestion = new brinoria.objetos.ewFlowLayoutPanel();
			ewPanelFidelizaConfGestion = new brinoria.objetos.UserControls.ewPanelTitulo();
			ewPanelAcumularPuntos = new brinoria.objetos.ewpanel();
			mtgRegalos = new brinoria.objetos.UserControls.Mantegrid();
			ewFlowPanelFidelizaConfTpv = new brinoria.objetos.ewFlowLayoutPanel();
			ewPanelFidelizaConfTpv = new brinoria.objetos.UserControls.ewPanelTitulo();
			ewPanelFcobFid = new brinoria.objetos.ewpanel();
			txtFcobFid = new brinoria.txtbox.UserControls.txtFormaCobro();
			ewlblFcobFid = new brinoria.objetos.ewlabel();
			ewPanelFcobReg = new brinoria.objetos.ewpanel();
			txtFcobReg = new brinoria.txtbox.UserControls.txtFormaCobro();
			ewlblFcobReg = new brinoria.objetos.ewlabel();
			tabPageOpciones = new System.Windows.Forms.TabPage();
			ewFlowPanelFidelizaOpciones = new brinoria.objetos.ewFlowLayoutPanel();
			ewPanelFidelizaOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
			ewPanelPresentarPantalla = new brinoria.objetos.ewpanel();
			ewchkPresentarPantalla = new brinoria.objetos.ewcheckbox();
			ewPanelAcumularDirectamente = new brinoria.objetos.ewpanel();
			ewchkAcumularDirectamente = new brinoria.objetos.ewcheckbox();
			ewPanelLiquidarSecundarias = new brinoria.objetos.ewpanel();
			ewchkLiquidarSecundarias = new brinoria.objetos.ewcheckbox();
			ewPanelOrigenAbonos = new brinoria.objetos.ewpanel();
			ewchkOrigenAbonos = new brinoria.objetos.ewcheckbox();
			ewPanelAcumularTraspaso = new brinoria.objetos.ewpanel();
			ewchkAcumularPuntos = new brinoria.objetos.ewcheckbox();
			tabPageAvanzadas = new System.Windows.Forms.TabPage();
			ewFlowAvanzadas = new brinoria.objetos.ewFlowLayoutPanel();
			ewPanelFidelizaTiendas = new brinoria.objetos.UserControls.ewPanelTitulo();
			ewPanelMultiplesTiendas = new brinoria.objetos.ewpanel();
			ewchkMultiplesTiendas = new brinoria.objetos.ewcheckbox();
			ewPanelGridTiendas = new brinoria.objetos.ewpanel();
			mtgTiendas = new brinoria.objetos.UserControls.Mantegrid();
			ewtabfideliza.SuspendLayout();
			tabPageGeneral.SuspendLayout();
			ewFlowFideliza.SuspendLayout();
			ewFlowPanelFidelizaConfWeb.SuspendLayout();
			ewPanelFidelizaConfWeb.SuspendLayout();
			ewpanelWebFidelizacion.SuspendLayout();
			ewPanelCodigoTienda.SuspendLayout();
			spCodigoTienda.BeginInit();
			ewFlowPanelFidelizaConfGestion.SuspendLayout();
			ewPanelFidelizaConfGestion.SuspendLayout();
			ewPanelAcumularPuntos.SuspendLayout();
			ewFlowPanelFidelizaConfTpv.SuspendLayout();
			ewPanelFidelizaConfTpv.SuspendLayout();
			ewPanelFcobFid.SuspendLayout();
			ewPanelFcobReg.SuspendLayout();
			tabPageOpciones.SuspendLayout();
			ewFlowPanelFidelizaOpciones.SuspendLayout();
			ewPanelFidelizaOpciones.SuspendLayout();
			ewPanelPresentarPantalla.SuspendLayout();
			ewPanelAcumularDirectamente.SuspendLayout();
			ewPanelLiquidarSecundarias.SuspendLayout();
			ewPanelOrigenAbonos.SuspendLayout();
			ewPanelAcumularTraspaso.SuspendLayout();
			tabPageAvanzadas.SuspendLayout();
			ewFlowAvanzadas.SuspendLayout();
			ewPanelFidelizaTiendas.SuspendLayout();
			ewPanelMultiplesTiendas.SuspendLayout();
			ewPanelGridTiendas.SuspendLayout();
			SuspendLayout();
			ewtabfideliza._NavegacionTeclasEspeciales = false;
			ewtabfideliza._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewtabfideliza._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewtabfideliza.Controls.Add(tabPageGeneral);
			ewtabfideliza.Controls.Add(tabPageOpciones);
			ewtabfideliza.Controls.Add(tabPageAvanzadas);
			ewtabfideliza.Dock = System.Windows.Forms.DockStyle.Fill;
			ewtabfideliza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewtabfideliza.Location = new System.Drawing.Point(0, 0);
			ewtabfideliza.Name = "ewtabfideliza";
			ewtabfideliza.SelectedIndex = 0;
			ewtabfideliza.Size = new System.Drawing.Size(708, 436);
			ewtabfideliza.TabIndex = 5;
			tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
			tabPageGeneral.Controls.Add(ewFlowFideliza);
			tabPageGeneral.Location = new System.Drawing.Point(4, 25);
			tabPageGeneral.Name = "tabPageGeneral";
			tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
			tabPageGeneral.Size = new System.Drawing.Size(700, 407);
			tabPageGeneral.TabIndex = 0;
			tabPageGeneral.Text = "General";
			ewFlowFideliza.Controls.Add(ewFlowPanelFidelizaConfWeb);
			ewFlowFideliza.Controls.Add(ewFlowPanelFidelizaConfGestion);
			ewFlowFideliza.Controls.Add(ewFlowPanelFidelizaConfTpv);
			ewFlowFideliza.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			ewFlowFideliza.Location = new System.Drawing.Point(0, 0);
			ewFlowFideliza.Name = "ewFlowFideliza";
			ewFlowFideliza.Size = new System.Drawing.Size(694, 401);
			ewFlowFideliza.TabIndex = 0;
			ewFlowPanelFidelizaConfWeb.AutoSize = true;
			ewFlowPanelFidelizaConfWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewFlowPanelFidelizaConfWeb.Controls.Add(ewPanelFidelizaConfWeb);
			ewFlowPanelFidelizaConfWeb.Controls.Add(ewpanelWebFidelizacion);
			ewFlowPanelFidelizaConfWeb.Controls.Add(ewPanelCodigoTienda);
			ewFlowPanelFidelizaConfWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			ewFlowPanelFidelizaConfWeb.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			ewFlowPanelFidelizaConfWeb.Location = new System.Drawing.Point(3, 3);
			ewFlowPanelFidelizaConfWeb.Name = "ewFlowPanelFidelizaConfWeb";
			ewFlowPanelFidelizaConfWeb.Size = new System.Drawing.Size(660, 91);
			ewFlowPanelFidelizaConfWeb.TabIndex = 0;
			ewPanelFidelizaConfWeb._Panel.AllowDrop = true;
			ewPanelFidelizaConfWeb._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelFidelizaConfWeb._Panel.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfWeb._Panel.Margin = new System.Windows.Forms.Padding(4);
			ewPanelFidelizaConfWeb._Panel.Name = "_Panel";
			ewPanelFidelizaConfWeb._Panel.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			ewPanelFidelizaConfWeb._Panel.Size = new System.Drawing.Size(666, 16);
			ewPanelFidelizaConfWeb._Panel.TabIndex = 1;
			ewPanelFidelizaConfWeb._Titulo = "Configuración web";
			ewPanelFidelizaConfWeb.AllowDrop = true;
			ewPanelFidelizaConfWeb.BackColor = System.Drawing.SystemColors.Control;
			ewPanelFidelizaConfWeb.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ewPanelFidelizaConfWeb.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfWeb.Margin = new System.Windows.Forms.Padding(0);
			ewPanelFidelizaConfWeb.Name = "ewPanelFidelizaConfWeb";
			ewPanelFidelizaConfWeb.Size = new System.Drawing.Size(660, 25);
			ewPanelFidelizaConfWeb.TabIndex = 0;
			ewpanelWebFidelizacion.AutoSize = true;
			ewpanelWebFidelizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewpanelWebFidelizacion.Controls.Add(ewlblWebFidelizacion);
			ewpanelWebFidelizacion.Controls.Add(ewtxtWebFidelizacion);
			ewpanelWebFidelizacion.Controls.Add(cmdComprobarDisponibilidad);
			ewpanelWebFidelizacion.Font = new System.Drawing.Font("Arial", 9.5F);
			ewpanelWebFidelizacion.Location = new System.Drawing.Point(3, 27);
			ewpanelWebFidelizacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			ewpanelWebFidelizacion.Name = "ewpanelWebFidelizacion";
			ewpanelWebFidelizacion.Size = new System.Drawing.Size(641, 29);
			ewpanelWebFidelizacion.TabIndex = 1;
			ewlblWebFidelizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			ewlblWebFidelizacion.AutoSize = true;
			ewlblWebFidelizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewlblWebFidelizacion.Location = new System.Drawing.Point(10, 5);
			ewlblWebFidelizacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			ewlblWebFidelizacion.Name = "ewlblWebFidelizacion";
			ewlblWebFidelizacion.Size = new System.Drawing.Size(157, 17);
			ewlblWebFidelizacion.TabIndex = 0;
			ewlblWebFidelizacion.Text = "Nombre web fidelización:";
			ewtxtWebFidelizacion._CanChangeStyle = false;
			ewtxtWebFidelizacion._ErrorValidation = false;
			ewtxtWebFidelizacion._NoMostrarTecladoTactil = false;
			ewtxtWebFidelizacion._PasswordChar = '\0';
			ewtxtWebFidelizacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			ewtxtWebFidelizacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			ewtxtWebFidelizacion._SoloNumeros = false;
			ewtxtWebFidelizacion._Tactil_Teclat_Numeric = false;
			ewtxtWebFidelizacion._Tooltip = "";
			ewtxtWebFidelizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewtxtWebFidelizacion.Location = new System.Drawing.Point(176, 2);
			ewtxtWebFidelizacion.Name = "ewtxtWebFidelizacion";
			ewtxtWebFidelizacion.Size = new System.Drawing.Size(237, 24);
			ewtxtWebFidelizacion.TabIndex = 1;
			cmdComprobarDisponibilidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			cmdComprobarDisponibilidad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			cmdComprobarDisponibilidad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			cmdComprobarDisponibilidad._Tooltip = "";
			cmdComprobarDisponibilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			cmdComprobarDisponibilidad.Location = new System.Drawing.Point(440, 1);
			cmdComprobarDisponibilidad.Name = "cmdComprobarDisponibilidad";
			cmdComprobarDisponibilidad.Size = new System.Drawing.Size(198, 23);
			cmdComprobarDisponibilidad.TabIndex = 2;
			cmdComprobarDisponibilidad.Text = "Comprobar conexión";
			cmdComprobarDisponibilidad.Click += new System.EventHandler(cmdComprobarDisponibilidad_Click);
			ewPanelCodigoTienda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelCodigoTienda.Controls.Add(btnRegistrar);
			ewPanelCodigoTienda.Controls.Add(btnObtenerWeb);
			ewPanelCodigoTienda.Controls.Add(ewlblCodigoTienda);
			ewPanelCodigoTienda.Controls.Add(spCodigoTienda);
			ewPanelCodigoTienda.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelCodigoTienda.Location = new System.Drawing.Point(3, 60);
			ewPanelCodigoTienda.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			ewPanelCodigoTienda.Name = "ewPanelCodigoTienda";
			ewPanelCodigoTienda.Size = new System.Drawing.Size(642, 29);
			ewPanelCodigoTienda.TabIndex = 2;
			btnRegistrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			btnRegistrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			btnRegistrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			btnRegistrar._Tooltip = "";
			btnRegistrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			btnRegistrar.Location = new System.Drawing.Point(542, 2);
			btnRegistrar.Name = "btnRegistrar";
			btnRegistrar.Size = new System.Drawing.Size(97, 25);
			btnRegistrar.TabIndex = 3;
			btnRegistrar.Text = "Registrar web";
			btnRegistrar.UseVisualStyleBackColor = true;
			btnRegistrar.Click += new System.EventHandler(btnRegistrar_Click);
			btnObtenerWeb._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			btnObtenerWeb._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			btnObtenerWeb._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			btnObtenerWeb._Tooltip = "";
			btnObtenerWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			btnObtenerWeb.Location = new System.Drawing.Point(440, 2);
			btnObtenerWeb.Name = "btnObtenerWeb";
			btnObtenerWeb.Size = new System.Drawing.Size(96, 25);
			btnObtenerWeb.TabIndex = 2;
			btnObtenerWeb.Text = "Obtener web";
			btnObtenerWeb.UseVisualStyleBackColor = true;
			btnObtenerWeb.Click += new System.EventHandler(btnObtenerWeb_Click);
			ewlblCodigoTienda._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			ewlblCodigoTienda.AutoSize = true;
			ewlblCodigoTienda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewlblCodigoTienda.Location = new System.Drawing.Point(10, 4);
			ewlblCodigoTienda.Name = "ewlblCodigoTienda";
			ewlblCodigoTienda.Size = new System.Drawing.Size(113, 17);
			ewlblCodigoTienda.TabIndex = 0;
			ewlblCodigoTienda.Text = "Código de tienda:";
			spCodigoTienda._ErrorValidation = false;
			spCodigoTienda._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			spCodigoTienda._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			spCodigoTienda._ReadOnly = false;
			spCodigoTienda._SelectOnEntry = false;
			spCodigoTienda._Tooltip = "";
			spCodigoTienda.BackColor = System.Drawing.SystemColors.Window;
			spCodigoTienda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			spCodigoTienda.ForeColor = System.Drawing.SystemColors.ControlText;
			spCodigoTienda.Location = new System.Drawing.Point(176, 2);
			spCodigoTienda.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
			spCodigoTienda.Name = "spCodigoTienda";
			spCodigoTienda.Size = new System.Drawing.Size(128, 24);
			spCodigoTienda.TabIndex = 1;
			spCodigoTienda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			spCodigoTienda.Value = new decimal(new int[4] { 0, 0, 0, 0 });
			spCodigoTienda.ValueChanged += new System.EventHandler(spCodigoTienda_ValueChanged);
			ewFlowPanelFidelizaConfGestion.AutoScroll = true;
			ewFlowPanelFidelizaConfGestion.AutoSize = true;
			ewFlowPanelFidelizaConfGestion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewFlowPanelFidelizaConfGestion.Controls.Add(ewPanelFidelizaConfGestion);
			ewFlowPanelFidelizaConfGestion.Controls.Add(ewPanelAcumularPuntos);
			ewFlowPanelFidelizaConfGestion.Dock = System.Windows.Forms.DockStyle.Fill;
			ewFlowPanelFidelizaConfGestion.Location = new System.Drawing.Point(3, 97);
			ewFlowPanelFidelizaConfGestion.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			ewFlowPanelFidelizaConfGestion.Name = "ewFlowPanelFidelizaConfGestion";
			ewFlowPanelFidelizaConfGestion.Size = new System.Drawing.Size(660, 175);
			ewFlowPanelFidelizaConfGestion.TabIndex = 1;
			ewPanelFidelizaConfGestion._Panel.AllowDrop = true;
			ewPanelFidelizaConfGestion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelFidelizaConfGestion._Panel.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfGestion._Panel.Margin = new System.Windows.Forms.Padding(4);
			ewPanelFidelizaConfGestion._Panel.Name = "_Panel";
			ewPanelFidelizaConfGestion._Panel.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			ewPanelFidelizaConfGestion._Panel.Size = new System.Drawing.Size(666, 16);
			ewPanelFidelizaConfGestion._Panel.TabIndex = 1;
			ewPanelFidelizaConfGestion._Titulo = "Artículos de regalo";
			ewPanelFidelizaConfGestion.AllowDrop = true;
			ewPanelFidelizaConfGestion.BackColor = System.Drawing.SystemColors.Control;
			ewPanelFidelizaConfGestion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ewPanelFidelizaConfGestion.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfGestion.Margin = new System.Windows.Forms.Padding(0);
			ewPanelFidelizaConfGestion.Name = "ewPanelFidelizaConfGestion";
			ewPanelFidelizaConfGestion.Size = new System.Drawing.Size(660, 25);
			ewPanelFidelizaConfGestion.TabIndex = 0;
			ewPanelAcumularPuntos.AutoSize = true;
			ewPanelAcumularPuntos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelAcumularPuntos.Controls.Add(mtgRegalos);
			ewPanelAcumularPuntos.Dock = System.Windows.Forms.DockStyle.Fill;
			ewPanelAcumularPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelAcumularPuntos.Location = new System.Drawing.Point(0, 25);
			ewPanelAcumularPuntos.Margin = new System.Windows.Forms.Padding(0);
			ewPanelAcumularPuntos.Name = "ewPanelAcumularPuntos";
			ewPanelAcumularPuntos.Size = new System.Drawing.Size(660, 150);
			ewPanelAcumularPuntos.TabIndex = 1;
			mtgRegalos._Anadir_Location = new System.Drawing.Point(0, 0);
			mtgRegalos._Anadir_Text = "Añadir";
			mtgRegalos._Anadir_Tooltip = "";
			mtgRegalos._Borrar_Location = new System.Drawing.Point(82, 221);
			mtgRegalos._Borrar_Text = "Borrar";
			mtgRegalos._Borrar_Tooltip = "";
			mtgRegalos._CurrentCel = null;
			mtgRegalos._Insertar_Text = "Insertar";
			mtgRegalos._Insertar_Tooltip = "";
			mtgRegalos._InsertarConIntro = true;
			mtgRegalos._ManteTRel = null;
			mtgRegalos._MostrarBrowMante = false;
			mtgRegalos._ReadOnly = false;
			mtgRegalos._RecuadroVisible = false;
			mtgRegalos._Tactil = false;
			mtgRegalos._Texto_Borrar_Registro = "";
			mtgRegalos.AutoSize = true;
			mtgRegalos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			mtgRegalos.Dock = System.Windows.Forms.DockStyle.Fill;
			mtgRegalos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			mtgRegalos.Location = new System.Drawing.Point(0, 0);
			mtgRegalos.Margin = new System.Windows.Forms.Padding(0);
			mtgRegalos.Name = "mtgRegalos";
			mtgRegalos.Size = new System.Drawing.Size(660, 150);
			mtgRegalos.TabIndex = 2;
			ewFlowPanelFidelizaConfTpv.AutoSize = true;
			ewFlowPanelFidelizaConfTpv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewFlowPanelFidelizaConfTpv.Controls.Add(ewPanelFidelizaConfTpv);
			ewFlowPanelFidelizaConfTpv.Controls.Add(ewPanelFcobFid);
			ewFlowPanelFidelizaConfTpv.Controls.Add(ewPanelFcobReg);
			ewFlowPanelFidelizaConfTpv.Dock = System.Windows.Forms.DockStyle.Fill;
			ewFlowPanelFidelizaConfTpv.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			ewFlowPanelFidelizaConfTpv.Location = new System.Drawing.Point(3, 275);
			ewFlowPanelFidelizaConfTpv.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			ewFlowPanelFidelizaConfTpv.Name = "ewFlowPanelFidelizaConfTpv";
			ewFlowPanelFidelizaConfTpv.Size = new System.Drawing.Size(660, 89);
			ewFlowPanelFidelizaConfTpv.TabIndex = 2;
			ewPanelFidelizaConfTpv._Panel.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfTpv._Panel.Margin = new System.Windows.Forms.Padding(4);
			ewPanelFidelizaConfTpv._Panel.Name = "_Panel";
			ewPanelFidelizaConfTpv._Panel.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			ewPanelFidelizaConfTpv._Panel.Size = new System.Drawing.Size(666, 16);
			ewPanelFidelizaConfTpv._Panel.TabIndex = 1;
			ewPanelFidelizaConfTpv._Titulo = "Configuración de TPV";
			ewPanelFidelizaConfTpv.AllowDrop = true;
			ewPanelFidelizaConfTpv.BackColor = System.Drawing.SystemColors.Control;
			ewPanelFidelizaConfTpv.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ewPanelFidelizaConfTpv.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaConfTpv.Margin = new System.Windows.Forms.Padding(0);
			ewPanelFidelizaConfTpv.Name = "ewPanelFidelizaConfTpv";
			ewPanelFidelizaConfTpv.Size = new System.Drawing.Size(660, 25);
			ewPanelFidelizaConfTpv.TabIndex = 0;
			ewPanelFcobFid.AutoSize = true;
			ewPanelFcobFid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelFcobFid.Controls.Add(txtFcobFid);
			ewPanelFcobFid.Controls.Add(ewlblFcobFid);
			ewPanelFcobFid.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelFcobFid.Location = new System.Drawing.Point(3, 28);
			ewPanelFcobFid.Name = "ewPanelFcobFid";
			ewPanelFcobFid.Size = new System.Drawing.Size(641, 29);
			ewPanelFcobFid.TabIndex = 1;
			txtFcobFid._Alto_Despleg_Combo = 106;
			txtFcobFid._Ancho_Despleg_Combo = 197;
			txtFcobFid._AnchoCombo = 0;
			txtFcobFid._Autoload_Mante_FirstValue = false;
			txtFcobFid._CaracterAncho = ' ';
			txtFcobFid._Consultar_Usuario_Seleccion_Multiple = true;
			txtFcobFid._CrearManteSiCodigoNoExiste = true;
			txtFcobFid._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			txtFcobFid._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtFcobFid._ListaTodosCodigos");
			txtFcobFid._MensajeNoSePuedeCrear = "El código no es válido.";
			txtFcobFid._Mostrar_Mensaje = true;
			txtFcobFid._PermitirFiltradoAutomaticoTextoParcial = true;
			txtFcobFid._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			txtFcobFid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			txtFcobFid.Location = new System.Drawing.Point(277, 2);
			txtFcobFid.Margin = new System.Windows.Forms.Padding(2);
			txtFcobFid.Name = "txtFcobFid";
			txtFcobFid.Size = new System.Drawing.Size(362, 25);
			txtFcobFid.TabIndex = 1;
			ewlblFcobFid._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			ewlblFcobFid.AutoSize = true;
			ewlblFcobFid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewlblFcobFid.Location = new System.Drawing.Point(10, 6);
			ewlblFcobFid.Name = "ewlblFcobFid";
			ewlblFcobFid.Size = new System.Drawing.Size(260, 17);
			ewlblFcobFid.TabIndex = 0;
			ewlblFcobFid.Text = "Forma de cobro de tarjetas de fidelización:";
			ewPanelFcobReg.AutoSize = true;
			ewPanelFcobReg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelFcobReg.Controls.Add(txtFcobReg);
			ewPanelFcobReg.Controls.Add(ewlblFcobReg);
			ewPanelFcobReg.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelFcobReg.Location = new System.Drawing.Point(3, 60);
			ewPanelFcobReg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			ewPanelFcobReg.Name = "ewPanelFcobReg";
			ewPanelFcobReg.Size = new System.Drawing.Size(641, 29);
			ewPanelFcobReg.TabIndex = 2;
			txtFcobReg._Alto_Despleg_Combo = 106;
			txtFcobReg._Ancho_Despleg_Combo = 197;
			txtFcobReg._AnchoCombo = 0;
			txtFcobReg._Autoload_Mante_FirstValue = false;
			txtFcobReg._CaracterAncho = ' ';
			txtFcobReg._Consultar_Usuario_Seleccion_Multiple = true;
			txtFcobReg._CrearManteSiCodigoNoExiste = true;
			txtFcobReg._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			txtFcobReg._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtFcobReg._ListaTodosCodigos");
			txtFcobReg._MensajeNoSePuedeCrear = "El código no es válido.";
			txtFcobReg._Mostrar_Mensaje = true;
			txtFcobReg._PermitirFiltradoAutomaticoTextoParcial = true;
			txtFcobReg._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			txtFcobReg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			txtFcobReg.Location = new System.Drawing.Point(277, 2);
			txtFcobReg.Margin = new System.Windows.Forms.Padding(2);
			txtFcobReg.Name = "txtFcobReg";
			txtFcobReg.Size = new System.Drawing.Size(362, 25);
			txtFcobReg.TabIndex = 1;
			ewlblFcobReg._Localizacion = brinoria.interficies.LocalizacionOpcion.Seguridad;
			ewlblFcobReg.AutoSize = true;
			ewlblFcobReg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewlblFcobReg.Location = new System.Drawing.Point(10, 6);
			ewlblFcobReg.Name = "ewlblFcobReg";
			ewlblFcobReg.Size = new System.Drawing.Size(233, 17);
			ewlblFcobReg.TabIndex = 0;
			ewlblFcobReg.Text = "Forma de cobro de tarjetas de regalo:";
			tabPageOpciones.BackColor = System.Drawing.SystemColors.Control;
			tabPageOpciones.Controls.Add(ewFlowPanelFidelizaOpciones);
			tabPageOpciones.Location = new System.Drawing.Point(4, 25);
			tabPageOpciones.Name = "tabPageOpciones";
			tabPageOpciones.Padding = new System.Windows.Forms.Padding(3);
			tabPageOpciones.Size = new System.Drawing.Size(700, 407);
			tabPageOpciones.TabIndex = 2;
			tabPageOpciones.Text = "Opciones";
			ewFlowPanelFidelizaOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelFidelizaOpciones);
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelPresentarPantalla);
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelAcumularDirectamente);
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelLiquidarSecundarias);
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelOrigenAbonos);
			ewFlowPanelFidelizaOpciones.Controls.Add(ewPanelAcumularTraspaso);
			ewFlowPanelFidelizaOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			ewFlowPanelFidelizaOpciones.Location = new System.Drawing.Point(3, 3);
			ewFlowPanelFidelizaOpciones.Name = "ewFlowPanelFidelizaOpciones";
			ewFlowPanelFidelizaOpciones.Size = new System.Drawing.Size(700, 407);
			ewFlowPanelFidelizaOpciones.TabIndex = 4;
			ewPanelFidelizaOpciones._Panel.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaOpciones._Panel.Name = "_Panel";
			ewPanelFidelizaOpciones._Panel.Size = new System.Drawing.Size(200, 60);
			ewPanelFidelizaOpciones._Panel.TabIndex = 1;
			ewPanelFidelizaOpciones._Titulo = "Opciones";
			ewPanelFidelizaOpciones.AllowDrop = true;
			ewPanelFidelizaOpciones.BackColor = System.Drawing.SystemColors.Control;
			ewPanelFidelizaOpciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ewPanelFidelizaOpciones.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaOpciones.Margin = new System.Windows.Forms.Padding(0);
			ewPanelFidelizaOpciones.Name = "ewPanelFidelizaOpciones";
			ewPanelFidelizaOpciones.Size = new System.Drawing.Size(660, 25);
			ewPanelFidelizaOpciones.TabIndex = 0;
			ewPanelPresentarPantalla.AutoSize = true;
			ewPanelPresentarPantalla.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelPresentarPantalla.Controls.Add(ewchkPresentarPantalla);
			ewPanelPresentarPantalla.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelPresentarPantalla.Location = new System.Drawing.Point(3, 28);
			ewPanelPresentarPantalla.Name = "ewPanelPresentarPantalla";
			ewPanelPresentarPantalla.Size = new System.Drawing.Size(468, 28);
			ewPanelPresentarPantalla.TabIndex = 1;
			ewchkPresentarPantalla._GuardarEnSettings = false;
			ewchkPresentarPantalla._OpcionConfiguracion = "";
			ewchkPresentarPantalla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkPresentarPantalla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkPresentarPantalla.AutoSize = true;
			ewchkPresentarPantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkPresentarPantalla.Location = new System.Drawing.Point(13, 4);
			ewchkPresentarPantalla.Name = "ewchkPresentarPantalla";
			ewchkPresentarPantalla.Size = new System.Drawing.Size(452, 21);
			ewchkPresentarPantalla.TabIndex = 0;
			ewchkPresentarPantalla.Text = "Presentar la pantalla de acumulación de puntos en documentos de venta";
			ewchkPresentarPantalla.UseVisualStyleBackColor = true;
			ewPanelAcumularDirectamente.AutoSize = true;
			ewPanelAcumularDirectamente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelAcumularDirectamente.Controls.Add(ewchkAcumularDirectamente);
			ewPanelAcumularDirectamente.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelAcumularDirectamente.Location = new System.Drawing.Point(3, 62);
			ewPanelAcumularDirectamente.Name = "ewPanelAcumularDirectamente";
			ewPanelAcumularDirectamente.Size = new System.Drawing.Size(440, 27);
			ewPanelAcumularDirectamente.TabIndex = 2;
			ewchkAcumularDirectamente._GuardarEnSettings = false;
			ewchkAcumularDirectamente._OpcionConfiguracion = "";
			ewchkAcumularDirectamente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkAcumularDirectamente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkAcumularDirectamente.AutoSize = true;
			ewchkAcumularDirectamente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkAcumularDirectamente.Location = new System.Drawing.Point(13, 3);
			ewchkAcumularDirectamente.Name = "ewchkAcumularDirectamente";
			ewchkAcumularDirectamente.Size = new System.Drawing.Size(424, 21);
			ewchkAcumularDirectamente.TabIndex = 0;
			ewchkAcumularDirectamente.Text = "Acumular puntos directamente en clientes con tarjeta de fidelización";
			ewchkAcumularDirectamente.UseVisualStyleBackColor = true;
			ewPanelLiquidarSecundarias.AutoSize = true;
			ewPanelLiquidarSecundarias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelLiquidarSecundarias.Controls.Add(ewchkLiquidarSecundarias);
			ewPanelLiquidarSecundarias.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelLiquidarSecundarias.Location = new System.Drawing.Point(3, 95);
			ewPanelLiquidarSecundarias.Name = "ewPanelLiquidarSecundarias";
			ewPanelLiquidarSecundarias.Size = new System.Drawing.Size(325, 27);
			ewPanelLiquidarSecundarias.TabIndex = 3;
			ewchkLiquidarSecundarias._GuardarEnSettings = false;
			ewchkLiquidarSecundarias._OpcionConfiguracion = "";
			ewchkLiquidarSecundarias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkLiquidarSecundarias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkLiquidarSecundarias.AutoSize = true;
			ewchkLiquidarSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkLiquidarSecundarias.Location = new System.Drawing.Point(13, 3);
			ewchkLiquidarSecundarias.Name = "ewchkLiquidarSecundarias";
			ewchkLiquidarSecundarias.Size = new System.Drawing.Size(309, 21);
			ewchkLiquidarSecundarias.TabIndex = 0;
			ewchkLiquidarSecundarias.Text = "Permitir liquidar puntos con tarjetas secundarias";
			ewchkLiquidarSecundarias.UseVisualStyleBackColor = true;
			ewPanelOrigenAbonos.AutoSize = true;
			ewPanelOrigenAbonos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelOrigenAbonos.Controls.Add(ewchkOrigenAbonos);
			ewPanelOrigenAbonos.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelOrigenAbonos.Location = new System.Drawing.Point(3, 128);
			ewPanelOrigenAbonos.Name = "ewPanelOrigenAbonos";
			ewPanelOrigenAbonos.Size = new System.Drawing.Size(288, 27);
			ewPanelOrigenAbonos.TabIndex = 4;
			ewchkOrigenAbonos._GuardarEnSettings = false;
			ewchkOrigenAbonos._OpcionConfiguracion = "";
			ewchkOrigenAbonos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkOrigenAbonos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkOrigenAbonos.AutoSize = true;
			ewchkOrigenAbonos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkOrigenAbonos.Location = new System.Drawing.Point(13, 3);
			ewchkOrigenAbonos.Name = "ewchkOrigenAbonos";
			ewchkOrigenAbonos.Size = new System.Drawing.Size(272, 21);
			ewchkOrigenAbonos.TabIndex = 0;
			ewchkOrigenAbonos.Text = "Número de documento origen en abonos";
			ewchkOrigenAbonos.UseVisualStyleBackColor = true;
			ewPanelAcumularTraspaso.Controls.Add(ewchkAcumularPuntos);
			ewPanelAcumularTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelAcumularTraspaso.Location = new System.Drawing.Point(3, 161);
			ewPanelAcumularTraspaso.Name = "ewPanelAcumularTraspaso";
			ewPanelAcumularTraspaso.Size = new System.Drawing.Size(438, 26);
			ewPanelAcumularTraspaso.TabIndex = 5;
			ewchkAcumularPuntos._GuardarEnSettings = false;
			ewchkAcumularPuntos._OpcionConfiguracion = "";
			ewchkAcumularPuntos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkAcumularPuntos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkAcumularPuntos.AutoSize = true;
			ewchkAcumularPuntos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkAcumularPuntos.Location = new System.Drawing.Point(13, 3);
			ewchkAcumularPuntos.Name = "ewchkAcumularPuntos";
			ewchkAcumularPuntos.Size = new System.Drawing.Size(308, 21);
			ewchkAcumularPuntos.TabIndex = 0;
			ewchkAcumularPuntos.Text = "Acumular puntos para documentos traspasados";
			ewchkAcumularPuntos.UseVisualStyleBackColor = true;
			tabPageAvanzadas.BackColor = System.Drawing.SystemColors.Control;
			tabPageAvanzadas.Controls.Add(ewFlowAvanzadas);
			tabPageAvanzadas.Location = new System.Drawing.Point(4, 25);
			tabPageAvanzadas.Name = "tabPageAvanzadas";
			tabPageAvanzadas.Padding = new System.Windows.Forms.Padding(3);
			tabPageAvanzadas.Size = new System.Drawing.Size(700, 407);
			tabPageAvanzadas.TabIndex = 1;
			tabPageAvanzadas.Text = "Avanzadas";
			ewFlowAvanzadas.AutoSize = true;
			ewFlowAvanzadas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewFlowAvanzadas.Controls.Add(ewPanelFidelizaTiendas);
			ewFlowAvanzadas.Controls.Add(ewPanelMultiplesTiendas);
			ewFlowAvanzadas.Controls.Add(ewPanelGridTiendas);
			ewFlowAvanzadas.Dock = System.Windows.Forms.DockStyle.Fill;
			ewFlowAvanzadas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			ewFlowAvanzadas.Location = new System.Drawing.Point(3, 3);
			ewFlowAvanzadas.Name = "ewFlowAvanzadas";
			ewFlowAvanzadas.Size = new System.Drawing.Size(694, 401);
			ewFlowAvanzadas.TabIndex = 1;
			ewPanelFidelizaTiendas._Panel.AllowDrop = true;
			ewPanelFidelizaTiendas._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelFidelizaTiendas._Panel.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaTiendas._Panel.Margin = new System.Windows.Forms.Padding(4);
			ewPanelFidelizaTiendas._Panel.Name = "_Panel";
			ewPanelFidelizaTiendas._Panel.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			ewPanelFidelizaTiendas._Panel.Size = new System.Drawing.Size(670, 16);
			ewPanelFidelizaTiendas._Panel.TabIndex = 1;
			ewPanelFidelizaTiendas._Titulo = "Múltiples tiendas";
			ewPanelFidelizaTiendas.AllowDrop = true;
			ewPanelFidelizaTiendas.BackColor = System.Drawing.SystemColors.Control;
			ewPanelFidelizaTiendas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ewPanelFidelizaTiendas.Location = new System.Drawing.Point(0, 0);
			ewPanelFidelizaTiendas.Margin = new System.Windows.Forms.Padding(0);
			ewPanelFidelizaTiendas.Name = "ewPanelFidelizaTiendas";
			ewPanelFidelizaTiendas.Size = new System.Drawing.Size(679, 25);
			ewPanelFidelizaTiendas.TabIndex = 0;
			ewPanelMultiplesTiendas.AutoSize = true;
			ewPanelMultiplesTiendas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelMultiplesTiendas.Controls.Add(ewchkMultiplesTiendas);
			ewPanelMultiplesTiendas.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelMultiplesTiendas.Location = new System.Drawing.Point(3, 28);
			ewPanelMultiplesTiendas.Name = "ewPanelMultiplesTiendas";
			ewPanelMultiplesTiendas.Size = new System.Drawing.Size(216, 29);
			ewPanelMultiplesTiendas.TabIndex = 1;
			ewchkMultiplesTiendas._GuardarEnSettings = false;
			ewchkMultiplesTiendas._OpcionConfiguracion = "";
			ewchkMultiplesTiendas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewchkMultiplesTiendas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewchkMultiplesTiendas.AutoSize = true;
			ewchkMultiplesTiendas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			ewchkMultiplesTiendas.Location = new System.Drawing.Point(11, 5);
			ewchkMultiplesTiendas.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			ewchkMultiplesTiendas.Name = "ewchkMultiplesTiendas";
			ewchkMultiplesTiendas.Size = new System.Drawing.Size(202, 21);
			ewchkMultiplesTiendas.TabIndex = 2;
			ewchkMultiplesTiendas.Text = "Trabajar con múltiples tiendas";
			ewchkMultiplesTiendas.UseVisualStyleBackColor = true;
			ewchkMultiplesTiendas.Click += new System.EventHandler(ewchkMultiplesTiendas_Click);
			ewPanelGridTiendas.AutoSize = true;
			ewPanelGridTiendas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			ewPanelGridTiendas.Controls.Add(mtgTiendas);
			ewPanelGridTiendas.Dock = System.Windows.Forms.DockStyle.Fill;
			ewPanelGridTiendas.Font = new System.Drawing.Font("Arial", 9.5F);
			ewPanelGridTiendas.Location = new System.Drawing.Point(9, 60);
			ewPanelGridTiendas.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
			ewPanelGridTiendas.Name = "ewPanelGridTiendas";
			ewPanelGridTiendas.Size = new System.Drawing.Size(670, 220);
			ewPanelGridTiendas.TabIndex = 3;
			mtgTiendas._Anadir_Location = new System.Drawing.Point(0, 0);
			mtgTiendas._Anadir_Text = "Añadir";
			mtgTiendas._Anadir_Tooltip = "";
			mtgTiendas._Borrar_Location = new System.Drawing.Point(82, 221);
			mtgTiendas._Borrar_Text = "Borrar";
			mtgTiendas._Borrar_Tooltip = "";
			mtgTiendas._CurrentCel = null;
			mtgTiendas._Insertar_Text = "Insertar";
			mtgTiendas._Insertar_Tooltip = "";
			mtgTiendas._InsertarConIntro = true;
			mtgTiendas._ManteTRel = null;
			mtgTiendas._MostrarBrowMante = false;
			mtgTiendas._ReadOnly = false;
			mtgTiendas._RecuadroVisible = false;
			mtgTiendas._Tactil = false;
			mtgTiendas._Texto_Borrar_Registro = "";
			mtgTiendas.AutoSize = true;
			mtgTiendas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			mtgTiendas.Dock = System.Windows.Forms.DockStyle.Fill;
			mtgTiendas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			mtgTiendas.Location = new System.Drawing.Point(0, 0);
			mtgTiendas.Margin = new System.Windows.Forms.Padding(0);
			mtgTiendas.Name = "mtgTiendas";
			mtgTiendas.Size = new System.Drawing.Size(670, 220);
			mtgTiendas.TabIndex = 2;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(ewtabfideliza);
			Name = "Configfideliza";
			Size = new System.Drawing.Size(708, 436);
			ewtabfideliza.ResumeLayout(false);
			tabPageGeneral.ResumeLayout(false);
			ewFlowFideliza.ResumeLayout(false);
			ewFlowFideliza.PerformLayout();
			ewFlowPanelFidelizaConfWeb.ResumeLayout(false);
			ewFlowPanelFidelizaConfWeb.PerformLayout();
			ewPanelFidelizaConfWeb.ResumeLayout(false);
			ewpanelWebFidelizacion.ResumeLayout(false);
			ewpanelWebFidelizacion.PerformLayout();
			ewPanelCodigoTienda.ResumeLayout(false);
			ewPanelCodigoTienda.PerformLayout();
			spCodigoTienda.EndInit();
			ewFlowPanelFidelizaConfGestion.ResumeLayout(false);
			ewFlowPanelFidelizaConfGestion.PerformLayout();
			ewPanelFidelizaConfGestion.ResumeLayout(false);
			ewPanelAcumularPuntos.ResumeLayout(false);
			ewPanelAcumularPuntos.PerformLayout();
			ewFlowPanelFidelizaConfTpv.ResumeLayout(false);
			ewFlowPanelFidelizaConfTpv.PerformLayout();
			ewPanelFidelizaConfTpv.ResumeLayout(false);
			ewPanelFcobFid.ResumeLayout(false);
			ewPanelFcobFid.PerformLayout();
			ewPanelFcobReg.ResumeLayout(false);
			ewPanelFcobReg.PerformLayout();
			tabPageOpciones.ResumeLayout(false);
			ewFlowPanelFidelizaOpciones.ResumeLayout(false);
			ewFlowPanelFidelizaOpciones.PerformLayout();
			ewPanelFidelizaOpciones.ResumeLayout(false);
			ewPanelPresentarPantalla.ResumeLayout(false);
			ewPanelPresentarPantalla.PerformLayout();
			ewPanelAcumularDirectamente.ResumeLayout(false);
			ewPanelAcumularDirectamente.PerformLayout();
			ewPanelLiquidarSecundarias.ResumeLayout(false);
			ewPanelLiquidarSecundarias.PerformLayout();
			ewPanelOrigenAbonos.ResumeLayout(false);
			ewPanelOrigenAbonos.PerformLayout();
			ewPanelAcumularTraspaso.ResumeLayout(false);
			ewPanelAcumularTraspaso.PerformLayout();
			tabPageAvanzadas.ResumeLayout(false);
			tabPageAvanzadas.PerformLayout();
			ewFlowAvanzadas.ResumeLayout(false);
			ewFlowAvanzadas.PerformLayout();
			ewPanelFidelizaTiendas.ResumeLayout(false);
			ewPanelMultiplesTiendas.ResumeLayout(false);
			ewPanelMultiplesTiendas.PerformLayout();
			ewPanelGridTiendas.ResumeLayout(false);
			ewPanelGridTiendas.PerformLayout();
			ResumeLayout(false);
		}
	}
}
