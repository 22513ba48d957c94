/*
 * Shows the planning records whose guids are passed in, and under them the history of documents
 * and notices that the selected planning generated. The planning table is loaded once by
 * CargarPlanificaciones. The detail table is reloaded through CargarDetalle with the current row's
 * Guid_pla whenever the selection changes, after a document editor closes, and after a deletion.
 * The constructor binds both grids and wires the buttons before the form appears. OnShown then
 * attaches the grid handlers, so the first-row selection made during configuration does not
 * trigger a reload. Deletion walks the checked plannings, removes each generated document through
 * its business object with a progress window, and then reloads both tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.global;
using brinoria.objetos;
using System.Threading;

namespace brinoria.docsven.Forms
{
	public partial class frmPlantillasResultadosGeneracion : brinoria.formul.Forms.FormDialog
	{
		/// <summary>
		/// Despite its name, it returns the planning table held in _dtPlanificaciones. After a
		/// deletion that is the freshly reloaded table, not the one the upper grid was first bound
		/// to.
		/// </summary>
		public System.Data.DataTable _Clientes
		{
			get { return _dtPlanificaciones; }
		}

		/// <summary>
		/// Returns the detail table currently held. It is replaced on every selection change, after
		/// a document is viewed and after a deletion, so callers should read it again rather than
		/// keep the reference.
		/// </summary>
		public System.Data.DataTable _Documentos
		{
			get { return _dtDetalleHistoricoDocumentos; }
		}

		/// <summary>
		/// Evaluated once per instance. It decides whether "Ver cliente" opens a client record or
		/// an accounting account for the same code.
		/// </summary>
		bool EsAsesorContable = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable;
		/// <summary>
		/// Its .NET format string is applied to both amount columns of the detail grid, so they
		/// display with the same number of decimals.
		/// </summary>
		private ewMascara _oMascaraImport = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total);
		private System.Data.DataTable _dtPlanificaciones = new DataTable();
		private DataTable _dtDetalleHistoricoDocumentos = new DataTable();
		/// <summary>
		/// Kept so the deletion handler can reload exactly the same set of plannings after removing
		/// documents. It stays null when the parameterless constructor is used.
		/// </summary>
		private System.Collections.Generic.List<string> _ltGuid_pla;
		private string _cUltimoClienteSeleccionado = string.Empty;
		private string _cUltimoCifSeleccionado = string.Empty;
		/// <summary>
		/// A new progress window is created for each planning being deleted. progressBarActualizar
		/// uses it without a null check, so progressBarInicializar must run first.
		/// </summary>
		protected brinoria.formul.Forms.frmProgreso _oFrmProgreso;
		/// <summary>
		/// Row index last painted with the selection colours, or -1 before any selection.
		/// SelectionChanged uses it to restore that row's normal colours.
		/// </summary>
		private int _nFilaSelClientes = -1;
		/// <summary>
		/// Gates the row recolouring in ewgridPlanificaciones_SelectionChanged; the detail reload
		/// there does not depend on it.
		/// </summary>
		private bool _lSeleccion = true;
		private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _dic_Clientes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
		Bitmap oImagen = brinoria.images.Properties.Resources.info_16;


		//Funciones públicas.
		public frmPlantillasResultadosGeneracion()
		{
			// This constructor loads no data and does not configure the grids, so the Sel column
			// is never added and both tables stay empty.
			InitializeComponent();

			_Pantalla = "PLANTRESGEN";

			// Attaches the button click handlers, so it must run only once per instance or each
			// click would fire its handler twice.
			Configurar_Botones();
		}

		public frmPlantillasResultadosGeneracion(List<string> ltGuid_pla)
		{
			InitializeComponent();

			_Pantalla = "PLANTRESGEN";

			_ltGuid_pla = ltGuid_pla;

			// Loads one row per requested planning guid. The list is kept in _ltGuid_pla so the
			// same query can be repeated after a deletion.
			_dtPlanificaciones = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarPlanificaciones(_ltGuid_pla);
			// The detail initially shows the first planning. With no plannings an empty guid is
			// passed, which matches the first row that Configurar_Grid_Planificaciones selects.
			string tcGuid_pla = _dtPlanificaciones.Rows.Count > 0 ? _dtPlanificaciones.Rows[0]["Guid_pla"].ToString() : "";
			_dtDetalleHistoricoDocumentos = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarDetalle(tcGuid_pla);

			// Both grids are bound and laid out here, before the form is shown. Because the grid
			// handlers are attached only in OnShown, the selection made during this call does not
			// reload the detail a second time.
			Configurar_Grid(true, true);
			Configurar_Botones();

			ewsplitfactura.Paint += ewsplitfactura_Paint;
		}

		/// <summary>
		/// Draws a 30-pixel DimGray vertical line centred on the container, from y=5 to 10 pixels
		/// above the bottom. With the designer size of 1020×709 the line sits at x=510 and covers x
		/// 495–525, from y 5 to 699. Only the parts of the container not covered by its two child
		/// panels show this drawing.
		/// </summary>
		private void ewsplitfactura_Paint(object sender, PaintEventArgs e)
		{
			SplitContainer splitContainer = sender as SplitContainer;
			if (splitContainer != null)
			{
				// Configura el pen (bolígrafo) para dibujar el separador
				Pen dividerPen = new Pen(Color.DimGray, 30);
				// Calcula las coordenadas para dibujar la línea
				int startY = 5;
				int endY = splitContainer.Height - 10;
				int lineX = splitContainer.Width/2;
				// Dibuja la línea en el separador
				e.Graphics.DrawLine(dividerPen, lineX, startY, lineX, endY);
			}
		}

		/// <summary>
		/// base.OnShown raises the Shown event, so frmPlantillasResultadosGeneracion_Shown runs
		/// before the handlers below are attached.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{

			base.OnShown(e);

			this.ewgridPlanificaciones.SelectionChanged += new System.EventHandler(this.ewgridPlanificaciones_SelectionChanged);
			this.ewgridPlanificaciones.CellContentClick += new DataGridViewCellEventHandler(this.ewgridPlanificaciones_CellContentClick);
			this.ewgridPlanificaciones.CellDoubleClick += new DataGridViewCellEventHandler(this.ewgridPlanificaciones_CellDoubleClick);
			this.ewgriddetalle.CellClick += new DataGridViewCellEventHandler(this.ewgriddetalle_CellClick);
			
			btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);

		}

		/// <summary>
		/// The designer sets the planning grid to AllCells. Switching both grids to DisplayedCells
		/// sizes columns from the visible rows only. The 24-pixel row-header width is fixed and
		/// user resizing is blocked. The designer images on the client and message buttons are
		/// cleared so they show text only.
		/// </summary>
		private void frmPlantillasResultadosGeneracion_Shown(object sender, EventArgs e)
		{
			this.ewgridPlanificaciones.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.ewgridPlanificaciones.RowHeadersWidth = 24;
			this.ewgridPlanificaciones.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

			this.ewgriddetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.ewgriddetalle.RowHeadersWidth = 24;
			this.ewgriddetalle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

			btManteClientes.Image = null;
			btVerMensaje.Image = null;

		}

		//Funciones Privadas de la presentación.

		#region Funciones Privadas del Formulario

		private void Configurar_Grid(bool tlPlanificaciones = true, bool tlDetalle = true)
		{
			if (tlPlanificaciones)
			{
				Configurar_Grid_Planificaciones();
			}

			if (tlDetalle)
			{
				Configurar_Grid_Detalle();
			}
		}

		/// <summary>
		/// Puts the form in read-only mode and enables the action buttons. Each button gets a new
		/// style object, loaded from a named style, before its Click handler is attached.
		/// </summary>
		private void Configurar_Botones()
		{
			_ReadOnly = true;
			btNavegarDocumento.Enabled = true;
			btNavegarPlantilla.Enabled = true;
			btManteClientes.Enabled = true;
			btEliminarDocGenerados.Enabled = true;

			btVerMensaje.Enabled = true;

			btManteClientes._PropiedadesDeEstilos = new brinoria.objetos.ewbuttonEstilosBase(this.btManteClientes, "", "brinoria.objetos.ewbutton");
			btManteClientes._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

			btNavegarDocumento._PropiedadesDeEstilos = new brinoria.objetos.ewbuttonEstilosBase(this.btNavegarDocumento, "", "brinoria.objetos.ewbutton");
			btNavegarDocumento._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

			btNavegarPlantilla._PropiedadesDeEstilos = new brinoria.objetos.ewbuttonEstilosBase(this.btNavegarPlantilla, "", "brinoria.objetos.ewbutton");
			btNavegarPlantilla._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

			btVerMensaje._PropiedadesDeEstilos = new brinoria.objetos.ewbuttonEstilosBase(this.btVerMensaje, "", "brinoria.objetos.ewbutton");
			btVerMensaje._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

			btNavegarDocumento.Click += new System.EventHandler(this.BtNavegarDocumento__Click);
			btNavegarPlantilla.Click += new System.EventHandler(this.BtNavegarPlantilla__Click);
			btManteClientes.Click += new System.EventHandler(this.BtManteClientes__Click);
			btEliminarDocGenerados.Click += new System.EventHandler(this.BtEliminarDocGenerados_Click);

			btVerMensaje.Click += new System.EventHandler(this.btVerMensaje_Click);
		}

		/// <summary>
		/// Binds the planning table and first hides every generated column. Only the named columns
		/// are then shown, in a fixed display order: Guid_pla 0 (kept hidden), Sel 1, Plantilla 2,
		/// Fecha 3, Lit_Tipo_doc 4, Lit_Estado 5. A column missing from the table is simply
		/// skipped.
		/// </summary>
		private void Configurar_Grid_Planificaciones()
		{

			ewgridPlanificaciones.DataSource = _dtPlanificaciones;

			foreach (DataGridViewColumn Column in ewgridPlanificaciones.Columns)
			{
				// ToTitleCase capitalises the first letter of each word and lowercases the rest,
				// but leaves a word that is already all uppercase unchanged. So "lit_estado"
				// becomes "Lit_Estado", while "FECHA" stays "FECHA".
				Column.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Column.HeaderText).Trim();
				Column.Visible = false;
			}

			if (ewgridPlanificaciones.Columns.Contains("Guid_pla"))
			{
				this.ewgridPlanificaciones.Columns["Guid_pla"].Width = 180;
				this.ewgridPlanificaciones.Columns["Guid_pla"].Name = "Guid_pla";
				this.ewgridPlanificaciones.Columns["Guid_pla"].HeaderText = "Guid_pla";
				this.ewgridPlanificaciones.Columns["Guid_pla"].ReadOnly = true;
				this.ewgridPlanificaciones.Columns["Guid_pla"].DisplayIndex = 0;
				// Guid_pla stays hidden but must exist. The selection, navigation and deletion
				// handlers all read it from the grid cells.
				this.ewgridPlanificaciones.Columns["Guid_pla"].Visible = false;
			}

			//Configuración del check en el grid
			brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Sel = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
			// Sel is an unbound column added after binding, so its checked state lives only in the
			// grid cells and never in _dtPlanificaciones. BtEliminarDocGenerados_Click reads these
			// cells to decide which plannings to process.
			Sel.Name = "Sel";
			Sel.Width = 30;
			Sel.HeaderText = " ";
			Sel.ReadOnly = false;
			Sel.DisplayIndex = 1;
			Sel.Visible = true;
			Sel._SelectionColumn = true;
			Sel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Sel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Sel.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

			this.ewgridPlanificaciones.Columns.Add(Sel);

			if (ewgridPlanificaciones.Columns.Contains("Plantilla"))
			{
				this.ewgridPlanificaciones.Columns["Plantilla"].Width = 180;
				this.ewgridPlanificaciones.Columns["Plantilla"].HeaderText = "Plantilla";
				this.ewgridPlanificaciones.Columns["Plantilla"].ReadOnly = true;
				this.ewgridPlanificaciones.Columns["Plantilla"].DisplayIndex = 2;
				this.ewgridPlanificaciones.Columns["Plantilla"].Visible = true;
				this.ewgridPlanificaciones.Columns["Plantilla"].SortMode = DataGridViewColumnSortMode.Automatic;
			}

			if (ewgridPlanificaciones.Columns.Contains("Fecha"))
			{
				this.ewgridPlanificaciones.Columns["Fecha"].Width = 180;
				this.ewgridPlanificaciones.Columns["Fecha"].HeaderText = "F.planificación";
				this.ewgridPlanificaciones.Columns["Fecha"].ReadOnly = true;
				this.ewgridPlanificaciones.Columns["Fecha"].DisplayIndex = 3;
				this.ewgridPlanificaciones.Columns["Fecha"].Visible = true;
				this.ewgridPlanificaciones.Columns["Fecha"].SortMode = DataGridViewColumnSortMode.Automatic;
			}

			if (ewgridPlanificaciones.Columns.Contains("Lit_Tipo_doc"))
			{
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].Width = 180;
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].HeaderText = "Tipo";
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].ReadOnly = true;
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].DisplayIndex = 4;
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].Visible = true;
				this.ewgridPlanificaciones.Columns["Lit_Tipo_doc"].SortMode = DataGridViewColumnSortMode.Automatic;
			}

			if (ewgridPlanificaciones.Columns.Contains("Lit_Estado"))
			{
				this.ewgridPlanificaciones.Columns["Lit_Estado"].Width = 180;
				this.ewgridPlanificaciones.Columns["Lit_Estado"].HeaderText = "Estado";
				this.ewgridPlanificaciones.Columns["Lit_Estado"].ReadOnly = true;
				this.ewgridPlanificaciones.Columns["Lit_Estado"].DisplayIndex = 5;
				this.ewgridPlanificaciones.Columns["Lit_Estado"].Visible = true;
				this.ewgridPlanificaciones.Columns["Lit_Estado"].SortMode = DataGridViewColumnSortMode.Automatic;
				// Fill makes the status column take whatever width remains after the fixed-width
				// columns.
				this.ewgridPlanificaciones.Columns["Lit_Estado"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}

			if (ewgridPlanificaciones.Rows.Count > 0)
			{
				ewgridPlanificaciones.ClearSelection();
				this.ewgridPlanificaciones.Rows[0].Selected = true;
				// Cells[2] indexes by position in the column collection, so it is the third column
				// of the bound table, not the one at display position 2.
				this.ewgridPlanificaciones.Rows[0].Cells[2].Selected = true;
			}
		}

		/// <summary>
		/// Binds the current detail table, hides all its columns, and shows only the named ones.
		/// The counter i gives the visible columns consecutive display positions in the order they
		/// are checked. For example, if the table has no Plantilla column, Cliente takes position 0
		/// and NumeroGrid takes 1. Numero, Tipo_doc, Empresa, Letra and Guid_id stay hidden but are
		/// read by the navigation and deletion handlers.
		/// </summary>
		private void Configurar_Grid_Detalle()
		{
			ewgriddetalle.DataSource = _dtDetalleHistoricoDocumentos;
			int i = 0;
			foreach (DataGridViewColumn Column in ewgriddetalle.Columns)
			{
				Column.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Column.HeaderText).Trim();
				Column.Visible=false;
			}

			if (ewgriddetalle.Columns.Contains("Plantilla"))
			{
				this.ewgriddetalle.Columns["Plantilla"].Width = 180;
				this.ewgriddetalle.Columns["Plantilla"].HeaderText = "Plantilla";
				this.ewgriddetalle.Columns["Plantilla"].ReadOnly = true;
				this.ewgriddetalle.Columns["Plantilla"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Plantilla"].Visible = true;
				this.ewgriddetalle.Columns["Plantilla"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("Cliente"))
			{
				this.ewgriddetalle.Columns["Cliente"].Width = 180;
				this.ewgriddetalle.Columns["Cliente"].HeaderText = "Cliente";
				this.ewgriddetalle.Columns["Cliente"].ReadOnly = true;
				this.ewgriddetalle.Columns["Cliente"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Cliente"].Visible = true;
				this.ewgriddetalle.Columns["Cliente"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("NumeroGrid"))
			{
				this.ewgriddetalle.Columns["NumeroGrid"].HeaderText = "Documento";
				this.ewgriddetalle.Columns["NumeroGrid"].ReadOnly = true;
				this.ewgriddetalle.Columns["NumeroGrid"].DisplayIndex = i;
				this.ewgriddetalle.Columns["NumeroGrid"].Width = 100;
				this.ewgriddetalle.Columns["NumeroGrid"].Visible = true;
				this.ewgriddetalle.Columns["NumeroGrid"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("Fecha"))
			{
				this.ewgriddetalle.Columns["Fecha"].HeaderText = "Fecha";
				this.ewgriddetalle.Columns["Fecha"].ReadOnly = true;
				this.ewgriddetalle.Columns["Fecha"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Fecha"].Width = 90;
				this.ewgriddetalle.Columns["Fecha"].Visible = true;
				this.ewgriddetalle.Columns["Fecha"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("divisaabrev"))
			{
				this.ewgriddetalle.Columns["divisaabrev"].HeaderText = "Divisa";
				this.ewgriddetalle.Columns["divisaabrev"].ReadOnly = true;
				this.ewgriddetalle.Columns["divisaabrev"].Width = 60;
				this.ewgriddetalle.Columns["divisaabrev"].DisplayIndex = i;
				this.ewgriddetalle.Columns["divisaabrev"].Visible = true;
				this.ewgriddetalle.Columns["divisaabrev"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("Impdivisa"))
			{
				this.ewgriddetalle.Columns["Impdivisa"].HeaderText = "Total divisa";
				// Declaring decimal lets the numeric format string from the mask apply and the
				// column sort by value. Importe below is treated the same way.
				this.ewgriddetalle.Columns["Impdivisa"].ValueType = typeof(decimal);
				this.ewgriddetalle.Columns["Impdivisa"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				this.ewgriddetalle.Columns["Impdivisa"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
				this.ewgriddetalle.Columns["Impdivisa"].ReadOnly = true;
				this.ewgriddetalle.Columns["Impdivisa"].Width = 100;
				this.ewgriddetalle.Columns["Impdivisa"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Impdivisa"].Visible = true;
				this.ewgriddetalle.Columns["Impdivisa"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("Importe"))
			{
				this.ewgriddetalle.Columns["Importe"].HeaderText = "Total";
				this.ewgriddetalle.Columns["Importe"].ValueType = typeof(decimal);
				this.ewgriddetalle.Columns["Importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				this.ewgriddetalle.Columns["Importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
				this.ewgriddetalle.Columns["Importe"].ReadOnly = true;
				this.ewgriddetalle.Columns["Importe"].Width = 100;
				this.ewgriddetalle.Columns["Importe"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Importe"].Visible = true;
				this.ewgriddetalle.Columns["Importe"].SortMode = DataGridViewColumnSortMode.Automatic;
				i += 1;
			}
			if (ewgriddetalle.Columns.Contains("Aviso"))
			{
				this.ewgriddetalle.Columns["Aviso"].HeaderText = "Mensaje de generación";
				this.ewgriddetalle.Columns["Aviso"].ReadOnly = true;
				this.ewgriddetalle.Columns["Aviso"].DisplayIndex = i;
				this.ewgriddetalle.Columns["Aviso"].Visible = true;
				this.ewgriddetalle.Columns["Aviso"].SortMode = DataGridViewColumnSortMode.Automatic;
				// Fill gives the message column the remaining width, since generation messages are
				// the longest text in the grid.
				this.ewgriddetalle.Columns["Aviso"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				i += 1;
			}
			
			if (ewgriddetalle.Rows.Count > 0 )
			{
				ewgriddetalle.ClearSelection();
				this.ewgriddetalle.Rows[0].Selected = true;
				this.ewgriddetalle.Rows[0].Cells[0].Selected = true;
			}
		}

		private void ewgridPlanificaciones_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex -1 is the header row, which carries no planning.
			if (e.RowIndex == -1) return;
			if (ewgridPlanificaciones.Columns[e.ColumnIndex].Name.ToLower() == "sel")
			{
			}
		}

		private void ewgridPlanificaciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double click on a data cell is handled the same way as a click on its content.
			if (e.RowIndex == -1) return;
			ewgridPlanificaciones_CellContentClick(sender, e);
		}

		private void ewgriddetalle_CellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void ewchkSel_CheckedChanged(object sender, EventArgs e)
		{
			MarcarDesmarcarDocumentos();
			ewgridPlanificaciones_SelectionChanged(sender, e);
		}

		private void MarcarDesmarcarDocumentos()
		{
		}

		/// <summary>
		/// First it recolours rows. The previously marked row gets the grid's normal colours back
		/// if it differs from the current row and still exists. The current row gets the selection
		/// colours and becomes the remembered index. For example, previous 2 and current 4 resets
		/// row 2, paints row 4 and stores 4. Then it reloads the detail for the current planning
		/// and selects the first detail row.
		/// </summary>
		private void ewgridPlanificaciones_SelectionChanged(object sender, EventArgs e)
		{
			if (_lSeleccion && ewgridPlanificaciones.CurrentCell != null)
			{
				// The Rows.Count check guards against a remembered index beyond the end, for
				// instance after ActualizarGridPlanificaciones has removed rows.
				if (_nFilaSelClientes > -1 && _nFilaSelClientes != ewgridPlanificaciones.CurrentCell.RowIndex && ewgridPlanificaciones.Rows.Count > _nFilaSelClientes)
				{
					DataGridViewRow row = ewgridPlanificaciones.Rows[_nFilaSelClientes];
					row.DefaultCellStyle.ForeColor = ewgridPlanificaciones._ColorFuenteCelda;
					row.DefaultCellStyle.BackColor = ewgridPlanificaciones._ColorFondoCelda;
				}

				DataGridViewRow rowCell = ewgridPlanificaciones.Rows[ewgridPlanificaciones.CurrentCell.RowIndex];
				rowCell.DefaultCellStyle.ForeColor = ewgridPlanificaciones._ColorFuenteSelCelda;
				rowCell.DefaultCellStyle.BackColor = ewgridPlanificaciones._ColorFondoSelCelda;

				_nFilaSelClientes = ewgridPlanificaciones.CurrentCell.RowIndex;
			}
			if (ewgridPlanificaciones.CurrentCell != null)
			{
				// Reads Guid_pla from the current row of the grid, so the hidden Guid_pla column
				// must exist in the planning table.
				_dtDetalleHistoricoDocumentos = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarDetalle(ewgridPlanificaciones.CurrentRow.Cells["Guid_pla"].Value.ToString());
				ewgriddetalle.DataSource = _dtDetalleHistoricoDocumentos;

				ewgriddetalle.Refresh();
				if (ewgriddetalle.Rows.Count > 0)
				{
					ewgriddetalle.ClearSelection();
					this.ewgriddetalle.Rows[0].Selected = true;
					this.ewgriddetalle.Rows[0].Cells[0].Selected = true;
				}
			}
		}
		private void DesactivarCache()
		{
			//Poner caché sin tiempo
			brinoria.db.DB._SetTimeCacheTo(0);
		}
		#endregion

		#region Funciones de los eventos del formulario

		/// <summary>
		/// Works from the current detail row, not the planning row. A blank Cliente code opens
		/// nothing.
		/// </summary>
		private void BtManteClientes__Click(object sender, EventArgs e)
		{
			if (ewgriddetalle.CurrentRow == null) return;
			string tcCliente = ewgriddetalle.CurrentRow.Cells["Cliente"].Value.ToString().Trim();
			if (!string.IsNullOrWhiteSpace(tcCliente))
			{
				if (!EsAsesorContable)
				{
					brinoria.cliente.Cliente loCliente = new brinoria.cliente.Cliente(tcCliente);
					loCliente._Show();
				}
				else
				{
					brinoria.contabilidad.Cuenta loCuenta = new brinoria.contabilidad.Cuenta(tcCliente);
					loCuenta._Show();
				}
			}
		}

		/// <summary>
		/// With no plannings an empty template code is passed. Otherwise the current planning row's
		/// Plantilla value is used.
		/// </summary>
		private void BtNavegarPlantilla__Click(object sender, EventArgs e)
		{
			PlantillasVenta Form = new PlantillasVenta(_dtPlanificaciones.Rows.Count > 0 ? this.ewgridPlanificaciones.CurrentRow.Cells["Plantilla"].Value.ToString() : "");
			Form._Show();
		}

		private void BtNavegarDocumento__Click(object sender, EventArgs e)
		{
			// Needs a current detail row with a non-blank Numero. Rows without a number carry no
			// document; the deletion handler removes only their history record.
			if (_dtPlanificaciones.Rows.Count > 0 && ewgriddetalle.CurrentRow != null && !string.IsNullOrWhiteSpace(ewgriddetalle.CurrentRow.Cells["Numero"].Value.ToString()))
			{
				int tiTipoDoc = Convert.ToInt16(ewgriddetalle.CurrentRow.Cells["Tipo_doc"].Value);
				string tcEmpresa = ewgriddetalle.CurrentRow.Cells["Empresa"].Value.ToString();
				string tcNumero = ewgriddetalle.CurrentRow.Cells["Numero"].Value.ToString();
				string tcLetra = ewgriddetalle.CurrentRow.Cells["Letra"].Value.ToString();
				// Tipo_doc 1 to 5 select the quotation, order, deposit, delivery-note and invoice
				// editors. Any other value opens nothing, but the detail below is still reloaded.
				switch (tiTipoDoc)
				{
					case 1:
						frmDocVentaPresupuesto FPRES = new frmDocVentaPresupuesto();
						FPRES._Mantener_Ejecucion = true;
						FPRES._Documento._Load(tcEmpresa, tcNumero, tcLetra);
						FPRES._ShowDialog();
						break;
					case 2:
						frmDocVentaPed FPED = new frmDocVentaPed();
						FPED._Mantener_Ejecucion = true;
						FPED._Documento._Load(tcEmpresa, tcNumero, tcLetra);
						FPED._ShowDialog();
						break;
					case 3:
						frmDocVentaDeposito FDEPO = new frmDocVentaDeposito();
						FDEPO._Mantener_Ejecucion = true;
						FDEPO._Documento._Load(tcEmpresa, tcNumero, tcLetra);
						FDEPO._ShowDialog();
						break;
					case 4:
						frmDocVentaAlbaran FALB = new frmDocVentaAlbaran();
						FALB._Mantener_Ejecucion = true;
						FALB._Documento._Load(tcEmpresa, tcNumero, tcLetra);
						FALB._ShowDialog();
						break;
					case 5:
						frmDocVentaFra FFRA = new frmDocVentaFra();
						FFRA._Mantener_Ejecucion = true;
						// For invoices the stored number holds the two-character series followed
						// by the number, so "AB1234" loads number "1234" with letter "AB". The
						// other types use the separate Letra column instead.
						FFRA._Documento._Load(tcEmpresa, tcNumero.Substring(2), tcNumero.Substring(0, 2));
						FFRA._ShowDialog();
						break;
					default:
						break;
				}
				// The detail is reloaded after the editor closes, since the document may have
				// changed there. It uses the current planning row, then the first planning, then
				// an empty guid.
				string tcguid_pla = ewgridPlanificaciones.CurrentRow != null ? this.ewgridPlanificaciones.CurrentRow.Cells["Guid_pla"].Value.ToString() : _dtPlanificaciones.Rows.Count > 0 ? this._dtPlanificaciones.Rows[0]["Guid_pla"].ToString() : "";
				_dtDetalleHistoricoDocumentos = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarDetalle(tcguid_pla);
				this.ewgriddetalle.DataSource = _dtDetalleHistoricoDocumentos;
				this.ewgriddetalle.Refresh();
				// The first row is reselected only when the grid's row count differs from the
				// table's and the grid is not empty.
				if (this._dtDetalleHistoricoDocumentos.Rows.Count != this.ewgriddetalle.Rows.Count && ewgriddetalle.Rows.Count > 0 )
				{
					ewgriddetalle.ClearSelection();
					this.ewgriddetalle.Rows[0].Selected = true;
					this.ewgriddetalle.Rows[0].Cells[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// Requires at least one checked Sel cell and a Yes answer to the confirmation. Each
		/// checked planning reloads its own detail and deletes every generated document through the
		/// business object for its type. A failure in the pre-delete checks or in the delete clears
		/// two flags. lEliminar covers the current planning; tlEliminados covers the whole run.
		/// </summary>
		private void BtEliminarDocGenerados_Click(object sender, EventArgs e)
		{
			bool tlCheckeado = false;
			foreach (DataGridViewRow drRow in this.ewgridPlanificaciones.Rows)
			{
				if (Convert.ToBoolean(drRow.Cells["Sel"].Value))
				{
					tlCheckeado = true;
					break;
				}
			}
			if (!tlCheckeado)
			{
				_MessageBox("Seleccione los registros de planificación para los que desee eliminar los documentos y avisos.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			DialogResult   dr = _MessageBox("¿Desea eliminar los documentos y avisos realizados con las planificaciones seleccionadas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
			bool tlEliminados = true;
			string tcguid_pla = _dtPlanificaciones.Rows.Count > 0 ? this._dtPlanificaciones.Rows[0]["Guid_pla"].ToString() : "";
			if (DialogResult.Yes == dr)
			{
				foreach (DataGridViewRow drRow in this.ewgridPlanificaciones.Rows)
				{
					if (Convert.ToBoolean(drRow.Cells["Sel"].Value))
					{
						// Obtenemos la fecha
						int tnLengtFecha = drRow.Cells["Fecha"].Value.ToString().Trim().Length > 10 ? 10 : drRow.Cells["Fecha"].Value.ToString().Trim().Length;
						string lcFecha = tnLengtFecha > 0 ? drRow.Cells["Fecha"].Value.ToString().Trim().Substring(0, tnLengtFecha) : "";
						bool lEliminar = true;

						// The progress maximum is the row count of the detail grid as shown before
						// this planning's rows are loaded. progressBarCerrar fills the bar to its
						// maximum regardless.
						progressBarInicializar("Eliminando documentos de plantilla " + drRow.Cells["Plantilla"].Value.ToString().Trim() + " de fecha " + lcFecha, ewgriddetalle.Rows.Count);
						tcguid_pla = drRow.Cells["Guid_pla"].Value.ToString();
						// Overwrites the shared detail table. After the loop it is reloaded again
						// for whichever planning is current.
						_dtDetalleHistoricoDocumentos = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarDetalle(tcguid_pla);
						foreach (DataRow drRow1 in _dtDetalleHistoricoDocumentos.Rows)
						{
							string tcNumero = drRow1["Numero"].ToString();
							string tcLetra = drRow1["Letra"].ToString();
							string tcEmpresa = drRow1["Empresa"].ToString();
								int tnLengtFecha1 = drRow.Cells["Fecha"].Value.ToString().Trim().Length > 10 ? 10 : drRow.Cells["Fecha"].Value.ToString().Trim().Length;
							string lcFecha1 = tnLengtFecha1 > 0 ? drRow.Cells["Fecha"].Value.ToString().Trim().Substring(0, tnLengtFecha1) : "";
							progressBarCambiarCaption("Eliminando " + drRow.Cells["Lit_Tipo_doc"].Value.ToString().ToLower().Trim() + " número " + drRow1["NumeroGrid"].ToString().Trim() + " de plantilla " + drRow.Cells["Plantilla"].Value.ToString().Trim() + " de fecha " + lcFecha1);
							// Rows with a number are deleted as documents. Rows without one are
							// notices, of which only the history record is removed by its Guid_id.
							if (!string.IsNullOrWhiteSpace(tcNumero))
							{
								switch (Convert.ToInt16(drRow1["Tipo_doc"]))
								{
									case 1:
										obveVanPRESUP loPres = new obveVanPRESUP();
										// Every type is loaded in the "GESTION" context before its
										// checks run. If _Comprobaciones_Antes_Delete_Documento
										// fails, _Delete is not attempted.
										loPres._Load(tcEmpresa, tcNumero, tcLetra, "GESTION");
										if (loPres._Comprobaciones_Antes_Delete_Documento(false))
										{
											if (!loPres._Delete())
											{
												tlEliminados = false;
												lEliminar = false;
											}
										}
										else
										{
											tlEliminados = false;
											lEliminar = false;
										}
										break;
									case 2:
										obveVanPED loPed = new obveVanPED();
										loPed._Load(tcEmpresa, tcNumero, tcLetra, "GESTION");
										if (loPed._Comprobaciones_Antes_Delete_Documento(false))
										{
											if (!loPed._Delete())
											{
												tlEliminados = false;
												lEliminar = false;
											}
										}
										else
										{
											tlEliminados = false;
											lEliminar = false;
										}
										break;
									case 3:
										obveVanDEPOSITO loDep = new obveVanDEPOSITO();
										loDep._Load(tcEmpresa, tcNumero, tcLetra, "GESTION");
										if (loDep._Comprobaciones_Antes_Delete_Documento(false))
										{
											if (!loDep._Delete())
											{
												tlEliminados = false;
												lEliminar = false;
											}
										}
										else
										{
											tlEliminados = false;
											lEliminar = false;
										}
										break;
									case 4:
										// Type 4 is deleted through the TPV business object, while
										// navigation opens type 4 in the delivery-note editor.
										brinoria.docventatpv.obveVanTPV loTpv = new brinoria.docventatpv.obveVanTPV();
										loTpv._Load(tcEmpresa, tcNumero, tcLetra, "GESTION");
										if (loTpv._Comprobaciones_Antes_Delete_Documento(false))
										{
											if (!loTpv._Delete())
											{
												tlEliminados = false;
												lEliminar = false;
											}
										}
										else
										{
											tlEliminados = false;
											lEliminar = false;
										}
										break;
									case 5:
										obveVanFRA loFra = new obveVanFRA();
										// Same series/number split as in navigation: the first two
										// characters become the letter and the rest the number.
										loFra._Load(tcEmpresa, tcNumero.Substring(2), tcNumero.Substring(0, 2), "GESTION");
										if (loFra._Comprobaciones_Antes_Delete_Documento(false))
										{
											if (!loFra._Delete(false))
											{
												tlEliminados = false;
												lEliminar = false;
											}
										}
										else
										{
											tlEliminados = false;
											lEliminar = false;
										}
										break;
									// Unknown types are neither deleted nor counted as failures.
									default:
										break;
								}
							}
							else
							{
								brinoria.listados.Procesos.GenerarDocumentosVenta.EliminarRegHistoGenDoc_Guid_id(drRow1["Guid_id"].ToString());
							}
							progressBarActualizar();
						}
						// The planning record itself is updated or removed only when all its
						// documents were deleted. A single failure leaves it in place.
						if (lEliminar)
						{
							brinoria.listados.Procesos.GenerarDocumentosVenta.ActualizarEliminarPlanificacion(drRow.Cells["Guid_pla"].Value.ToString());
						}
						progressBarCerrar();
					}
				}
				if (!tlEliminados)
				{
					_MessageBox("Existen documentos que no se pueden borrar. Tampoco se han borrado las planificiones correspondientes.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}

				// Reloads from the original guid list. The grid stays bound to the previous table,
				// so ActualizarGridPlanificaciones removes the rows that disappeared from it.
				this._dtPlanificaciones = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarPlanificaciones(_ltGuid_pla);
				ActualizarGridPlanificaciones();
				this.ewgridPlanificaciones.Refresh();
				// The detail is refreshed for the current planning, falling back to the first
				// reloaded planning and then to an empty guid.
				tcguid_pla = ewgridPlanificaciones.CurrentRow != null ? this.ewgridPlanificaciones.CurrentRow.Cells["Guid_pla"].Value.ToString() : _dtPlanificaciones.Rows.Count > 0 ?  this._dtPlanificaciones.Rows[0]["Guid_pla"].ToString() : "";
				_dtDetalleHistoricoDocumentos = brinoria.listados.Procesos.GenerarDocumentosVenta.CargarDetalle(tcguid_pla);
				this.ewgriddetalle.DataSource = _dtDetalleHistoricoDocumentos;
				this.ewgriddetalle.Refresh();

				if (ewgriddetalle.Rows.Count > 0)
				{
					ewgriddetalle.ClearSelection();
					this.ewgriddetalle.Rows[0].Selected = true;
					this.ewgriddetalle.Rows[0].Cells[0].Selected = true;
				}
			}
		}			

		/// <summary>
		/// Shows the aviso value of the DataRow behind the current detail cell in a read-only
		/// information dialog. Rows with no DataRowView behind them show nothing.
		/// </summary>
		private void btVerMensaje_Click(object sender, EventArgs e)
		{
			if (ewgriddetalle.CurrentCell != null)
			{
				// Obtener el DataRow de la fila actual
				DataGridViewRow fila = ewgriddetalle.CurrentCell.OwningRow;
				DataRowView drvFila = fila.DataBoundItem as DataRowView;
				if (drvFila != null)
				{
					DataRow dr = drvFila.Row;
					brinoria.formul.frmInformacion Form = new brinoria.formul.frmInformacion();
					Form.Text = "Mensaje";
					Form.Informacion = Convert.ToString(dr["aviso"]);
					Form.MostarToolTip = false;
					Form._ReadOnly = true;
					Form._ShowDialog();
				}
			}
			// Resetting the form's DialogResult to None keeps this click from closing the dialog,
			// whatever result the button carried.
			DialogResult = DialogResult.None;
		}

		/// <summary>
		/// Walks backwards so that RemoveAt does not shift rows not yet visited. The counts are
		/// compared again on every pass. For example, if the grid holds A, B, C and the table holds
		/// only A, C is removed, then B, and at A both counts are 1, so the loop stops removing.
		/// </summary>
		private void ActualizarGridPlanificaciones()
		{
			for (int i = ewgridPlanificaciones.Rows.Count - 1; i >= 0; i--)
			{
				// Single quotes in the guid are doubled so the DataTable.Select filter literal
				// stays well formed.
				if (this._dtPlanificaciones.Rows.Count != this.ewgridPlanificaciones.Rows.Count && _dtPlanificaciones.Select("Guid_pla = '" + ewgridPlanificaciones.Rows[i].Cells["Guid_pla"].Value.ToString().Replace("'", "''") + "'").Count() == 0)
				{
					ewgridPlanificaciones.Rows.RemoveAt(i);
				}
			}
		}

		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
		}

		#endregion

		#region Barra de progreso

		/// <summary>
		/// Creates a new progress window each time and widens both the bar and the window by 200
		/// pixels to fit long captions. DoEvents lets the window paint, because the deletion loop
		/// runs on the UI thread.
		/// </summary>
		private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
		{
			_oFrmProgreso = new brinoria.formul.Forms.frmProgreso();
			_oFrmProgreso._ValorMaximo = tnValorMaximo;
			_oFrmProgreso._CaptionProgreso = tcCaption;
			_oFrmProgreso._ewprogressbar.Width = _oFrmProgreso._ewprogressbar.Width + 200;
			_oFrmProgreso.Width = _oFrmProgreso.Width + 200;
			if (!_oFrmProgreso.Visible)
			{
				_oFrmProgreso.WindowState = FormWindowState.Normal;
				_oFrmProgreso._Show();
				_oFrmProgreso.BringToFront();
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the window again if it was hidden, then advances one step. The 20 ms pause per
		/// step adds 1 second for a planning with 50 detail rows.
		/// </summary>
		private void progressBarActualizar()
		{
			if (!_oFrmProgreso.Visible)
			{
				_oFrmProgreso.WindowState = FormWindowState.Normal;
				_oFrmProgreso._Show();
				_oFrmProgreso.BringToFront();
			}
			Thread.Sleep(20);
			_oFrmProgreso._PerformStep();

			Application.DoEvents();
		}

		/// <summary>
		/// Does nothing when no progress window has been created yet.
		/// </summary>
		private void progressBarCambiarCaption(string tcCaption)
		{
			if (_oFrmProgreso != null)
			{
				_oFrmProgreso._CaptionProgreso = tcCaption;
			}
		}

		/// <summary>
		/// Forces the bar to its maximum so it looks complete even when fewer steps ran than
		/// expected. Then it refreshes, pauses half a second and closes the window. _oFrmProgreso
		/// keeps its reference to the closed window.
		/// </summary>
		private void progressBarCerrar()
		{
			if (_oFrmProgreso != null)
			{
				ewprogressbar lProgressBar = _oFrmProgreso._ewprogressbar;
				if (lProgressBar.Value != lProgressBar.Maximum)
				{
					lProgressBar.Value = lProgressBar.Maximum;
				}
				lProgressBar.Refresh();
				Thread.Sleep(500);
				_oFrmProgreso.Close();
			}
			Application.DoEvents();
		}

		#endregion
	}
}
