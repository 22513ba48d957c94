/*
 * Lets the user build the list of serial numbers held by one initial-stock line, edit it in a
 * maintenance grid, and save it as queued operations. The caller must set _LinVenDetSeries before
 * the form loads. OnLoad then fills the article and warehouse boxes and creates the grid columns
 * and buttons, and OnShown binds the list, records each code's _Baja state in _dicEstadoOriginal
 * and wires the grid events. Serials enter the list by typing in the grid, picking with F4,
 * reading them in the search box, or pulling every remaining one from the database, and each
 * change refreshes the summary counts. Deleting a stored row queues a cancel operation at once.
 * Accept runs its checks, queues an alta operation for each serial whose state differs from the
 * recorded one, and executes the broker.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.botones;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using velnetor;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
	public class frmStockInicialSeries : FormSatelite
	{
		/// <summary>
		/// Backing field of _OpereationBroker. It collects the cancel operations queued when stored
		/// rows are deleted and the alta operations queued on save, and _GrabarSeries executes all
		/// of them together.
		/// </summary>
		private OperationBroker _lOpereationBroker;

		/// <summary>
		/// Series picker bound to F4 on the _Codigo column. ObtenerDatos sets its table and fields
		/// once, and Evento_oManteGrid__F4_BeforeClick rebuilds its title and filter before each
		/// use.
		/// </summary>
		protected btBrowser _btBrowSeries = new btBrowser();

		/// <summary>
		/// Maintenance button bound to F5. Its _Click_Before handler always sets tlOk to false, and
		/// F5 shows the serial's details through the grid's _F5_BeforeClick event.
		/// </summary>
		protected btMante _btManteFicticio = new btMante();

		/// <summary>
		/// Working copy of the row being edited in virtual mode. EventoDeGrid_RowValidated writes
		/// it into _lisCodigos, so the list itself is not touched while the row is edited.
		/// </summary>
		private LinVenDetSeries _oLinVenDetSerieEnEdicion;

		private LinVenDet<LinVenDetSeries> _oLinVenDetSeries;

		/// <summary>
		/// Grid index of the row held in _oLinVenDetSerieEnEdicion. -1 means no row is being
		/// edited, and EventoDeGrid_CellValueNeeded reads this row from the working copy instead of
		/// the list.
		/// </summary>
		private int _nFilaEnEdicion = -1;

		/// <summary>
		/// While true, EventoDeGrid_RowDirtyStateNeeded leaves the grid's own answer. When false, a
		/// row counts as dirty exactly when its current cell is dirty.
		/// </summary>
		private bool _lrowScopeCommit = true;

		/// <summary>
		/// Cache for _GarantiaDefecto. It stays null until the first read.
		/// </summary>
		private DateTime? _dGarantiaDefecto;

		/// <summary>
		/// Maps each serial code to the _Baja value it had when ObtenerDatos bound the grid.
		/// HayCambioDeEstado compares against it, and a code missing here always counts as changed.
		/// </summary>
		private ConcurrentDictionary<string, bool> _dicEstadoOriginal = new ConcurrentDictionary<string, bool>();

		private IContainer components;

		private ewFlowLayoutPanel _oFlowPpal;

		private ewpanel _PanelArticulo;

		private txtArticulo _otxtArticulo;

		private ewlabel lblArticulo;

		private ewpanel _oPanelGrid;

		private ewpanel _oPanelFoto;

		private ewpicturebox _oPictureboxArticulo;

		private ewpanel _PanelAlmacen;

		private txtAlmacen _otxtAlmacen;

		private ewlabel lblAlmacen;

		private ewpanel _PanelOperaciones;

		private ewpanel _PanelBusquedaSerie;

		private ewtextbox txtBuscar;

		private ewlabel lblBuscar;

		private ewPanelTitulo ewPanelTitulo1;

		private ewbutton btRestoBajas;

		private ewPanelTitulo _PanelResumen;

		private ewgrid _oGridResumen;

		private DataGridViewTextBoxColumn Series;

		private DataGridViewTextBoxColumn Cantidad;

		private ewFlowLayoutPanel _oFlowBotones;

		private ewpanel _oPanelBotones;

		private Mantegrid _oManteGrid;

		private ewbutton btRestoAltas;

		/// <summary>
		/// Creates the broker on first read, so operations queued by a deletion and by the save go
		/// into the same instance unless the setter replaces it.
		/// </summary>
		private OperationBroker _OpereationBroker
		{
			get
			{
				if (this._lOpereationBroker == null)
				{
					this._lOpereationBroker = new OperationBroker();
				}
				return this._lOpereationBroker;
			}
			set
			{
				this._lOpereationBroker = value;
			}
		}

		/// <summary>
		/// The stock line (_Lineas) and its serial list (_lisCodigos) that the whole form reads and
		/// edits. It must be assigned before OnLoad, because ObtenerDatos, _GarantiaDefecto and the
		/// checks dereference it without testing for null.
		/// </summary>
		public LinVenDet<LinVenDetSeries> _LinVenDetSeries
		{
			get
			{
				return this._oLinVenDetSeries;
			}
			set
			{
				this._oLinVenDetSeries = value;
			}
		}

		/// <summary>
		/// Default warranty end: the line's date plus the article's _Garantia in days. For example,
		/// a _Garantia of 365 gives the line date plus 365 days. It is computed once per form and
		/// cached in _dGarantiaDefecto.
		/// </summary>
		private DateTime _GarantiaDefecto
		{
			get
			{
				if (!this._dGarantiaDefecto.HasValue)
				{
					using (Articulo oArticulo = new Articulo(this._LinVenDetSeries._Lineas._Articulo))
					{
						this._dGarantiaDefecto = ((DateTime)Convert.ToDateTime(this._LinVenDetSeries._Lineas._Fecha)).AddDays(oArticulo._Garantia);
					}
				}
				return this._dGarantiaDefecto.Value;
			}
		}

		/// <summary>
		/// Read once per form from the global wl_depositos, false by default. It adds the DEPOSITO
		/// field to the F4 picker, the Depósitos row to the summary, shows the deposit column, and
		/// turns on the deposit check in Accept.
		/// </summary>
		private bool UsarDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos", false));

		/// <summary>
		/// Length of the serial field. Preparar_Grid_CrearColumnas uses it to build the all-spaces
		/// comparison value for the cost column's condition.
		/// </summary>
		private int _longitudCampoSerie = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);

		public string _Articulo
		{
			get;
			set;
		} = "";

		public string _Almacen
		{
			get;
			set;
		} = "";


		public frmStockInicialSeries()
		{
			this.InitializeComponent();
			this._Pantalla = "INICIALSER";
		}

		/// <summary>
		/// Runs after OnLoad, so the grid columns already exist when ObtenerDatos binds the list
		/// and hooks events; it must run only once, since every run adds the handlers again.
		/// btRestoBajas is hidden here, which leaves only the alta variant of "add remaining
		/// series" to the user.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.ObtenerDatos();
			// Sets the photo panel and the picture box to the same 200x186 size.
			this._oPictureboxArticulo.Size = (this._oPanelFoto.Size = new Size(200, 186));
			this.txtBuscar.Leave += new EventHandler(this.Evento_txtBuscar_Leave);
			this.txtBuscar.MaxLength = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
			// Only ORs in the line-specific conditions, so an already read-only form stays
			// read-only.
			this._ReadOnly = this.EvaluarReadOnlyDatos();
			this.ReadOnlyControlesInformativos();
			this.btRestoBajas.Visible = false;
			this.btRestoAltas.Text = "Añadir resto de series";
		}

		/// <summary>
		/// Makes the data read-only when the line is an automatic ArticuloStockINI whose _Unidades
		/// differs from its count of alta serials (code set, not baja, not in deposit), or when the
		/// line is a regularización. For example, _Unidades 5 with 4 such serials gives true. A
		/// false result keeps whatever _ReadOnly already held.
		/// </summary>
		private bool EvaluarReadOnlyDatos()
		{
			bool result = false;
			if (this._LinVenDetSeries._Lineas != null && this._LinVenDetSeries._Lineas is StockINI.ArticuloStockINI && ((StockINI.ArticuloStockINI)this._LinVenDetSeries._Lineas)._Automatico)
			{
				int nAltas = 0;
				List<LinVenDetSeries> list = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries s) => !string.IsNullOrWhiteSpace(s._Codigo) && !s._Baja && !s._EstaEnDeposito).ToList();
				if (list.Any())
				{
					nAltas = list.Count();
				}
				if (((StockINI.ArticuloStockINI)this._LinVenDetSeries._Lineas)._Unidades != nAltas)
				{
					result = true;
				}
			}
			if (this._LinVenDetSeries._Lineas != null && this._LinVenDetSeries._Lineas is StockINI.ArticuloStockINI && ((StockINI.ArticuloStockINI)this._LinVenDetSeries._Lineas)._Regularizacion)
			{
				result = true;
			}
			return this._ReadOnly | result;
		}

		/// <summary>
		/// Writes only while a debugger is attached, using the form's Name as the category.
		/// </summary>
		protected void Traza(string mensaje)
		{
			Trace.WriteLineIf(Debugger.IsAttached, mensaje, base.Name);
		}

		/// <summary>
		/// Binds the grid to _lisCodigos, then locks the code, warranty and cost cells of rows that
		/// are already stored. It records each non-blank code's _Baja in _dicEstadoOriginal; when a
		/// code repeats, the first row wins because of the ContainsKey test. Finally it wires the
		/// grid and picker events and draws the first summary. Nothing is done in design mode.
		/// </summary>
		private void ObtenerDatos()
		{
			if (!base.DesignMode)
			{
				this._PanelResumen._Titulo = "Resumen";
				this._oManteGrid._Grid.DataSource = this._LinVenDetSeries._lisCodigos;
				this._dicEstadoOriginal.Clear();
				foreach (DataGridViewRow dataGridViewRow in this._oManteGrid._Grid.Rows)
				{
					LinVenDetSeries loLinea = (LinVenDetSeries)dataGridViewRow.DataBoundItem;
					dataGridViewRow.Cells["_Codigo"].ReadOnly = loLinea._RegistroAlmacenado;
					dataGridViewRow.Cells["_Garantia"].ReadOnly = loLinea._RegistroAlmacenado;
					dataGridViewRow.Cells["_CosteParaAltaNueva"].ReadOnly = loLinea._RegistroAlmacenado;
					if (!string.IsNullOrWhiteSpace(loLinea._Codigo) && !this._dicEstadoOriginal.ContainsKey(loLinea._Codigo))
					{
						this._dicEstadoOriginal.AddOrUpdate(loLinea._Codigo, loLinea._Baja, (string key, bool oldval) => loLinea._Baja);
					}
				}
				this._oManteGrid._DataSource_Row_New_Event += this.Evento_DataSource_NewRow;
				this._oManteGrid._DataSource_Row_Delete_Event += this.Evento_DataSource_DeleteRow;
				this._oManteGrid._Grid.CellBeginEdit += this.Evento_Grid_CellBeginEdit;
				this._oManteGrid._Grid.CellEndEdit += this.Evento_Grid_CellEndEdit;
				this._oManteGrid._Grid.CellContentClick += this._Grid_CellContentClick;
				this._oManteGrid._F4_BeforeClick += this.Evento_oManteGrid__F4_BeforeClick;
				this._oManteGrid._F5_BeforeClick += this.Evento_Grid__F5_KeyPress;
				this._oManteGrid._F4_AfterClick += this.Evento_Grid__F4_AfterClick;
				// The picker returns SERIE, plus DEPOSITO when deposits are on;
				// TratamientoF4AfterClick reads exactly these two keys.
				this._btBrowSeries._Clave = "SERIE" + (this.UsarDepositos ? ",DEPOSITO" : "");
				this._btBrowSeries._Tabla = "COMPRAS";
				this._btBrowSeries._DataBase = "COMUNES";
				this._btBrowSeries._Titulo = "Series";
				this._btBrowSeries._Titulos_Campos = "Series, Baja, Fecha de compra, Garantía" + (this.UsarDepositos ? ", Depósito" : "");
				this._btBrowSeries._Campo_Predet = "SERIE";
				// DEPOSITO is returned as a bit column, true only when the stored value is 'D', so
				// it converts straight to bool.
				this._btBrowSeries._Campos = "SERIE, BAJA, FECHA, GARANTIA " + (this.UsarDepositos ? ", (CASE DEPOSITO WHEN 'D' THEN CAST(1 as BIT) ELSE CAST(0 as BIT) END) as DEPOSITO" : "");
				// F4 on the code column opens the series picker, and F5 goes through the dummy
				// maintenance button.
				this._oManteGrid._TeclaF4("_Codigo", this._btBrowSeries);
				this._oManteGrid._TeclaF5("_Codigo", this._btManteFicticio);
				this._btManteFicticio._Click_Before += this.Evento_oManteGrid__F5_BeforeClick;
				this.CalcularResumen();
			}
		}

		/// <summary>
		/// Rebuilds the summary table from the list each time. Altas counts codes that are neither
		/// baja nor in deposit. Depósitos, present only with deposits on, counts non-baja codes in
		/// deposit. Total counts every non-blank code, bajas included. For example, codes A (alta),
		/// B (baja) and C (in deposit) give Altas 1, Depósitos 1, Total 3. With no list or an empty
		/// list the table has columns but no rows.
		/// </summary>
		private void CalcularResumen()
		{
			this._oGridResumen.Columns.Clear();
			DataTable dataTable = new DataTable();
			DataColumn column = new DataColumn("Series", typeof(string));
			DataColumn dataColumn = new DataColumn("Cantidad", typeof(int));
			dataTable.Columns.AddRange(new DataColumn[2]
			{
				column,
				dataColumn
			});
			if (this._LinVenDetSeries != null && this._LinVenDetSeries._lisCodigos.Count > 0)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["Series"] = "Altas";
				List<LinVenDetSeries> list = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries s) => (!string.IsNullOrWhiteSpace(s._Codigo) && !s._Baja && !s._EstaEnDeposito)).ToList();
				if (list.Any())
				{
					dataRow["Cantidad"] = list.Count();
				}
				else
				{
					dataRow["Cantidad"] = 0;
				}
				dataTable.Rows.Add(dataRow);
				if (this.UsarDepositos)
				{
					DataRow dataRow2 = dataTable.NewRow();
					dataRow2["Series"] = "Depósitos";
					List<LinVenDetSeries> list2 = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries s) => (!string.IsNullOrWhiteSpace(s._Codigo) && !s._Baja && s._EstaEnDeposito)).ToList();
					if (list2.Any())
					{
						dataRow2["Cantidad"] = list2.Count();
					}
					else
					{
						dataRow2["Cantidad"] = 0;
					}
					dataTable.Rows.Add(dataRow2);
				}
				DataRow dataRow3 = dataTable.NewRow();
				dataRow3["Series"] = "Total";
				List<LinVenDetSeries> list3 = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries s) => (!string.IsNullOrWhiteSpace(s._Codigo))).ToList();
				if (list3.Any())
				{
					dataRow3["Cantidad"] = list3.Count();
				}
				else
				{
					dataRow3["Cantidad"] = 0;
				}
				dataTable.Rows.Add(dataRow3);
			}
			this._oGridResumen.DataSource = dataTable;
		}

		/// <summary>
		/// Does nothing when the picker was cancelled. It prefers the form's own picker's result
		/// and falls back to the picker passed in.
		/// </summary>
		private void Evento_Grid__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
		{
			if (tlAceptar)
			{
				if (this._btBrowSeries._CodigosDiccionario != null)
				{
					this.TratamientoF4AfterClick(this._btBrowSeries);
				}
				else if (toBrowser._CodigosDiccionario != null)
				{
					this.TratamientoF4AfterClick(toBrowser);
				}
			}
		}

		/// <summary>
		/// Writes the chosen serial, with trailing spaces trimmed, and its deposit flag straight
		/// into the current row's bound item. The grid must have a current row. Invalidate repaints
		/// the row, because the values changed outside the grid's own editing.
		/// </summary>
		private void TratamientoF4AfterClick(btBrowser browser)
		{
			if (browser._CodigosDiccionario.ContainsKey("SERIE"))
			{
				((LinVenDetSeries)this._oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo = Convert.ToString(browser._CodigosDiccionario["SERIE"]).TrimEnd(Array.Empty<char>());
			}
			if (browser._CodigosDiccionario.ContainsKey("DEPOSITO"))
			{
				((LinVenDetSeries)this._oManteGrid._Grid.CurrentRow.DataBoundItem)._EstaEnDeposito = Convert.ToBoolean(browser._CodigosDiccionario["DEPOSITO"]);
			}
			this._oManteGrid._Grid.Invalidate();
		}

		private void Evento_Grid__F5_KeyPress(object sender, ref btMante toMante)
		{
			this.MostrarInformacionSerie();
		}

		private void Evento_oManteGrid__F5_BeforeClick(ref bool tlOk)
		{
			tlOk = false;
		}

		/// <summary>
		/// Limits the picker to serials of this warehouse and article, dated strictly before the
		/// line date and with an empty BAJA, and excludes every code already in the list. For
		/// example, a list holding A and B adds " AND SERIE NOT IN (…)" with both codes quoted by
		/// DB.SQLString and joined by a comma.
		/// </summary>
		private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
		{
			this._btBrowSeries._Titulo = "Series en el almacén " + this._otxtAlmacen._Codigo + " anteriores a " + ((DateTime)Convert.ToDateTime(this._LinVenDetSeries._Lineas._Fecha)).ToString(EW_GLOBAL._CustomFormatDate);
			this._btBrowSeries._Condicion = "almacen = " + DB.SQLString(this._otxtAlmacen._Codigo) + " AND ARTICULO = " + DB.SQLString(this._LinVenDetSeries._Lineas._Articulo) + " AND FECHA < " + DB.SQLString(this._LinVenDetSeries._Lineas._Fecha) + " AND BAJA = '' ";
			string text = string.Empty;
			foreach (LinVenDetSeries item in this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries loSerie) => !string.IsNullOrEmpty(loSerie._Codigo)))
			{
				if (!string.IsNullOrEmpty(text))
				{
					text += ",";
				}
				text += DB.SQLString(item._Codigo.Trim());
			}
			if (!string.IsNullOrEmpty(text))
			{
				btBrowser obj = this._btBrowSeries;
				obj._Condicion = obj._Condicion + " AND SERIE NOT IN (" + text + ")";
			}
			// When the pick is made outside cell editing, CellEndEdit will not run, so a one-shot
			// CellValueChanged handler checks the serial instead. Removing it before adding keeps
			// at most one copy hooked.
			if (!this._oManteGrid._Grid.CurrentCell.IsInEditMode)
			{
				this._oManteGrid._Grid.CellValueChanged -= this.Evento_CellValueChangedConBtBrowser;
				this._oManteGrid._Grid.CellValueChanged += this.Evento_CellValueChangedConBtBrowser;
			}
		}

		/// <summary>
		/// Runs the existence check for the first change to a _Codigo cell after a pick, then
		/// unhooks itself. Changes to other columns leave it hooked.
		/// </summary>
		private void Evento_CellValueChangedConBtBrowser(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && e.ColumnIndex == this._oManteGrid._Grid.Columns["_Codigo"].Index)
			{
				this.ComprobarExistenciaSerie(this._oManteGrid._Grid.Rows[e.RowIndex]);
				this._oManteGrid._Grid.CellValueChanged -= this.Evento_CellValueChangedConBtBrowser;
			}
		}

		/// <summary>
		/// Hooks duplicate validation on the row's item when its code starts being edited.
		/// Evento_Grid_CellEndEdit removes it again, so the hook lives only for one edit.
		/// </summary>
		private void Evento_Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.ColumnIndex == this._oManteGrid._Grid.Columns["_Codigo"].Index)
			{
				((LinVenDetSeries)this._oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before += this.Evento_Validacion_Codigo_Before;
			}
		}

		/// <summary>
		/// Cancels the new code when exactly one list entry already has it, and sets the message
		/// shown to the user.
		/// </summary>
		private void Evento_Validacion_Codigo_Before(object sender, ValidationEventArgs e)
		{
			if (sender != null)
			{
				int num = this._oLinVenDetSeries._lisCodigos.Count((LinVenDetSeries loEle) => loEle._Codigo == e._Serie);
				e._Cancel = (num == 1);
				if (e._Cancel)
				{
					e._Mensaje = "La serie " + e._Serie + " ya se encuentra en la lista.";
				}
			}
		}

		/// <summary>
		/// After a code edit it checks the serial against the database and removes the duplicate
		/// validation hooked at CellBeginEdit. The summary is recalculated after an edit in any
		/// column.
		/// </summary>
		private void Evento_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null)
			{
				if (e.ColumnIndex == this._oManteGrid._Grid.Columns["_Codigo"].Index)
				{
					this.ComprobarExistenciaSerie(((ewgrid)sender).Rows[e.RowIndex]);
					((LinVenDetSeries)this._oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before -= this.Evento_Validacion_Codigo_Before;
				}
				this.CalcularResumen();
			}
		}

		/// <summary>
		/// A click on the Baja checkbox only marks the cell dirty. The MouseUp handler hooked here
		/// commits it so the bound item's _Baja changes at once. Removing before adding keeps a
		/// single copy hooked.
		/// </summary>
		private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && e.ColumnIndex == this._oManteGrid._Grid.Columns["_Baja"].Index)
			{
				this._oManteGrid._Grid.MouseUp -= this._Grid_MouseUp;
				this._oManteGrid._Grid.MouseUp += this._Grid_MouseUp;
			}
		}

		/// <summary>
		/// Commits and ends the edit only while the current cell is still the dirty Baja cell in
		/// edit mode, then unhooks. A MouseUp that does not meet these conditions leaves the
		/// handler hooked for the next one.
		/// </summary>
		private void _Grid_MouseUp(object sender, MouseEventArgs e)
		{
			if (sender != null && this._oManteGrid._Grid.CurrentCell != null && this._oManteGrid._Grid.CurrentCell.ColumnIndex == this._oManteGrid._Grid.Columns["_Baja"].Index && this._oManteGrid._Grid.IsCurrentCellInEditMode && this._oManteGrid._Grid.IsCurrentCellDirty)
			{
				this._oManteGrid._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
				this._oManteGrid._Grid.EndEdit();
				this._oManteGrid._Grid.MouseUp -= this._Grid_MouseUp;
			}
		}

		/// <summary>
		/// A row already stored gets a CancelarAltaStockInicialOp queued in the broker, which runs
		/// only when _GrabarSeries executes it on Accept. A row never stored is just dropped.
		/// Either way the item leaves the list and the summary is redrawn.
		/// </summary>
		private void Evento_DataSource_DeleteRow(DataGridViewRow trRowDelete)
		{
			if (trRowDelete.Cells["_RegistroAlmacenado"].Value != null && (bool)trRowDelete.Cells["_RegistroAlmacenado"].Value)
			{
				this.Traza("Suprimir del grid serie existente.");
				LinVenDetSeries linVenDetSeries = (LinVenDetSeries)trRowDelete.DataBoundItem;
				SerieDocStockInicial loSerie = new SerieDocStockInicial(linVenDetSeries._Codigo, this._oLinVenDetSeries._Lineas);
				this._OpereationBroker._AddOperacion(new CancelarAltaStockInicialOp(loSerie));
				this.Traza("Añadida operacion de CANCELAR ALTA al broker para la serie " + linVenDetSeries._Codigo);
			}
			else
			{
				this.Traza("Suprimir inventario serie ficticia (inexistente).");
			}
			this._oLinVenDetSeries._lisCodigos.Remove((LinVenDetSeries)trRowDelete.DataBoundItem);
			this.CalcularResumen();
		}

		/// <summary>
		/// Adds a blank entry only when the list has none, so this path never creates a second
		/// blank row.
		/// </summary>
		private void Evento_DataSource_NewRow(int tnInsertLinea)
		{
			if (this._LinVenDetSeries._lisCodigos.Count((LinVenDetSeries ele) => string.IsNullOrEmpty(ele._Codigo)) <= 0)
			{
				this.AddLinVenDet("");
			}
		}

		/// <summary>
		/// Handles a serial read into the search box when it loses focus. If exactly one entry
		/// already has the code, that row's code cell becomes current. For any other count, the
		/// code is validated for this line; if valid, it fills the first blank entry or is appended
		/// with the next position. _Existe is set from whether the serial is available, the
		/// warranty is set, and an invalid code shows its error. The box is cleared after any
		/// non-blank entry.
		/// </summary>
		private void Evento_txtBuscar_Leave(object sender, EventArgs e)
		{
			ewtextbox txtSerie = (ewtextbox)sender;
			string numeroDeSerie = txtSerie.Text.Trim();
			if (!string.IsNullOrWhiteSpace(numeroDeSerie))
			{
				if (this._oLinVenDetSeries._lisCodigos.Count((LinVenDetSeries loEle) => loEle._Codigo == numeroDeSerie) == 1)
				{
					// First finds the row whose code cell text equals the code; the count above
					// shows the list holds it.
					DataGridViewRow dataGridViewRow = this._oManteGrid._Grid.Rows.Cast<DataGridViewRow>().Where((DataGridViewRow loRow) => loRow.Cells["_Codigo"].Value != null && loRow.Cells["_Codigo"].Value.ToString().Equals(numeroDeSerie)).First();
					this._oManteGrid._Grid.CurrentCell = this._oManteGrid._Grid["_Codigo", dataGridViewRow.Index];
				}
				else
				{
					using (SerieDocStockInicial serieDocStockInicial = new SerieDocStockInicial())
					{
						string tcDescripcionError = "";
						if (serieDocStockInicial._ComprobarValor(null, numeroDeSerie, false, this._oLinVenDetSeries._Lineas, ref tcDescripcionError))
						{
							if (this.TengoHuecosEnLasLineas())
							{
								LinVenDetSeries linVenDetSeries = this.ObtenerPrimeraLineaVacia();
								linVenDetSeries._Codigo = numeroDeSerie;
								linVenDetSeries._Existe = new Serie(numeroDeSerie, null)._Disponible("").HasValue;
								this.EstablecerGarantia(linVenDetSeries, numeroDeSerie);
							}
							else
							{
								bool value = new Serie(numeroDeSerie, null)._Disponible("").HasValue;
								LinVenDetSeries linVenDetSeries = new LinVenDetSeries(this._oLinVenDetSeries._Lineas as IDocumentLinea, numeroDeSerie, LinVenDetSeriesExt.__ObtenerNuevaPosicion(this._oLinVenDetSeries))
								{
									_Existe = value
								};
								this.EstablecerGarantia(linVenDetSeries, numeroDeSerie);
								this._oLinVenDetSeries._lisCodigos.Add(linVenDetSeries);
							}
						}
						else
						{
							this._MessageBox(tcDescripcionError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
						}
					}
				}
				txtSerie.Text = "";
			}
		}

		/// <summary>
		/// A serial not yet in the database gets the line's default warranty. An existing one keeps
		/// its stored warranty.
		/// </summary>
		private void EstablecerGarantia(LinVenDetSeries LineaSeries, string NumeroDeSerie)
		{
			if (!LineaSeries._Existe)
			{
				LineaSeries._Garantia = this._GarantiaDefecto;
			}
			else
			{
				LineaSeries._Garantia = Serie._ObtenerGarantia(NumeroDeSerie);
			}
		}

		/// <summary>
		/// First throws when no entry has a blank code, so callers test TengoHuecosEnLasLineas
		/// first.
		/// </summary>
		private LinVenDetSeries ObtenerPrimeraLineaVacia()
		{
			return this._oLinVenDetSeries._lisCodigos.Where((LinVenDetSeries linea) => string.IsNullOrWhiteSpace(linea._Codigo)).First();
		}

		private bool TengoHuecosEnLasLineas()
		{
			return this._oLinVenDetSeries._lisCodigos.Where((LinVenDetSeries linea) => string.IsNullOrWhiteSpace(linea._Codigo)).ToList().Any();
		}

		/// <summary>
		/// The closing prompt is unhooked first so a successful accept closes without asking again.
		/// Every refusal sets DialogResult to None to keep the form open and hooks the prompt back.
		/// Checks run in this order: deposit serials marked baja (only with deposits on), changed
		/// bajas with later movements, new serials without a positive cost, and finally the
		/// missing-series question.
		/// </summary>
		private void Evento_btDocAceptar1_Click(object sender, EventArgs e)
		{
			this.Traza("Click en Aceptar.");
			base.FormClosing -= this.Evento_FormClosing;
			List<LinVenDetSeries> list = (from s in this._LinVenDetSeries._lisCodigos
			where s._Baja && s._EstaEnDeposito
			select s).ToList();
			if (this.UsarDepositos && list.Any())
			{
				string seriesDeposito = "";
				list.ForEach(delegate(LinVenDetSeries s)
				{
					seriesDeposito = seriesDeposito + s._Codigo + Environment.NewLine;
				});
				this._MessageBox("Las series en depósito no pueden darse de baja desde esta pantalla. " + Environment.NewLine + Environment.NewLine + "Series:" + seriesDeposito + Environment.NewLine + Environment.NewLine + "Operación cancelada", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
				base.DialogResult = DialogResult.None;
				base.FormClosing += this.Evento_FormClosing;
			}
			else
			{
				// Only stored serials that are now marked baja and whose baja state differs from
				// the recorded one are checked for later movements. The codes returned are listed
				// and the save is refused.
				List<LinVenDetSeries> list2 = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries s) => s._Baja && s._RegistroAlmacenado && this.HayCambioDeEstado(s)).ToList();
				if (list2.Any())
				{
					List<string> list3 = LinVenDetSeries.DeterminarSiTienenMovimientosPosteriores(list2, this._LinVenDetSeries._Lineas._Fecha);
					if (list3.Any())
					{
						string seriesNoOperables = "";
						list3.ForEach(delegate(string s)
						{
							seriesNoOperables = seriesNoOperables + s + Environment.NewLine;
						});
						this._MessageBox("Las series con operaciones posteriores no pueden darse de baja desde esta pantalla. " + Environment.NewLine + Environment.NewLine + "Series:" + seriesNoOperables + Environment.NewLine + Environment.NewLine + "Operación cancelada", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
						base.DialogResult = DialogResult.None;
						base.FormClosing += this.Evento_FormClosing;
						return;
					}
				}
				// A new serial (code set, not stored) with a cost of 0 or less blocks the save.
				// Zero is refused as well as negatives.
				List<LinVenDetSeries> list4 = (from s in this._LinVenDetSeries._lisCodigos
				where !string.IsNullOrEmpty(s._Codigo) && !s._RegistroAlmacenado && s._CosteParaAltaNueva <= 0m
				select s).ToList();
				if (list4.Any())
				{
					string seriesSinCoste = "";
					list4.ForEach(delegate(LinVenDetSeries s)
					{
						seriesSinCoste = seriesSinCoste + s._Codigo + Environment.NewLine;
					});
					this._MessageBox("Las series de nueva creación han de informar su coste. " + Environment.NewLine + Environment.NewLine + "Series:" + seriesSinCoste + Environment.NewLine + Environment.NewLine + "Operación cancelada", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
					base.DialogResult = DialogResult.None;
					base.FormClosing += this.Evento_FormClosing;
				}
				else
				{
					DialogResult dialogResult = DialogResult.None;
					string tcMensaje = "";
					// Yes is the default, so without missing series the save goes ahead with no
					// question asked.
					dialogResult = DialogResult.Yes;
					if (this.Comprobar_FaltanSeries(ref tcMensaje))
					{
						dialogResult = this._MessageBox(tcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
					}
					if (dialogResult == DialogResult.Yes)
					{
						this._GrabarSeries();
						return;
					}
					base.DialogResult = DialogResult.None;
					base.FormClosing += this.Evento_FormClosing;
				}
			}
		}

		/// <summary>
		/// Counts serials in the database for this article and warehouse that are not in the list.
		/// Any positive count returns true, with a message giving the number; the missing ones stay
		/// as altas.
		/// </summary>
		private bool Comprobar_FaltanSeries(ref string tcMensaje)
		{
			this.Traza("Comprobando si faltan series...");
			bool result = false;
			DataTable tdtDatos = new DataTable();
			int num = this.ObtenerSeriesRestantes(ref tdtDatos);
			if (num > 0)
			{
				tcMensaje = "No ha introducido todas las series correctamente. " + Environment.NewLine + $"Quedan {num} series a las que definir su estado." + Environment.NewLine + "En caso de que no se defina quedarán en estado de alta.";
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Renumbers the non-blank entries in ascending code order, starting at 1. For example,
		/// codes C, A, B get A=1, B=2, C=3, while blank entries keep their position. It then queues
		/// an alta operation for each changed serial and executes the broker, which also runs any
		/// cancel operations queued by deletions.
		/// </summary>
		private void _GrabarSeries()
		{
			List<LinVenDetSeries> list = (from loSerie in this._LinVenDetSeries._lisCodigos
			where !string.IsNullOrEmpty(loSerie._Codigo)
			select loSerie).OrderBy((LinVenDetSeries loEle) => loEle._Codigo).ToList();
			int num = 1;
			foreach (LinVenDetSeries current in list)
			{
				this._LinVenDetSeries._lisCodigos[this._LinVenDetSeries._lisCodigos.IndexOf(current)]._Posicion = num;
				num++;
			}
			this.Traza($"Lista de series no vacias con {list.Count} elementos ");
			list.ForEach(delegate(LinVenDetSeries loEle)
			{
				this.LoadAddOperation(loEle);
			});
			this._OpereationBroker._EjecutarOperaciones();
		}

		/// <summary>
		/// Carries the edited warranty and cost into the document serial. The operation is queued
		/// only when HayCambioDeEstado says the state changed, so a serial not in the recorded map
		/// is always queued and an unchanged stored one is skipped.
		/// </summary>
		private void LoadAddOperation(LinVenDetSeries toLinVenDet)
		{
			if (!string.IsNullOrWhiteSpace(toLinVenDet._Codigo))
			{
				SerieDocStockInicial loSerie = new SerieDocStockInicial(toLinVenDet._Codigo, this._oLinVenDetSeries._Lineas);
				loSerie._Garantia = toLinVenDet._Garantia;
				loSerie._CosteParaAlta = toLinVenDet._CosteParaAltaNueva;
				if (this.HayCambioDeEstado(toLinVenDet))
				{
					this._OpereationBroker._AddOperacion(new AltaStockInicialOp(loSerie));
					this.Traza($"Thread {Thread.CurrentThread.ManagedThreadId} => Añadida operacion de ALTA al broker para la serie {toLinVenDet._Codigo}");
				}
				else
				{
					this.Traza($"Thread {Thread.CurrentThread.ManagedThreadId} => La serie {toLinVenDet._Codigo} no ha cambiado. No se añade ninguna operación.");
				}
			}
		}

		/// <summary>
		/// Returns false only when the code was recorded and its _Baja matches. For example, X
		/// recorded as not baja and now baja gives true. Callers pass entries that have a code; a
		/// null code would make ContainsKey throw.
		/// </summary>
		private bool HayCambioDeEstado(LinVenDetSeries toLinVenDet)
		{
			if (this._dicEstadoOriginal.ContainsKey(toLinVenDet._Codigo) && this._dicEstadoOriginal[toLinVenDet._Codigo] == toLinVenDet._Baja)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Drops the closing prompt, then clears and reloads the shared list so the caller's object
		/// loses the edits made here. Nothing queued in the broker is executed.
		/// </summary>
		private void Evento_btDocCancelar1_Click(object sender, EventArgs e)
		{
			base.FormClosing -= this.Evento_FormClosing;
			this._LinVenDetSeries._lisCodigos.Clear();
			this._LinVenDetSeries._Load();
		}

		/// <summary>
		/// Asks only when the user closes the form. If series are missing and the answer is No, the
		/// close is cancelled; No is the default button.
		/// </summary>
		private void Evento_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Trace.WriteLineIf(Debugger.IsAttached, "frmInventarioSeries => Cerrar formulario.");
				DialogResult dialogResult = DialogResult.None;
				string tcMensaje = "";
				if (this.Comprobar_FaltanSeries(ref tcMensaje))
				{
					dialogResult = DialogResult.Yes;
					dialogResult = this._MessageBox(tcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
					e.Cancel = (dialogResult != DialogResult.Yes);
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.PrepararFormulario();
		}

		/// <summary>
		/// Does nothing without a series object. MontarBotones runs here, before OnShown ORs in the
		/// line-specific read-only conditions, so only the _ReadOnly value set before load decides
		/// the buttons.
		/// </summary>
		private void PrepararFormulario()
		{
			if (this._oLinVenDetSeries != null)
			{
				this._otxtArticulo._Codigo = this._LinVenDetSeries._Lineas._Articulo;
				// _StockINI is cast to StockINI to read the warehouse, which also drives the
				// picker filter and ObtenerSeriesRestantes.
				this._otxtAlmacen._Codigo = ((StockINI)this._LinVenDetSeries._Lineas._StockINI)._Almacen;
				this.Preparar_Grid();
				this.MontarBotones();
				this.RecuperarImagen();
				base.FormClosing += this.Evento_FormClosing;
			}
		}

		private void Preparar_Grid()
		{
			// True when no entry has a code, and in that case the grid is left out of virtual
			// mode.
			bool tlSinSeries = this._LinVenDetSeries._lisCodigos.Where((LinVenDetSeries loSerie) => !string.IsNullOrEmpty(loSerie._Codigo)).Count() == 0;
			this.Preparar_Grid_CrearColumnas(tlSinSeries);
			this._oManteGrid._Grid.DataSource = this._LinVenDetSeries._lisCodigos;
		}

		/// <summary>
		/// Builds every grid column by hand because automatic generation is turned off. Each
		/// column's Name matches the property of the same name on LinVenDetSeries, and the
		/// virtual-mode handlers switch on these names.
		/// </summary>
		private void Preparar_Grid_CrearColumnas(bool tlSinSeries)
		{
			this._oManteGrid._Grid.AutoGenerateColumns = false;
			this._oManteGrid._RecuadroVisible = false;
			using (Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = "_Posicion";
				ewDataGridViewTextBoxColumn.DataPropertyName = "_Posicion";
				ewDataGridViewTextBoxColumn.HeaderText = "Número";
				ewDataGridViewTextBoxColumn.ValueType = typeof(int);
				ewDataGridViewTextBoxColumn.Visible = true;
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				ewDataGridViewTextBoxColumn.ToolTipText = "Número de series requeridas.";
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			using (Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2 = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn2.Name = "_Codigo";
				ewDataGridViewTextBoxColumn2.DataPropertyName = "_Codigo";
				ewDataGridViewTextBoxColumn2.HeaderText = "Series";
				ewDataGridViewTextBoxColumn2.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn2.Visible = true;
				ewDataGridViewTextBoxColumn2._NoParar = false;
				ewDataGridViewTextBoxColumn2.ReadOnly = false;
				ewDataGridViewTextBoxColumn2.MaxInputLength = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
				ewDataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				ewDataGridViewTextBoxColumn2.ToolTipText = "Código de la Serie.";
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewTextBoxColumn2);
			}
			using (Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				// Hidden column; EventoDeGrid_CellValueNeeded uses its value to lock the warranty
				// cell of serials that already exist.
				ewDataGridViewCheckBoxColumn.Name = "_Existe";
				ewDataGridViewCheckBoxColumn.HeaderText = "Existe";
				ewDataGridViewCheckBoxColumn.DataPropertyName = "_Existe";
				ewDataGridViewCheckBoxColumn.ValueType = typeof(bool);
				ewDataGridViewCheckBoxColumn.Visible = false;
				ewDataGridViewCheckBoxColumn._NoParar = true;
				ewDataGridViewCheckBoxColumn.ReadOnly = true;
				ewDataGridViewCheckBoxColumn.TrueValue = true;
				ewDataGridViewCheckBoxColumn.IndeterminateValue = false;
				ewDataGridViewCheckBoxColumn.FalseValue = false;
				ewDataGridViewCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				ewDataGridViewCheckBoxColumn.ToolTipText = "Existencia de la Serie.";
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewCheckBoxColumn);
			}
			using (Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn2 = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				ewDataGridViewCheckBoxColumn2.Name = "_Baja";
				ewDataGridViewCheckBoxColumn2.HeaderText = "Baja";
				ewDataGridViewCheckBoxColumn2.DataPropertyName = "_Baja";
				ewDataGridViewCheckBoxColumn2.ValueType = typeof(bool);
				ewDataGridViewCheckBoxColumn2.Visible = true;
				ewDataGridViewCheckBoxColumn2._NoParar = true;
				ewDataGridViewCheckBoxColumn2.ReadOnly = true;
				ewDataGridViewCheckBoxColumn2.TrueValue = true;
				ewDataGridViewCheckBoxColumn2.IndeterminateValue = false;
				ewDataGridViewCheckBoxColumn2.FalseValue = false;
				ewDataGridViewCheckBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				ewDataGridViewCheckBoxColumn2.ToolTipText = "Estado de la serie.";
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewCheckBoxColumn2);
			}
			using (Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn3 = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				ewDataGridViewCheckBoxColumn3.Name = "_EstaEnDeposito";
				ewDataGridViewCheckBoxColumn3.HeaderText = "Depósito";
				ewDataGridViewCheckBoxColumn3.DataPropertyName = "_EstaEnDeposito";
				ewDataGridViewCheckBoxColumn3.ValueType = typeof(bool);
				// Shown only when deposits are on.
				ewDataGridViewCheckBoxColumn3.Visible = this.UsarDepositos;
				ewDataGridViewCheckBoxColumn3._NoParar = true;
				ewDataGridViewCheckBoxColumn3.ReadOnly = true;
				ewDataGridViewCheckBoxColumn3.TrueValue = true;
				ewDataGridViewCheckBoxColumn3.IndeterminateValue = false;
				ewDataGridViewCheckBoxColumn3.FalseValue = false;
				ewDataGridViewCheckBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				ewDataGridViewCheckBoxColumn3.ToolTipText = "Indica si la serie pertenece a un depósito";
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewCheckBoxColumn3);
			}
			using (Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn4 = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				// Hidden, but Evento_DataSource_DeleteRow reads this cell to decide whether a
				// cancel operation must be queued.
				ewDataGridViewCheckBoxColumn4.Name = "_RegistroAlmacenado";
				ewDataGridViewCheckBoxColumn4.HeaderText = "RegistroAlmacenado";
				ewDataGridViewCheckBoxColumn4.DataPropertyName = "_RegistroAlmacenado";
				ewDataGridViewCheckBoxColumn4.ValueType = typeof(bool);
				ewDataGridViewCheckBoxColumn4.Visible = false;
				ewDataGridViewCheckBoxColumn4._NoParar = true;
				ewDataGridViewCheckBoxColumn4.ReadOnly = true;
				ewDataGridViewCheckBoxColumn4.TrueValue = true;
				ewDataGridViewCheckBoxColumn4.IndeterminateValue = false;
				ewDataGridViewCheckBoxColumn4.FalseValue = false;
				ewDataGridViewCheckBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				ewDataGridViewCheckBoxColumn4.ToolTipText = "Registro almacenado.";
				this._oManteGrid._Grid.Columns.Add(ewDataGridViewCheckBoxColumn4);
			}
			using (Mantegrid.CalendarColumn calendarColumn = new Mantegrid.CalendarColumn())
			{
				calendarColumn.Name = "_Garantia";
				calendarColumn.HeaderText = "Garantía";
				calendarColumn.DataPropertyName = "_Garantia";
				calendarColumn.ValueType = typeof(DateTime);
				calendarColumn.Visible = true;
				calendarColumn._NoParar = true;
				calendarColumn.ReadOnly = false;
				calendarColumn.MinimumWidth = 80;
				calendarColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				calendarColumn.ToolTipText = "Fecha de finalización de la garantía";
				this._oManteGrid._Grid.Columns.Add(calendarColumn);
			}
			using (Mantegrid.DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new Mantegrid.DataGridViewNumericUpDownColumn())
			{
				// Condition tied to the cost column that compares the row's code cell with a
				// string of spaces as long as the serial field, with _NotValue set.
				Mantegrid._classCondicion item = new Mantegrid._classCondicion
				{
					_Clave = "Empty",
					_ObjectName = "_Codigo",
					_ObjectType = "Cell",
					_ObjectParent = this._oManteGrid._Grid,
					_Property = "Value",
					_CompareValor = new string(' ', this._longitudCampoSerie),
					_NotValue = true
				};
				// The mask supplies both the display format and the number of decimals of the cost
				// cells.
				ewMascara ewMascara = new ewMascara("9,999,999.99");
				dataGridViewNumericUpDownColumn.Name = "_CosteParaAltaNueva";
				dataGridViewNumericUpDownColumn.HeaderText = "Coste";
				dataGridViewNumericUpDownColumn.DataPropertyName = "_CosteParaAltaNueva";
				dataGridViewNumericUpDownColumn.Width = 90;
				dataGridViewNumericUpDownColumn.ToolTipText = "Coste de la serie";
				dataGridViewNumericUpDownColumn.Visible = true;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Maximum = 999999999.999999m;
				dataGridViewNumericUpDownColumn.Minimum = 0m;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = ewMascara._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = ewMascara._Num_Decimales;
				dataGridViewNumericUpDownColumn.Increment = 1m;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				this._oManteGrid._Grid.Columns.Add(dataGridViewNumericUpDownColumn);
				dataGridViewNumericUpDownColumn._Condicion.Add(item);
			}
			// With serials present the grid runs in virtual mode. Cell values come from the list,
			// or from the working copy through the handlers below, instead of the bound items.
			if (!tlSinSeries)
			{
				this._oManteGrid._Grid.VirtualMode = true;
				this._oManteGrid._Grid.RowHeadersVisible = false;
				this._oManteGrid._Grid.CellValueNeeded += this.EventoDeGrid_CellValueNeeded;
				this._oManteGrid._Grid.CellValuePushed += this.EventoDeGrid_CellValuePushed;
				this._oManteGrid._Grid.NewRowNeeded += this.EventoDeGrid_NewRowNeeded;
				this._oManteGrid._Grid.RowValidated += this.EventoDeGrid_RowValidated;
				this._oManteGrid._Grid.RowDirtyStateNeeded += this.EventoDeGrid_RowDirtyStateNeeded;
				this._oManteGrid._Grid.CancelRowEdit += this.EventoDeGrid_CancelRowEdit;
				this._oManteGrid._Grid.UserDeletingRow += this.EventoDeGrid_UserDeletingRow;
				// RowCount is the list size plus the placeholder row when adding is allowed, so
				// every entry of the list has a row.
				this._oManteGrid._Grid.RowCount = this._LinVenDetSeries._lisCodigos.Count + (this._oManteGrid._Grid.AllowUserToAddRows ? 1 : 0);
			}
		}

		/// <summary>
		/// Removes the backing entry when the row has one (index inside the list) and clears the
		/// edit state if that row was being edited. The placeholder row has no entry to remove.
		/// </summary>
		private void EventoDeGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if (e.Row.Index < this._LinVenDetSeries._lisCodigos.Count)
			{
				this._LinVenDetSeries._lisCodigos.RemoveAt(e.Row.Index);
			}
			if (e.Row.Index == this._nFilaEnEdicion)
			{
				this._nFilaEnEdicion = -1;
				this._oLinVenDetSerieEnEdicion = null;
			}
		}

		/// <summary>
		/// If the edited row sits just above the placeholder and equals the list length, it is a
		/// new row not yet in the list, so it gets a fresh empty copy. For example, with 3 entries
		/// the grid has 5 rows while row 3 is new, and 3 = 5 - 2. Otherwise the edit is dropped.
		/// </summary>
		private void EventoDeGrid_CancelRowEdit(object sender, QuestionEventArgs e)
		{
			if (this._nFilaEnEdicion == this._oManteGrid._Grid.Rows.Count - 2 && this._nFilaEnEdicion == this._LinVenDetSeries._lisCodigos.Count)
			{
				this._oLinVenDetSerieEnEdicion = new LinVenDetSeries();
			}
			else
			{
				this._oLinVenDetSerieEnEdicion = null;
				this._nFilaEnEdicion = -1;
			}
		}

		private void EventoDeGrid_RowDirtyStateNeeded(object sender, QuestionEventArgs e)
		{
			if (!this._lrowScopeCommit)
			{
				e.Response = this._oManteGrid._Grid.IsCurrentCellDirty;
			}
		}

		/// <summary>
		/// Row 3 past a 3-entry list, not the placeholder, appends the working copy. An edited
		/// existing row has its list entry replaced by the working copy. Otherwise, while the grid
		/// has focus, any leftover edit state is dropped.
		/// </summary>
		private void EventoDeGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= this._LinVenDetSeries._lisCodigos.Count && e.RowIndex != this._oManteGrid._Grid.Rows.Count - 1)
			{
				this._LinVenDetSeries._lisCodigos.Add(this._oLinVenDetSerieEnEdicion);
				this._oLinVenDetSerieEnEdicion = null;
				this._nFilaEnEdicion = -1;
			}
			else if (this._oLinVenDetSerieEnEdicion != null && e.RowIndex < this._LinVenDetSeries._lisCodigos.Count)
			{
				this._LinVenDetSeries._lisCodigos[e.RowIndex] = this._oLinVenDetSerieEnEdicion;
				this._oLinVenDetSerieEnEdicion = null;
				this._nFilaEnEdicion = -1;
			}
			else if (this._oManteGrid._Grid.ContainsFocus)
			{
				this._oLinVenDetSerieEnEdicion = null;
				this._nFilaEnEdicion = -1;
			}
		}

		/// <summary>
		/// Starts a fresh item with the default warranty for the row the grid is adding, recorded
		/// at Rows.Count minus one.
		/// </summary>
		private void EventoDeGrid_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
		{
			this._oLinVenDetSerieEnEdicion = new LinVenDetSeries();
			this._nFilaEnEdicion = this._oManteGrid._Grid.Rows.Count - 1;
			this._oLinVenDetSerieEnEdicion._Garantia = this._GarantiaDefecto;
		}

		/// <summary>
		/// The first value pushed for an existing row copies that entry into the working copy, so
		/// the list changes only when the row is validated. A new row writes into the copy made by
		/// EventoDeGrid_NewRowNeeded. Each column's value is converted to the item's property type.
		/// </summary>
		private void EventoDeGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			LinVenDetSeries linVenDetSeries = null;
			if (e.RowIndex < this._LinVenDetSeries._lisCodigos.Count)
			{
				if (this._oLinVenDetSerieEnEdicion == null)
				{
					this._oLinVenDetSerieEnEdicion = new LinVenDetSeries(this._LinVenDetSeries._Lineas, this._LinVenDetSeries._lisCodigos[e.RowIndex]._Codigo, this._LinVenDetSeries._lisCodigos[e.RowIndex]._Posicion)
					{
						_Baja = this._LinVenDetSeries._lisCodigos[e.RowIndex]._Baja,
						_RegistroAlmacenado = this._LinVenDetSeries._lisCodigos[e.RowIndex]._RegistroAlmacenado,
						_Garantia = this._LinVenDetSeries._lisCodigos[e.RowIndex]._Garantia,
						_EstaEnDeposito = this._LinVenDetSeries._lisCodigos[e.RowIndex]._EstaEnDeposito,
						_CosteParaAltaNueva = this._LinVenDetSeries._lisCodigos[e.RowIndex]._CosteParaAltaNueva
					};
				}
				linVenDetSeries = this._oLinVenDetSerieEnEdicion;
				this._nFilaEnEdicion = e.RowIndex;
			}
			else
			{
				linVenDetSeries = this._oLinVenDetSerieEnEdicion;
			}
			// The code is read as a string. The other columns convert the pushed value as it
			// arrives.
			string text = e.Value as string;
			switch (this._oManteGrid._Grid.Columns[e.ColumnIndex].Name)
			{
			case "_Codigo":
				linVenDetSeries._Codigo = text;
				break;
			case "_Posicion":
				linVenDetSeries._Posicion = Convert.ToInt32(e.Value);
				break;
			case "_Baja":
				linVenDetSeries._Baja = Convert.ToBoolean(e.Value);
				break;
			case "_EstaEnDeposito":
				linVenDetSeries._EstaEnDeposito = Convert.ToBoolean(e.Value);
				break;
			case "_Existe":
				linVenDetSeries._Existe = Convert.ToBoolean(e.Value);
				break;
			case "_RegistroAlmacenado":
				linVenDetSeries._RegistroAlmacenado = Convert.ToBoolean(e.Value);
				break;
			case "_Garantia":
				linVenDetSeries._Garantia = Convert.ToDateTime(e.Value);
				break;
			case "_CosteParaAltaNueva":
				linVenDetSeries._CosteParaAltaNueva = Convert.ToDecimal(e.Value);
				break;
			}
		}

		private void EventoDeGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// The placeholder row, at RowCount minus one, has no backing item and is skipped.
			if (!this._oManteGrid._Grid.AllowUserToAddRows || e.RowIndex != this._oManteGrid._Grid.RowCount - 1)
			{
				LinVenDetSeries linVenDetSeries = null;
				// The row under edit is read from the working copy, so unvalidated changes are
				// shown; every other row comes straight from the list.
				if (e.RowIndex == this._nFilaEnEdicion)
				{
					linVenDetSeries = this._oLinVenDetSerieEnEdicion;
				}
				else
				{
					linVenDetSeries = this._LinVenDetSeries._lisCodigos[e.RowIndex];
				}
				switch (this._oManteGrid._Grid.Columns[e.ColumnIndex].Name)
				{
				case "_Codigo":
					e.Value = linVenDetSeries._Codigo;
					break;
				case "_Posicion":
					e.Value = linVenDetSeries._Posicion;
					break;
				case "_Existe":
					e.Value = linVenDetSeries._Existe;
					// A serial that exists keeps its stored warranty, so its warranty cell is
					// locked.
					this._oManteGrid._Grid["_Garantia", e.RowIndex].ReadOnly = linVenDetSeries._Existe;
					break;
				case "_Baja":
					e.Value = linVenDetSeries._Baja;
					break;
				case "_EstaEnDeposito":
					e.Value = linVenDetSeries._EstaEnDeposito;
					break;
				case "_RegistroAlmacenado":
					e.Value = linVenDetSeries._RegistroAlmacenado;
					break;
				case "_Garantia":
					// An item without a warranty shows the line's default, but its _Garantia stays
					// null.
					if (!linVenDetSeries._Garantia.HasValue)
					{
						e.Value = this._GarantiaDefecto;
					}
					else
					{
						e.Value = linVenDetSeries._Garantia;
					}
					break;
				case "_CosteParaAltaNueva":
					e.Value = linVenDetSeries._CosteParaAltaNueva;
					break;
				}
			}
		}

		private void BtRestoBajas_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Adds every remaining serial from the database as an alta.
		/// </summary>
		private void BtRestoAltas_Click(object sender, EventArgs e)
		{
			this.AgregarRestoSeries(false);
		}

		/// <summary>
		/// Opens the serial form modally. It is preset with the current row's serial only when that
		/// serial is available, and opens empty otherwise.
		/// </summary>
		private void MostrarInformacionSerie()
		{
			frmSeries frmSeries = new frmSeries();
			if (this._oManteGrid._Grid.CurrentRow != null && this._oManteGrid._Grid.CurrentRow.Index >= 0)
			{
				string text = ((LinVenDetSeries)this._oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo;
				if (!string.IsNullOrWhiteSpace(text) && new Serie(text, null)._Disponible("").HasValue)
				{
					frmSeries._Serie = new Serie(text, null);
				}
			}
			frmSeries._ShowDialog();
		}

		/// <summary>
		/// Fills a row from the database through its cells. An existing serial takes its stored
		/// warranty, deposit flag and cost, and those cells are locked. A new one gets the default
		/// warranty, no deposit, a cost of 0 and editable cells. A blank code resets the existence,
		/// deposit and cost values but leaves the warranty.
		/// </summary>
		private void ComprobarExistenciaSerie(DataGridViewRow loRow)
		{
			string text = ((LinVenDetSeries)loRow.DataBoundItem)._Codigo;
			if (!string.IsNullOrWhiteSpace(text))
			{
				bool value = new Serie()._Disponible(text).HasValue;
				loRow.Cells["_Existe"].Value = value;
				if (value)
				{
					loRow.Cells["_Garantia"].Value = Serie._ObtenerGarantia(text);
					loRow.Cells["_EstaEnDeposito"].Value = Serie._EstaEnDeposito(text);
					loRow.Cells["_CosteParaAltaNueva"].Value = Serie._ObtenerCoste(text);
				}
				else
				{
					loRow.Cells["_Garantia"].Value = this._GarantiaDefecto;
					loRow.Cells["_EstaEnDeposito"].Value = false;
					loRow.Cells["_CosteParaAltaNueva"].Value = 0m;
				}
				this._oManteGrid._Grid["_Garantia", loRow.Index].ReadOnly = value;
				this._oManteGrid._Grid["_CosteParaAltaNueva", loRow.Index].ReadOnly = value;
			}
			else
			{
				loRow.Cells["_Existe"].Value = false;
				loRow.Cells["_EstaEnDeposito"].Value = false;
				loRow.Cells["_CosteParaAltaNueva"].Value = 0m;
			}
		}

		/// <summary>
		/// Article, warehouse and summary are for display only.
		/// </summary>
		private void ReadOnlyControlesInformativos()
		{
			this._otxtArticulo._ReadOnly = true;
			this._otxtArticulo._Mostrar_Browser = false;
			this._otxtAlmacen._ReadOnly = true;
			this._otxtAlmacen._Mostrar_Browser = false;
			this._oGridResumen.ReadOnly = true;
		}

		/// <summary>
		/// Uses the first column of the article's first image row as the picture location, or the
		/// built-in placeholder when it has none.
		/// </summary>
		private void RecuperarImagen()
		{
			Articulo articulo = new Articulo(this._LinVenDetSeries._Lineas._Articulo);
			DataTable dataTable = new DataTable();
			dataTable = articulo._Recuperar_Imagenes();
			if (dataTable.Rows.Count != 0)
			{
				this._oPictureboxArticulo.ImageLocation = dataTable.Rows[0].ItemArray[0].ToString();
			}
			else
			{
				this._oPictureboxArticulo.Image = brinoria.images.Properties.Resources.picture_no_available;
			}
			this._oPictureboxArticulo.SizeMode = PictureBoxSizeMode.StretchImage;
		}

		/// <summary>
		/// Nothing is added in read-only mode, so Accept and Cancel cannot be used. The flow runs
		/// right to left, so btSalir1 sits rightmost and Aceptar leftmost.
		/// </summary>
		private void MontarBotones()
		{
			if (!this._ReadOnly)
			{
				this._oFlowBotones.Controls.Add(this.btSalir1);
				this._oFlowBotones.Controls.Add(this.btDocCancelar1);
				this._oFlowBotones.Controls.Add(this.btDocAceptar1);
			}
		}

		/// <summary>
		/// A negative position means the next free one from __ObtenerNuevaPosicion. New entries get
		/// the default warranty.
		/// </summary>
		private void AddLinVenDet(string tcSerie = "", int lnPosicion = -1)
		{
			if (lnPosicion < 0)
			{
				lnPosicion = LinVenDetSeriesExt.__ObtenerNuevaPosicion(this._oLinVenDetSeries);
			}
			this._oLinVenDetSeries._lisCodigos.Add(new LinVenDetSeries(this._oLinVenDetSeries._Lineas as IDocumentLinea, tcSerie, lnPosicion)
			{
				_Garantia = this._GarantiaDefecto
			});
			this.CalcularResumen();
		}

		/// <summary>
		/// When the database has remaining serials, blank entries are removed first and the next
		/// position is computed after that removal. The remaining serials are then appended at
		/// consecutive positions, for example 4, 5, 6 for three rows when the next position is 4.
		/// Each one is marked existing, takes its deposit flag from DEPOSITO being 'D', and gets
		/// its warranty and COSTE. The summary is redrawn even when nothing was added.
		/// </summary>
		private void AgregarRestoSeries(bool tlAgregarComoBaja)
		{
			DataTable dataTable = new DataTable();
			this.ObtenerSeriesRestantes(ref dataTable);
			if (dataTable.Rows.Count > 0)
			{
				this._oLinVenDetSeries._lisCodigos.Where((LinVenDetSeries ele) => string.IsNullOrEmpty(ele._Codigo)).ToList().ForEach(delegate(LinVenDetSeries loEle)
				{
					this._oLinVenDetSeries._lisCodigos.Remove(loEle);
				});
				int num = LinVenDetSeriesExt.__ObtenerNuevaPosicion(this._oLinVenDetSeries);
				foreach (DataRow obj in dataTable.Rows)
				{
					LinVenDetSeries item = new LinVenDetSeries(this._oLinVenDetSeries._Lineas as IDocumentLinea, obj["SERIE"].ToString().TrimEnd(Array.Empty<char>()), num)
					{
						_Baja = tlAgregarComoBaja,
						_Existe = true,
						_EstaEnDeposito = Convert.ToString(obj["DEPOSITO"]).TrimEnd(Array.Empty<char>()).Equals("D")
					};
					item._Garantia = Serie._ObtenerGarantia(item._Codigo);
					item._CosteParaAltaNueva = Convert.ToDecimal(obj["COSTE"]);
					this._oLinVenDetSeries._lisCodigos.Add(item);
					num++;
				}
			}
			this.CalcularResumen();
		}

		/// <summary>
		/// Replaces tdtDatos with the serials of this article and warehouse dated before the line
		/// date, or on that date with EMPRESA 'INICIAL'. Every code in the list, blanks included,
		/// is passed for the lookup. Returns the row count.
		/// </summary>
		private int ObtenerSeriesRestantes(ref DataTable tdtDatos)
		{
			using (Serie serie = new Serie())
			{
				string text = " AND (FECHA < {0} OR (FECHA = {1} AND EMPRESA = 'INICIAL'))";
				string tcCondicionFecha = string.Format(text, DB.SQLString(this._LinVenDetSeries._Lineas._Fecha), DB.SQLString(this._LinVenDetSeries._Lineas._Fecha));
				List<string> list = this._oLinVenDetSeries._lisCodigos.Select((LinVenDetSeries loEle) => loEle._Codigo).ToList();
				tdtDatos = serie._Obtener_Series(this._otxtArticulo._Codigo, false, "", "", this._otxtAlmacen._Codigo, list, tcCondicionFecha);
				return tdtDatos.Rows.Count;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the article, warehouse, options, grid and button panels top to bottom and wires
		/// the click handlers of Aceptar, Cancelar and the two "resto" buttons. The grid's own
		/// events are wired later, in ObtenerDatos and Preparar_Grid_CrearColumnas.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmStockInicialSeries));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			this._oFlowPpal = new ewFlowLayoutPanel();
			this._PanelArticulo = new ewpanel();
			this._otxtArticulo = new txtArticulo();
			this.lblArticulo = new ewlabel();
			this._PanelAlmacen = new ewpanel();
			this._otxtAlmacen = new txtAlmacen();
			this.lblAlmacen = new ewlabel();
			this._PanelOperaciones = new ewpanel();
			this.btRestoAltas = new ewbutton();
			this._PanelBusquedaSerie = new ewpanel();
			this.txtBuscar = new ewtextbox();
			this.lblBuscar = new ewlabel();
			this.btRestoBajas = new ewbutton();
			this.ewPanelTitulo1 = new ewPanelTitulo();
			this._oPanelGrid = new ewpanel();
			this._oGridResumen = new ewgrid();
			this.Series = new DataGridViewTextBoxColumn();
			this.Cantidad = new DataGridViewTextBoxColumn();
			this._oManteGrid = new Mantegrid();
			this._PanelResumen = new ewPanelTitulo();
			this._oPanelFoto = new ewpanel();
			this._oPictureboxArticulo = new ewpicturebox();
			this._oPanelBotones = new ewpanel();
			this._oFlowBotones = new ewFlowLayoutPanel();
			((ISupportInitialize)this._oErrorProvider).BeginInit();
			this._oFlowPpal.SuspendLayout();
			this._PanelArticulo.SuspendLayout();
			this._PanelAlmacen.SuspendLayout();
			this._PanelOperaciones.SuspendLayout();
			this._PanelBusquedaSerie.SuspendLayout();
			this.ewPanelTitulo1.SuspendLayout();
			this._oPanelGrid.SuspendLayout();
			((ISupportInitialize)this._oGridResumen).BeginInit();
			this._PanelResumen.SuspendLayout();
			this._oPanelFoto.SuspendLayout();
			((ISupportInitialize)this._oPictureboxArticulo).BeginInit();
			this._oPanelBotones.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			this.btDocCancelar1.Image = (Image)resources.GetObject("btDocCancelar1.Image");
			this.btDocCancelar1.Location = new Point(640, 607);
			this.btDocCancelar1.Size = new Size(120, 44);
			this.btDocCancelar1.TabIndex = 2;
			this.btDocCancelar1.Click += new EventHandler(this.Evento_btDocCancelar1_Click);
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			this.btSalir1.Image = (Image)resources.GetObject("btSalir1.Image");
			this.btSalir1.Location = new Point(661, 607);
			this.btSalir1.Size = new Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			this.btDocAceptar1.Image = (Image)resources.GetObject("btDocAceptar1.Image");
			this.btDocAceptar1.Location = new Point(501, 607);
			this.btDocAceptar1.Size = new Size(120, 44);
			this.btDocAceptar1.TabIndex = 1;
			this.btDocAceptar1.Click += new EventHandler(this.Evento_btDocAceptar1_Click);
			// 
			// _oFlowPpal
			// 
			this._oFlowPpal.AutoSize = true;
			this._oFlowPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._oFlowPpal.Controls.Add(this._PanelArticulo);
			this._oFlowPpal.Controls.Add(this._PanelAlmacen);
			this._oFlowPpal.Controls.Add(this._PanelOperaciones);
			this._oFlowPpal.Controls.Add(this._oPanelGrid);
			this._oFlowPpal.Controls.Add(this._oPanelBotones);
			this._oFlowPpal.FlowDirection = FlowDirection.TopDown;
			this._oFlowPpal.Location = new Point(12, 12);
			this._oFlowPpal.Name = "_oFlowPpal";
			this._oFlowPpal.Size = new Size(763, 650);
			this._oFlowPpal.TabIndex = 0;
			// 
			// _PanelArticulo
			// 
			this._PanelArticulo.AutoSize = true;
			this._PanelArticulo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._PanelArticulo.Controls.Add(this._otxtArticulo);
			this._PanelArticulo.Controls.Add(this.lblArticulo);
			this._PanelArticulo.Font = new Font("Arial", 9.5f);
			this._PanelArticulo.Location = new Point(3, 3);
			this._PanelArticulo.Name = "_PanelArticulo";
			this._PanelArticulo.Size = new Size(747, 29);
			this._PanelArticulo.TabIndex = 0;
			// 
			// _otxtArticulo
			// 
			this._otxtArticulo._Alto_Despleg_Combo = 106;
			this._otxtArticulo._Ancho_Despleg_Combo = 197;
			this._otxtArticulo._AnchoCombo = 0;
			this._otxtArticulo._Autoload_Mante_FirstValue = false;
			this._otxtArticulo._Browser_Titulo = "Listado de artículos";
			this._otxtArticulo._CaracterAncho = ' ';
			this._otxtArticulo._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("_otxtArticulo._ColumnasMultiLine");
			this._otxtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
			this._otxtArticulo._CrearManteSiCodigoNoExiste = true;
			this._otxtArticulo._DescripcionError = "";
			this._otxtArticulo._DescripcionOpcional = null;
			this._otxtArticulo._EditMode = false;
			this._otxtArticulo._EsOpcionalConfigUser = false;
			this._otxtArticulo._Font = new Font("Segoe UI", 9.5f);
			this._otxtArticulo._ListaTodosCodigos = (List<string>)resources.GetObject("_otxtArticulo._ListaTodosCodigos");
			this._otxtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
			this._otxtArticulo._Mostrar_Mensaje = true;
			this._otxtArticulo._PermitirConfigUser = true;
			this._otxtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
			this._otxtArticulo._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			this._otxtArticulo._UsuarioPermiteConfigUser = false;
			this._otxtArticulo._Valor_Vacio = true;
			this._otxtArticulo.Font = new Font("Segoe UI", 9.5f);
			this._otxtArticulo.Location = new Point(142, 2);
			this._otxtArticulo.Margin = new Padding(2);
			this._otxtArticulo.Name = "_otxtArticulo";
			this._otxtArticulo.Size = new Size(603, 25);
			this._otxtArticulo.TabIndex = 1;
			// 
			// lblArticulo
			// 
			this.lblArticulo._Localizacion = LocalizacionOpcion.Bottom;
			this.lblArticulo.AutoSize = true;
			this.lblArticulo.Font = new Font("Segoe UI", 9.5f);
			this.lblArticulo.Location = new Point(14, 5);
			this.lblArticulo.Name = "lblArticulo";
			this.lblArticulo.Size = new Size(55, 17);
			this.lblArticulo.TabIndex = 0;
			this.lblArticulo.Text = "Artículo:";
			// 
			// _PanelAlmacen
			// 
			this._PanelAlmacen.AutoSize = true;
			this._PanelAlmacen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._PanelAlmacen.Controls.Add(this._otxtAlmacen);
			this._PanelAlmacen.Controls.Add(this.lblAlmacen);
			this._PanelAlmacen.Font = new Font("Arial", 9.5f);
			this._PanelAlmacen.Location = new Point(3, 38);
			this._PanelAlmacen.Name = "_PanelAlmacen";
			this._PanelAlmacen.Size = new Size(747, 29);
			this._PanelAlmacen.TabIndex = 1;
			// 
			// _otxtAlmacen
			// 
			this._otxtAlmacen._Alto_Despleg_Combo = 106;
			this._otxtAlmacen._Ancho_Despleg_Combo = 197;
			this._otxtAlmacen._AnchoCombo = 0;
			this._otxtAlmacen._Autoload_Mante_FirstValue = false;
			this._otxtAlmacen._CaracterAncho = ' ';
			this._otxtAlmacen._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("_otxtAlmacen._ColumnasMultiLine");
			this._otxtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
			this._otxtAlmacen._CrearManteSiCodigoNoExiste = true;
			this._otxtAlmacen._Delegacion = "";
			this._otxtAlmacen._DescripcionError = "";
			this._otxtAlmacen._DescripcionOpcional = null;
			this._otxtAlmacen._Documento = null;
			this._otxtAlmacen._EditMode = false;
			this._otxtAlmacen._EsOpcionalConfigUser = false;
			this._otxtAlmacen._Font = new Font("Segoe UI", 9.5f);
			this._otxtAlmacen._ListaTodosCodigos = (List<string>)resources.GetObject("_otxtAlmacen._ListaTodosCodigos");
			this._otxtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
			this._otxtAlmacen._Mostrar_Mensaje = true;
			this._otxtAlmacen._PermitirConfigUser = true;
			this._otxtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
			this._otxtAlmacen._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			this._otxtAlmacen._UsuarioPermiteConfigUser = false;
			this._otxtAlmacen.Font = new Font("Segoe UI", 9.5f);
			this._otxtAlmacen.Location = new Point(142, 2);
			this._otxtAlmacen.Margin = new Padding(2);
			this._otxtAlmacen.Name = "_otxtAlmacen";
			this._otxtAlmacen.Size = new Size(603, 25);
			this._otxtAlmacen.TabIndex = 1;
			// 
			// lblAlmacen
			// 
			this.lblAlmacen._Localizacion = LocalizacionOpcion.Bottom;
			this.lblAlmacen.AutoSize = true;
			this.lblAlmacen.Font = new Font("Segoe UI", 9.5f);
			this.lblAlmacen.Location = new Point(14, 6);
			this.lblAlmacen.Name = "lblAlmacen";
			this.lblAlmacen.Size = new Size(60, 17);
			this.lblAlmacen.TabIndex = 0;
			this.lblAlmacen.Text = "Almacén:";
			// 
			// _PanelOperaciones
			// 
			this._PanelOperaciones.Controls.Add(this.btRestoAltas);
			this._PanelOperaciones.Controls.Add(this._PanelBusquedaSerie);
			this._PanelOperaciones.Controls.Add(this.btRestoBajas);
			this._PanelOperaciones.Controls.Add(this.ewPanelTitulo1);
			this._PanelOperaciones.Font = new Font("Arial", 9.5f);
			this._PanelOperaciones.Location = new Point(3, 73);
			this._PanelOperaciones.Name = "_PanelOperaciones";
			this._PanelOperaciones.Size = new Size(757, 79);
			this._PanelOperaciones.TabIndex = 2;
			// 
			// btRestoAltas
			// 
			this.btRestoAltas._Localizacion = LocalizacionOpcion.Bottom;
			this.btRestoAltas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			this.btRestoAltas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			this.btRestoAltas._Tooltip = "";
			this.btRestoAltas.Font = new Font("Arial", 9.5f);
			this.btRestoAltas.Location = new Point(17, 32);
			this.btRestoAltas.Name = "btRestoAltas";
			this.btRestoAltas.Size = new Size(125, 43);
			this.btRestoAltas.TabIndex = 2;
			this.btRestoAltas.Text = "Añadir resto series como ALTA";
			this.btRestoAltas.UseVisualStyleBackColor = true;
			this.btRestoAltas.Click += new EventHandler(this.BtRestoAltas_Click);
			// 
			// _PanelBusquedaSerie
			// 
			this._PanelBusquedaSerie.AutoSize = true;
			this._PanelBusquedaSerie.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._PanelBusquedaSerie.Controls.Add(this.txtBuscar);
			this._PanelBusquedaSerie.Controls.Add(this.lblBuscar);
			this._PanelBusquedaSerie.Font = new Font("Arial", 9.5f);
			this._PanelBusquedaSerie.Location = new Point(306, 29);
			this._PanelBusquedaSerie.Name = "_PanelBusquedaSerie";
			this._PanelBusquedaSerie.Size = new Size(342, 29);
			this._PanelBusquedaSerie.TabIndex = 3;
			// 
			// txtBuscar
			// 
			this.txtBuscar._CanChangeStyle = false;
			this.txtBuscar._DescripcionError = "";
			this.txtBuscar._DescripcionOpcional = null;
			this.txtBuscar._EditMode = false;
			this.txtBuscar._ErrorValidation = false;
			this.txtBuscar._EsOpcionalConfigUser = false;
			this.txtBuscar._NoMostrarTecladoTactil = false;
			this.txtBuscar._PasswordChar = '\0';
			this.txtBuscar._PermitirConfigUser = true;
			this.txtBuscar._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
			this.txtBuscar._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtBuscar._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txtBuscar._SoloNumeros = false;
			this.txtBuscar._Tactil_Teclat_Numeric = false;
			this.txtBuscar._Tooltip = "";
			this.txtBuscar._UsuarioPermiteConfigUser = false;
			this.txtBuscar.Font = new Font("Arial", 9.5f);
			this.txtBuscar.Location = new Point(77, 4);
			this.txtBuscar.Name = "txtBuscar";
			this.txtBuscar.Size = new Size(262, 22);
			this.txtBuscar.TabIndex = 1;
			// 
			// lblBuscar
			// 
			this.lblBuscar._Localizacion = LocalizacionOpcion.Bottom;
			this.lblBuscar.AutoSize = true;
			this.lblBuscar.Font = new Font("Segoe UI", 9.5f);
			this.lblBuscar.Location = new Point(3, 6);
			this.lblBuscar.Name = "lblBuscar";
			this.lblBuscar.Size = new Size(68, 17);
			this.lblBuscar.TabIndex = 0;
			this.lblBuscar.Text = "Leer serie:";
			// 
			// btRestoBajas
			// 
			this.btRestoBajas._Localizacion = LocalizacionOpcion.Bottom;
			this.btRestoBajas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
			this.btRestoBajas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
			this.btRestoBajas._Tooltip = "";
			this.btRestoBajas.Font = new Font("Arial", 9.5f);
			this.btRestoBajas.Location = new Point(148, 32);
			this.btRestoBajas.Name = "btRestoBajas";
			this.btRestoBajas.Size = new Size(132, 43);
			this.btRestoBajas.TabIndex = 1;
			this.btRestoBajas.Text = "Añadir resto series como BAJA";
			this.btRestoBajas.UseVisualStyleBackColor = true;
			this.btRestoBajas.Click += new EventHandler(this.BtRestoBajas_Click);
			// 
			// ewPanelTitulo1
			// 
			this.ewPanelTitulo1._Panel.AllowDrop = true;
			this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
			this.ewPanelTitulo1._Panel.Font = new Font("Arial", 9.5f);
			this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
			this.ewPanelTitulo1._Panel.Margin = new Padding(4);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new Size(757, 26);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Opciones";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ewPanelTitulo1.BackColor = SystemColors.Control;
			this.ewPanelTitulo1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ewPanelTitulo1.Location = new Point(0, 0);
			this.ewPanelTitulo1.Margin = new Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new Size(757, 26);
			this.ewPanelTitulo1.TabIndex = 0;
			this.ewPanelTitulo1.TabStop = false;
			// 
			// _oPanelGrid
			// 
			this._oPanelGrid.Controls.Add(this._oGridResumen);
			this._oPanelGrid.Controls.Add(this._oManteGrid);
			this._oPanelGrid.Controls.Add(this._PanelResumen);
			this._oPanelGrid.Controls.Add(this._oPanelFoto);
			this._oPanelGrid.Font = new Font("Arial", 9.5f);
			this._oPanelGrid.Location = new Point(3, 158);
			this._oPanelGrid.Name = "_oPanelGrid";
			this._oPanelGrid.Size = new Size(757, 411);
			this._oPanelGrid.TabIndex = 2;
			// 
			// _oGridResumen
			// 
			this._oGridResumen._BackgroundColor = SystemColors.Window;
			this._oGridResumen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this._oGridResumen._DescripcionOpcional = null;
			this._oGridResumen._EditMode = false;
			this._oGridResumen._EsOpcionalConfigUser = false;
			this._oGridResumen._ewGridScrollBars = ewgrid.ewGridScrollBars.Ninguna;
			this._oGridResumen._PermitirConfigUser = false;
			this._oGridResumen._UsuarioPermiteConfigUser = false;
			this._oGridResumen.AllowUserToAddRows = false;
			this._oGridResumen.BackgroundColor = SystemColors.Window;
			this._oGridResumen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._oGridResumen.Columns.AddRange(new DataGridViewColumn[] { this.Series, this.Cantidad });
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25f);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			this._oGridResumen.DefaultCellStyle = dataGridViewCellStyle1;
			this._oGridResumen.EnableHeadersVisualStyles = false;
			this._oGridResumen.Font = new Font("Segoe UI", 9.5f);
			this._oGridResumen.Location = new Point(544, 290);
			this._oGridResumen.Name = "_oGridResumen";
			this._oGridResumen.RowHeadersVisible = false;
			this._oGridResumen.ScrollBars = ScrollBars.None;
			this._oGridResumen.Size = new Size(197, 100);
			this._oGridResumen.TabIndex = 3;
			this._oGridResumen.TabStop = false;
			// 
			// Series
			// 
			this.Series.HeaderText = "Series";
			this.Series.Name = "Series";
			// 
			// Cantidad
			// 
			this.Cantidad.HeaderText = "Cantidad";
			this.Cantidad.Name = "Cantidad";
			// 
			// _oManteGrid
			// 
			this._oManteGrid._Anadir_Location = new Point(0, 0);
			this._oManteGrid._Anadir_Text = "Añadir";
			this._oManteGrid._Anadir_Tooltip = "";
			this._oManteGrid._Borrar_Location = new Point(82, 221);
			this._oManteGrid._Borrar_Text = "Borrar";
			this._oManteGrid._Borrar_Tooltip = "";
			this._oManteGrid._CurrentCel = null;
			this._oManteGrid._Insertar_Text = "Insertar";
			this._oManteGrid._Insertar_Tooltip = "";
			this._oManteGrid._InsertarConIntro = true;
			this._oManteGrid._ManteTRel = null;
			this._oManteGrid._MostrarBrowMante = true;
			this._oManteGrid._PrintTitle = null;
			this._oManteGrid._ReadOnly = false;
			this._oManteGrid._RecuadroVisible = false;
			this._oManteGrid._Tactil = false;
			this._oManteGrid._Texto_Borrar_Registro = "";
			this._oManteGrid.Location = new Point(17, 12);
			this._oManteGrid.Name = "_oManteGrid";
			this._oManteGrid.Size = new Size(511, 386);
			this._oManteGrid.TabIndex = 0;
			// 
			// _PanelResumen
			// 
			this._PanelResumen._Panel.AllowDrop = true;
			this._PanelResumen._Panel.Dock = DockStyle.Fill;
			this._PanelResumen._Panel.Font = new Font("Arial", 9.5f);
			this._PanelResumen._Panel.Location = new Point(0, 0);
			this._PanelResumen._Panel.Margin = new Padding(4);
			this._PanelResumen._Panel.Name = "_Panel";
			this._PanelResumen._Panel.Size = new Size(200, 23);
			this._PanelResumen._Panel.TabIndex = 1;
			this._PanelResumen._Titulo = "Resumen ";
			this._PanelResumen.AllowDrop = true;
			this._PanelResumen.BackColor = SystemColors.Control;
			this._PanelResumen.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this._PanelResumen.Location = new Point(544, 253);
			this._PanelResumen.Margin = new Padding(0);
			this._PanelResumen.Name = "_PanelResumen";
			this._PanelResumen.Size = new Size(200, 23);
			this._PanelResumen.TabIndex = 2;
			this._PanelResumen.TabStop = false;
			// 
			// _oPanelFoto
			// 
			this._oPanelFoto.Controls.Add(this._oPictureboxArticulo);
			this._oPanelFoto.Font = new Font("Arial", 9.5f);
			this._oPanelFoto.Location = new Point(544, 45);
			this._oPanelFoto.Name = "_oPanelFoto";
			this._oPanelFoto.Size = new Size(200, 183);
			this._oPanelFoto.TabIndex = 1;
			// 
			// _oPictureboxArticulo
			// 
			this._oPictureboxArticulo.BorderStyle = BorderStyle.FixedSingle;
			this._oPictureboxArticulo.Dock = DockStyle.Fill;
			this._oPictureboxArticulo.Font = new Font("Arial", 9.5f);
			this._oPictureboxArticulo.Location = new Point(0, 0);
			this._oPictureboxArticulo.Name = "_oPictureboxArticulo";
			this._oPictureboxArticulo.Size = new Size(200, 183);
			this._oPictureboxArticulo.TabIndex = 4;
			this._oPictureboxArticulo.TabStop = false;
			// 
			// _oPanelBotones
			// 
			this._oPanelBotones.Controls.Add(this._oFlowBotones);
			this._oPanelBotones.Font = new Font("Arial", 9.5f);
			this._oPanelBotones.Location = new Point(3, 575);
			this._oPanelBotones.Name = "_oPanelBotones";
			this._oPanelBotones.Padding = new Padding(0, 10, 0, 0);
			this._oPanelBotones.Size = new Size(757, 72);
			this._oPanelBotones.TabIndex = 3;
			// 
			// _oFlowBotones
			// 
			this._oFlowBotones.AutoSize = true;
			this._oFlowBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._oFlowBotones.Dock = DockStyle.Right;
			this._oFlowBotones.FlowDirection = FlowDirection.RightToLeft;
			this._oFlowBotones.Location = new Point(307, 10);
			this._oFlowBotones.MinimumSize = new Size(450, 50);
			this._oFlowBotones.Name = "_oFlowBotones";
			this._oFlowBotones.Size = new Size(450, 62);
			this._oFlowBotones.TabIndex = 0;
			// 
			// frmStockInicialSeries
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(784, 670);
			this.Controls.Add(this._oFlowPpal);
			this.Name = "frmStockInicialSeries";
			this.Text = "Stock inicial de series";
			this.Controls.SetChildIndex(this._oFlowPpal, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			((ISupportInitialize)this._oErrorProvider).EndInit();
			this._oFlowPpal.ResumeLayout(false);
			this._oFlowPpal.PerformLayout();
			this._PanelArticulo.ResumeLayout(false);
			this._PanelArticulo.PerformLayout();
			this._PanelAlmacen.ResumeLayout(false);
			this._PanelAlmacen.PerformLayout();
			this._PanelOperaciones.ResumeLayout(false);
			this._PanelOperaciones.PerformLayout();
			this._PanelBusquedaSerie.ResumeLayout(false);
			this._PanelBusquedaSerie.PerformLayout();
			this.ewPanelTitulo1.ResumeLayout(false);
			this._oPanelGrid.ResumeLayout(false);
			((ISupportInitialize)this._oGridResumen).EndInit();
			this._PanelResumen.ResumeLayout(false);
			this._oPanelFoto.ResumeLayout(false);
			((ISupportInitialize)this._oPictureboxArticulo).EndInit();
			this._oPanelBotones.ResumeLayout(false);
			this._oPanelBotones.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
