/*
 * Provides a maintenance screen for postal code records, editing the CPostal object held in
 * _ewMante through WinForms data bindings. Depending on a global flag, province and town are
 * edited either as plain text boxes or as coded lookup controls, and _Binding and
 * _BloquearControles pick the matching set. Geolocation comes through two actions: an optional map
 * viewer and a button that fetches coordinates via FUNCTIONS._GetCoordenadas and writes them into
 * both the record and the text boxes. A context menu entry duplicates the shown record and then
 * rebinds and relocks the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente.Forms
{
	public class frmCPostal : FormMante
	{
		private IContainer components;

		private ewtextbox ewtbLinea;

		private ewlabel ewlabelLinea;

		private ewtextbox ewtbLatitud;

		private ewtextbox ewtbLongitud;

		private ewtextbox ewtbMunicipio;

		private ewtextbox ewtbProvincia;

		private ewlabel ewlabel3;

		private ewlabel ewlabel4;

		private ewlabel ewlabelMunicipio;

		private ewlabel ewlabel1;

		private ewpanel ewpanel2;

		private ewbutton ewbCapturarCoordenadas;

		private txtMunicipio cmbPoblacion;

		private txtProvincia cmbProvincia;

		/// <summary>
		/// Read once per instance from the global variable; it chooses which controls _Binding and
		/// _BloquearControles bind and lock, while OnLoad tests _Torbetro instead.
		/// </summary>
		protected internal bool _llTorbetro = Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));

		public frmCPostal()
		{
			InitializeComponent();
			_Pantalla = "CODPOS";
		}

		protected override void _Buscar()
		{
			// The custom browser table is loaded only on the first search of this instance when
			// the flag is set; later searches reuse it.
			if (_llTorbetro && _btBrowser._DatatablePersonalizado == null)
			{
				DataTable dataTable = ((CPostal)_ewMante)._LoadBrowser();
				_btBrowser._DatatablePersonalizado = dataTable;
			}
			// Set again on every search so the browser always excludes rows with an empty
			// poblacion.
			_btBrowser._Condicion = " poblacion <> '' ";
			base._Buscar();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The line field and its label are hidden each time the form is shown, but _Binding
			// still keeps them bound to _Linea.
			ewtbLinea.Visible = false;
			ewlabelLinea.Visible = false;
			ewbCapturarCoordenadas._Tooltip = "Actualiza las coordenadas de geolocalización del código postal a través de" + Environment.NewLine + "© OpenStreetMap contributors, ODbL 1.0.https://osm.org/copyright";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In this mode the coded lookups act as combos, the code accepts digits only, and the
			// name, provincia and municipio text boxes are hidden so the lookups take their place.
			if (_Torbetro)
			{
				cmbPoblacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
				cmbProvincia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
				ewtextboxCodigo._SoloNumeros = true;
				ewtextboxNombre.Visible = (ewtbProvincia.Visible = false);
				ewlabelMunicipio.Visible = false;
				ewtbMunicipio.Visible = false;
				ewlabelNombre.Text = "Municipio:";
			}
			cmbPoblacion.Visible = (cmbProvincia.Visible = _Torbetro);
			// Neither lookup opens its own maintenance screen.
			cmbPoblacion._Mostrar_Mante = (cmbProvincia._Mostrar_Mante = false);
		}

		protected override void _AgregarBotonesOpciones()
		{
			// The map button is added only when the global wl_googlemaps flag is true.
			if (Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_googlemaps")))
			{
				ewbutton ewbutton = new ewbutton();
				ewbutton._Tooltip = "Ver mapa en Google Maps";
				ewbutton.Text = "Ver mapa";
				ewbutton.Click += ewbVerMapa_Click;
				_AgregarBoton("", "", 0, ewbutton);
			}
		}

		protected override void _Binding()
		{
			base._Binding();
			// Each control follows one pattern: the first call adds a single binding, and later
			// calls find it by property name and re-read the record through it, so index 0 is the
			// binding this method added.
			if (ewtbLinea.DataBindings["Text"] != null)
			{
				ewtbLinea.DataBindings[0].ReadValue();
			}
			else
			{
				ewtbLinea.DataBindings.Add("Text", _ewMante, "_Linea", true);
			}
			// With the flag set, the lookups bind to the ERP codes; otherwise the provincia text
			// box binds to _Provincia. Municipio, longitude and latitude are bound in both modes.
			if (_llTorbetro)
			{
				if (cmbProvincia.DataBindings["_Codigo"] != null)
				{
					cmbProvincia.DataBindings[0].ReadValue();
				}
				else
				{
					cmbProvincia.DataBindings.Add("_Codigo", _ewMante, "_ProvinERP", true);
				}
				if (cmbPoblacion.DataBindings["_Codigo"] != null)
				{
					cmbPoblacion.DataBindings[0].ReadValue();
				}
				else
				{
					cmbPoblacion.DataBindings.Add("_Codigo", _ewMante, "_PoblacERP", true);
				}
			}
			else if (ewtbProvincia.DataBindings["Text"] != null)
			{
				ewtbProvincia.DataBindings[0].ReadValue();
			}
			else
			{
				ewtbProvincia.DataBindings.Add("Text", _ewMante, "_Provincia", true);
			}
			if (ewtbMunicipio.DataBindings["Text"] != null)
			{
				ewtbMunicipio.DataBindings[0].ReadValue();
			}
			else
			{
				ewtbMunicipio.DataBindings.Add("Text", _ewMante, "_CPostalM", true);
			}
			if (ewtbLongitud.DataBindings["Text"] != null)
			{
				ewtbLongitud.DataBindings[0].ReadValue();
			}
			else
			{
				ewtbLongitud.DataBindings.Add("Text", _ewMante, "_Longi", true);
			}
			if (ewtbLatitud.DataBindings["Text"] != null)
			{
				ewtbLatitud.DataBindings[0].ReadValue();
				return;
			}
			ewtbLatitud.DataBindings.Add("Text", _ewMante, "_Lati", true);
		}

		protected override void _BloquearControles()
		{
			base._BloquearControles();
			// The read-only state is copied from the name text box after the base class has locked
			// it, so all extra controls follow it; the capture button is enabled only when editing
			// is allowed.
			bool readOnly = ewtextboxNombre.ReadOnly;
			ewtbLinea.ReadOnly = readOnly;
			ewtbMunicipio.ReadOnly = readOnly;
			ewtbLongitud.ReadOnly = readOnly;
			ewtbLatitud.ReadOnly = readOnly;
			ewbCapturarCoordenadas.Enabled = !readOnly;
			if (_llTorbetro)
			{
				cmbPoblacion._ReadOnly = readOnly;
				cmbProvincia._ReadOnly = readOnly;
			}
			else
			{
				ewtbProvincia.ReadOnly = readOnly;
			}
		}

		private void ewbVerMapa_Click(object sender, EventArgs e)
		{
			CPostal cPostal = (CPostal)_ewMante;
			string text = cPostal._Poblacion.ToString();
			string text2 = string.Empty;
			string text3 = string.Empty;
			string text4 = string.Empty;
			// Stored coordinates are used only when both are non-blank. Otherwise a query is built
			// from poblacion, or failing that the part of _Codigo before the first "|", followed
			// by provincia, each with a trailing space; for example "08001|x" with no poblacion
			// gives "08001 ".
			if (!string.IsNullOrWhiteSpace(cPostal._Lati.ToString()) && !string.IsNullOrWhiteSpace(cPostal._Longi.ToString()))
			{
				text3 = cPostal._Longi.ToString().Trim();
				text4 = cPostal._Lati.ToString().Trim();
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(cPostal._Poblacion))
				{
					text2 = text2 + cPostal._Poblacion.Trim() + " ";
				}
				else if (!string.IsNullOrWhiteSpace(cPostal._Codigo))
				{
					text2 = text2 + cPostal._Codigo.Split(new string[1] { "|" }, StringSplitOptions.None)[0].ToString().Trim() + " ";
				}
				if (!string.IsNullOrWhiteSpace(cPostal._Provincia))
				{
					text2 = text2 + cPostal._Provincia.Trim() + " ";
				}
			}
			listados.Clases.GoogleMaps googleMaps = new listados.Clases.GoogleMaps();
			if (!googleMaps._Show(text, text2, text3, text4))
			{
				FUNCTIONS._MessageBox("No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal." + Environment.NewLine + "(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
			}
		}

		private void cmbPoblacion__Codigo_Cambiado()
		{
			// The province code is derived from the town code only while the record is not just
			// being displayed: town code "08019" sets _ProvinERP to "08". The code must have at
			// least two characters. ReadValue then pushes the new value into the province lookup.
			if (!string.IsNullOrEmpty(cmbPoblacion._Codigo) && _ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
			{
				((CPostal)_ewMante)._ProvinERP = cmbPoblacion._Codigo.Substring(0, 2);
				cmbProvincia.DataBindings[0].ReadValue();
			}
		}

		protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
		{
			base._PrepararMenu(toMenuStrip);
			toMenuStrip.Items.Add("Duplicar código postal");
			// The new item is the last one; its name is the key _BloquearOpcionesMenu uses to find
			// it.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "DuplicarCodPos";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += ltsiDuplicarCodPos_Click;
		}

		protected override void _BloquearOpcionesMenu()
		{
			if (_MenuContext_OpcProc.Items.Count > 0)
			{
				ToolStripItem toolStripItem = _MenuContext_OpcProc.Items["DuplicarCodPos"];
				// Duplication is enabled only while a record is being shown, and the state is
				// updated only when the form is visible.
				if (toolStripItem != null && Visible)
				{
					toolStripItem.Enabled = _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;
				}
			}
			base._BloquearOpcionesMenu();
		}

		private void ltsiDuplicarCodPos_Click(object sender, EventArgs e)
		{
			if (_ReadOnly)
			{
				_MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			// When the form is not visible, the record's _Show runs before duplication.
			if (!Visible)
			{
				_ewMante._Show();
			}
			((CPostal)_ewMante)._DuplicarCodPos();
			// Rebinding and relocking after duplication refresh the controls from the copied
			// record and reapply read-only states.
			_Binding();
			_BloquearControles();
		}

		private void ewbCapturar_Click(object sender, EventArgs e)
		{
			CPostal cPostal = (CPostal)_ewMante;
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			string parDatoProvin = string.Empty;
			string text4 = string.Empty;
			string msg = string.Empty;
			// Builds the same poblacion-or-code plus provincia query as the map action.
			if (!string.IsNullOrWhiteSpace(cPostal._Poblacion))
			{
				text = text + cPostal._Poblacion.Trim() + " ";
			}
			else if (!string.IsNullOrWhiteSpace(cPostal._Codigo))
			{
				text = text + cPostal._Codigo.Split(new string[1] { "|" }, StringSplitOptions.None)[0].ToString().Trim() + " ";
			}
			if (!string.IsNullOrWhiteSpace(cPostal._Provincia))
			{
				text = text + cPostal._Provincia.Trim() + " ";
			}
			if (FUNCTIONS._GetCoordenadas(text, out text2, out text3, out parDatoProvin, out text4, out msg))
			{
				// Both coordinates are always overwritten on success, in the record and the text
				// box together; provincia and municipio are filled only when their text boxes are
				// blank.
				ewtbLongitud.Text = cPostal._Longi = text2;
				ewtbLatitud.Text = cPostal._Lati = text3;
				if (string.IsNullOrWhiteSpace(ewtbProvincia.Text))
				{
					ewtbProvincia.Text = cPostal._Provincia = parDatoProvin;
				}
				if (string.IsNullOrWhiteSpace(ewtbMunicipio.Text))
				{
					ewtbMunicipio.Text = cPostal._CPostalM = text4;
				}
			}
			else
			{
				// The message from the lookup comes first, followed by advice on which fields to
				// change.
				FUNCTIONS._MessageBox(msg + Environment.NewLine + "Pruebe a modificar el municipio o la provincia del código postal." + Environment.NewLine + "(Orden de búsqueda: Municipio, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls added by this form onto containers inherited from FormMante, loads
		/// the lookup code lists from resources, and wires the capture button and the town-code
		/// change handler.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCPostal));
			ewtbLinea = new ewtextbox();
			ewlabelLinea = new ewlabel();
			ewtbLatitud = new ewtextbox();
			ewtbLongitud = new ewtextbox();
			ewtbMunicipio = new ewtextbox();
			ewtbProvincia = new ewtextbox();
			ewlabel3 = new ewlabel();
			ewlabel4 = new ewlabel();
			ewlabelMunicipio = new ewlabel();
			ewlabel1 = new ewlabel();
			ewpanel2 = new ewpanel();
			cmbProvincia = new txtProvincia();
			ewbCapturarCoordenadas = new ewbutton();
			cmbPoblacion = new txtMunicipio();
			ewtcCodigoNombre.SuspendLayout();
			tabPageCodigoNombre.SuspendLayout();
			ewtcPaginas.SuspendLayout();
			tpGeneral.SuspendLayout();
			_oToolStripContainer.SuspendLayout();
			ewPanelTituloLineaDetalles.SuspendLayout();
			((ISupportInitialize)_oErrorProvider).BeginInit();
			ewpanel2.SuspendLayout();
			SuspendLayout();
			_btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			_btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			_btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			_btBrowser.FlatAppearance.BorderSize = 0;
			ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			ewtextboxNombre.Location = new Point(89, 37);
			ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			ewtextboxCodigo.Location = new Point(88, 9);
			ewtextboxCodigo.Size = new Size(76, 24);
			ewlabelNombre.Location = new Point(18, 41);
			ewlabelNombre.Size = new Size(68, 17);
			ewlabelNombre.Text = "Población:";
			ewlabelCodigo.Location = new Point(18, 12);
			ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			tabPageCodigoNombre.Controls.Add(ewtbLinea);
			tabPageCodigoNombre.Controls.Add(ewlabelLinea);
			tabPageCodigoNombre.Controls.Add(cmbPoblacion);
			tabPageCodigoNombre.Padding = new Padding(3, 3, 3, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewLinea1, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewPanelTituloLineaDetalles, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewtextboxNombre, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(cmbPoblacion, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewlabelLinea, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewtbLinea, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewlabelNombre, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewlabelCodigo, 0);
			tabPageCodigoNombre.Controls.SetChildIndex(ewtextboxCodigo, 0);
			ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			tpGeneral.Controls.Add(ewpanel2);
			_oToolStripContainer.ContentPanel.Size = new Size(637, 283);
			_oToolStripContainer.Size = new Size(637, 308);
			_oToolStripContainer.TopToolStripPanelVisible = true;
			ewPanelTituloLineaDetalles._Panel.Size = new Size(623, 22);
			ewPanelTituloLineaDetalles.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			ewPanelTituloLineaDetalles.Dock = DockStyle.Bottom;
			ewPanelTituloLineaDetalles.Size = new Size(623, 22);
			ewtbLinea._CanChangeStyle = false;
			ewtbLinea._ErrorValidation = false;
			ewtbLinea._NoMostrarTecladoTactil = false;
			ewtbLinea._PasswordChar = '\0';
			ewtbLinea._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtbLinea._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			ewtbLinea._SoloNumeros = false;
			ewtbLinea._Tactil_Teclat_Numeric = false;
			ewtbLinea._Tooltip = "";
			ewtbLinea.Font = new Font("Segoe UI", 9.5f);
			ewtbLinea.Location = new Point(323, 9);
			ewtbLinea.Name = "ewtbLinea";
			ewtbLinea.Size = new Size(100, 24);
			ewtbLinea.TabIndex = 4;
			ewlabelLinea.AutoSize = true;
			ewlabelLinea.Font = new Font("Segoe UI", 9.5f);
			ewlabelLinea.Location = new Point(274, 12);
			ewlabelLinea.Name = "ewlabelLinea";
			ewlabelLinea.Size = new Size(38, 17);
			ewlabelLinea.TabIndex = 3;
			ewlabelLinea.Text = "Linea";
			ewtbLatitud._CanChangeStyle = false;
			ewtbLatitud._ErrorValidation = false;
			ewtbLatitud._NoMostrarTecladoTactil = false;
			ewtbLatitud._PasswordChar = '\0';
			ewtbLatitud._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtbLatitud._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			ewtbLatitud._SoloNumeros = false;
			ewtbLatitud._Tactil_Teclat_Numeric = false;
			ewtbLatitud._Tooltip = "";
			ewtbLatitud.Font = new Font("Segoe UI", 9.5f);
			ewtbLatitud.Location = new Point(398, 43);
			ewtbLatitud.MaxLength = 50;
			ewtbLatitud.Name = "ewtbLatitud";
			ewtbLatitud.Size = new Size(100, 24);
			ewtbLatitud.TabIndex = 10;
			ewtbLongitud._CanChangeStyle = false;
			ewtbLongitud._ErrorValidation = false;
			ewtbLongitud._NoMostrarTecladoTactil = false;
			ewtbLongitud._PasswordChar = '\0';
			ewtbLongitud._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtbLongitud._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			ewtbLongitud._SoloNumeros = false;
			ewtbLongitud._Tactil_Teclat_Numeric = false;
			ewtbLongitud._Tooltip = "";
			ewtbLongitud.Font = new Font("Segoe UI", 9.5f);
			ewtbLongitud.Location = new Point(398, 12);
			ewtbLongitud.MaxLength = 50;
			ewtbLongitud.Name = "ewtbLongitud";
			ewtbLongitud.Size = new Size(100, 24);
			ewtbLongitud.TabIndex = 8;
			ewtbMunicipio._CanChangeStyle = false;
			ewtbMunicipio._ErrorValidation = false;
			ewtbMunicipio._NoMostrarTecladoTactil = false;
			ewtbMunicipio._PasswordChar = '\0';
			ewtbMunicipio._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtbMunicipio._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			ewtbMunicipio._SoloNumeros = false;
			ewtbMunicipio._Tactil_Teclat_Numeric = false;
			ewtbMunicipio._Tooltip = "";
			ewtbMunicipio.Font = new Font("Segoe UI", 9.5f);
			ewtbMunicipio.Location = new Point(83, 42);
			ewtbMunicipio.MaxLength = 5;
			ewtbMunicipio.Name = "ewtbMunicipio";
			ewtbMunicipio.Size = new Size(63, 24);
			ewtbMunicipio.TabIndex = 6;
			ewtbProvincia._CanChangeStyle = false;
			ewtbProvincia._ErrorValidation = false;
			ewtbProvincia._NoMostrarTecladoTactil = false;
			ewtbProvincia._PasswordChar = '\0';
			ewtbProvincia._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			ewtbProvincia._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			ewtbProvincia._SoloNumeros = false;
			ewtbProvincia._Tactil_Teclat_Numeric = false;
			ewtbProvincia._Tooltip = "";
			ewtbProvincia.Font = new Font("Segoe UI", 9.5f);
			ewtbProvincia.Location = new Point(83, 14);
			ewtbProvincia.Name = "ewtbProvincia";
			ewtbProvincia.Size = new Size(228, 24);
			ewtbProvincia.TabIndex = 1;
			ewlabel3.AutoSize = true;
			ewlabel3.Font = new Font("Segoe UI", 9.5f);
			ewlabel3.Location = new Point(330, 45);
			ewlabel3.Name = "ewlabel3";
			ewlabel3.Size = new Size(47, 17);
			ewlabel3.TabIndex = 9;
			ewlabel3.Text = "Latitud";
			ewlabel4.AutoSize = true;
			ewlabel4.Font = new Font("Segoe UI", 9.5f);
			ewlabel4.Location = new Point(330, 15);
			ewlabel4.Name = "ewlabel4";
			ewlabel4.Size = new Size(59, 17);
			ewlabel4.TabIndex = 7;
			ewlabel4.Text = "Longitud";
			ewlabelMunicipio.AutoSize = true;
			ewlabelMunicipio.Font = new Font("Segoe UI", 9.5f);
			ewlabelMunicipio.Location = new Point(15, 45);
			ewlabelMunicipio.Name = "ewlabelMunicipio";
			ewlabelMunicipio.Size = new Size(65, 17);
			ewlabelMunicipio.TabIndex = 5;
			ewlabelMunicipio.Text = "Municipio";
			ewlabel1.AutoSize = true;
			ewlabel1.Font = new Font("Segoe UI", 9.5f);
			ewlabel1.Location = new Point(15, 17);
			ewlabel1.Name = "ewlabel1";
			ewlabel1.Size = new Size(60, 17);
			ewlabel1.TabIndex = 0;
			ewlabel1.Text = "Provincia";
			ewpanel2.Controls.Add(cmbProvincia);
			ewpanel2.Controls.Add(ewbCapturarCoordenadas);
			ewpanel2.Controls.Add(ewtbLatitud);
			ewpanel2.Controls.Add(ewlabel1);
			ewpanel2.Controls.Add(ewtbLongitud);
			ewpanel2.Controls.Add(ewlabelMunicipio);
			ewpanel2.Controls.Add(ewtbMunicipio);
			ewpanel2.Controls.Add(ewlabel4);
			ewpanel2.Controls.Add(ewtbProvincia);
			ewpanel2.Controls.Add(ewlabel3);
			ewpanel2.Dock = DockStyle.Fill;
			ewpanel2.Font = new Font("Segoe UI", 9.5f);
			ewpanel2.Location = new Point(3, 3);
			ewpanel2.Name = "ewpanel2";
			ewpanel2.Size = new Size(623, 169);
			ewpanel2.TabIndex = 0;
			cmbProvincia._Alto_Despleg_Combo = 106;
			cmbProvincia._Ancho_Despleg_Combo = 197;
			cmbProvincia._AnchoCombo = 0;
			cmbProvincia._Autoload_Mante_FirstValue = false;
			cmbProvincia._Browser_Campo_Predet = "nombre";
			cmbProvincia._Browser_Campos = "codigo,nombre";
			cmbProvincia._Browser_Clave = "codigo";
			cmbProvincia._Browser_Database = "comunes";
			cmbProvincia._Browser_Tabla = "provincias";
			cmbProvincia._Browser_Titulo = "Listado de provincia";
			cmbProvincia._Browser_Titulos_Campos = "Código,Nombre";
			cmbProvincia._CaracterAncho = ' ';
			cmbProvincia._Clave = "codigo";
			cmbProvincia._Consultar_Usuario_Seleccion_Multiple = true;
			cmbProvincia._CrearManteSiCodigoNoExiste = true;
			cmbProvincia._Database = "comunes";
			cmbProvincia._Font = new Font("Segoe UI", 9.5f);
			cmbProvincia._Len = 2;
			cmbProvincia._ListaTodosCodigos = (List<string>)resources.GetObject("cmbProvincia._ListaTodosCodigos");
			cmbProvincia._Mensaje_No_Existe = "El código de la provincia no existe";
			cmbProvincia._MensajeNoSePuedeCrear = "El código no es válido.";
			cmbProvincia._Mostrar_Mante = false;
			cmbProvincia._Mostrar_Mensaje = true;
			cmbProvincia._Nombre = "nombre";
			cmbProvincia._PermitirFiltradoAutomaticoTextoParcial = true;
			cmbProvincia._Tabla = "provincias";
			cmbProvincia._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			cmbProvincia._Valor_Vacio = true;
			cmbProvincia.Font = new Font("Segoe UI", 9.5f);
			cmbProvincia.Location = new Point(83, 14);
			cmbProvincia.Margin = new Padding(2);
			cmbProvincia.Name = "cmbProvincia";
			cmbProvincia.Size = new Size(216, 25);
			cmbProvincia.TabIndex = 13;
			ewbCapturarCoordenadas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			ewbCapturarCoordenadas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			ewbCapturarCoordenadas._Tooltip = "";
			ewbCapturarCoordenadas.Font = new Font("Segoe UI", 9.5f);
			ewbCapturarCoordenadas.Location = new Point(517, 12);
			ewbCapturarCoordenadas.Name = "ewbCapturarCoordenadas";
			ewbCapturarCoordenadas.Size = new Size(96, 53);
			ewbCapturarCoordenadas.TabIndex = 11;
			ewbCapturarCoordenadas.Text = "Capturar coordenadas";
			ewbCapturarCoordenadas.UseVisualStyleBackColor = true;
			ewbCapturarCoordenadas.Click += ewbCapturar_Click;
			cmbPoblacion._Alto_Despleg_Combo = 106;
			cmbPoblacion._Ancho_Despleg_Combo = 197;
			cmbPoblacion._AnchoCombo = 0;
			cmbPoblacion._Autoload_Mante_FirstValue = false;
			cmbPoblacion._Browser_Campo_Predet = "nombre";
			cmbPoblacion._Browser_Campos = "codigo,nombre";
			cmbPoblacion._Browser_Clave = "codigo";
			cmbPoblacion._Browser_Database = "comunes";
			cmbPoblacion._Browser_Tabla = "municipios";
			cmbPoblacion._Browser_Titulo = "Listado de provincia";
			cmbPoblacion._Browser_Titulos_Campos = "Código,Nombre";
			cmbPoblacion._CaracterAncho = ' ';
			cmbPoblacion._Clave = "codigo";
			cmbPoblacion._Consultar_Usuario_Seleccion_Multiple = true;
			cmbPoblacion._CrearManteSiCodigoNoExiste = true;
			cmbPoblacion._Database = "comunes";
			cmbPoblacion._Font = new Font("Segoe UI", 9.5f);
			cmbPoblacion._Len = 5;
			cmbPoblacion._ListaTodosCodigos = (List<string>)resources.GetObject("cmbPoblacion._ListaTodosCodigos");
			cmbPoblacion._Mensaje_No_Existe = "El código de la provincia no existe";
			cmbPoblacion._MensajeNoSePuedeCrear = "El código no es válido.";
			cmbPoblacion._Mostrar_Mante = false;
			cmbPoblacion._Mostrar_Mensaje = true;
			cmbPoblacion._Nombre = "nombre";
			cmbPoblacion._PermitirFiltradoAutomaticoTextoParcial = true;
			cmbPoblacion._Tabla = "municipios";
			cmbPoblacion._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			cmbPoblacion._Valor_Vacio = true;
			cmbPoblacion.Font = new Font("Segoe UI", 9.5f);
			cmbPoblacion.Location = new Point(88, 37);
			cmbPoblacion.Margin = new Padding(2);
			cmbPoblacion.Name = "cmbPoblacion";
			cmbPoblacion.Size = new Size(226, 25);
			cmbPoblacion.TabIndex = 12;
			cmbPoblacion._Codigo_Cambiado += cmbPoblacion__Codigo_Cambiado;
			_TituloCabecera = "Mantenimiento de códigos postales";
			_TituloMenu = "Código postal";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(637, 341);
			base.Name = "frmCPostal";
			base.Text = "frmCPostal";
			base.Controls.SetChildIndex(_oToolStripContainer, 0);
			ewtcCodigoNombre.ResumeLayout(false);
			tabPageCodigoNombre.ResumeLayout(false);
			tabPageCodigoNombre.PerformLayout();
			ewtcPaginas.ResumeLayout(false);
			tpGeneral.ResumeLayout(false);
			_oToolStripContainer.ResumeLayout(false);
			_oToolStripContainer.PerformLayout();
			ewPanelTituloLineaDetalles.ResumeLayout(false);
			((ISupportInitialize)_oErrorProvider).EndInit();
			ewpanel2.ResumeLayout(false);
			ewpanel2.PerformLayout();
			ResumeLayout(false);
		}
	}
}
