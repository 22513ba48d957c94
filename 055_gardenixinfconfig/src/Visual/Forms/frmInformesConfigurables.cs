using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UserControls = brinoria.formul.UserControls;
using formul = brinoria.formul;

namespace gardenix.infconfig.Visual.Forms
{
	using Negocio = gardenix.infconfig.Negocio.Clases;
	using Global = brinoria.images;

	public partial class frmInformesConfigurables : brinoria.formul.Forms.FormMante
	{
		private DataTable FiltrosFechaOriginal;
		private brinoria.listados.Clases.IListados _oListado;
		private string PantallaOriginal = string.Empty;
		private gardenix.infconfig.Visual.UserControls.btBrowEmails _btBrowEmails = new gardenix.infconfig.Visual.UserControls.btBrowEmails();

		private Negocio.InformesConfigurables _Informe { get { return _ewMante as Negocio.InformesConfigurables; } }

		private brinoria.listados.Clases.IListados _Listado
		{
			get
			{
				// The cached listing is rebuilt only when the report's Pantalla is non-blank and
				// differs from the cached one. A blank Pantalla keeps whatever listing was cached
				// before, so this can still return null if nothing was ever cached.
				if (_oListado == null || (!string.IsNullOrWhiteSpace(_Informe.Pantalla) && _Informe.Pantalla != _oListado._Pantalla))
				{
					formul.Forms.FormListado form = new formul.Forms.FormListado(_Informe.Pantalla);
					_oListado = form._Listado;
				}
				return _oListado;
			}
		}

		#region Constructor

		/// <summary>
		/// frmInformesConfigurables
		/// </summary>
		public frmInformesConfigurables()
		{
			InitializeComponent();

			_Init();
		}

		/// <summary>
		/// Inicializar el formulario
		/// </summary>
		private void _Init()
		{
			if (!DesignMode)
			{
				// Dockamos TableLayoutpanel para ver el recuadro blanco de la izquierda
				ewtablelayoutpanelEMAIL.Dock = DockStyle.Fill;
				
				//Asignamos las imágenes
				ewImagenPDF.Image = Global.Properties.Resources.filetype_pdf_32;
				ewImagenEXCEL.Image = Global.Properties.Resources.filetype_excel_32;
				ewImagenHTML.Image = Global.Properties.Resources.filetype_html_32;
				ewImagenXML.Image = Global.Properties.Resources.filetype_xml_32;
				ewImagenTXT.Image = Global.Properties.Resources.filetype_txt_32;
				ewImagenIMPRESORA.Image = Global.Properties.Resources.list_imprimir_24x24;
				ewImagenPROCESO.Image = Global.Properties.Resources.general;
				ewImagenCSV.Image = Global.Properties.Resources.filetype_csv_32;
				ewImagenPDF.SizeMode = ewImagenEXCEL.SizeMode = ewImagenHTML.SizeMode = ewImagenXML.SizeMode = ewImagenCSV.SizeMode = ewImagenIMPRESORA.SizeMode = ewImagenPROCESO.SizeMode = ewImagenTXT.SizeMode = PictureBoxSizeMode.StretchImage;
				_MostrarCrearAccesoDirecto = false;
				_MostrarAccesoFavoritos = false;
				_Pantalla = "IAPROPI";
			}
		}
		#endregion //Constructor

		#region Eventos Form
		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			//Cargamos los grid en el evento load porque si van en init no carga los registros
			if (_ewMante != null)
			{
				_LoadGridEmails();
				_LoadGridRegistro();
				_LoadGridFechas();
				// The schedule control's name field is hidden.
				programadorTareas1.NombreVisible = false;

				// The screen and the date filters are captured only on the first load with a
				// record. Later loads keep them, so _Nuevo and _Cancelar always compare against
				// the values the form opened with.
				if (string.IsNullOrWhiteSpace(PantallaOriginal))
				{
					PantallaOriginal = _Informe.Pantalla;
				}

				if (FiltrosFechaOriginal == null)
				{
					FiltrosFechaOriginal = _Informe._FiltrosFechas;
				}
			}

			// OPCION ACCION 
			ewrbExportarProceso.CheckedChanged += EwrbExportarProceso_CheckedChanged;

			// The date-filter grid has no Insert button. Its rows come from the filters added in
			// _Binding.
			mantegridFechas._Insertar_Visible = false;

			base.OnLoad(e);
		}


		/// <summary>
		/// EwrbExportarProceso_CheckedChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EwrbExportarProceso_CheckedChanged(object sender, EventArgs e)
		{
			ewComboAcciones.Enabled = ewrbExportarProceso.Checked;
		}



		/// <summary>
		/// OnShown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (_ewMante != null)
			{ ewtcPaginas.SelectedIndex = (_ewMante as Negocio.InformesConfigurables)._FormSelectedIndex; }

			Form_Set_Focus_al_Nombre();
		}

		/// <summary>
		/// Guardamos la pantalla y restauramos los valores por defecto de modo que se pone la pantalla del informe y luego la restauramos. Es un sistema eficiente
		/// Siempre va a tener prioridad la pantalla del informe en menú
		/// </summary>
		protected override void _Nuevo()
		{
			// base._Nuevo resets the record, so Pantalla and _EsProceso are read first and written
			// back after it. The new record then stays tied to the same screen and kind (listing
			// or process).
			string tcPantalla = (_ewMante as Negocio.InformesConfigurables).Pantalla;
			bool tlEsProceso = (_ewMante as Negocio.InformesConfigurables)._EsProceso;
			base._Nuevo();
			(_ewMante as Negocio.InformesConfigurables).Pantalla = tcPantalla;
			(_ewMante as Negocio.InformesConfigurables)._EsProceso = tlEsProceso;
			// The captured date filters are reapplied only when the screen is still the one the
			// form opened with. They belong to that screen, so for any other screen the filters
			// and their relation items are emptied.
			if (tcPantalla == PantallaOriginal)
			{
				(_ewMante as Negocio.InformesConfigurables)._AddFiltrosFecha(FiltrosFechaOriginal);
			}
			else
			{
				(_ewMante as Negocio.InformesConfigurables)._FiltrosFechas = null;
				(_ewMante as Negocio.InformesConfigurables)._TRelFiltrosFechas._Items.Clear(); // Recargamos el registro 
			}
		}


		/// <summary>
		/// Guardamos la pantalla y restauramos los valores por defecto de modo que se pone la pantalla del informe y luego la restauramos. Es un sistema eficiente
		/// Siempre va a tener prioridad la pantalla del informe en menú
		/// </summary>
		protected override void _Cancelar()
		{
			// The same save-and-restore as in _Nuevo, because base._Cancelar also reloads the
			// record and would lose the screen and the process flag.
			string tcPantalla = (_ewMante as Negocio.InformesConfigurables).Pantalla;
			bool tlEsProceso = (_ewMante as Negocio.InformesConfigurables)._EsProceso;
			base._Cancelar();
			(_ewMante as Negocio.InformesConfigurables).Pantalla = tcPantalla;
			(_ewMante as Negocio.InformesConfigurables)._EsProceso = tlEsProceso;
			if (tcPantalla == PantallaOriginal)
			{
				(_ewMante as Negocio.InformesConfigurables)._AddFiltrosFecha(FiltrosFechaOriginal);
			}
			else
			{
				(_ewMante as Negocio.InformesConfigurables)._FiltrosFechas = null;
				(_ewMante as Negocio.InformesConfigurables)._TRelFiltrosFechas._Items.Clear(); // Recargamos el registro 
			}
		}
	
		/// <summary>
		/// se sobrescribe el método para que no cierre.
		/// </summary>
		protected override bool _Guardar()
		{
			// como se comenta en la documentación del método _CheckTarea porcedemos también a chekear que la configuración de la tarea está bien
			// el método _CheckTarea es el que controla que el nombre esté correcto
			if (programadorTareas1._TareaActual._CheckTarea(""))
			{
				(_ewMante as Negocio.InformesConfigurables).Activo = programadorTareas1._TareaActual._Habilitado;
				(_ewMante as Negocio.InformesConfigurables)._Programacion = programadorTareas1._GetXmlConfiguracionString();

				return base._Guardar();
			}

			this._ShowError("La configuración de la periodicidad de la tarea es incorrecta", this.Text);

			// Index 2 is the "Periodicidad" page. The designer orders the pages as General, export
			// format, schedule, recipients, e-mail, log.
			ewtcPaginas.SelectedIndex = 2;

			return false;
		}

		
		#endregion //Eventos Form

		#region Métodos de Carga
		/// <summary>
		/// Carga el gris de opciones de proceso de acuerdo con establecer las columnas para evitar que se generen por defecto
		/// </summary>
		private void _LoadGridRegistro()
		{
			// AutoGenerateColumns is off so that only the four columns defined here appear,
			// whatever the log table contains.
			ewgridRegistro.AutoGenerateColumns = false;
			ewgridRegistro.AllowUserToAddRows = false;

			using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn textcolumnHoraini = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
			{
				textcolumnHoraini.Name = "horaini";
				textcolumnHoraini.HeaderText = "Hora inicio";
				textcolumnHoraini.ReadOnly = true;
				textcolumnHoraini.ValueType = typeof(string);
				textcolumnHoraini.SortMode = DataGridViewColumnSortMode.NotSortable;
				textcolumnHoraini.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				textcolumnHoraini.DataPropertyName = "horaini";
				textcolumnHoraini.ToolTipText = "Hora en la que el proceso se inició";
				this.ewgridRegistro.Columns.Add(textcolumnHoraini);
			}

			using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn textcolumnHorafin = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
			{
				textcolumnHorafin.Name = "horafin";
				textcolumnHorafin.HeaderText = "Hora final";
				textcolumnHorafin.ReadOnly = true;
				textcolumnHorafin.ValueType = typeof(string);
				textcolumnHorafin.SortMode = DataGridViewColumnSortMode.NotSortable;
				textcolumnHorafin.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				textcolumnHorafin.DataPropertyName = "horafin";
				textcolumnHorafin.ToolTipText = "Hora en la que el proceso finalizó";
				this.ewgridRegistro.Columns.Add(textcolumnHorafin);
			}

			using (DataGridViewImageColumn textcolumnCorrecto = new DataGridViewImageColumn())
			{
				textcolumnCorrecto.Name = "correcto";
				textcolumnCorrecto.HeaderText = "Estado";
				textcolumnCorrecto.ReadOnly = true;
				textcolumnCorrecto.ValueType = typeof(brinoria.objetos.ewbutton);
				textcolumnCorrecto.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				textcolumnCorrecto.SortMode = DataGridViewColumnSortMode.NotSortable;
				textcolumnCorrecto.ToolTipText = "Informa del estado de la ejecución del proceso";
				this.ewgridRegistro.Columns.Add(textcolumnCorrecto);
			}

			using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewButtonColumn ButtonColumnProceso = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewButtonColumn())
			{
				ButtonColumnProceso.Name = "proceso";
				ButtonColumnProceso.HeaderText = "Ver";
				ButtonColumnProceso.Text = "...";
				ButtonColumnProceso.UseColumnTextForButtonValue = true;
				ButtonColumnProceso._NoParar = true;
				ButtonColumnProceso.SortMode = DataGridViewColumnSortMode.NotSortable;
				ButtonColumnProceso.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				ButtonColumnProceso.DataPropertyName = "proceso";
				ButtonColumnProceso.ToolTipText = "Ver el registro de ejecución del proceso";
				this.ewgridRegistro.Columns.Add(ButtonColumnProceso);
			}

			(ewgridRegistro.Columns["correcto"] as DataGridViewImageColumn).DefaultCellStyle.NullValue = null;
		}

		/// <summary>
		/// Carga el grid de fechas
		/// </summary>
		private void _LoadGridFechas()
		{
			// Es importante deshabilitar la creación automática de opciones
			mantegridFechas._Grid.AutoGenerateColumns = false;

			mantegridFechas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			// Enter does not insert rows in the date-filter grid, which overrides the designer's
			// true.
			mantegridFechas._InsertarConIntro = false;
		}

		/// <summary>
		/// Cargamos el Grid de Emails con sus columnas pintadas - Nombre, Dirección, Tipo
		/// </summary>
		private void _LoadGridEmails()
		{
			// Es importante deshabilitar la creación automática de opciones
			mantegridDestinatarios._Grid.AutoGenerateColumns = false;

			mantegridDestinatarios._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			// Establecemos el styling de los grid cuando se pinta cada registro
			mantegridDestinatarios._Grid.RowPrePaint += _Grid_RowPrePaint;
		}

		/// <summary>
		/// Pintar de otro color el fondo de las filas de los destinatarios en copia (CC)
		/// </summary>
		private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// Grid row e.RowIndex is used as an index into _TRelDestinatarios._Items, which
			// assumes the grid shows the items in the same order. The type is trimmed so a padded
			// "CC " still matches.
			if ((_ewMante as Negocio.InformesConfigurables)._TRelDestinatarios._Items[e.RowIndex]._Tipo.Trim() == "CC")
			{
				mantegridDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Honeydew;
			}
		}
		#endregion //Métodos de Carga

		#region Eventos Controles Funcionales
		/// <summary>
		/// Error en la validación de email de destinatarios
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="tcErrorMessage"></param>
		private void Evento_Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
		{
			this._ShowError(tcErrorMessage, "Validar email destinatarios");
		}

		/// <summary>
		/// Si hay algún error de email configuramos mostrar error
		/// </summary>
		private void _oEmailConfig__Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
		{
			this._ShowError(tcErrorMessage, "Validar email");
		}

		/// <summary>
		/// Método que se encarga de mostrar el MessageBox avisando del error
		/// </summary>
		/// <param name="tcErrorMessage"></param>
		/// <param name="tcHeaderMessage"></param>
		private void _ShowError(string tcErrorMessage, string tcHeaderMessage = "")
		{
#pragma warning disable
			// An empty header falls back to the form caption.
			brinoria.functions.FUNCTIONS._MessageBox(tcErrorMessage, string.IsNullOrWhiteSpace(tcHeaderMessage) ? this.Text : tcHeaderMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
#pragma warning restore
		}

		/// <summary>
		/// Capturamos Detinatarios CC de detalle de servicios
		/// </summary>
		private void ewbtCapturar_Click(object sender, EventArgs e)
		{
			// PerformClick opens the e-mail browser, and _Codigo is read only after it returns
			// with the chosen entry.
			_btBrowEmails.PerformClick();

			(_ewMante as Negocio.InformesConfigurables)._AddRegistrosEmailGenerico(_btBrowEmails._Codigo);
		}


		/// <summary>
		/// ewgridRegistro_CellClick
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewgridRegistro_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (ewgridRegistro.CurrentCell != null)
			{
				if (ewgridRegistro.CurrentCell.Value != null)
				{
					if (e.RowIndex != -1)
					{
						if (ewgridRegistro.Columns[ewgridRegistro.CurrentCell.ColumnIndex].Name == "proceso")
						{
							// The "..." button shows the row's "proceso" text in a warning box,
							// titled with the form caption because no header is passed. Clicks on
							// the header row (-1) are ignored.
							_ShowError((ewgridRegistro.DataSource as DataTable).Rows[e.RowIndex]["proceso"].ToString());
						}
					}
				}
			}
		}
		#endregion

		#region Métodos Binding
		/// <summary>
		/// Bindeamos cada campo del formulario
		/// </summary>
		protected override void _Binding()
		{
			base._Binding();

			// Pestaña general
			BindearControlPropiedadMante(ewtxtDescripcion, "Text", "_Defi2");
			BindearControlPropiedadMante(ewcbPredeterminado, "Checked", "_Predet");
			BindearControlPropiedadMante(ewtxtPantalla, "Text", "NomPantalla");

			// Tabla de correo
			BindearControlPropiedadMante(ewtxtAsuntoEmail, "Text", "_Asunto");
			BindearControlPropiedadMante(editorHTML1, "_Text", "_Cuerpo");

			// Tipo de archivo a exportar: Excel, PDF, HTML, XML, Impresora
			BindearControlPropiedadManteCheck(ewrbExportarExcel, "Checked", "Excel");
			BindearControlPropiedadManteCheck(ewrbExportarPdf, "Checked", "Pdf");
			BindearControlPropiedadManteCheck(ewrbExportarHtml, "Checked", "HTML");
			BindearControlPropiedadManteCheck(ewrbExportarXml, "Checked", "Xml");
			BindearControlPropiedadManteCheck(ewrbExportarImpresora, "Checked", "Impresora");
			BindearControlPropiedadManteCheck(ewrbExportarProceso, "Checked", "Proceso");
			BindearControlPropiedadManteCheck(ewrbExportarTxt, "Checked", "Txt");
			BindearControlPropiedadManteCheck(ewrbExportarCSV, "Checked", "Csv");

			#region Pestaña destinatarios

			// En binding le decimos qué va a ser el grid
			// Controla que no se cree varias veces.
			// Para el control de errores
			Negocio.InformesConfigurables.DestinatariosInforme oRelacion = (_ewMante as Negocio.InformesConfigurables)._TRelDestinatarios;
			// The grid is assigned and the handler wired only the first time, or when the relation
			// points at another grid. The -= before += keeps a single subscription if this branch
			// runs again, so one validation error shows one message.
			if (oRelacion._Grid == null || !Equals(oRelacion._Grid, this.mantegridDestinatarios))
			{
				oRelacion._Grid = this.mantegridDestinatarios;
				oRelacion._Error_Validar_Email -= Evento_Error_Validar_Email;
				oRelacion._Error_Validar_Email += Evento_Error_Validar_Email;
			}

			// Para que pueda filtrar la consulta por pantallas
			oRelacion._Claves._Pantalla._Valor = (_ewMante as Negocio.InformesConfigurables).Pantalla;
			oRelacion._Claves._Usuario._Valor = (_ewMante as Negocio.InformesConfigurables).User;

			// Ejecutamos la carga de la relación
			oRelacion._Load();

			mantegridDestinatarios._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; //Auto ajustar las columnas
			// Column 0 is the active checkbox and is kept at header width while the others fill
			// the grid.
			mantegridDestinatarios._Grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader; //Queremos que la de activo adopte el mínimo
			#endregion

			#region Pestaña periodicidad
			// Creamos la propiedad
			formul.UserControls.Tarea oTareaActual = new formul.UserControls.Tarea();

			// Le añadimos el xml guardado en la configuración con la que poder "reconstruirla"
			oTareaActual._Configuracion = (_ewMante as Negocio.InformesConfigurables)._Programacion;

			// Si estamos en modo nuevo, cambiamos a off
			if (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
				oTareaActual._Habilitado = false;

			//Seteamos la tarea y la pintamos
			programadorTareas1._TareaActual = oTareaActual;
			programadorTareas1.Refresh();
			#endregion

			#region Pestaña fechas

			// En binding le decimos qué va a ser el grid
			// Controla que no se cree varias veces.
			Negocio.InformesConfigurables.FiltrosFechasInforme oRelacionFiltrosFecha = (_ewMante as Negocio.InformesConfigurables)._TRelFiltrosFechas;
			if (oRelacionFiltrosFecha._Grid == null || !Equals(oRelacionFiltrosFecha._Grid, this.mantegridFechas))
			{
				oRelacionFiltrosFecha._Grid = this.mantegridFechas;
			}

			// Para que pueda filtrar la consulta por pantallas
			oRelacionFiltrosFecha._Claves._Pantalla._Valor = (_ewMante as Negocio.InformesConfigurables).Pantalla;
			oRelacion._Claves._Usuario._Valor = (_ewMante as Negocio.InformesConfigurables).User;
			// Ejecutamos la carga de la relación
			oRelacionFiltrosFecha._Load();

			(_ewMante as Negocio.InformesConfigurables)._AddFiltrosFecha(null);

			mantegridFechas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; //Auto ajustar las columnas

			#endregion

			// Pestaña registros
			ewgridRegistro.DataSource = (_ewMante as Negocio.InformesConfigurables).GetRegistrosLog(); // Cargamos los registros de la base de datos

			// This runs last because it depends on _Informe.Pantalla and _EsProceso as bound
			// above.
			_TrataAcciones();

		}


		private void _TrataAcciones()
		{
			if (!_Informe._EsProceso)
			{
				// _Listado can be null, so the ?. leaves the list null and the check below hides
				// the action option. Only actions flagged _Active are offered.
				List<brinoria.listados.IListadoAccion> loAccionesActivas = _Listado?._NavigateButtonsActions.Where(f => f._Active).ToList();

				if (_Listado != null && loAccionesActivas != null && loAccionesActivas.Count > 0)
				{
					ewrbExportarProceso.Text = "Acción";
					ewlabelProceso.Text = "Se ejecutará la acción:";
					ewComboAcciones.Visible = true;
					ewComboAcciones.DisplayMember = "_ComboText";
					ewComboAcciones.ValueMember = "_Key";
					ewComboAcciones.DataSource = loAccionesActivas;
					
					// The combo is bound to _Accion only when it has a data source. Binding an
					// empty combo would push a null SelectedValue into the record.
					BindearControlPropiedadMante(ewComboAcciones, "SelectedValue", "_Accion");

					ewImagenPROCESO.Visible = ewlabelProceso.Visible = ewrbExportarProceso.Visible = true;
				}
				else
				{
					ewComboAcciones.Visible = false;
					ewImagenPROCESO.Visible = ewlabelProceso.Visible = ewrbExportarProceso.Visible = false;
				}
			}
			else
			{
				ewComboAcciones.Visible = false;
				ewrbExportarProceso.Text = "Proceso";
				ewlabelProceso.Text = "Se ejecutará el proceso";
				ewImagenPROCESO.Visible = ewlabelProceso.Visible = ewrbExportarProceso.Visible = true;

			}
		}


		/// <summary>
		/// ewgridRegistro_DataBindingComplete
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewgridRegistro_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Grid rows are addressed by the position of the DataRow. This holds because the
			// columns are NotSortable and AllowUserToAddRows is false.
			int i = 0;
			foreach (DataRow oFila in (ewgridRegistro.DataSource as DataTable).Rows)
			{
				// Each status code maps to one icon. Any other value leaves the cell empty,
				// because the column's NullValue is null.
				switch (Convert.ToInt32(oFila["correcto"]))
				{
					case -2:
						ewgridRegistro.Rows[i].Cells["correcto"].Value = Global.Properties.Resources.mant_delete_16;
						break;

					case -1:
						ewgridRegistro.Rows[i].Cells["correcto"].Value = Global.Properties.Resources.warning_16;
						break;

					case 1:
						ewgridRegistro.Rows[i].Cells["correcto"].Value = Global.Properties.Resources.sincro_16x16;
						break;

					case 2:
						ewgridRegistro.Rows[i].Cells["correcto"].Value = Global.Properties.Resources.access_16;
						break;

					case 0:
						ewgridRegistro.Rows[i].Cells["correcto"].Value = Global.Properties.Resources.mant_accept_16;
						break;
				}
				i++;
			}
		}
		#endregion //Métodos Binding

		#region Métodos de nuestra clase
		/// <summary>
		/// Creamos un método que dependiendo del _Estado que recibe el objeto ewctrlBase cambia a Propiedad o a _Valor del negocio
		/// </summary>
		/// <param name="toControl"></param>
		/// <param name="tcPropiedadControl"></param>
		/// <param name="tcPropiedadNegocio"></param>
		protected void BindearControlPropiedadManteCheck(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
		{
			// An existing binding is only re-read, so repeated _Binding calls never add a second
			// binding.
			if (toControl.DataBindings[tcPropiedadControl] != null)
			{
#pragma warning disable 0252
				toControl.DataBindings[0].ReadValue();
#pragma warning restore 0252
			}
			else
			{
				// The binding formats values and writes back on every property change, so toggling
				// a radio button updates the record at once.
				toControl.DataBindings.Add(tcPropiedadControl, _ewMante, tcPropiedadNegocio, true, DataSourceUpdateMode.OnPropertyChanged, false);
			}
		}

		/// <summary>
		/// Bloqueamos los controles de opciones cuando registro no es editable
		/// </summary>
		protected override void _BloquearControles()
		{
			base._BloquearControles();

			// La pantalla siempre la bloqueamos.
			ewtxtPantalla.ReadOnly = true;

			// The base class has already set the name box's read-only state, and that state drives
			// every control below. Read-only means browsing, editable means editing.
			bool tlReadOnly = ewtextboxNombre.ReadOnly;

			// Botones propios de mantenimiento de informes configurables (ejecución, ...)
			if (_MenuContext_OpcProc.Items.Count > 0)
			{
				// The run and view options are enabled only while browsing, so they always act on
				// the saved record and never on unsaved edits.
				_MenuContext_OpcProc.Items["verListado"].Enabled = tlReadOnly;
				_MenuContext_OpcProc.Items["ejecutarInforme"].Enabled = tlReadOnly;
				_MenuContext_OpcProc.Items["verResultado"].Enabled = tlReadOnly;
				_MenuContext_OpcProc.Items["ejecucionInformesConfigurables"].Enabled = tlReadOnly;
			}

			// pestaña descripción
			ewtxtDescripcion.ReadOnly = tlReadOnly;

			// Opciones generales
			ewcbPredeterminado.Enabled = !tlReadOnly;

			// tabla email
			ewtxtAsuntoEmail.ReadOnly = tlReadOnly;
			editorHTML1.Enabled = !tlReadOnly;

			ewradiobuttonGroup1.Enabled = !tlReadOnly;
			programadorTareas1.Enabled = !tlReadOnly;

			//grids
			mantegridDestinatarios._ReadOnly = tlReadOnly;
			mantegridFechas._ReadOnly = tlReadOnly;
			ewbtCapturar.Enabled = !tlReadOnly;

			// Export options are adjusted only when the group is enabled. For a process only the
			// process/action option can be picked, and only when _TrataAcciones made it visible.
			if (ewradiobuttonGroup1.Enabled)
			{
				// si es Proceso no está habilitado algunas opciones. Se cubre valores de compatibilidad.
				if ((_ewMante as Negocio.InformesConfigurables)._EsProceso)
				{
					ewrbExportarPdf.Enabled = false;
					ewrbExportarImpresora.Enabled = false;
					ewrbExportarXml.Enabled = false;
					ewrbExportarHtml.Enabled = false;
					ewrbExportarExcel.Enabled = false;
					ewrbExportarTxt.Enabled = false;
					ewrbExportarCSV.Enabled = false;

					if (ewrbExportarProceso.Visible)
					{
						ewrbExportarProceso.Enabled = true;
					}
				}
				else
				{
					// Caso de los listados.
					ewrbExportarPdf.Enabled = true;
					ewrbExportarImpresora.Enabled = true;
					ewrbExportarXml.Enabled = true;
					ewrbExportarHtml.Enabled = true;
					ewrbExportarExcel.Enabled = true;
					ewrbExportarTxt.Enabled = true;
					ewrbExportarCSV.Enabled = true;

					if (ewrbExportarProceso.Visible)
					{
						ewrbExportarProceso.Enabled = true;
					}
				}

				// The action combo is usable only while the process/action option is both visible
				// and checked. This matches EwrbExportarProceso_CheckedChanged.
				ewComboAcciones.Enabled = ewrbExportarProceso.Visible && ewrbExportarProceso.Checked;

			}
		}

		/// <summary>
		/// Añadimos los iconos de las pestañas del mantenimiento
		/// </summary>
		protected override void _PrepararImagenesOpciones()
		{
			base._PrepararImagenesOpciones();
			_ImagenesOpciones.Add("tpGeneral", Global.Properties.Resources.general);
			_ImagenesOpciones.Add("tabPage1", Global.Properties.Resources.export_16);
			_ImagenesOpciones.Add("tabPage2", Global.Properties.Resources.TimeProgram);
			_ImagenesOpciones.Add("tabPage3", Global.Properties.Resources.users_16);
			_ImagenesOpciones.Add("tabPage4", Global.Properties.Resources.email);
			_ImagenesOpciones.Add("tabPage5", Global.Properties.Resources.info_16);
		}

		/// <summary>
		/// _PrepararMenu
		/// </summary>
		/// <param name="toMenuStrip"></param>
		protected override void _PrepararMenu(brinoria.objetos.ewcontextmenustrip toMenuStrip)
		{
			base._PrepararMenu(toMenuStrip);

			// Ejecutar informe
			toMenuStrip.Items.Add(brinoria.functions.Translate._This._Get("ejecutar_informe", "Ejecutar informe"));
			// Count - 1 always refers to the item just added. The Name set here is the key used by
			// frmInformesConfigurables_Click and by _BloquearControles.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ejecutarInforme";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += frmInformesConfigurables_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

			// ver listado / proceso
			toMenuStrip.Items.Add(brinoria.functions.Translate._This._Get("ver_listado", "Ver listado / proceso"));
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verListado";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += frmInformesConfigurables_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
			// resultados del listado
			toMenuStrip.Items.Add(brinoria.functions.Translate._This._Get("ver_resultados", "Ver resultados del listado / proceso"));
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verResultado";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += frmInformesConfigurables_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

			// Agregar separador
			ToolStripItem toSeparator = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(203, 203, 201));
			toMenuStrip.Items.Add(toSeparator);

			// ver listado programaciones
			toMenuStrip.Items.Add(brinoria.functions.Translate._This._Get("listado_programaciones", "Listado de programaciones"));
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ejecucionInformesConfigurables";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += frmInformesConfigurables_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

		}

		/// <summary>
		/// Evento del click de las diferentes opciones del menú
		/// </summary>
		private void frmInformesConfigurables_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripItem)
			{
				string lcPantalla = (_ewMante as Negocio.InformesConfigurables).Pantalla;

				switch ((sender as ToolStripItem).Name)
				{
					case "verListado":

						if (!string.IsNullOrWhiteSpace(lcPantalla))
						{
							// The listing opens only for a screen other than the record's
							// PantallaOriginal. Otherwise the user is told to close this
							// maintenance first.
							if ((_ewMante as Negocio.InformesConfigurables).PantallaOriginal != lcPantalla)
							{
								formul.Forms.FormListado form = new formul.Forms.FormListado(lcPantalla);
								form._Show();
							}

							else
							{
								this._MessageBox("No se puede mostrar el listado/proceso ya que lo ha abierto previamente. Cierre el mantenimiento para acceder al listado/proceso.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
							}
						}
						else
						{
							this._MessageBox("No se puede mostrar el listado ya que no se ha definido la pantalla.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
						}
						break;

					case "verResultado":
						if (!string.IsNullOrWhiteSpace(lcPantalla))
						{
							formul.Forms.FormListado form = new formul.Forms.FormListado(lcPantalla);
							(_ewMante as Negocio.InformesConfigurables)._LoadFiltrosOpcionesParaEjecucion(form);
							form._ShowResult();
						}
						else
						{
							this._MessageBox("No se puede mostrar los resultados del listado ya que no se ha definido la pantalla.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
						}
						break;

					case "ejecutarInforme":
						_EjecutarInforme(); // Aquí ejecuto automáticamente porque está accionado el botón de menú.
						break;

					case "ejecucionInformesConfigurables":
						formul.Forms.FormSalir frm = new frmEjecucionInformesConfigurables();
						frm._ShowDialog();
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// EjecutarInforme
		/// </summary>
		private void _EjecutarInforme()
		{
			if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
			{
				this._MessageBox("Debe seleccionar un registro del mantenimiento para ejecutar el informe.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
			}
			else
			{
				Negocio.EjecucionInformesConfigurables oProcesador = new Negocio.EjecucionInformesConfigurables();
				DataTable loInformes = oProcesador.GetRegistrosOpcForm("", "", "", _ewMante._Codigo);
				if (loInformes.Rows.Count > 0)
				{
					// The row is forced active so an on-demand run processes the report even when
					// its schedule is disabled.
					loInformes.Rows[0]["activa"] = true; // Lo establecemos manualmente
					if (oProcesador._ProcesarInformes(loInformes, true))
					{
						// For generated reports "A" and "B" the list reads " - A", a line break, "
						// - B".
						string lcMensaje = "Se han procesado los informes correctamente. Relación de informes configurables generados : " + Environment.NewLine + " - " + string.Join(Environment.NewLine + " - ", oProcesador._InformesGenerados);
						this._MessageBox(lcMensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
						ewgridRegistro.DataSource = (_ewMante as Negocio.InformesConfigurables).GetRegistrosLog(); // Cargamos los registros de la base de datos
					}
					else
					{
						// A failure with no errors means nothing was generated. In that case the
						// log grid is not reloaded.
						if (oProcesador._Errors.Count > 0)
						{
							string lcErrores = "";
							int lnCounter = 0;
							foreach (string oItem in oProcesador._Errors)
							{
								lnCounter++;
								// The errors are numbered from 1. Two errors give "1 - x" and "2 -
								// y", each on its own line, and lnCounter ends as the total shown
								// in the heading.
								lcErrores = lcErrores + lnCounter.ToString() + " - " + oItem + Environment.NewLine;
							}

							string lcMensajeGeneradoObservado = "";
							// Partial success is still reported: the reports that were generated
							// are listed before the errors.
							if (oProcesador._InformesGenerados.Count > 0)
							{
								lcMensajeGeneradoObservado = "Se han generado los informes configurables correctamente. Relación de informes configurables generados : " + Environment.NewLine + " - " + string.Join(Environment.NewLine + " - ", oProcesador._InformesGenerados) + Environment.NewLine + Environment.NewLine;
							}
							string lcMensajeErroresProcesarInformes = "Se han producido " + lnCounter.ToString() + " errores procesando los informes:";
							string lcMensaje = lcMensajeGeneradoObservado + lcMensajeErroresProcesarInformes + Environment.NewLine + lcErrores;

							this._MessageBox(lcMensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
							ewgridRegistro.DataSource = (_ewMante as Negocio.InformesConfigurables).GetRegistrosLog(); // Cargamos los registros de la base de datos
						}
						else
						{
							this._MessageBox("No se ha generado ningún informe configurable.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
						}
					}
				}
				else
				{
					this._MessageBox("No se ha podido cargar el informe de la base de datos con código \"" + _ewMante._Codigo + "\".", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				}
			}
		}

		/// <summary>
		/// _ewtextboxCodigo_KeyDown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewtextboxCodigo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
				{
					// Enter on an empty code asks the record for a new report code. A typed code
					// is left as it is.
					ewtextboxCodigo.Text = (_ewMante as Negocio.InformesConfigurables)._NuevoCodigoInforme();
				}
			}
		}

		/// <summary>
		/// cuando cerramos el formulario limpiamos en la caché el objeto listado
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel)
			{
				// The cached listing is dropped only when the close goes ahead.
				_oListado = null;
			}

			// This undoes the subscription made in OnLoad.
			ewrbExportarProceso.CheckedChanged -= EwrbExportarProceso_CheckedChanged;
		}
		#endregion //Métodos de nuestra clase
	}
}
