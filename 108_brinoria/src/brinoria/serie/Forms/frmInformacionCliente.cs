/*
 * Shows a read-only summary of one client: general data, shipping addresses, contacts, bank data,
 * and the serial numbers sold to that client, grouped by item family. A client comes from the
 * constructor, the code box or the navigation bar. The code-box and navigation paths set
 * _Cliente's code, call its _Load and then the form's _Load, which rebuilds the data grid, the
 * family radio buttons and the series grid. The three relation tables of _Cliente are tied to
 * their grids in OnLoad and again on each load. Picking a family re-queries its series, and the
 * bottom buttons act on the selected series row or on the current client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.botones.UserControls;
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.serie.Forms
{
	/// <summary>
	/// Inherits from FormSalir, which supplies btSalir1, _oErrorProvider, _Pantalla,
	/// _AplicarEstilos and _MessageBox as used below.
	/// </summary>
	public class frmInformacionCliente : FormSalir
	{
		private IContainer components = null;

		private ewtablelayoutpanel ewtablelayoutpanel1;

		private ewpanel ewpanel2;

		private ewRecuadro ewRecuadro1;

		private ewtablelayoutpanel ewtablelayoutpanel2;

		private ewsplitcontainer ewsplitcontainer1;

		private ewtabcontrol ewtabcontrol1;

		private TabPage tabCli1;

		private ewgrid _GridCliente;

		private TabPage tabCli3;

		private ewgrid _GridDirecciones;

		private TabPage tabCli4;

		private ewgrid _GridPersonasContacto;

		private TabPage tabCli5;

		private ewgrid _GridDatosBancarios;

		private ewtabcontrol ewtabcontrol2;

		private TabPage tabList1;

		private ewsplitcontainer ewsplitcontainer2;

		private ewtablelayoutpanel ewtablelayoutpanel3;

		private ewradiobuttonGroup ewrg;

		private ewlabel ewlabel2;

		private ewtablelayoutpanel ewtablelayoutpanel4;

		private ewlabel ewlabel3;

		private ewpanel ewpanel3;

		private ewgrid _GridArticulos;

		private ewpanel ewpanel1;

		private ewRecuadro ewRecuadro2;

		private ewlabel ewlabel1;

		private txtCliente txtCliente1;

		private btNavegacion btNavegacion1;

		private ewbutton ewbtNuevo;

		private btGraficas btGraficas1;

		private ewbutton btNavegarVenta;

		private ewbutton btInformacionSerie;

		/// <summary>
		/// The client being shown. It is replaced by the constructor argument, then reloaded in
		/// place whenever a new code is chosen.
		/// </summary>
		public Cliente _Cliente = new Cliente();

		/// <summary>
		/// Read from the global variable store once, when the form is constructed.
		/// </summary>
		private readonly string _cEmpresa = Convert.ToString(_GetVariable("wc_empresa"));

		public frmInformacionCliente()
		{
			InitializeComponent();
			// _Pantalla is set before _InitializeDesign, so the screen identifier is already in
			// place when styling runs.
			_Pantalla = "BUSCCLI";
			_InitializeDesign();
		}

		/// <summary>
		/// Takes a client to display. OnShown later writes its code, or its ERP code, into the code
		/// box.
		/// </summary>
		public frmInformacionCliente(Cliente toCliente)
		{
			InitializeComponent();
			_Pantalla = "BUSCCLI";
			_Cliente = toCliente;
			_InitializeDesign();
		}

		/// <summary>
		/// Styling applies only to the tab pages of the series tab control. It is skipped unless
		/// _AplicarEstilos is set, and the chart button's image is cleared in both cases.
		/// </summary>
		private void _InitializeDesign()
		{
			if (_AplicarEstilos)
			{
				ewtabcontrol2._AplicarEstilos = true;
				foreach (TabPage tabPage in ewtabcontrol2.TabPages)
				{
					tabPage.BackColor = _BackColor;
					tabPage.ForeColor = ewlabel1._PropiedadesDeEstilos._ColorFuente;
				}
			}
			btGraficas1.Image = null;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Event handlers are attached here rather than in InitializeComponent. They are
			// therefore only active once the form loads.
			txtCliente1._Codigo_Cambiado_Before += Evento__Codigo_Cliente_Cambiado_Before;
			txtCliente1._Codigo_Cambiado += Evento__Codigo_Cliente_Cambiado;
			_GridCliente.__ReadOnly();
			_GridDirecciones.__ReadOnly();
			_GridPersonasContacto.__ReadOnly();
			_GridDatosBancarios.__ReadOnly();
			_GridArticulos.__ReadOnly();
			_GridPersonasContacto.DataError += Evento_Grid_DataError;
			// Ties each relation table of the client to the grid that displays it.
			_Cliente._TRelDatosBancarios._Grid = _GridDatosBancarios;
			_Cliente._TRelDirecciones._Grid = _GridDirecciones;
			_Cliente._TRelContacTelefs._Grid = _GridPersonasContacto;
		}

		/// <summary>
		/// Switches back to the general-data tab before the code changes. tlOk is left untouched.
		/// </summary>
		private void Evento__Codigo_Cliente_Cambiado_Before(ref bool tlOk)
		{
			ewtabcontrol1.SelectedTab = tabCli1;
		}

		/// <summary>
		/// Runs after the code box accepts a new code: it copies the code into _Cliente, reloads
		/// the client, then refreshes every panel.
		/// </summary>
		private void Evento__Codigo_Cliente_Cambiado()
		{
			_Cliente._Codigo = txtCliente1._ClienteEW;
			_Cliente._Load();
			_Load();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			txtCliente1.Focus();
			ewbtNuevo.Enabled = false;
			btGraficas1.Enabled = false;
			// Placeholder shown until families load. _RefreshFamilias later removes every child of
			// ewrg, including this label.
			ewlabel label = new ewlabel
			{
				Text = "No se ha encontrado ninguna familia",
				Width = ewrg.Width
			};
			ewrg.Controls.Add(label);
			_GridArticulos.Visible = false;
			// The name loTempLabel is what _RefreshArticulos searches for to find this
			// placeholder.
			label = new ewlabel
			{
				Name = "loTempLabel",
				Text = "No se ha encontrado ninguna serie",
				Width = ewsplitcontainer2.Panel2.Width
			};
			ewpanel3.Controls.Add(label);
			if (_Cliente != null)
			{
				// For _Torbetro clients, the code box is switched to look up and key by CLIENTEERP
				// before the code is assigned.
				if (_Cliente._Torbetro)
				{
					txtCliente1._Clave = "CLIENTEERP";
					txtCliente1._Browser_Campos = "CLIENTEERP,NOMBRE";
					txtCliente1._Browser_Clave = "CLIENTEERP";
					txtCliente1._Codigo = _Cliente._ClienteERP;
				}
				else
				{
					txtCliente1._Codigo = _Cliente._Codigo;
				}
			}
		}

		/// <summary>
		/// The order matters: general data, then families, then series. The relation tables are
		/// rebound before their grids are refreshed, and the New and Chart buttons only become
		/// usable once a client is loaded.
		/// </summary>
		private void _Load()
		{
			_RefreshDatosCliente();
			_RefreshFamilias();
			_RefreshArticulos();
			_Cliente._TRelDatosBancarios._Grid = _GridDatosBancarios;
			_Cliente._TRelDirecciones._Grid = _GridDirecciones;
			_Cliente._TRelContacTelefs._Grid = _GridPersonasContacto;
			_GridDirecciones.Refresh();
			_GridPersonasContacto.Refresh();
			_GridDatosBancarios.Refresh();
			ewbtNuevo.Enabled = true;
			btGraficas1.Enabled = true;
		}

		/// <summary>
		/// Builds a two-column field/value table of seven rows. The seller's name comes from a
		/// separate Vendedor load, and TrimEnd with an empty array strips trailing whitespace from
		/// the seller code.
		/// </summary>
		private void _RefreshDatosCliente()
		{
			Vendedor vendedor = new Vendedor(_Cliente._Vendedor.TrimEnd(new char[0]));
			vendedor._Load();
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("field", typeof(string));
			dataTable.Columns.Add("value", typeof(string));
			dataTable.Rows.Add("Nombre", _Cliente._Campo("nombre").ToString().Trim());
			dataTable.Rows.Add("Dirección", _Cliente._Campo("direccion").ToString().Trim());
			dataTable.Rows.Add("Población", _Cliente._Campo("poblacion").ToString().Trim());
			dataTable.Rows.Add("Provincia", _Cliente._Campo("provincia").ToString().Trim());
			dataTable.Rows.Add("C.Postal", _Cliente._Campo("codpost").ToString().Trim());
			dataTable.Rows.Add("Vendedor", vendedor._Nombre);
			dataTable.Rows.Add("Mensaje venta", _Cliente._Campo("mensaje"));
			_GridCliente.DataSource = dataTable;
			_GridCliente.Columns["value"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// Gives the label column the header look, then hides the real headers, so the grid
			// reads as a label/value sheet.
			DataGridViewCellStyle dataGridViewCellStyle = _GridCliente.ColumnHeadersDefaultCellStyle.Clone();
			_GridCliente.Columns[0].DefaultCellStyle = dataGridViewCellStyle;
			_GridCliente.ColumnHeadersVisible = false;
		}

		private void _RefreshFamilias()
		{
			bool flag = false;
			// The increment step leaves i at 0, so each pass removes and disposes the first child
			// until the group is empty.
			for (int i = 0; i < ewrg.Controls.Count; i--, i++)
			{
				Control control = ewrg.Controls[i];
				ewrg.Controls.Remove(control);
				control.Dispose();
			}
			// With a blank client code, no query runs and the no-family placeholder is added.
			if (!string.IsNullOrWhiteSpace(_Cliente._Codigo))
			{
				DataTable dataTable = _Cliente.__Series_Vendidas_Familia("");
				ewradiobutton[] array = new ewradiobutton[dataTable.Rows.Count];
				int num = 0;
				foreach (DataRow row in dataTable.Rows)
				{
					array[num] = new ewradiobutton();
					array[num].CheckedChanged += RadioFamilia_CheckedChanged;
					array[num].Name = row["FAMILIA"].ToString().Trim();
					array[num].Width = ewrg.Width - 40;
					// The caption uses the family name, or the code if the name is blank. For
					// example, FAMILIA F01 with a blank name and UNIDADES 3 gives "F01 (3)".
					array[num].Text = ((!string.IsNullOrWhiteSpace(row["NOMBRE_FAMILIA"].ToString())) ? row["NOMBRE_FAMILIA"].ToString().Trim() : row["FAMILIA"].ToString().Trim()) + " (" + row["UNIDADES"].ToString().Trim() + ")";
					// Buttons are stacked 20 pixels apart: the third one (num 2) sits at y = 41.
					array[num].Location = new Point(10, 1 + num * 20);
					ewrg.Controls.Add(array[num]);
					num++;
				}
				if (num > 0)
				{
					flag = true;
					// Checking the first button raises RadioFamilia_CheckedChanged, which loads
					// that family's series.
					array[0].Checked = true;
				}
			}
			if (flag)
			{
				// Scrolling is turned on only when buttons were added, so a long family list stays
				// reachable.
				ewrg.AutoScroll = true;
				return;
			}
			ewrg.AutoScroll = false;
			ewlabel label = new ewlabel
			{
				Text = "No se ha encontrado ninguna familia",
				Width = ewrg.Width
			};
			ewrg.Controls.Add(label);
		}

		private void _RefreshArticulos()
		{
			bool flag = false;
			Control control = ewpanel3.__FindControlRecursive("loTempLabel");
			if (control != null)
			{
				ewrg.Controls.Remove(control);
				control.Dispose();
			}
			// An empty family filter asks for the series of every family.
			if (!string.IsNullOrWhiteSpace(_Cliente._Codigo))
			{
				DataTable dataTable = _Cliente.__Series_Vendidas_con_Depositos("");
				if (dataTable.Rows.Count > 0)
				{
					_GridArticulos.Visible = true;
					_GridArticulos.DataSource = dataTable;
					_GridArticulos.Columns["DOCUMENTO"].HeaderText = "Documento";
					// DOCUMENTO stays in the data source but is hidden from view.
					_GridArticulos.Columns["DOCUMENTO"].Visible = false;
					_GridArticulos.Columns["SERIE"].HeaderText = "Serie";
					_GridArticulos.Columns["SERIE"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					_GridArticulos.Columns["NOMBRE"].HeaderText = "Nombre";
					_GridArticulos.Columns["FECHA"].HeaderText = "Venta";
					_GridArticulos.Columns["GARANTIA"].HeaderText = "Garantía";
					_GridArticulos.Columns["NOMBRE"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					flag = true;
				}
			}
			if (!flag)
			{
				_GridArticulos.Visible = false;
				ewlabel label = new ewlabel
				{
					Name = "loTempLabel",
					Text = "No se ha encontrado ninguna serie",
					Width = ewsplitcontainer2.Panel2.Width
				};
				ewpanel3.Controls.Add(label);
			}
			else
			{
				// Selecting the first row raises SelectionChanged, which enables the sale-document
				// button.
				_GridArticulos.Rows[0].Selected = true;
			}
		}

		/// <summary>
		/// CheckedChanged fires for both the button being cleared and the one being set, so only
		/// the newly checked one triggers a query. Its Name holds the family code.
		/// </summary>
		private void RadioFamilia_CheckedChanged(object sender, EventArgs e)
		{
			ewradiobutton ewradiobutton = sender as ewradiobutton;
			if (ewradiobutton != null && ewradiobutton.Checked)
			{
				string familia = ewradiobutton.Name.ToString().Trim();
				DataTable dataTable = _Cliente.__Series_Vendidas_con_Depositos(familia);
				_GridArticulos.DataSource = dataTable;
				if (dataTable.Rows.Count > 0)
				{
					_GridArticulos.Rows[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// Handles the navigation bar. toClave is cast to a dictionary keyed by CODIGO, and nothing
		/// loads when that dictionary is null, empty or has a blank code.
		/// </summary>
		private void BtNavegacion1__Click_After(_AccionsBotonera teAccion, object toClave)
		{
			// The button is disabled first, so it stays off until a series row is selected again.
			btNavegarVenta.Enabled = false;
			Dictionary<string, object> dictionary = (Dictionary<string, object>)toClave;
			if (dictionary != null && dictionary.Count() > 0 && !string.IsNullOrWhiteSpace(dictionary["CODIGO"].ToString()))
			{
				_Cliente._Codigo = dictionary["CODIGO"].ToString().Trim();
				_Cliente._Load();
				// A client flagged _Torbetro is shown in the code box by its ERP code. Any other
				// client is shown by its own code, which keeps the box consistent with the key set
				// in OnShown.
				if (_Cliente._Torbetro)
				{
					txtCliente1._Codigo = _Cliente._ClienteERP;
				}
				else
				{
					txtCliente1._Codigo = _Cliente._Codigo;
				}
				_Load();
			}
		}

		/// <summary>
		/// The sale-document button is enabled exactly while a series row is selected.
		/// </summary>
		private void _GridArticulos_SelectionChanged(object sender, EventArgs e)
		{
			if (_GridArticulos.SelectedRows.Count > 0)
			{
				btNavegarVenta.Enabled = true;
			}
			else
			{
				btNavegarVenta.Enabled = false;
			}
		}

		/// <summary>
		/// Clears the code box, refreshes the panels and turns off the buttons that need a loaded
		/// client.
		/// </summary>
		private void EwbtNuevo_Click(object sender, EventArgs e)
		{
			txtCliente1._Codigo = "";
			ewtabcontrol1.SelectedTab = tabCli1;
			_RefreshDatosCliente();
			_RefreshFamilias();
			_RefreshArticulos();
			ewbtNuevo.Enabled = false;
			btNavegarVenta.Enabled = false;
			btGraficas1.Enabled = false;
		}

		/// <summary>
		/// Before the chart form opens, its client range filter is narrowed to the single client
		/// currently in the code box. When the box is blank, the filter is left as it is.
		/// </summary>
		private void BtGraficas1__Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
		{
			if (!string.IsNullOrWhiteSpace(txtCliente1._Codigo))
			{
				((txtClienteDesdeHasta)toForm._Filtros["txtClienteDesdeHasta"])._SetValorUnico(txtCliente1._Codigo);
			}
		}

		/// <summary>
		/// The message string is passed by reference to _Navegar_a_Venta, which may fill it in. Any
		/// non-empty message, from there or from a blank series, is shown and the button is
		/// disabled.
		/// </summary>
		private void BtNavegarVenta_Click(object sender, EventArgs e)
		{
			string empty = string.Empty;
			if (_GridArticulos.SelectedRows.Count > 0)
			{
				string text = _GridArticulos.SelectedRows[0].Cells["Serie"].Value.ToString().Trim();
				if (!string.IsNullOrWhiteSpace(text))
				{
					Serie serie = new Serie(text, null);
					serie._Navegar_a_Venta(ref empty);
				}
				else
				{
					empty = "La serie o el número del documento no se han definido.";
				}
			}
			if (!string.IsNullOrWhiteSpace(empty))
			{
				_MessageBox(empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				btNavegarVenta.Enabled = false;
			}
		}

		private void BtInformacionSerie_Click(object sender, EventArgs e)
		{
			// The series dialog opens in every case. It is given the selected series only when
			// _Disponible returns a value rather than null.
			frmSeries frmSeries = new frmSeries();
			if (_GridArticulos.SelectedRows.Count > 0)
			{
				string text = _GridArticulos.SelectedRows[0].Cells["Serie"].Value.ToString().Trim();
				if (!string.IsNullOrWhiteSpace(text))
				{
					Serie serie = new Serie(text, null);
					bool? flag = serie._Disponible("");
					if (flag.HasValue)
					{
						frmSeries._Serie = new Serie(text, null);
					}
				}
			}
			frmSeries._ShowDialog();
		}

		/// <summary>
		/// Attached only to the contacts grid. It suppresses the exception the grid would otherwise
		/// raise for a cell that cannot be displayed.
		/// </summary>
		private void Evento_Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			_ = (DataGridView)sender;
			e.ThrowException = false;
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
		/// Builds the layout: a header row with the code box and navigation bar over the CLIENTES
		/// table keyed by CODIGO, a split area with the client tabs above and the families and
		/// series below, and a bottom button panel. It also wires the navigation, selection, click
		/// and chart events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.serie.Forms.frmInformacionCliente));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
			this.btNavegacion1 = new brinoria.botones.UserControls.btNavegacion();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.txtCliente1 = new brinoria.txtbox.UserControls.txtCliente();
			this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
			this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
			this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
			this.tabCli1 = new System.Windows.Forms.TabPage();
			this._GridCliente = new brinoria.objetos.ewgrid();
			this.tabCli3 = new System.Windows.Forms.TabPage();
			this._GridDirecciones = new brinoria.objetos.ewgrid();
			this.tabCli4 = new System.Windows.Forms.TabPage();
			this._GridPersonasContacto = new brinoria.objetos.ewgrid();
			this.tabCli5 = new System.Windows.Forms.TabPage();
			this._GridDatosBancarios = new brinoria.objetos.ewgrid();
			this.ewtabcontrol2 = new brinoria.objetos.ewtabcontrol();
			this.tabList1 = new System.Windows.Forms.TabPage();
			this.ewsplitcontainer2 = new brinoria.objetos.ewsplitcontainer();
			this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewrg = new brinoria.objetos.ewradiobuttonGroup();
			this.ewlabel2 = new brinoria.objetos.ewlabel();
			this.ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewlabel3 = new brinoria.objetos.ewlabel();
			this.ewpanel3 = new brinoria.objetos.ewpanel();
			this._GridArticulos = new brinoria.objetos.ewgrid();
			this.ewpanel2 = new brinoria.objetos.ewpanel();
			this.btInformacionSerie = new brinoria.objetos.ewbutton();
			this.btNavegarVenta = new brinoria.objetos.ewbutton();
			this.btGraficas1 = new brinoria.botones.Clases.btGraficas();
			this.ewbtNuevo = new brinoria.objetos.ewbutton();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewRecuadro2.SuspendLayout();
			this.ewRecuadro1.SuspendLayout();
			this.ewtablelayoutpanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
			this.ewsplitcontainer1.Panel1.SuspendLayout();
			this.ewsplitcontainer1.Panel2.SuspendLayout();
			this.ewsplitcontainer1.SuspendLayout();
			this.ewtabcontrol1.SuspendLayout();
			this.tabCli1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._GridCliente)).BeginInit();
			this.tabCli3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._GridDirecciones)).BeginInit();
			this.tabCli4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._GridPersonasContacto)).BeginInit();
			this.tabCli5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._GridDatosBancarios)).BeginInit();
			this.ewtabcontrol2.SuspendLayout();
			this.tabList1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).BeginInit();
			this.ewsplitcontainer2.Panel1.SuspendLayout();
			this.ewsplitcontainer2.Panel2.SuspendLayout();
			this.ewsplitcontainer2.SuspendLayout();
			this.ewtablelayoutpanel3.SuspendLayout();
			this.ewtablelayoutpanel4.SuspendLayout();
			this.ewpanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._GridArticulos)).BeginInit();
			this.ewpanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(906, 677);
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 1;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.ewRecuadro1, 0, 1);
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
			this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 3;
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1008, 729);
			this.ewtablelayoutpanel1.TabIndex = 1;
			// 
			// ewpanel1
			// 
			this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel1, 2);
			this.ewpanel1.Controls.Add(this.ewRecuadro2);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(3, 3);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(1002, 39);
			this.ewpanel1.TabIndex = 24;
			// 
			// ewRecuadro2
			// 
			this.ewRecuadro2.Controls.Add(this.btNavegacion1);
			this.ewRecuadro2.Controls.Add(this.ewlabel1);
			this.ewRecuadro2.Controls.Add(this.txtCliente1);
			this.ewRecuadro2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewRecuadro2.Location = new System.Drawing.Point(0, 0);
			this.ewRecuadro2.Name = "ewRecuadro2";
			this.ewRecuadro2.Size = new System.Drawing.Size(1002, 39);
			this.ewRecuadro2.TabIndex = 0;
			this.ewRecuadro2.TabStop = false;
			// 
			// btNavegacion1
			// 
			this.btNavegacion1._BackColor = System.Drawing.SystemColors.Control;
			this.btNavegacion1._Botones_Planos = true;
			this.btNavegacion1._Clave = "CODIGO";
			this.btNavegacion1._Condicion = "";
			this.btNavegacion1._DataBase = "GESTION";
			this.btNavegacion1._Tabla = "CLIENTES";
			this.btNavegacion1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btNavegacion1.BackColor = System.Drawing.SystemColors.Control;
			this.btNavegacion1.Location = new System.Drawing.Point(876, 10);
			this.btNavegacion1.Name = "btNavegacion1";
			this.btNavegacion1.Size = new System.Drawing.Size(120, 25);
			this.btNavegacion1.TabIndex = 12;
			this.btNavegacion1._Click_After += new brinoria.botones.UserControls.btNavegacion._Click_After_Handler(this.BtNavegacion1__Click_After);
			// 
			// ewlabel1
			// 
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel1.Location = new System.Drawing.Point(11, 14);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(48, 16);
			this.ewlabel1.TabIndex = 11;
			this.ewlabel1.Text = "Cliente";
			// 
			// txtCliente1
			// 
			this.txtCliente1._Alto_Despleg_Combo = 106;
			this.txtCliente1._Ancho_Despleg_Combo = 197;
			this.txtCliente1._Autoload_Mante_FirstValue = false;
			this.txtCliente1._Browser_Campo_Predet = "NOMBRE";
			this.txtCliente1._Browser_Campos = "CODIGO,NOMBRE";
			this.txtCliente1._Browser_Clave = "CODIGO";
			this.txtCliente1._Browser_Database = "GESTION";
			this.txtCliente1._Browser_Tabla = "CLIENTES";
			this.txtCliente1._Browser_Titulo = "Listado de clientes";
			this.txtCliente1._Browser_Titulos_Campos = "Código,Nombre";
			this.txtCliente1._Clave = "CODIGO";
			this.txtCliente1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCliente1._Database = "GESTION";
			this.txtCliente1._Documento = null;
			this.txtCliente1._Expandir = true;
			this.txtCliente1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCliente1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente1._ListaTodosCodigos")));
			this.txtCliente1._Mante = "CLIENTES";
			this.txtCliente1._Mensaje_No_Existe = "El código del cliente no existe";
			this.txtCliente1._Mostrar_Mensaje = true;
			this.txtCliente1._Nombre = "NOMBRE";
			this.txtCliente1._Relleno = '0';
			this.txtCliente1._Tabla = "CLIENTES";
			this.txtCliente1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCliente1._Valor_Vacio = true;
			this.txtCliente1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCliente1.Location = new System.Drawing.Point(72, 11);
			this.txtCliente1.Margin = new System.Windows.Forms.Padding(2);
			this.txtCliente1.Name = "txtCliente1";
			this.txtCliente1.Size = new System.Drawing.Size(330, 25);
			this.txtCliente1.TabIndex = 10;
			// 
			// ewRecuadro1
			// 
			this.ewRecuadro1.Controls.Add(this.ewtablelayoutpanel2);
			this.ewRecuadro1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewRecuadro1.Location = new System.Drawing.Point(3, 45);
			this.ewRecuadro1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.ewRecuadro1.Name = "ewRecuadro1";
			this.ewRecuadro1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.ewRecuadro1.Size = new System.Drawing.Size(1002, 616);
			this.ewRecuadro1.TabIndex = 25;
			this.ewRecuadro1.TabStop = false;
			// 
			// ewtablelayoutpanel2
			// 
			this.ewtablelayoutpanel2.ColumnCount = 1;
			this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel2.Controls.Add(this.ewsplitcontainer1, 0, 0);
			this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 15);
			this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
			this.ewtablelayoutpanel2.RowCount = 1;
			this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 598F));
			this.ewtablelayoutpanel2.Size = new System.Drawing.Size(996, 598);
			this.ewtablelayoutpanel2.TabIndex = 0;
			// 
			// ewsplitcontainer1
			// 
			this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewsplitcontainer1.Location = new System.Drawing.Point(3, 3);
			this.ewsplitcontainer1.Name = "ewsplitcontainer1";
			this.ewsplitcontainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// ewsplitcontainer1.Panel1
			// 
			this.ewsplitcontainer1.Panel1.Controls.Add(this.ewtabcontrol1);
			// 
			// ewsplitcontainer1.Panel2
			// 
			this.ewsplitcontainer1.Panel2.Controls.Add(this.ewtabcontrol2);
			this.ewsplitcontainer1.Size = new System.Drawing.Size(990, 592);
			this.ewsplitcontainer1.SplitterDistance = 198;
			this.ewsplitcontainer1.TabIndex = 24;
			// 
			// ewtabcontrol1
			// 
			this.ewtabcontrol1.Controls.Add(this.tabCli1);
			this.ewtabcontrol1.Controls.Add(this.tabCli3);
			this.ewtabcontrol1.Controls.Add(this.tabCli4);
			this.ewtabcontrol1.Controls.Add(this.tabCli5);
			this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
			this.ewtabcontrol1.Name = "ewtabcontrol1";
			this.ewtabcontrol1.SelectedIndex = 0;
			this.ewtabcontrol1.Size = new System.Drawing.Size(990, 198);
			this.ewtabcontrol1.TabIndex = 25;
			// 
			// tabCli1
			// 
			this.tabCli1.Controls.Add(this._GridCliente);
			this.tabCli1.Location = new System.Drawing.Point(4, 25);
			this.tabCli1.Name = "tabCli1";
			this.tabCli1.Padding = new System.Windows.Forms.Padding(3);
			this.tabCli1.Size = new System.Drawing.Size(982, 169);
			this.tabCli1.TabIndex = 0;
			this.tabCli1.Text = "Datos generales";
			this.tabCli1.UseVisualStyleBackColor = true;
			// 
			// _GridCliente
			// 
			this._GridCliente._BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridCliente.BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridCliente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Arial", 8.25F);
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._GridCliente.DefaultCellStyle = dataGridViewCellStyle;
			this._GridCliente.Dock = System.Windows.Forms.DockStyle.Fill;
			this._GridCliente.EnableHeadersVisualStyles = false;
			this._GridCliente.Font = new System.Drawing.Font("Arial", 9.5F);
			this._GridCliente.Location = new System.Drawing.Point(3, 3);
			this._GridCliente.Name = "_GridCliente";
			this._GridCliente.RowHeadersVisible = false;
			this._GridCliente.Size = new System.Drawing.Size(976, 163);
			this._GridCliente.TabIndex = 24;
			// 
			// tabCli3
			// 
			this.tabCli3.Controls.Add(this._GridDirecciones);
			this.tabCli3.Location = new System.Drawing.Point(4, 25);
			this.tabCli3.Name = "tabCli3";
			this.tabCli3.Size = new System.Drawing.Size(982, 169);
			this.tabCli3.TabIndex = 2;
			this.tabCli3.Text = "Direcciones de envío";
			this.tabCli3.UseVisualStyleBackColor = true;
			// 
			// _GridDirecciones
			// 
			this._GridDirecciones._BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridDirecciones.BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridDirecciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._GridDirecciones.DefaultCellStyle = dataGridViewCellStyle2;
			this._GridDirecciones.Dock = System.Windows.Forms.DockStyle.Fill;
			this._GridDirecciones.EnableHeadersVisualStyles = false;
			this._GridDirecciones.Font = new System.Drawing.Font("Arial", 9.5F);
			this._GridDirecciones.Location = new System.Drawing.Point(0, 0);
			this._GridDirecciones.Name = "_GridDirecciones";
			this._GridDirecciones.RowHeadersVisible = false;
			this._GridDirecciones.Size = new System.Drawing.Size(982, 169);
			this._GridDirecciones.TabIndex = 8;
			// 
			// tabCli4
			// 
			this.tabCli4.Controls.Add(this._GridPersonasContacto);
			this.tabCli4.Location = new System.Drawing.Point(4, 25);
			this.tabCli4.Name = "tabCli4";
			this.tabCli4.Size = new System.Drawing.Size(982, 169);
			this.tabCli4.TabIndex = 3;
			this.tabCli4.Text = "Personas de contacto y teléfonos";
			this.tabCli4.UseVisualStyleBackColor = true;
			// 
			// _GridPersonasContacto
			// 
			this._GridPersonasContacto._BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridPersonasContacto.BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridPersonasContacto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.5F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._GridPersonasContacto.DefaultCellStyle = dataGridViewCellStyle3;
			this._GridPersonasContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this._GridPersonasContacto.EnableHeadersVisualStyles = false;
			this._GridPersonasContacto.Font = new System.Drawing.Font("Arial", 9.5F);
			this._GridPersonasContacto.Location = new System.Drawing.Point(0, 0);
			this._GridPersonasContacto.Name = "_GridPersonasContacto";
			this._GridPersonasContacto.RowHeadersVisible = false;
			this._GridPersonasContacto.Size = new System.Drawing.Size(982, 169);
			this._GridPersonasContacto.TabIndex = 0;
			// 
			// tabCli5
			// 
			this.tabCli5.Controls.Add(this._GridDatosBancarios);
			this.tabCli5.Location = new System.Drawing.Point(4, 25);
			this.tabCli5.Name = "tabCli5";
			this.tabCli5.Size = new System.Drawing.Size(982, 169);
			this.tabCli5.TabIndex = 4;
			this.tabCli5.Text = "Datos bancarios";
			this.tabCli5.UseVisualStyleBackColor = true;
			// 
			// _GridDatosBancarios
			// 
			this._GridDatosBancarios._BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridDatosBancarios.BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridDatosBancarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9.5F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._GridDatosBancarios.DefaultCellStyle = dataGridViewCellStyle4;
			this._GridDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
			this._GridDatosBancarios.EnableHeadersVisualStyles = false;
			this._GridDatosBancarios.Font = new System.Drawing.Font("Arial", 9.5F);
			this._GridDatosBancarios.Location = new System.Drawing.Point(0, 0);
			this._GridDatosBancarios.Name = "_GridDatosBancarios";
			this._GridDatosBancarios.RowHeadersVisible = false;
			this._GridDatosBancarios.Size = new System.Drawing.Size(982, 169);
			this._GridDatosBancarios.TabIndex = 1;
			// 
			// ewtabcontrol2
			// 
			this.ewtabcontrol2.Controls.Add(this.tabList1);
			this.ewtabcontrol2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtabcontrol2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtabcontrol2.Location = new System.Drawing.Point(0, 0);
			this.ewtabcontrol2.Name = "ewtabcontrol2";
			this.ewtabcontrol2.SelectedIndex = 0;
			this.ewtabcontrol2.Size = new System.Drawing.Size(990, 390);
			this.ewtabcontrol2.TabIndex = 26;
			// 
			// tabList1
			// 
			this.tabList1.Controls.Add(this.ewsplitcontainer2);
			this.tabList1.Location = new System.Drawing.Point(4, 25);
			this.tabList1.Name = "tabList1";
			this.tabList1.Padding = new System.Windows.Forms.Padding(3);
			this.tabList1.Size = new System.Drawing.Size(982, 361);
			this.tabList1.TabIndex = 0;
			this.tabList1.Text = "Series vendidas";
			this.tabList1.UseVisualStyleBackColor = true;
			// 
			// ewsplitcontainer2
			// 
			this.ewsplitcontainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewsplitcontainer2.Location = new System.Drawing.Point(3, 3);
			this.ewsplitcontainer2.Name = "ewsplitcontainer2";
			// 
			// ewsplitcontainer2.Panel1
			// 
			this.ewsplitcontainer2.Panel1.Controls.Add(this.ewtablelayoutpanel3);
			this.ewsplitcontainer2.Panel1MinSize = 200;
			// 
			// ewsplitcontainer2.Panel2
			// 
			this.ewsplitcontainer2.Panel2.Controls.Add(this.ewtablelayoutpanel4);
			this.ewsplitcontainer2.Size = new System.Drawing.Size(976, 355);
			this.ewsplitcontainer2.SplitterDistance = 324;
			this.ewsplitcontainer2.TabIndex = 2;
			// 
			// ewtablelayoutpanel3
			// 
			this.ewtablelayoutpanel3.ColumnCount = 1;
			this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel3.Controls.Add(this.ewrg, 0, 1);
			this.ewtablelayoutpanel3.Controls.Add(this.ewlabel2, 0, 0);
			this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel3.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
			this.ewtablelayoutpanel3.RowCount = 2;
			this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel3.Size = new System.Drawing.Size(324, 355);
			this.ewtablelayoutpanel3.TabIndex = 0;
			// 
			// ewrg
			// 
			this.ewrg._SelectedItemIndex = -1;
			this.ewrg._Tooltip = "";
			this.ewrg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewrg.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrg.Location = new System.Drawing.Point(3, 23);
			this.ewrg.Name = "ewrg";
			this.ewrg.Size = new System.Drawing.Size(318, 329);
			this.ewrg.TabIndex = 1;
			// 
			// ewlabel2
			// 
			this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel2.Location = new System.Drawing.Point(3, 0);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Size = new System.Drawing.Size(209, 20);
			this.ewlabel2.TabIndex = 0;
			this.ewlabel2.Text = "Familias de artículos (nº de series)";
			this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ewtablelayoutpanel4
			// 
			this.ewtablelayoutpanel4.ColumnCount = 1;
			this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel4.Controls.Add(this.ewlabel3, 0, 0);
			this.ewtablelayoutpanel4.Controls.Add(this.ewpanel3, 0, 1);
			this.ewtablelayoutpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel4.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
			this.ewtablelayoutpanel4.RowCount = 2;
			this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel4.Size = new System.Drawing.Size(648, 355);
			this.ewtablelayoutpanel4.TabIndex = 0;
			// 
			// ewlabel3
			// 
			this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel3.Location = new System.Drawing.Point(3, 0);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new System.Drawing.Size(269, 20);
			this.ewlabel3.TabIndex = 0;
			this.ewlabel3.Text = "Series de artículos de la familia seleccionada";
			this.ewlabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ewpanel3
			// 
			this.ewpanel3.Controls.Add(this._GridArticulos);
			this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel3.Location = new System.Drawing.Point(3, 23);
			this.ewpanel3.Name = "ewpanel3";
			this.ewpanel3.Size = new System.Drawing.Size(642, 329);
			this.ewpanel3.TabIndex = 1;
			// 
			// _GridArticulos
			// 
			this._GridArticulos._BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridArticulos.BackgroundColor = System.Drawing.SystemColors.Window;
			this._GridArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F);
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._GridArticulos.DefaultCellStyle = dataGridViewCellStyle5;
			this._GridArticulos.Dock = System.Windows.Forms.DockStyle.Fill;
			this._GridArticulos.EnableHeadersVisualStyles = false;
			this._GridArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
			this._GridArticulos.Location = new System.Drawing.Point(0, 0);
			this._GridArticulos.Name = "_GridArticulos";
			this._GridArticulos.RowHeadersVisible = false;
			this._GridArticulos.Size = new System.Drawing.Size(642, 329);
			this._GridArticulos.TabIndex = 2;
			this._GridArticulos.SelectionChanged += new System.EventHandler(this._GridArticulos_SelectionChanged);
			// 
			// ewpanel2
			// 
			this.ewpanel2.Controls.Add(this.btInformacionSerie);
			this.ewpanel2.Controls.Add(this.btNavegarVenta);
			this.ewpanel2.Controls.Add(this.btGraficas1);
			this.ewpanel2.Controls.Add(this.ewbtNuevo);
			this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel2.Location = new System.Drawing.Point(3, 667);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Size = new System.Drawing.Size(1002, 59);
			this.ewpanel2.TabIndex = 3;
			// 
			// btInformacionSerie
			// 
			this.btInformacionSerie._Tooltip = "";
			this.btInformacionSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.btInformacionSerie.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btInformacionSerie.Location = new System.Drawing.Point(257, 10);
			this.btInformacionSerie.Name = "btInformacionSerie";
			this.btInformacionSerie.Size = new System.Drawing.Size(140, 40);
			this.btInformacionSerie.TabIndex = 6;
			this.btInformacionSerie.Text = "Información serie";
			this.btInformacionSerie.UseVisualStyleBackColor = true;
			this.btInformacionSerie.Click += new System.EventHandler(this.BtInformacionSerie_Click);
			// 
			// btNavegarVenta
			// 
			this.btNavegarVenta._Tooltip = "";
			this.btNavegarVenta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.btNavegarVenta.Enabled = false;
			this.btNavegarVenta.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btNavegarVenta.Location = new System.Drawing.Point(110, 10);
			this.btNavegarVenta.Name = "btNavegarVenta";
			this.btNavegarVenta.Size = new System.Drawing.Size(140, 40);
			this.btNavegarVenta.TabIndex = 5;
			this.btNavegarVenta.Text = "Documento venta";
			this.btNavegarVenta.UseVisualStyleBackColor = true;
			this.btNavegarVenta.Click += new System.EventHandler(this.BtNavegarVenta_Click);
			// 
			// btGraficas1
			// 
			this.btGraficas1._DefaultValues = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btGraficas1._DefaultValues")));
			this.btGraficas1._DocLinea = null;
			this.btGraficas1._Documento = null;
			this.btGraficas1._NombreListado = "COM_CLI";
			this.btGraficas1._Tooltip = "";
			this.btGraficas1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btGraficas1.Image = ((System.Drawing.Image)(resources.GetObject("btGraficas1.Image")));
			this.btGraficas1.Location = new System.Drawing.Point(403, 10);
			this.btGraficas1.Name = "btGraficas1";
			this.btGraficas1.Size = new System.Drawing.Size(122, 40);
			this.btGraficas1.TabIndex = 4;
			this.btGraficas1.Text = "Gráfica";
			this.btGraficas1.UseVisualStyleBackColor = true;
			this.btGraficas1._Evento_ShowGrafica_before += new brinoria.botones.Clases.btGraficas._btGraficas_Show_Before_Handler(this.BtGraficas1__Evento_ShowGrafica_before);
			// 
			// ewbtNuevo
			// 
			this.ewbtNuevo._Tooltip = "";
			this.ewbtNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.ewbtNuevo.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewbtNuevo.Location = new System.Drawing.Point(10, 10);
			this.ewbtNuevo.Name = "ewbtNuevo";
			this.ewbtNuevo.Size = new System.Drawing.Size(95, 40);
			this.ewbtNuevo.TabIndex = 3;
			this.ewbtNuevo.Text = "Nuevo";
			this.ewbtNuevo.UseVisualStyleBackColor = true;
			this.ewbtNuevo.Click += new System.EventHandler(this.EwbtNuevo_Click);
			// 
			// frmInformacionCliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 729);
			this.Controls.Add(this.ewtablelayoutpanel1);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "frmInformacionCliente";
			this.Text = "Información del cliente";
			this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewRecuadro2.ResumeLayout(false);
			this.ewRecuadro2.PerformLayout();
			this.ewRecuadro1.ResumeLayout(false);
			this.ewtablelayoutpanel2.ResumeLayout(false);
			this.ewsplitcontainer1.Panel1.ResumeLayout(false);
			this.ewsplitcontainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
			this.ewsplitcontainer1.ResumeLayout(false);
			this.ewtabcontrol1.ResumeLayout(false);
			this.tabCli1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._GridCliente)).EndInit();
			this.tabCli3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._GridDirecciones)).EndInit();
			this.tabCli4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._GridPersonasContacto)).EndInit();
			this.tabCli5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._GridDatosBancarios)).EndInit();
			this.ewtabcontrol2.ResumeLayout(false);
			this.tabList1.ResumeLayout(false);
			this.ewsplitcontainer2.Panel1.ResumeLayout(false);
			this.ewsplitcontainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).EndInit();
			this.ewsplitcontainer2.ResumeLayout(false);
			this.ewtablelayoutpanel3.ResumeLayout(false);
			this.ewtablelayoutpanel3.PerformLayout();
			this.ewtablelayoutpanel4.ResumeLayout(false);
			this.ewtablelayoutpanel4.PerformLayout();
			this.ewpanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._GridArticulos)).EndInit();
			this.ewpanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
