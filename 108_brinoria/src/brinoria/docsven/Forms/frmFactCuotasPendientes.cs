/*
 * Shows a copy of a table of pending fee rows in an editable grid, lets the user tick rows, change
 * client, concept, month and amount, add or delete rows, and checks the rows before the dialog
 * closes. The copied table _oDtDetalle is the grid's data source, so cell edits land in it, the
 * running total reads from it, and the caller gets it back through _Documentos. The second
 * constructor must run Configurar_Grid before anything else, because that method adds the "ori"
 * column, builds the grid columns and binds the table. Grid handlers then keep the client and
 * concept data of a row in step with the codes typed, recompute the total, and paint rows whose
 * client, concept and month no longer match "ori" in the colour of the legend panel.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.botones;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
	/// <summary>Pantalla para la selección de las cuotas pendientes a facturar.</summary>
	public partial class frmFactCuotasPendientes : FormDialog
	{
		#region Atributos

		/// <summary>Guarda el flag de control si estamos modificando el valor del control.</summary>
		private bool _bChanging;
		/// <summary>Objeto que referencía la clase de cliente.</summary>
		private Cliente loCliente;
		/// <summary>Objeto que referencía la clase del concepto de la cuota.</summary>
		private ConceptoCuota loConcepto;
		/// <summary>DataTable donde se almacenará el resultado detallado de las cuotas pendientes.</summary>
		private DataTable _oDtDetalle = new DataTable();

		/// <summary>DataTable donde se almacena el resultado detallado de las cuotas pendientes.</summary>
		public DataTable _Documentos { get { return _oDtDetalle; } }

		/// <summary>Propiedad para acceder al botón de la busqueda del cliente.</summary>
		private btBrowCliente _btBrowCliente = new btBrowCliente();
		/// <summary>Propiedad para acceder al botón del mantenimiento del cliente.</summary>
		private btManteClientes _btManteCliente = new btManteClientes();
		/// <summary>Propiedad para acceder al botón de la busqueda del concepto.</summary>
		private btBrowConceptoCuota _btBrowConcepto = new btBrowConceptoCuota();
		/// <summary>Propiedad para acceder al botón del mantenimiento del concepto.</summary>
		private btManteConceptoCuota _btManteConceptoCuota = new btManteConceptoCuota();
		/// <summary>Variable con la máscara de los datos numéricos.</summary>
		private ewMascara _oMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_total);

		#endregion Atributos

		#region Inicialización del Formulario

		/// <summary>Constructor 1.</summary>
		public frmFactCuotasPendientes()
		{
			// Builds only the designer layout: the grid gets no columns, no handlers are attached
			// and _oDtDetalle stays an empty table with no columns.
			InitializeComponent();
			_Pantalla = "L_FACCUO";
		}

		/// <summary>Constructor 2.</summary>
		/// <param name="tdtDetallado">DataTable con las cuotas pendientes de facturación.</param>
		public frmFactCuotasPendientes(DataTable tdtDetallado)
		{
			InitializeComponent();
			_Pantalla = "L_FACCUO";
			// Copy keeps edits away from the caller's table; the "ori" column added in
			// Configurar_Grid also ends up only in this copy, and so in _Documentos.
			_oDtDetalle = tdtDetallado.Copy();
			// Must come before ImporteTotal, which reads the "sel" and "importe" columns and the
			// grid's edit state.
			Configurar_Grid();
			ImporteTotal();

			#region Lanzamiento de eventos

			// Handlers are attached only after binding and the first total, so neither step runs
			// any of them.
			ewgridCuotas._Grid.CellValueChanged += _Grid_CellValueChanged;
			ewgridCuotas._Row_New_Before += ewgridCuotas__Row_New_Before;
			ewgridCuotas._Row_New_After += ewgridCuotas__Row_New_After;
			ewgridCuotas._Grid.CellContentClick += _Grid_CellContentClick;
			ewgridCuotas._Grid.CellDoubleClick += _Grid_CellDoubleClick;
			ewgridCuotas._Row_Delete_After += ewgridCuotas__Row_Delete_After;
			ewgridCuotas._Grid.CellMouseClick += _Grid_CellMouseClick;
			ewgridCuotas._Grid.RowPrePaint += _Grid_RowPrePaint;
			ewgridCuotas._Grid._Event_ToggleSeleccionCheck += _Grid__Event_ToggleSeleccionCheck;
			// Lets a checkbox tick in the sel column be committed at once, so CellValueChanged and
			// the total see it without the cell losing focus.
			ewgridCuotas._Grid.CurrentCellDirtyStateChanged += _Grid_CurrentCellDirtyStateChanged;
			// The handler sets the form's DialogResult back to None when a check fails, which
			// keeps the dialog open.
			btDocAceptar1.Click += btDocAceptar1_Click;

			#endregion
		}

		#endregion

		/// <summary>
		/// Método para establecer el valor del check en la primera columna referente a si hay alguna check marcada.
		/// </summary>
		private void _SetChechUncheck()
		{
			// Marks the sel header "checked" when at least one row in the table has sel true,
			// otherwise "unchecked"; for sel values false, true, false the tag is "checked".
			ewgridCuotas._Grid.Columns["sel"].Tag = _oDtDetalle.AsEnumerable().Where(f => Convert.ToBoolean(f["sel"])).Count() > 0 ? "checked" : "unchecked";
		}

		/// <summary>
		/// Evento que recalcula el importe total al cambiar la selección de todas las cuotas.
		/// </summary>
		/// <param name="tlEstado">Estado del check.</param>
		private void _Grid__Event_ToggleSeleccionCheck(bool tlEstado)
		{
			// A select-all toggle changes many rows at once, so the total is rebuilt from the
			// table.
			ImporteTotal();
		}

		/// <summary>Para forzar el evento _Grid_CellValueChanged.</summary>
		private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Only the sel column is committed early; other cells keep the usual commit-on-leave
			// behaviour.
			if (ewgridCuotas._Grid.CurrentCell.ColumnIndex == ewgridCuotas._Grid.Columns["sel"].Index)
			{
				_Commit();
			}
		}

		/// <summary>
		/// Método que realiza un commitedit y un endedit para poder cambiar los estados de los check box.
		/// </summary>
		private void _Commit()
		{
			try
			{
				// Nothing to commit when neither the row nor the cell has pending edits.
				if (ewgridCuotas._Grid.IsCurrentRowDirty || ewgridCuotas._Grid.IsCurrentCellDirty)
				{
					// Para que no espere a que se pierda el foco de la celda actual.
					ewgridCuotas._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
					// Any exception from the commit or the end of edit is swallowed, leaving the
					// value as the grid holds it.
					ewgridCuotas._Grid.EndEdit();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Método que fuerza el borrado de la cache de la tabla.
		/// </summary>
		/// <param name="tlOk">Indica el resultado de la pantalla de mantenimiento.</param>
		private void BtManteClientes__Click_Before(ref bool tlOk)
		{
			//Forzamos que se borre la cache de la tabla.
			DB._SetTimeCacheTo(0);
		}

		#region Configuración del Grid

		/// <summary>
		/// Método que configura las columnas del grid.
		/// </summary>
		private void Configurar_Grid()
		{
			// Running display position, bumped as each column is added.
			int i = 0;
			// Names compared in lower case against every table column; table columns not in this
			// list get a hidden text column at the end.
			List<string> loLstColumnasOcultas = new List<string> { "sel",
																   "cliente",
																   "nomcli",
																   "concepto",
																   "nombreconcep",
																   "descripcion",
																   "mes",
																   "importe",
																   "tsucesivo"
																 };

            // Removes any previous columns so the layout is built from scratch.
            ewgridCuotas._Grid.Columns.Clear();

			// Columna del check a true.
			using (Mantegrid.ewDataGridViewCheckBoxColumn Sel = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				Sel.Name = "sel";
				Sel.Width = 50;
				Sel.DisplayIndex = i++;
				Sel.Visible = true;
				Sel.DataPropertyName = "Sel";
                Sel._SelectionColumn = true;
                Sel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				Sel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				Sel.SortMode = DataGridViewColumnSortMode.NotSortable;
				Sel.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				Sel.ValueType = typeof(bool);
				Sel.HeaderText = "";
				Sel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                ewgridCuotas._Grid.Columns.Add(Sel);
			}

			// Código del cliente.
			using (Mantegrid.ewDataGridViewTextBoxColumn Cliente = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				Cliente.Name = "cliente";
				Cliente.DataPropertyName = "cliente";
				Cliente.HeaderText = "Cliente";
				Cliente.ValueType = typeof(string);
				Cliente.Visible = true;
				Cliente._NoParar = true;
				Cliente.Width = 180;
				Cliente.ToolTipText = "Cliente";
				// The client code length comes from the global field-length setting.
				Cliente.MaxInputLength = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos);
				Cliente.DisplayIndex = i++;
                ewgridCuotas._Grid.Columns.Add(Cliente);
				// Links the cliente column to the client search and maintenance buttons declared
				// as fields.
				ewgridCuotas._TeclaF4("cliente", _btBrowCliente);
				ewgridCuotas._TeclaF5("cliente", _btManteCliente);
			}

			// Nombre del cliente.
			using (Mantegrid.ewDataGridViewTextBoxColumn NomCli = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				NomCli.Name = "nomcli";
				NomCli.DataPropertyName = "nomcli";
				NomCli.HeaderText = "Nombre";
				NomCli.ValueType = typeof(string);
				NomCli.Visible = true;
				NomCli._NoParar = true;
				NomCli.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				NomCli.ToolTipText = "Nombre";
				NomCli.ReadOnly = true;
				NomCli.DisplayIndex = i++;
                ewgridCuotas._Grid.Columns.Add(NomCli);
			}

			// Concepto de la cuota.
			using (Mantegrid.ewDataGridViewTextBoxColumn Concepto = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				Concepto.Name = "concepto";
				Concepto.DataPropertyName = "concepto";
				Concepto.HeaderText = "Concepto";
				Concepto.ValueType = typeof(string);
				Concepto.Visible = true;
				Concepto._NoParar = false;
				Concepto.Width = 100;
				Concepto.ToolTipText = "Concepto";
				// Concept codes are limited to two characters.
				Concepto.MaxInputLength = 2;
				Concepto.DisplayIndex = i++;
                ewgridCuotas._Grid.Columns.Add(Concepto);
				ewgridCuotas._TeclaF4("concepto", _btBrowConcepto);
				ewgridCuotas._TeclaF5("concepto", _btManteConceptoCuota);
			}

			// Nombre del concepto de la cuota.
			using (Mantegrid.ewDataGridViewTextBoxColumn NombreConcepto = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				NombreConcepto.Name = "nombreconcep";
				NombreConcepto.DataPropertyName = "nombreconcep";
				NombreConcepto.HeaderText = "Nombre";
				NombreConcepto.ValueType = typeof(string);
				NombreConcepto.Visible = true;
				NombreConcepto._NoParar = false;
				NombreConcepto.Width = 100;
				NombreConcepto.ToolTipText = "Concepto";
				NombreConcepto.DisplayIndex = i++;
				NombreConcepto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCuotas._Grid.Columns.Add(NombreConcepto);
			}

			// Descripción de la cuota.
			using (Mantegrid.ewDataGridViewTextBoxColumn Descripcion = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
				Descripcion.Name = "descripcion";
				Descripcion.DataPropertyName = "descripcion";
				Descripcion.HeaderText = "Descripción";
				Descripcion.ValueType = typeof(string);
				Descripcion.Visible = true;
				Descripcion._NoParar = false;
				Descripcion.Width = 100;
				Descripcion.ToolTipText = "Descripción";
				Descripcion.DisplayIndex = i++;
				Descripcion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCuotas._Grid.Columns.Add(Descripcion);
			}

			// Combo para el mes represantativo de la cuota.
			using (Mantegrid.ewDataGridViewComboBoxColumn Combo = new Mantegrid.ewDataGridViewComboBoxColumn())
			{
				Combo.Name = "mes";
				Combo.HeaderText = "Mes";
				Combo.FlatStyle = FlatStyle.Flat;
				Combo.ValueType = typeof(int);
				Combo.SortMode = DataGridViewColumnSortMode.Automatic;
				Combo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				// Read-only by default; RowPrePaint unlocks it row by row where linea is 0.
				Combo.ReadOnly = true;
				Combo.DisplayMember = "nombre";
				Combo.ValueMember = "codigo";
				// Offers codes 1 to 12; month 0 has no entry here, and the accept handler refuses
				// rows with month 0.
				Combo.DataSource = Meses();
				Combo.DisplayIndex = _oDtDetalle.Columns.Count;
				Combo.DisplayIndex = i++;
                Combo.DataPropertyName = "mes";
                ewgridCuotas._Grid.Columns.Add(Combo);
			}

			// Para la columna numérica del importe.
			using (Mantegrid.DataGridViewNumericUpDownColumn Importe = new Mantegrid.DataGridViewNumericUpDownColumn())
			{
				Importe.Name = "importe";
				Importe.HeaderText = "Importe";
				Importe.ValueType = typeof(decimal);
				Importe.Visible = true;
				Importe.Width = 100;
				Importe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				// Format, decimals and range all come from the wc_total mask, so the column and
				// the total text use the same format.
				Importe.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
				Importe.DecimalPlaces = _oMascaraImport._Num_Decimales;
				Importe.Maximum = _oMascaraImport._Rango_Max;
				Importe.Minimum = _oMascaraImport._Rango_Min;
				Importe.Increment = 1M;
				Importe.ThousandsSeparator = false;
				Importe.DisplayIndex = i;
                Importe.DataPropertyName = "importe";
                ewgridCuotas._Grid.Columns.Add(Importe);
			}

			// Añadimos la columna del origen.
			_oDtDetalle.Columns.Add("ori", typeof(string));
			foreach (DataRow loDr in _oDtDetalle.Rows)
			{
				// Builds the key from client, concept and month, e.g. "00012_01_3" for client
				// 00012, concept 01, month 3; RowPrePaint compares against it.
				loDr["ori"] = string.Format("{0}_{1}_{2}", loDr["cliente"], loDr["concepto"], loDr["mes"]);
			}

			// Columna del campo tsucesivo.
			using (Mantegrid.ewDataGridViewCheckBoxColumn tsucesivo = new Mantegrid.ewDataGridViewCheckBoxColumn())
			{
				tsucesivo.Name = "tsucesivo";
				tsucesivo.Width = 50;
				tsucesivo.DisplayIndex = i++;
				tsucesivo.Visible = false;
				tsucesivo.DataPropertyName = "TSucesivo";
				tsucesivo._SelectionColumn = true;
				tsucesivo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				tsucesivo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				tsucesivo.SortMode = DataGridViewColumnSortMode.NotSortable;
				tsucesivo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				tsucesivo.ValueType = typeof(bool);
				tsucesivo.HeaderText = "";
				ewgridCuotas._Grid.Columns.Add(tsucesivo);
			}

			// Añadimos ocultas las columnas restantes.
			foreach (DataColumn loCol in _oDtDetalle.Columns)
			{
				// The handlers below write cells such as linea, cliente_c, concepto_c, idioma,
				// mandato, articulo, csb19 and mes_ant by name, so the input table must hold these
				// columns or the cell lookups throw.
				if (!loLstColumnasOcultas.Contains(loCol.ColumnName.ToLower()))
				{
					// Header, name and bound property use the title-cased column name.
					string lcTitulo = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loCol.ColumnName).Trim();
					Mantegrid.ewDataGridViewTextBoxColumn Descripcion = new Mantegrid.ewDataGridViewTextBoxColumn();
					Descripcion.HeaderText = lcTitulo;
					Descripcion.Name = lcTitulo;
					Descripcion.DataPropertyName = lcTitulo;
					Descripcion.ValueType = typeof(string);
					Descripcion.Visible = false;
					Descripcion.DisplayIndex = i++;
                    ewgridCuotas._Grid.Columns.Add(Descripcion);
				}
			}

			// Set before DataSource so binding adds no columns beyond the ones built here.
			ewgridCuotas._Grid.AutoGenerateColumns = false;
			ewgridCuotas._Grid.DataSource = _oDtDetalle;
            // Sets the header state from the rows as loaded.
            _SetChechUncheck();
        }

		/// <summary>
		/// Evento que se lanza cuando cambian los valores en las celdas de la grid.
		/// </summary>
		private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			int liRow;
			string lcVal = "";
			string lcCampo = "";

			// Header-row changes (index -1) are ignored.
			if (e.RowIndex >= 0)
			{
				lcCampo = ewgridCuotas._Grid.Columns[e.ColumnIndex].Name;
				liRow = e.RowIndex;

				switch (lcCampo)
				{
					// Si se ha seleccionado un cliente.
					case "cliente":
						// The branch writes the cliente cell itself, which raises this event
						// again; the flag makes that nested call return at once.
						if (_bChanging) return;
						_bChanging = true;
						// Zero in linea marks the row as a manual one, which unlocks its month in
						// RowPrePaint and silences the warning in CellMouseClick.
						ewgridCuotas._Grid.Rows[liRow].Cells["linea"].Value = 0;
						lcVal = FUNCTIONS._Punto_Por_Ceros(Convert.ToString(ewgridCuotas._Grid.Rows[liRow].Cells[lcCampo].Value), 0);
						// A Cliente is built even for an empty code; it is only read when a code
						// was typed.
						loCliente = new Cliente(lcVal);

						// Si ha introducido un código (es opcional esta columna).
						if (!string.IsNullOrWhiteSpace(lcVal))
						{
							// Si no tenemos este cliente.
							if (string.IsNullOrWhiteSpace(loCliente._Nombre))
							{
								// An unknown code is replaced by the last accepted code kept in
								// cliente_c, which is the loaded value or what Row_New_After left
								// for a new row.
								_MessageBox("El cliente introducido no existe.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
								ewgridCuotas._Grid.Rows[liRow].Cells[lcCampo].Value = ewgridCuotas._Grid.Rows[liRow].Cells["cliente_c"].Value;
							}
							else
							{
								ewgridCuotas._Grid.Rows[liRow].Cells["cliente"].Value = loCliente._Codigo;
								ewgridCuotas._Grid.Rows[liRow].Cells["nomcli"].Value = loCliente._Nombre;
								ewgridCuotas._Grid.Rows[liRow].Cells["idioma"].Value = loCliente._Idioma;
								ewgridCuotas._Grid.Rows[liRow].Cells["divisa"].Value = loCliente._Moneda;
								ewgridCuotas._Grid.Rows[liRow].Cells["bloq_cli"].Value = loCliente._Bloq_Cli;
								ewgridCuotas._Grid.Rows[liRow].Cells["email_f"].Value = loCliente._EmailFacturacion;
								// Remembers this code as the last accepted one for later
								// rollbacks.
								ewgridCuotas._Grid.Rows[liRow].Cells["cliente_c"].Value = loCliente._Codigo;
								// Takes the first mandate flagged as default; with none, the row
								// gets an empty mandate and account 0.
								var loMandatoPor = loCliente._TRelMandatos._Items.Where(loMantado => loMantado._Defecto).Select(loMantado => new { Mandato = loMantado._Mandato, Banco = loMantado._Banc_Cli }).FirstOrDefault();
								if (loMandatoPor == null)
								{
									ewgridCuotas._Grid.Rows[liRow].Cells["mandato_defecto"].Value = "";
									ewgridCuotas._Grid.Rows[liRow].Cells["cuenta_mandato_defecto"].Value = 0;
								}
								else
								{
									ewgridCuotas._Grid.Rows[liRow].Cells["mandato_defecto"].Value = loMandatoPor.Mandato;
									ewgridCuotas._Grid.Rows[liRow].Cells["cuenta_mandato_defecto"].Value = loMandatoPor.Banco;
								}
								// The row's working mandate and account are reset to the default
								// pair whenever the client changes.
								ewgridCuotas._Grid.Rows[liRow].Cells["mandato"].Value = ewgridCuotas._Grid.Rows[liRow].Cells["mandato_defecto"].Value;
								ewgridCuotas._Grid.Rows[liRow].Cells["cuenta_mandato"].Value = ewgridCuotas._Grid.Rows[liRow].Cells["cuenta_mandato_defecto"].Value;
							}
						}
						_bChanging = false;
						break;

					// Si se ha seleccionado el concepto.
					case "concepto":
						// Same flow as the client case: mark the row manual, look the code up,
						// roll back to concepto_c when unknown, or copy the concept's data.
						ewgridCuotas._Grid.Rows[liRow].Cells["linea"].Value = 0;
						lcVal = Convert.ToString(ewgridCuotas._Grid.Rows[liRow].Cells[lcCampo].Value);
						loConcepto = new ConceptoCuota(lcVal);
						if (!string.IsNullOrWhiteSpace(lcVal))
						{
							// Si no existe el concepto.
							if (string.IsNullOrWhiteSpace(loConcepto._Nombre))
							{
								_MessageBox("El concepto introducido no existe.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
								ewgridCuotas._Grid.Rows[liRow].Cells[lcCampo].Value = ewgridCuotas._Grid.Rows[liRow].Cells["concepto_c"].Value;
							}
							else
							{
								ewgridCuotas._Grid.Rows[liRow].Cells["concepto"].Value = loConcepto._Codigo;
								ewgridCuotas._Grid.Rows[liRow].Cells["nombreconcep"].Value = loConcepto._Nombre;
								ewgridCuotas._Grid.Rows[liRow].Cells["articulo"].Value = loConcepto._Articulo;
								ewgridCuotas._Grid.Rows[liRow].Cells["cuenta"].Value = loConcepto._Cuenta;
								ewgridCuotas._Grid.Rows[liRow].Cells["tipo_iva"].Value = loConcepto._TipoIva;
								ewgridCuotas._Grid.Rows[liRow].Cells["concepto_c"].Value = loConcepto._Codigo;
								// The tsucesivo flag follows the chosen concept.
								ewgridCuotas._Grid.Rows[liRow].Cells["tsucesivo"].Value = loConcepto._OperacionTractoSucesivo;
							}
						}
						break;

					// Ha cambiado el importe
					case "importe":
						// Any amount change recomputes the selected total.
						ImporteTotal();
						break;
				}
			}
		}

		private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// Runs before each row is painted, so both the month lock and the colour follow the
			// current cell values.
			DataGridViewRow drow = ewgridCuotas._Grid.Rows[e.RowIndex];
			// The month can be edited only on rows with linea 0.
			drow.Cells["mes"].ReadOnly = Convert.ToInt32(drow.Cells["linea"].Value) != 0;
			string loCelda = string.Format("{0}_{1}_{2}", drow.Cells["cliente"].Value, drow.Cells["concepto"].Value, drow.Cells["mes"].Value);
			// A row keeps the grid colour only while its key equals "ori"; changing month 3 to 4
			// on "00012_01_3" gives "00012_01_4" and the row takes the legend panel's colour, as
			// does any added row, whose "ori" is empty.
			drow.DefaultCellStyle.BackColor = Convert.ToString(drow.Cells["ori"].Value) == loCelda ? ewgridCuotas.BackColor : ewPanelCuotaLibre._Panel.BackColor;
		}

		private void _Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only explains why the month combo did not open; the lock itself is set in
			// RowPrePaint.
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && ewgridCuotas._Grid.Columns[e.ColumnIndex].Name.ToLower() == "mes" && Convert.ToInt32(ewgridCuotas._Grid.Rows[e.RowIndex].Cells["linea"].Value) != 0)
			{
				_MessageBox("Únicamente se puede modificar el mes en una cuota entrada manualmente.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
		}

		/// <summary>
		/// Evento que captura el check de seleccionar todo.
		/// </summary>
		private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Acts only on the sel column; other content clicks do nothing here.
			if (e.RowIndex >= 0 && ewgridCuotas._Grid.Columns[e.ColumnIndex].Name.ToLower() == "sel")
			{
				// ImporteTotal commits a dirty cell before summing, so the click just made is
				// counted.
				ImporteTotal();
				if (ewgridCuotas._Grid.CurrentCell != null && ewgridCuotas._Grid.CurrentCell.IsInEditMode)
				{
					ewgridCuotas._Grid.EndEdit();
				}

                // Refreshes the header after the row's value has been committed.
                _SetChechUncheck();
            }
		}

		/// <summary>
		/// Evento que captura el check de seleccionar todo.
		/// </summary>
		private void _Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				// Reuses the content-click path, which itself does nothing outside the sel column.
				_Grid_CellContentClick(sender, e);
			}
		}

		private void ewgridCuotas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
		{
			// Comprobamos si habry lineas sin cliente o concepto.
			if (ewgridCuotas._Grid != null && ewgridCuotas._Grid.Rows.Count > 0)
			{
				// Only the last grid row is checked: a new row is refused while it has no client
				// or no concept.
				int liUltimaFila = ewgridCuotas._Grid.Rows.Count - 1;
				string lcCliente = ewgridCuotas._Grid.Rows[liUltimaFila].Cells["cliente"].Value.ToString();
				string lcConcepto = ewgridCuotas._Grid.Rows[liUltimaFila].Cells["concepto"].Value.ToString();
				if (string.IsNullOrWhiteSpace(lcCliente) || string.IsNullOrWhiteSpace(lcConcepto)) tlOk = false;
			}
		}

		private void ewgridCuotas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
		{
			if (tdgvRowLastInsert != null && tdgvRowLastInsert.Index >= 0)
			{
				// Fills every column the handlers and the caller read, with zero, empty or today's
				// date as defaults, and selects the new row.
				tdgvRowLastInsert.Cells["linea"].Value = 0;
				tdgvRowLastInsert.Cells["sel"].Value = true;
				tdgvRowLastInsert.Cells["csb19"].Value = false;
				tdgvRowLastInsert.Cells["concepto"].Value = "";
				tdgvRowLastInsert.Cells["nombreconcep"].Value = "";
				tdgvRowLastInsert.Cells["importe"].Value = 0.0M;
				tdgvRowLastInsert.Cells["importediv"].Value = 0.0M;
				tdgvRowLastInsert.Cells["fecha_ini"].Value = DateTime.Today;
				tdgvRowLastInsert.Cells["fecha_fin"].Value = DateTime.Today;
				tdgvRowLastInsert.Cells["copias"].Value = 0;
				// At index 0 or 1 the month is 1; at index 3 it copies the month of table row 2.
				tdgvRowLastInsert.Cells["mes"].Value = tdgvRowLastInsert.Index > 1 ? _oDtDetalle.Rows[tdgvRowLastInsert.Index - 1]["mes"] : 1;
				tdgvRowLastInsert.Cells["articulo"].Value = "";
				tdgvRowLastInsert.Cells["cuenta"].Value = "";
				tdgvRowLastInsert.Cells["tipo_iva"].Value = "";
				// The mandate is 35 spaces, not an empty string.
				tdgvRowLastInsert.Cells["mandato"].Value = new string(' ', 35);
				tdgvRowLastInsert.Cells["cliente"].Value = "";
				tdgvRowLastInsert.Cells["nomcli"].Value = "";
				tdgvRowLastInsert.Cells["mes_ant"].Value = -1;
				tdgvRowLastInsert.Cells["tsucesivo"].Value = false;
				// Commits pending changes in the table, so every row, the new one included,
				// reports Unchanged.
				_oDtDetalle.AcceptChanges();

                _SetChechUncheck();
                ImporteTotal();

                if (ewgridCuotas._Grid.CurrentCell != null)
				{
					// Moves the cursor to column 1, the client code, on the current row.
					ewgridCuotas._Grid.CurrentCell = ewgridCuotas._Grid.Rows[ewgridCuotas._Grid.CurrentCell.RowIndex].Cells[1];
				}
			}			
		}

		private void ewgridCuotas__Row_Delete_After(DataGridViewRow trRowDelete)
		{
			// A deleted row may have been selected, so the total is rebuilt.
			ImporteTotal();
		}

		/// <summary>
		/// Cálculo del importe total de las cuotas seleccionadas.
		/// </summary>
		private void ImporteTotal()
		{
			// Para generar el evento.
			if (ewgridCuotas._Grid.IsCurrentCellDirty)
			{
				// Para que no espere a que se pierda el foco de la celda actual.
				ewgridCuotas._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
			// Sums importe over rows with sel true; rows of 10.00 ticked, 5.50 unticked and 2.25
			// ticked show 12.25.
			ewtxtImporte.Text = _oDtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") == true).Sum(x => x.Field<decimal>("importe")).ToString(_oMascaraImport._Mascara_Net);
		}

		#endregion

		#region Eventos Generales

		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			// Comprobamos si habry lineas sin cliente, concepto o no seleccionadas.
			if (_oDtDetalle.AsEnumerable().Where(l => string.IsNullOrWhiteSpace(l.Field<string>("cliente"))).Count() > 0)
			{
				_MessageBox("No es posible dejar líneas sin cliente.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			if (_oDtDetalle.AsEnumerable().Where(l => string.IsNullOrWhiteSpace(l.Field<string>("concepto"))).Count() > 0)
			{
				_MessageBox("No es posible dejar líneas sin concepto.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			// Month 0 has no entry in the month combo.
			if (_oDtDetalle.AsEnumerable().Where(l => l.Field<int>("mes") == 0).Count() > 0)
			{
				_MessageBox("Es necesario indicar el mes de la cuota.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			// An empty selection is allowed only when the user answers Yes, and then the dialog
			// closes with no rows selected.
			if (_oDtDetalle.AsEnumerable().Where(l => l.Field<bool>("sel") == true).Count() == 0)
			{
				if (_MessageBox("No se ha seleccionado ninguna cuota para facturar." + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
				{
					DialogResult = DialogResult.None;
					return;
				}
			}
		}

		/// <summary>
		/// Método que devuelve el datatable de los meses.
		/// </summary>
		private DataTable Meses()
		{
			// Builds a fresh table per call, codes 1 to 12 with Spanish month names, as the
			// combo's value and display members.
			DataTable loDt = new DataTable();
			
			loDt.Columns.Add("codigo", typeof(int));
			loDt.Columns.Add("nombre");
			loDt.Rows.Add(1, "Enero");
			loDt.Rows.Add(2, "Febrero");
			loDt.Rows.Add(3, "Marzo");
			loDt.Rows.Add(4, "Abril");
			loDt.Rows.Add(5, "Mayo");
			loDt.Rows.Add(6, "Junio");
			loDt.Rows.Add(7, "Julio");
			loDt.Rows.Add(8, "Agosto");
			loDt.Rows.Add(9, "Septiembre");
			loDt.Rows.Add(10, "Octubre");
			loDt.Rows.Add(11, "Noviembre");
			loDt.Rows.Add(12, "Diciembre");
			return loDt;
		}

		#endregion
	}
}
