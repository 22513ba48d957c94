/*
 * Edits the new-fiscal-year settings of a company group in a WinForms user control. Each field is
 * data-bound to a GrupoEmpConfig.General object, and the date pickers and the day and month combos
 * are kept in step by paired change handlers. Focus flags and the _IsLoading flag separate user
 * edits from programmatic ones, so only user edits write dates back. _PrepararControles hides and
 * shifts option rows by product flavour. The host calls _Binding, _BloquearControles and
 * _ComprobacionesGuardarGruposEmp, and the "copy to" button copies the settings to other groups of
 * the same main group.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.txtbox.UserControls;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
	public class GupoEmpConfigNuevoEjer : UserControl
	{
		/// <summary>
		/// Shared data source for every binding and date handler. The parameterless constructor
		/// leaves it null, so it must be set before _Binding or any date combo handler runs.
		/// </summary>
		public GrupoEmpConfig.General _General;
		ewlabel ewlabel1;
		ewbutton _obtInfoProceso;
		/// <summary>
		/// URL that _obtInfo opens through EjecutarWebInfo. When it is blank, a warning is shown
		/// instead.
		/// </summary>
		public string _WebInfo;
		private ewcheckbox ewchkIncluirStock0;
		private ewcheckbox ewchkIncluirLotes0;
		private ewcheckbox ewchkTraspasarPlanificacionesPlantillas;
		/// <summary>
		/// URL that the info button next to the process-type combo opens. A blank value gives the
		/// same warning as _WebInfo.
		/// </summary>
		public string _WebInfoTipoProceso;
		
		/// <summary>
		/// Read once at construction. When true, _PrepararControles forces the opening-entry box on
		/// and hides it.
		/// </summary>
		private bool _esSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLOFACTU")); 
		/// <summary>
		/// Read once at construction. When true, _BloquearControles keeps the process-type combo
		/// disabled even in edit mode.
		/// </summary>
		private bool _esAzure = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment")); 

		public GupoEmpConfigNuevoEjer()
		{
			InitializeComponent();
			_PrepararControles();
		}
		
		/// <summary>
		/// Same setup as the parameterless constructor, but assigns the bound object before
		/// _PrepararControles runs.
		/// </summary>
		public GupoEmpConfigNuevoEjer(GrupoEmpConfig.General general)
		{
			InitializeComponent();
			_General = general;
			_PrepararControles();
		}
		
		/// <summary>
		/// Safe to call repeatedly: the first call adds each binding, and later calls only re-read
		/// the current values from _General through ReadValue. Each control is assumed to carry a
		/// single binding, which is why index 0 is used.
		/// </summary>
		public void _Binding()
		{
			// The enum names must be loaded before SelectedIndex is bound. Otherwise the stored
			// _Tipoproceso index would have no item to select.
			if (ewcomboboxTipoProceso.DataSource == null)
			{
				ewcomboboxTipoProceso.DataSource = Enum.GetNames(typeof(GrupoEmpConfig.General._TiposProceso));
			}
			if (ewcomboboxTipoProceso.DataBindings["SelectedIndex"] != null)
			{
				ewcomboboxTipoProceso.DataBindings[0].ReadValue();
			}
			else
			{
				// Binds SelectedIndex, not the text, so _Tipoproceso holds the position in
				// Enum.GetNames order, and index 0 means the first enum name.
				ewcomboboxTipoProceso.DataBindings.Add("SelectedIndex", _General, "_Tipoproceso",true);
			}
			if(ewdatetimeDiaprocesoApertura.DataBindings["Value"] != null)
			{
             	ewdatetimeDiaprocesoApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewdatetimeDiaprocesoApertura.DataBindings.Add("Value", _General ,"_Diaproceso", true);
			}
			if(ewdatetimeDianotificacionApertura.DataBindings["Value"] != null)
			{
				ewdatetimeDianotificacionApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewdatetimeDianotificacionApertura.DataBindings.Add("Value", _General, "_Dianotificacion",true);
			}
			if(ewcheckboxNotificarmailApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxNotificarmailApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxNotificarmailApertura.DataBindings.Add("Checked",_General,"_Notificarmail",true);
			}
			// The email box exposes its text through _Web, not Text, so that property is the one
			// bound.
			if(ewtextboxMailnotificacionApertura.DataBindings["_Web"] != null)
			{
				ewtextboxMailnotificacionApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewtextboxMailnotificacionApertura.DataBindings.Add("_Web", _General,"_Mailnotificacion", true);
			}
			if(ewcheckboxCopiaseguridadApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxCopiaseguridadApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxCopiaseguridadApertura.DataBindings.Add("Checked",_General,"_Copiaseguridad",true);
			}
			// The directory selector exposes its path through _Text.
			if(ewtextboxRutacopiaseguridadApertura.DataBindings["_Text"] != null)
			{
				ewtextboxRutacopiaseguridadApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewtextboxRutacopiaseguridadApertura.DataBindings.Add("_Text", _General,"_Rutacopiaseguridad",true);
			}
			if(ewcheckboxAsientoaperturaApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxAsientoaperturaApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxAsientoaperturaApertura.DataBindings.Add("Checked",_General,"_Asientoapertura",true);
			}
			
			if(ewcheckboxStockinicialApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxStockinicialApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxStockinicialApertura.DataBindings.Add("Checked", _General,"_Stockinicial",true);
			}
			
			if (ewchkIncluirStock0.DataBindings["Checked"] != null)
			{
				ewchkIncluirStock0.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkIncluirStock0.DataBindings.Add("Checked", _General, "_InicialStock0", true);
			}
			
			if (ewchkIncluirLotes0.DataBindings["Checked"] != null)
			{
				ewchkIncluirLotes0.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkIncluirLotes0.DataBindings.Add("Checked", _General, "_InicialLotes0", true);
			}
			
			if(ewcheckboxExtenderofertasApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxExtenderofertasApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxExtenderofertasApertura.DataBindings.Add("Checked",_General,"_Extenderofertas",true);
			}

			if (ewcheckboxTraspasarhistoricoofertasApertura.DataBindings["Checked"] != null)
			{
				ewcheckboxTraspasarhistoricoofertasApertura.DataBindings[0].ReadValue();
			}
			else
			{
				ewcheckboxTraspasarhistoricoofertasApertura.DataBindings.Add("Checked", _General, "_Traspasarhistoricoofertas", true);
			}
			
			if(ewchkTraspasarPlanificacionesPlantillas.DataBindings["Checked"] != null)
			{
				ewchkTraspasarPlanificacionesPlantillas.DataBindings[0].ReadValue();
			}
			else
			{
				ewchkTraspasarPlanificacionesPlantillas.DataBindings.Add("Checked", _General, "_TraspasarPlanificacionesPlantillasDocumentos", true);
			}
			
		}
		
		/// <summary>
		/// With tlReadOnly true, every input is disabled, and only the copy button is enabled. In
		/// edit mode, process type 0 enables only the notification day and month, and any other
		/// type enables only the process date.
		/// </summary>
		public void _BloquearControles(bool tlReadOnly)
		{
			// Stays disabled when _esAzure is set. The backup-path and email CheckedChanged
			// handlers test this Enabled flag, so they also keep their boxes read-only in that
			// case.
			ewcomboboxTipoProceso.Enabled = !tlReadOnly && !_esAzure;
			ewcomboboxMes.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex != 0;
			ewcomboboxDia.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex != 0;
			
			ewcomboboxMesNotificacion.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex == 0;
			ewcomboboxDiaNotificacion.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex == 0;
			ewdatetimeDiaprocesoApertura.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex != 0;
			ewdatetimeDianotificacionApertura.Enabled = !tlReadOnly;
			ewcheckboxNotificarmailApertura.Enabled = !tlReadOnly && ewcomboboxTipoProceso.SelectedIndex == 0;
			// Parsed as (tlReadOnly || type==1) ? true : !checked. The address is editable only
			// when not locked, the type is not 1, and "notify by email" is ticked.
			ewtextboxMailnotificacionApertura._ReadOnly = (tlReadOnly || ewcomboboxTipoProceso.SelectedIndex == 1 ? true : !ewcheckboxNotificarmailApertura.Checked);
			ewcheckboxCopiaseguridadApertura.Enabled = !tlReadOnly;
			// The backup path can be typed only when not locked and the backup box is ticked.
			ewtextboxRutacopiaseguridadApertura._ReadOnly = (tlReadOnly ? true : !ewcheckboxCopiaseguridadApertura.Checked);
			ewcheckboxAsientoaperturaApertura.Enabled = !tlReadOnly;

			ewcheckboxStockinicialApertura.Enabled = !tlReadOnly;
			ewchkIncluirStock0.Enabled = !tlReadOnly;
			ewchkIncluirLotes0.Enabled = !tlReadOnly;

			ewcheckboxExtenderofertasApertura.Enabled = !tlReadOnly;
			ewcheckboxTraspasarhistoricoofertasApertura.Enabled = !tlReadOnly;
			ewbuttonCopiarA.Enabled = tlReadOnly;
			ewchkTraspasarPlanificacionesPlantillas.Enabled = !tlReadOnly;
		}
		
		public ewMante _ewMante { get; set; }
		
		/// <summary>
		/// Save-time check that returns false to abort the save. It runs only for process type 1:
		/// an unticked backup asks Yes/No and aborts on No, and a ticked backup with a blank or
		/// whitespace path warns and aborts. Other types always pass.
		/// </summary>
		public bool _ComprobacionesGuardarGruposEmp()
		{
			bool toReturn = true;
			if (ewcomboboxTipoProceso.SelectedIndex == 1)
			{
				if (!ewcheckboxCopiaseguridadApertura.Checked)
				{
					if (FUNCTIONS._MessageBox("No ha marcado check para realizar copia de seguridad de los datos al crear nuevo ejercicio automáticamente, en caso de producirse algún problema durante la creación de nuevo ejercicio no podrá volver al estado actual. " + Environment.NewLine + Environment.NewLine +  "¿Desea continuar?", "Copia de seguridad", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) == DialogResult.No)
						toReturn = false;
				}
				else if (ewcheckboxCopiaseguridadApertura.Checked && String.IsNullOrWhiteSpace(ewtextboxRutacopiaseguridadApertura._Text))
				{
					FUNCTIONS._MessageBox(
						"Tiene marcado check para realizar copia de seguridad de datos al crear nuevo ejercicio automáticamente, pero no ha informado ruta donde realizar dicha copia de seguridad, si desea hacer copia debe informar obligatoriamente ruta donde realizarla.",
						"Copia de seguridad", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
					toReturn = false;
				}
			}
			
			return toReturn;
		}

		/// <summary>
		/// Click handlers are attached here, not in InitializeComponent. By the time Click is
		/// raised, WinForms has already toggled Checked, so each handler sees the new state.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			ewchkIncluirStock0.Click += EwchkIncluirStock0_Click;
			ewchkIncluirLotes0.Click += EwchkIncluirLotes0_Click;
			ewcheckboxStockinicialApertura.Click += EventoCalcularStockInicial_Click;
			ewcheckboxStockinicialApertura.CheckStateChanged += EventoCalcularStockInicial_CheckStateChanged;
			ewcheckboxStockinicialApertura.CheckedChanged += EventoCalcularStockInicial_CheckedChanged;
		}

		/// <summary>
		/// Enforces that lots with stock 0 depend on "calculate opening stock". Without it, any
		/// tick is reverted with an explanation. With it, an untick asks Yes/No, defaulting to No,
		/// and No re-ticks the box.
		/// </summary>
		void EwchkIncluirLotes0_Click(object sender, EventArgs e)
		{
			if (!ewcheckboxStockinicialApertura.Checked)
			{
				if (ewchkIncluirLotes0.Checked)
				{
					FUNCTIONS._MessageBox("Para poder seleccionar el campo: "
						+ "Incluir " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig")).
							_Definicion.ToLower()
						+ " con stock 0, tendrá que seleccionar previamente el campo: "
						+ "Calcular stock inicial en nuevo ejercicio",
						String.Empty,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button1);
				}

				ewchkIncluirLotes0.Checked = false;
				// The value is pushed straight to _General, so the bound object matches the
				// reverted box. This assumes _Binding has already added the binding.
				ewchkIncluirLotes0.DataBindings[0].WriteValue();
			}
			else
			{
				if (!ewchkIncluirLotes0.Checked)
				{
					if (FUNCTIONS._MessageBox("Si no se traspasa la información de los "
						+ ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower()
							+ " con stock 0 al nuevo ejercicio no estará disponible la información sobre la caducidad ni la posibilidad de realizar devoluciones."
							+ Environment.NewLine + "¿Desea desmarcar el traspaso de "
							+ ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig")).
								_Definicion.ToLower()
							+ " con stock 0?",
						String.Empty,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						ewchkIncluirLotes0.Checked = true;
						ewchkIncluirLotes0.DataBindings[0].WriteValue();
					}
				}
			}
		}

		/// <summary>
		/// Writes the opening-stock flag to _General as soon as it changes, rather than waiting for
		/// validation. The Count guard covers changes made before _Binding has run.
		/// </summary>
		void EventoCalcularStockInicial_CheckedChanged(object sender, EventArgs e)
		{
			if (ewcheckboxStockinicialApertura.DataBindings.Count > 0)
			{
				ewcheckboxStockinicialApertura.DataBindings[0].WriteValue();
			}
		}
		
		/// <summary>
		/// Same immediate write-back for CheckStateChanged, so the bound value follows the box
		/// whichever of the two events fires.
		/// </summary>
		void EventoCalcularStockInicial_CheckStateChanged(object sender, EventArgs e)
		{
			if (ewcheckboxStockinicialApertura.DataBindings.Count > 0)
			{
				ewcheckboxStockinicialApertura.DataBindings[0].WriteValue();
			}
		}
		
		/// <summary>
		/// Cascades the opening-stock choice. Unticking clears both stock-0 options, and ticking
		/// turns on lots with stock 0 but leaves items with stock 0 unchanged.
		/// </summary>
		void EventoCalcularStockInicial_Click(object sender, EventArgs e)
		{
			if (!ewcheckboxStockinicialApertura.Checked)
			{
				//Si desmarcamos el check de calcular stock nadie nos asegura que hayan lotes
				ewchkIncluirStock0.Checked = false;
				ewchkIncluirStock0.DataBindings[0].WriteValue();
				
				ewchkIncluirLotes0.Checked = false;
				ewchkIncluirLotes0.DataBindings[0].WriteValue();
			}
			else
			{
				ewchkIncluirLotes0.Checked = true;
				ewchkIncluirLotes0.DataBindings[0].WriteValue();
			}
		}

		/// <summary>
		/// Items with stock 0 cannot stay ticked while opening stock is unticked. A tick is
		/// reverted with a message, and nothing happens when opening stock is ticked.
		/// </summary>
		void EwchkIncluirStock0_Click(object sender, EventArgs e)
		{
			if (!ewcheckboxStockinicialApertura.Checked)
			{
				if (ewchkIncluirStock0.Checked)
				{
					FUNCTIONS._MessageBox("Para poder seleccionar el campo: "
						+ "Incluir artículos con stock 0, tendrá que seleccionar previamente el campo: "
						+ "Calcular stock inicial en nuevo ejercicio",
						String.Empty,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button1);
				}
				
				ewchkIncluirStock0.Checked = false;
				ewchkIncluirStock0.DataBindings[0].WriteValue();
			}
		}


		#region InitializeComponent
		/// <summary>
		/// Designer layout. Three titled panels hold the process date, the notification date and
		/// the default options, and the "copy to" button sits at the bottom-right. Change events
		/// are wired here, except the four handlers that OnLoad adds.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GupoEmpConfigNuevoEjer));
			this.ewlabelTipoprocesoApertura = new brinoria.objetos.ewlabel();
			this.ewlabelDiaprocesoApertura = new brinoria.objetos.ewlabel();
			this.ewdatetimeDiaprocesoApertura = new brinoria.objetos.ewdatetime();
			this.ewcheckboxCopiaseguridadApertura = new brinoria.objetos.ewcheckbox();
			this.ewlabelRutacopiaseguridadApertura = new brinoria.objetos.ewlabel();
			this.ewcheckboxAsientoaperturaApertura = new brinoria.objetos.ewcheckbox();
			this.ewcheckboxStockinicialApertura = new brinoria.objetos.ewcheckbox();
			this.ewcheckboxExtenderofertasApertura = new brinoria.objetos.ewcheckbox();
			this.ewcheckboxTraspasarhistoricoofertasApertura = new brinoria.objetos.ewcheckbox();
			this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this._obtInfoProceso = new brinoria.objetos.ewbutton();
			this.ewlabelHoraprocesoApertura = new brinoria.objetos.ewlabel();
			this.ewcomboboxMes = new brinoria.objetos.ewcombobox();
			this.ewlabelMesprocesoApertura = new brinoria.objetos.ewlabel();
			this.ewcomboboxDia = new brinoria.objetos.ewcombobox();
			this.ewcomboboxTipoProceso = new brinoria.objetos.ewcombobox();
			this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewchkTraspasarPlanificacionesPlantillas = new brinoria.objetos.ewcheckbox();
			this.ewchkIncluirLotes0 = new brinoria.objetos.ewcheckbox();
			this.ewchkIncluirStock0 = new brinoria.objetos.ewcheckbox();
			this.ewtextboxRutacopiaseguridadApertura = new brinoria.txtbox.UserControls.txtSelDirectorio();
			this.ewPanelTitulo4 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewtextboxMailnotificacionApertura = new brinoria.txtbox.UserControls.txtEmail();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this._obtInfo = new brinoria.objetos.ewbutton();
			this.ewdatetimeDianotificacionApertura = new brinoria.objetos.ewdatetime();
			this.ewcomboboxMesNotificacion = new brinoria.objetos.ewcombobox();
			this.ewlabel3 = new brinoria.objetos.ewlabel();
			this.ewcomboboxDiaNotificacion = new brinoria.objetos.ewcombobox();
			this.ewlabel4 = new brinoria.objetos.ewlabel();
			this.ewlabelDianotificacionApertura = new brinoria.objetos.ewlabel();
			this.ewcheckboxNotificarmailApertura = new brinoria.objetos.ewcheckbox();
			this.ewbuttonCopiarA = new brinoria.objetos.ewbutton();
			this.ewPanelTitulo1._Panel.SuspendLayout();
			this.ewPanelTitulo1.SuspendLayout();
			this.ewPanelTitulo3._Panel.SuspendLayout();
			this.ewPanelTitulo3.SuspendLayout();
			this.ewPanelTitulo4._Panel.SuspendLayout();
			this.ewPanelTitulo4.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewlabelTipoprocesoApertura
			// 
			this.ewlabelTipoprocesoApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelTipoprocesoApertura.AutoSize = true;
			this.ewlabelTipoprocesoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelTipoprocesoApertura.Location = new System.Drawing.Point(18, 41);
			this.ewlabelTipoprocesoApertura.Name = "ewlabelTipoprocesoApertura";
			this.ewlabelTipoprocesoApertura.Size = new System.Drawing.Size(134, 17);
			this.ewlabelTipoprocesoApertura.TabIndex = 0;
			this.ewlabelTipoprocesoApertura.Text = "Crear nuevo ejercicio:";
			// 
			// ewlabelDiaprocesoApertura
			// 
			this.ewlabelDiaprocesoApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelDiaprocesoApertura.AutoSize = true;
			this.ewlabelDiaprocesoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelDiaprocesoApertura.Location = new System.Drawing.Point(339, 41);
			this.ewlabelDiaprocesoApertura.Name = "ewlabelDiaprocesoApertura";
			this.ewlabelDiaprocesoApertura.Size = new System.Drawing.Size(30, 17);
			this.ewlabelDiaprocesoApertura.TabIndex = 2;
			this.ewlabelDiaprocesoApertura.Text = "Día:";
			// 
			// ewdatetimeDiaprocesoApertura
			// 
			this.ewdatetimeDiaprocesoApertura._ErrorValidation = false;
			this.ewdatetimeDiaprocesoApertura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeDiaprocesoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewdatetimeDiaprocesoApertura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ewdatetimeDiaprocesoApertura.Location = new System.Drawing.Point(627, 37);
			this.ewdatetimeDiaprocesoApertura.Name = "ewdatetimeDiaprocesoApertura";
			this.ewdatetimeDiaprocesoApertura.ShowUpDown = true;
			this.ewdatetimeDiaprocesoApertura.Size = new System.Drawing.Size(56, 24);
			this.ewdatetimeDiaprocesoApertura.TabIndex = 7;
			this.ewdatetimeDiaprocesoApertura.ValueChanged += new System.EventHandler(this.ewdatetimeDiaprocesoApertura_ValueChanged);
			// 
			// ewcheckboxCopiaseguridadApertura
			// 
			this.ewcheckboxCopiaseguridadApertura._DescripcionError = "";
			this.ewcheckboxCopiaseguridadApertura._DescripcionOpcional = null;
			this.ewcheckboxCopiaseguridadApertura._EditMode = false;
			this.ewcheckboxCopiaseguridadApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxCopiaseguridadApertura._GuardarEnSettings = false;
			this.ewcheckboxCopiaseguridadApertura._OpcionConfiguracion = "";
			this.ewcheckboxCopiaseguridadApertura._PermitirConfigUser = true;
			this.ewcheckboxCopiaseguridadApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxCopiaseguridadApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxCopiaseguridadApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxCopiaseguridadApertura.AutoSize = true;
			this.ewcheckboxCopiaseguridadApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxCopiaseguridadApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxCopiaseguridadApertura.Location = new System.Drawing.Point(21, 30);
			this.ewcheckboxCopiaseguridadApertura.Name = "ewcheckboxCopiaseguridadApertura";
			this.ewcheckboxCopiaseguridadApertura.Size = new System.Drawing.Size(268, 21);
			this.ewcheckboxCopiaseguridadApertura.TabIndex = 0;
			this.ewcheckboxCopiaseguridadApertura.Text = "Realizar copia de seguridad de los datos";
			this.ewcheckboxCopiaseguridadApertura.UseVisualStyleBackColor = true;
			this.ewcheckboxCopiaseguridadApertura.CheckedChanged += new System.EventHandler(this.ewcheckboxCopiaseguridadApertura_CheckedChanged);
			// 
			// ewlabelRutacopiaseguridadApertura
			// 
			this.ewlabelRutacopiaseguridadApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelRutacopiaseguridadApertura.AutoSize = true;
			this.ewlabelRutacopiaseguridadApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelRutacopiaseguridadApertura.Location = new System.Drawing.Point(329, 31);
			this.ewlabelRutacopiaseguridadApertura.Name = "ewlabelRutacopiaseguridadApertura";
			this.ewlabelRutacopiaseguridadApertura.Size = new System.Drawing.Size(186, 17);
			this.ewlabelRutacopiaseguridadApertura.TabIndex = 1;
			this.ewlabelRutacopiaseguridadApertura.Text = "Ruta para copia de seguridad:";
			// 
			// ewcheckboxAsientoaperturaApertura
			// 
			this.ewcheckboxAsientoaperturaApertura._DescripcionError = "";
			this.ewcheckboxAsientoaperturaApertura._DescripcionOpcional = null;
			this.ewcheckboxAsientoaperturaApertura._EditMode = false;
			this.ewcheckboxAsientoaperturaApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxAsientoaperturaApertura._GuardarEnSettings = false;
			this.ewcheckboxAsientoaperturaApertura._OpcionConfiguracion = "";
			this.ewcheckboxAsientoaperturaApertura._PermitirConfigUser = true;
			this.ewcheckboxAsientoaperturaApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxAsientoaperturaApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxAsientoaperturaApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxAsientoaperturaApertura.AutoSize = true;
			this.ewcheckboxAsientoaperturaApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxAsientoaperturaApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxAsientoaperturaApertura.Location = new System.Drawing.Point(21, 53);
			this.ewcheckboxAsientoaperturaApertura.Name = "ewcheckboxAsientoaperturaApertura";
			this.ewcheckboxAsientoaperturaApertura.Size = new System.Drawing.Size(355, 21);
			this.ewcheckboxAsientoaperturaApertura.TabIndex = 3;
			this.ewcheckboxAsientoaperturaApertura.Text = "Crear asiento de apertura provisional en nuevo ejercicio";
			this.ewcheckboxAsientoaperturaApertura.UseVisualStyleBackColor = true;
			// 
			// ewcheckboxStockinicialApertura
			// 
			this.ewcheckboxStockinicialApertura._DescripcionError = "";
			this.ewcheckboxStockinicialApertura._DescripcionOpcional = null;
			this.ewcheckboxStockinicialApertura._EditMode = false;
			this.ewcheckboxStockinicialApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxStockinicialApertura._GuardarEnSettings = false;
			this.ewcheckboxStockinicialApertura._OpcionConfiguracion = "";
			this.ewcheckboxStockinicialApertura._PermitirConfigUser = true;
			this.ewcheckboxStockinicialApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxStockinicialApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxStockinicialApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxStockinicialApertura.AutoSize = true;
			this.ewcheckboxStockinicialApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxStockinicialApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxStockinicialApertura.Location = new System.Drawing.Point(21, 76);
			this.ewcheckboxStockinicialApertura.Name = "ewcheckboxStockinicialApertura";
			this.ewcheckboxStockinicialApertura.Size = new System.Drawing.Size(252, 21);
			this.ewcheckboxStockinicialApertura.TabIndex = 4;
			this.ewcheckboxStockinicialApertura.Text = "Calcular stock inicial en nuevo ejercicio";
			this.ewcheckboxStockinicialApertura.UseVisualStyleBackColor = true;
			// 
			// ewcheckboxExtenderofertasApertura
			// 
			this.ewcheckboxExtenderofertasApertura._DescripcionError = "";
			this.ewcheckboxExtenderofertasApertura._DescripcionOpcional = null;
			this.ewcheckboxExtenderofertasApertura._EditMode = false;
			this.ewcheckboxExtenderofertasApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxExtenderofertasApertura._GuardarEnSettings = false;
			this.ewcheckboxExtenderofertasApertura._OpcionConfiguracion = "";
			this.ewcheckboxExtenderofertasApertura._PermitirConfigUser = true;
			this.ewcheckboxExtenderofertasApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxExtenderofertasApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxExtenderofertasApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxExtenderofertasApertura.AutoSize = true;
			this.ewcheckboxExtenderofertasApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxExtenderofertasApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxExtenderofertasApertura.Location = new System.Drawing.Point(21, 99);
			this.ewcheckboxExtenderofertasApertura.Name = "ewcheckboxExtenderofertasApertura";
			this.ewcheckboxExtenderofertasApertura.Size = new System.Drawing.Size(555, 21);
			this.ewcheckboxExtenderofertasApertura.TabIndex = 6;
			this.ewcheckboxExtenderofertasApertura.Text = "Extender ofertas de artículos y clientes, que vencen en el ejercicio actual, al nu" +
    "evo ejercicio";
			this.ewcheckboxExtenderofertasApertura.UseVisualStyleBackColor = true;
			// 
			// ewcheckboxTraspasarhistoricoofertasApertura
			// 
			this.ewcheckboxTraspasarhistoricoofertasApertura._DescripcionError = "";
			this.ewcheckboxTraspasarhistoricoofertasApertura._DescripcionOpcional = null;
			this.ewcheckboxTraspasarhistoricoofertasApertura._EditMode = false;
			this.ewcheckboxTraspasarhistoricoofertasApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxTraspasarhistoricoofertasApertura._GuardarEnSettings = false;
			this.ewcheckboxTraspasarhistoricoofertasApertura._OpcionConfiguracion = "";
			this.ewcheckboxTraspasarhistoricoofertasApertura._PermitirConfigUser = true;
			this.ewcheckboxTraspasarhistoricoofertasApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxTraspasarhistoricoofertasApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxTraspasarhistoricoofertasApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxTraspasarhistoricoofertasApertura.AutoSize = true;
			this.ewcheckboxTraspasarhistoricoofertasApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxTraspasarhistoricoofertasApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxTraspasarhistoricoofertasApertura.Location = new System.Drawing.Point(21, 122);
			this.ewcheckboxTraspasarhistoricoofertasApertura.Name = "ewcheckboxTraspasarhistoricoofertasApertura";
			this.ewcheckboxTraspasarhistoricoofertasApertura.Size = new System.Drawing.Size(273, 21);
			this.ewcheckboxTraspasarhistoricoofertasApertura.TabIndex = 7;
			this.ewcheckboxTraspasarhistoricoofertasApertura.Text = "Traspasar histórico de ofertas/descuentos";
			this.ewcheckboxTraspasarhistoricoofertasApertura.UseVisualStyleBackColor = true;
			// 
			// ewPanelTitulo1
			// 
			// 
			// ewPanelTitulo1._Panel
			// 
			this.ewPanelTitulo1._Panel.AllowDrop = true;
			this.ewPanelTitulo1._Panel.Controls.Add(this._obtInfoProceso);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabelHoraprocesoApertura);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewcomboboxMes);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabelMesprocesoApertura);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewcomboboxDia);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewcomboboxTipoProceso);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabelTipoprocesoApertura);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewdatetimeDiaprocesoApertura);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabelDiaprocesoApertura);
			this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(926, 78);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Configuración de creación de nuevo ejercicio";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new System.Drawing.Size(926, 78);
			this.ewPanelTitulo1.TabIndex = 0;
			// 
			// _obtInfoProceso
			// 
			this._obtInfoProceso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this._obtInfoProceso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this._obtInfoProceso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this._obtInfoProceso._Tooltip = "";
			this._obtInfoProceso.Font = new System.Drawing.Font("Arial", 9.5F);
			this._obtInfoProceso.Image = ((System.Drawing.Image)(resources.GetObject("_obtInfoProceso.Image")));
			this._obtInfoProceso.Location = new System.Drawing.Point(152, 38);
			this._obtInfoProceso.Name = "_obtInfoProceso";
			this._obtInfoProceso.Size = new System.Drawing.Size(24, 24);
			this._obtInfoProceso.TabIndex = 10;
			this._obtInfoProceso.UseVisualStyleBackColor = true;
			this._obtInfoProceso.Click += new System.EventHandler(this._obtInfoTipoProceso_Click);
			// 
			// ewlabelHoraprocesoApertura
			// 
			this.ewlabelHoraprocesoApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelHoraprocesoApertura.AutoSize = true;
			this.ewlabelHoraprocesoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelHoraprocesoApertura.Location = new System.Drawing.Point(586, 41);
			this.ewlabelHoraprocesoApertura.Name = "ewlabelHoraprocesoApertura";
			this.ewlabelHoraprocesoApertura.Size = new System.Drawing.Size(40, 17);
			this.ewlabelHoraprocesoApertura.TabIndex = 6;
			this.ewlabelHoraprocesoApertura.Text = "Hora:";
			// 
			// ewcomboboxMes
			// 
			this.ewcomboboxMes._DescripcionError = "";
			this.ewcomboboxMes._DescripcionOpcional = null;
			this.ewcomboboxMes._EditMode = false;
			this.ewcomboboxMes._ErrorValidation = false;
			this.ewcomboboxMes._EsOpcionalConfigUser = false;
			this.ewcomboboxMes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxMes._PermitirConfigUser = true;
			this.ewcomboboxMes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxMes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxMes._UsuarioPermiteConfigUser = false;
			this.ewcomboboxMes.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxMes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxMes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxMes.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxMes.FormattingEnabled = true;
			this.ewcomboboxMes.Location = new System.Drawing.Point(470, 37);
			this.ewcomboboxMes.Name = "ewcomboboxMes";
			this.ewcomboboxMes.Size = new System.Drawing.Size(100, 24);
			this.ewcomboboxMes.TabIndex = 5;
			this.ewcomboboxMes.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxMes_SelectedIndexChanged);
			this.ewcomboboxMes.Enter += new System.EventHandler(this.ewcomboboxMes_Enter);
			this.ewcomboboxMes.Leave += new System.EventHandler(this.ewcomboboxMes_Leave);
			// 
			// ewlabelMesprocesoApertura
			// 
			this.ewlabelMesprocesoApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelMesprocesoApertura.AutoSize = true;
			this.ewlabelMesprocesoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelMesprocesoApertura.Location = new System.Drawing.Point(433, 41);
			this.ewlabelMesprocesoApertura.Name = "ewlabelMesprocesoApertura";
			this.ewlabelMesprocesoApertura.Size = new System.Drawing.Size(36, 17);
			this.ewlabelMesprocesoApertura.TabIndex = 4;
			this.ewlabelMesprocesoApertura.Text = "Mes:";
			// 
			// ewcomboboxDia
			// 
			this.ewcomboboxDia._DescripcionError = "";
			this.ewcomboboxDia._DescripcionOpcional = null;
			this.ewcomboboxDia._EditMode = false;
			this.ewcomboboxDia._ErrorValidation = false;
			this.ewcomboboxDia._EsOpcionalConfigUser = false;
			this.ewcomboboxDia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxDia._PermitirConfigUser = true;
			this.ewcomboboxDia._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxDia._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxDia._UsuarioPermiteConfigUser = false;
			this.ewcomboboxDia.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxDia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxDia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxDia.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxDia.FormattingEnabled = true;
			this.ewcomboboxDia.Location = new System.Drawing.Point(371, 37);
			this.ewcomboboxDia.Name = "ewcomboboxDia";
			this.ewcomboboxDia.Size = new System.Drawing.Size(45, 24);
			this.ewcomboboxDia.TabIndex = 3;
			this.ewcomboboxDia.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxDia_SelectedIndexChanged);
			this.ewcomboboxDia.Enter += new System.EventHandler(this.ewcomboboxDia_Enter);
			this.ewcomboboxDia.Leave += new System.EventHandler(this.ewcomboboxDia_Leave);
			// 
			// ewcomboboxTipoProceso
			// 
			this.ewcomboboxTipoProceso._DescripcionError = "";
			this.ewcomboboxTipoProceso._DescripcionOpcional = null;
			this.ewcomboboxTipoProceso._EditMode = false;
			this.ewcomboboxTipoProceso._ErrorValidation = false;
			this.ewcomboboxTipoProceso._EsOpcionalConfigUser = false;
			this.ewcomboboxTipoProceso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxTipoProceso._PermitirConfigUser = true;
			this.ewcomboboxTipoProceso._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxTipoProceso._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxTipoProceso._UsuarioPermiteConfigUser = false;
			this.ewcomboboxTipoProceso.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxTipoProceso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxTipoProceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxTipoProceso.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxTipoProceso.FormattingEnabled = true;
			this.ewcomboboxTipoProceso.Location = new System.Drawing.Point(181, 37);
			this.ewcomboboxTipoProceso.Name = "ewcomboboxTipoProceso";
			this.ewcomboboxTipoProceso.Size = new System.Drawing.Size(129, 24);
			this.ewcomboboxTipoProceso.TabIndex = 1;
			this.ewcomboboxTipoProceso.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxTipoProceso_SelectedIndexChanged);
			this.ewcomboboxTipoProceso.Enter += new System.EventHandler(this.ewcomboboxTipoProceso_Enter);
			this.ewcomboboxTipoProceso.Leave += new System.EventHandler(this.ewcomboboxTipoProceso_Leave);
			// 
			// ewPanelTitulo3
			// 
			// 
			// ewPanelTitulo3._Panel
			// 
			this.ewPanelTitulo3._Panel.AllowDrop = true;
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewchkTraspasarPlanificacionesPlantillas);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewchkIncluirLotes0);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewchkIncluirStock0);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewtextboxRutacopiaseguridadApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewcheckboxCopiaseguridadApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewlabelRutacopiaseguridadApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewcheckboxTraspasarhistoricoofertasApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewcheckboxExtenderofertasApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewcheckboxStockinicialApertura);
			this.ewPanelTitulo3._Panel.Controls.Add(this.ewcheckboxAsientoaperturaApertura);
			this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo3._Panel.Name = "_Panel";
			this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(923, 187);
			this.ewPanelTitulo3._Panel.TabIndex = 1;
			this.ewPanelTitulo3._Titulo = "Valores por defecto para creación de nuevo ejercicio o traspaso de datos";
			this.ewPanelTitulo3.AllowDrop = true;
			this.ewPanelTitulo3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo3.Location = new System.Drawing.Point(3, 156);
			this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo3.Name = "ewPanelTitulo3";
			this.ewPanelTitulo3.Size = new System.Drawing.Size(923, 187);
			this.ewPanelTitulo3.TabIndex = 2;
			// 
			// ewchkTraspasarPlanificacionesPlantillas
			// 
			this.ewchkTraspasarPlanificacionesPlantillas._DescripcionError = "";
			this.ewchkTraspasarPlanificacionesPlantillas._DescripcionOpcional = null;
			this.ewchkTraspasarPlanificacionesPlantillas._EditMode = false;
			this.ewchkTraspasarPlanificacionesPlantillas._EsOpcionalConfigUser = false;
			this.ewchkTraspasarPlanificacionesPlantillas._GuardarEnSettings = false;
			this.ewchkTraspasarPlanificacionesPlantillas._OpcionConfiguracion = "";
			this.ewchkTraspasarPlanificacionesPlantillas._PermitirConfigUser = true;
			this.ewchkTraspasarPlanificacionesPlantillas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkTraspasarPlanificacionesPlantillas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkTraspasarPlanificacionesPlantillas._UsuarioPermiteConfigUser = false;
			this.ewchkTraspasarPlanificacionesPlantillas.AutoSize = true;
			this.ewchkTraspasarPlanificacionesPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkTraspasarPlanificacionesPlantillas.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewchkTraspasarPlanificacionesPlantillas.Location = new System.Drawing.Point(21, 145);
			this.ewchkTraspasarPlanificacionesPlantillas.Name = "ewchkTraspasarPlanificacionesPlantillas";
			this.ewchkTraspasarPlanificacionesPlantillas.Size = new System.Drawing.Size(610, 21);
			this.ewchkTraspasarPlanificacionesPlantillas.TabIndex = 9;
			this.ewchkTraspasarPlanificacionesPlantillas.Text = "Extender planificaciones de plantillas de documentos de venta del ejercicio actua" +
    "l, al nuevo ejercicio";
			this.ewchkTraspasarPlanificacionesPlantillas.UseVisualStyleBackColor = true;
			// 
			// ewchkIncluirLotes0
			// 
			this.ewchkIncluirLotes0._DescripcionError = "";
			this.ewchkIncluirLotes0._DescripcionOpcional = null;
			this.ewchkIncluirLotes0._EditMode = false;
			this.ewchkIncluirLotes0._EsOpcionalConfigUser = false;
			this.ewchkIncluirLotes0._GuardarEnSettings = false;
			this.ewchkIncluirLotes0._OpcionConfiguracion = "";
			this.ewchkIncluirLotes0._PermitirConfigUser = true;
			this.ewchkIncluirLotes0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkIncluirLotes0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkIncluirLotes0._UsuarioPermiteConfigUser = false;
			this.ewchkIncluirLotes0.AutoSize = true;
			this.ewchkIncluirLotes0.Enabled = false;
			this.ewchkIncluirLotes0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkIncluirLotes0.Location = new System.Drawing.Point(586, 76);
			this.ewchkIncluirLotes0.Name = "ewchkIncluirLotes0";
			this.ewchkIncluirLotes0.Size = new System.Drawing.Size(163, 21);
			this.ewchkIncluirLotes0.TabIndex = 8;
			this.ewchkIncluirLotes0.Text = "Incluir lotes con stock 0";
			this.ewchkIncluirLotes0.UseVisualStyleBackColor = true;
			// 
			// ewchkIncluirStock0
			// 
			this.ewchkIncluirStock0._DescripcionError = "";
			this.ewchkIncluirStock0._DescripcionOpcional = null;
			this.ewchkIncluirStock0._EditMode = false;
			this.ewchkIncluirStock0._EsOpcionalConfigUser = false;
			this.ewchkIncluirStock0._GuardarEnSettings = false;
			this.ewchkIncluirStock0._OpcionConfiguracion = "";
			this.ewchkIncluirStock0._PermitirConfigUser = true;
			this.ewchkIncluirStock0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkIncluirStock0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkIncluirStock0._UsuarioPermiteConfigUser = false;
			this.ewchkIncluirStock0.AutoSize = true;
			this.ewchkIncluirStock0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkIncluirStock0.Location = new System.Drawing.Point(353, 76);
			this.ewchkIncluirStock0.Name = "ewchkIncluirStock0";
			this.ewchkIncluirStock0.Size = new System.Drawing.Size(184, 21);
			this.ewchkIncluirStock0.TabIndex = 5;
			this.ewchkIncluirStock0.Text = "Incluir artículos con stock 0";
			this.ewchkIncluirStock0.UseVisualStyleBackColor = true;
			// 
			// ewtextboxRutacopiaseguridadApertura
			// 
			this.ewtextboxRutacopiaseguridadApertura._MaxLength = 225;
			this.ewtextboxRutacopiaseguridadApertura._Titulo = "Ruta de exportación para documentos PDF, WORD, EXCEL,...";
			this.ewtextboxRutacopiaseguridadApertura.AutoSize = true;
			this.ewtextboxRutacopiaseguridadApertura.Location = new System.Drawing.Point(518, 25);
			this.ewtextboxRutacopiaseguridadApertura.Margin = new System.Windows.Forms.Padding(0);
			this.ewtextboxRutacopiaseguridadApertura.Name = "ewtextboxRutacopiaseguridadApertura";
			this.ewtextboxRutacopiaseguridadApertura.Padding = new System.Windows.Forms.Padding(3);
			this.ewtextboxRutacopiaseguridadApertura.Size = new System.Drawing.Size(386, 32);
			this.ewtextboxRutacopiaseguridadApertura.TabIndex = 2;
			// 
			// ewPanelTitulo4
			// 
			// 
			// ewPanelTitulo4._Panel
			// 
			this.ewPanelTitulo4._Panel.AllowDrop = true;
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewtextboxMailnotificacionApertura);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewlabel1);
			this.ewPanelTitulo4._Panel.Controls.Add(this._obtInfo);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewdatetimeDianotificacionApertura);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewcomboboxMesNotificacion);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewlabel3);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewcomboboxDiaNotificacion);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewlabel4);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewlabelDianotificacionApertura);
			this.ewPanelTitulo4._Panel.Controls.Add(this.ewcheckboxNotificarmailApertura);
			this.ewPanelTitulo4._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo4._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo4._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo4._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo4._Panel.Name = "_Panel";
			this.ewPanelTitulo4._Panel.Size = new System.Drawing.Size(923, 78);
			this.ewPanelTitulo4._Panel.TabIndex = 1;
			this.ewPanelTitulo4._Titulo = "Configuración de notificaciones de creación de nuevo ejercicio";
			this.ewPanelTitulo4.AllowDrop = true;
			this.ewPanelTitulo4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTitulo4.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo4.Location = new System.Drawing.Point(3, 78);
			this.ewPanelTitulo4.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo4.Name = "ewPanelTitulo4";
			this.ewPanelTitulo4.Size = new System.Drawing.Size(923, 78);
			this.ewPanelTitulo4.TabIndex = 1;
			// 
			// ewtextboxMailnotificacionApertura
			// 
			this.ewtextboxMailnotificacionApertura._Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtextboxMailnotificacionApertura._ForzarEnviarActivado = false;
			this.ewtextboxMailnotificacionApertura._MaxLength = 32767;
			this.ewtextboxMailnotificacionApertura._Web = "";
			this.ewtextboxMailnotificacionApertura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxMailnotificacionApertura.AutoSize = true;
			this.ewtextboxMailnotificacionApertura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewtextboxMailnotificacionApertura.Location = new System.Drawing.Point(3218, 329);
			this.ewtextboxMailnotificacionApertura.Margin = new System.Windows.Forms.Padding(7, 59007, 7, 59007);
			this.ewtextboxMailnotificacionApertura.Name = "ewtextboxMailnotificacionApertura";
			this.ewtextboxMailnotificacionApertura.Size = new System.Drawing.Size(1738, 27);
			this.ewtextboxMailnotificacionApertura.TabIndex = 0;
			this.ewtextboxMailnotificacionApertura.Visible = false;
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new System.Drawing.Point(543, 39);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(42, 17);
			this.ewlabel1.TabIndex = 9;
			this.ewlabel1.Text = "Email:";
			this.ewlabel1.Visible = false;
			// 
			// _obtInfo
			// 
			this._obtInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this._obtInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this._obtInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this._obtInfo._Tooltip = "";
			this._obtInfo.Font = new System.Drawing.Font("Arial", 9.5F);
			this._obtInfo.Image = ((System.Drawing.Image)(resources.GetObject("_obtInfo.Image")));
			this._obtInfo.Location = new System.Drawing.Point(133, 36);
			this._obtInfo.Name = "_obtInfo";
			this._obtInfo.Size = new System.Drawing.Size(24, 24);
			this._obtInfo.TabIndex = 8;
			this._obtInfo.UseVisualStyleBackColor = true;
			this._obtInfo.Click += new System.EventHandler(this._obtInfo_Click);
			// 
			// ewdatetimeDianotificacionApertura
			// 
			this.ewdatetimeDianotificacionApertura._ErrorValidation = false;
			this.ewdatetimeDianotificacionApertura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeDianotificacionApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewdatetimeDianotificacionApertura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ewdatetimeDianotificacionApertura.Location = new System.Drawing.Point(2, 51);
			this.ewdatetimeDianotificacionApertura.Name = "ewdatetimeDianotificacionApertura";
			this.ewdatetimeDianotificacionApertura.Size = new System.Drawing.Size(70, 24);
			this.ewdatetimeDianotificacionApertura.TabIndex = 6;
			this.ewdatetimeDianotificacionApertura.TabStop = false;
			this.ewdatetimeDianotificacionApertura.ValueChanged += new System.EventHandler(this.ewdatetimeDianotificacionApertura_ValueChanged);
			// 
			// ewcomboboxMesNotificacion
			// 
			this.ewcomboboxMesNotificacion._DescripcionError = "";
			this.ewcomboboxMesNotificacion._DescripcionOpcional = null;
			this.ewcomboboxMesNotificacion._EditMode = false;
			this.ewcomboboxMesNotificacion._ErrorValidation = false;
			this.ewcomboboxMesNotificacion._EsOpcionalConfigUser = false;
			this.ewcomboboxMesNotificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxMesNotificacion._PermitirConfigUser = true;
			this.ewcomboboxMesNotificacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxMesNotificacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxMesNotificacion._UsuarioPermiteConfigUser = false;
			this.ewcomboboxMesNotificacion.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxMesNotificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxMesNotificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxMesNotificacion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxMesNotificacion.FormattingEnabled = true;
			this.ewcomboboxMesNotificacion.Location = new System.Drawing.Point(284, 36);
			this.ewcomboboxMesNotificacion.Name = "ewcomboboxMesNotificacion";
			this.ewcomboboxMesNotificacion.Size = new System.Drawing.Size(100, 24);
			this.ewcomboboxMesNotificacion.TabIndex = 4;
			this.ewcomboboxMesNotificacion.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxMesNotificacion_SelectedIndexChanged);
			this.ewcomboboxMesNotificacion.Enter += new System.EventHandler(this.ewcomboboxMesNotificacion_Enter);
			this.ewcomboboxMesNotificacion.Leave += new System.EventHandler(this.ewcomboboxMesNotificacion_Leave);
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.Location = new System.Drawing.Point(248, 40);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new System.Drawing.Size(36, 17);
			this.ewlabel3.TabIndex = 3;
			this.ewlabel3.Text = "Mes:";
			// 
			// ewcomboboxDiaNotificacion
			// 
			this.ewcomboboxDiaNotificacion._DescripcionError = "";
			this.ewcomboboxDiaNotificacion._DescripcionOpcional = null;
			this.ewcomboboxDiaNotificacion._EditMode = false;
			this.ewcomboboxDiaNotificacion._ErrorValidation = false;
			this.ewcomboboxDiaNotificacion._EsOpcionalConfigUser = false;
			this.ewcomboboxDiaNotificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxDiaNotificacion._PermitirConfigUser = true;
			this.ewcomboboxDiaNotificacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxDiaNotificacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxDiaNotificacion._UsuarioPermiteConfigUser = false;
			this.ewcomboboxDiaNotificacion.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxDiaNotificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxDiaNotificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxDiaNotificacion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxDiaNotificacion.FormattingEnabled = true;
			this.ewcomboboxDiaNotificacion.Location = new System.Drawing.Point(190, 36);
			this.ewcomboboxDiaNotificacion.Name = "ewcomboboxDiaNotificacion";
			this.ewcomboboxDiaNotificacion.Size = new System.Drawing.Size(45, 24);
			this.ewcomboboxDiaNotificacion.TabIndex = 2;
			this.ewcomboboxDiaNotificacion.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxDiaNotificacion_SelectedIndexChanged);
			this.ewcomboboxDiaNotificacion.Enter += new System.EventHandler(this.ewcomboboxDiaNotificacion_Enter);
			this.ewcomboboxDiaNotificacion.Leave += new System.EventHandler(this.ewcomboboxDiaNotificacion_Leave);
			// 
			// ewlabel4
			// 
			this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel4.AutoSize = true;
			this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel4.Location = new System.Drawing.Point(160, 40);
			this.ewlabel4.Name = "ewlabel4";
			this.ewlabel4.Size = new System.Drawing.Size(30, 17);
			this.ewlabel4.TabIndex = 1;
			this.ewlabel4.Text = "Día:";
			// 
			// ewlabelDianotificacionApertura
			// 
			this.ewlabelDianotificacionApertura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelDianotificacionApertura.AutoSize = true;
			this.ewlabelDianotificacionApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelDianotificacionApertura.Location = new System.Drawing.Point(18, 40);
			this.ewlabelDianotificacionApertura.Name = "ewlabelDianotificacionApertura";
			this.ewlabelDianotificacionApertura.Size = new System.Drawing.Size(114, 17);
			this.ewlabelDianotificacionApertura.TabIndex = 0;
			this.ewlabelDianotificacionApertura.Text = "Fecha notificación:";
			// 
			// ewcheckboxNotificarmailApertura
			// 
			this.ewcheckboxNotificarmailApertura._DescripcionError = "";
			this.ewcheckboxNotificarmailApertura._DescripcionOpcional = null;
			this.ewcheckboxNotificarmailApertura._EditMode = false;
			this.ewcheckboxNotificarmailApertura._EsOpcionalConfigUser = false;
			this.ewcheckboxNotificarmailApertura._GuardarEnSettings = false;
			this.ewcheckboxNotificarmailApertura._OpcionConfiguracion = "";
			this.ewcheckboxNotificarmailApertura._PermitirConfigUser = true;
			this.ewcheckboxNotificarmailApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxNotificarmailApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxNotificarmailApertura._UsuarioPermiteConfigUser = false;
			this.ewcheckboxNotificarmailApertura.AutoSize = true;
			this.ewcheckboxNotificarmailApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxNotificarmailApertura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcheckboxNotificarmailApertura.Location = new System.Drawing.Point(400, 38);
			this.ewcheckboxNotificarmailApertura.Name = "ewcheckboxNotificarmailApertura";
			this.ewcheckboxNotificarmailApertura.Size = new System.Drawing.Size(137, 21);
			this.ewcheckboxNotificarmailApertura.TabIndex = 7;
			this.ewcheckboxNotificarmailApertura.Text = "Notificar por email";
			this.ewcheckboxNotificarmailApertura.UseVisualStyleBackColor = true;
			this.ewcheckboxNotificarmailApertura.Visible = false;
			this.ewcheckboxNotificarmailApertura.CheckedChanged += new System.EventHandler(this.ewcheckboxNotificarmailApertura_CheckedChanged);
			// 
			// ewbuttonCopiarA
			// 
			this.ewbuttonCopiarA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbuttonCopiarA._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbuttonCopiarA._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbuttonCopiarA._Tooltip = "";
			this.ewbuttonCopiarA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ewbuttonCopiarA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewbuttonCopiarA.Location = new System.Drawing.Point(728, 354);
			this.ewbuttonCopiarA.Name = "ewbuttonCopiarA";
			this.ewbuttonCopiarA.Size = new System.Drawing.Size(190, 29);
			this.ewbuttonCopiarA.TabIndex = 3;
			this.ewbuttonCopiarA.Text = "Copiar configuración a ...";
			this.ewbuttonCopiarA.UseVisualStyleBackColor = true;
			this.ewbuttonCopiarA.Click += new System.EventHandler(this.ewbuttonCopiarA_Click);
			// 
			// GupoEmpConfigNuevoEjer
			// 
			this.Controls.Add(this.ewbuttonCopiarA);
			this.Controls.Add(this.ewPanelTitulo4);
			this.Controls.Add(this.ewPanelTitulo3);
			this.Controls.Add(this.ewPanelTitulo1);
			this.Name = "GupoEmpConfigNuevoEjer";
			this.Size = new System.Drawing.Size(926, 395);
			this.VisibleChanged += new System.EventHandler(this.GupoEmpNuevoEjer_VisibleChanged);
			this.ewPanelTitulo1._Panel.ResumeLayout(false);
			this.ewPanelTitulo1._Panel.PerformLayout();
			this.ewPanelTitulo1.ResumeLayout(false);
			this.ewPanelTitulo3._Panel.ResumeLayout(false);
			this.ewPanelTitulo3._Panel.PerformLayout();
			this.ewPanelTitulo3.ResumeLayout(false);
			this.ewPanelTitulo4._Panel.ResumeLayout(false);
			this.ewPanelTitulo4._Panel.PerformLayout();
			this.ewPanelTitulo4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Paneles e Y GroupBox
		private ewPanelTitulo ewPanelTitulo1;
		private ewPanelTitulo ewPanelTitulo3;
		private ewPanelTitulo ewPanelTitulo4;
		#endregion
		
		#region ewlabel Y ewbutton
		ewlabel ewlabelDianotificacionApertura;
		ewlabel ewlabelTipoprocesoApertura;
		ewlabel ewlabelDiaprocesoApertura;
		ewlabel ewlabelRutacopiaseguridadApertura;
		
		ewlabel ewlabel3;
		ewlabel ewlabel4;
		#endregion
		
		#region Datetime
		private ewdatetime ewdatetimeDiaprocesoApertura;
		private ewdatetime ewdatetimeDianotificacionApertura;
		#endregion
		
		#region Checkbox
		private ewcheckbox ewcheckboxCopiaseguridadApertura;
		private ewcheckbox ewcheckboxAsientoaperturaApertura;
		private ewcheckbox ewcheckboxStockinicialApertura;
		private ewcheckbox ewcheckboxExtenderofertasApertura;
		private ewcheckbox ewcheckboxNotificarmailApertura;
		#endregion
		
		#region Combobox
		private ewcombobox ewcomboboxTipoProceso;
		private ewcombobox ewcomboboxMes;
		private ewcombobox ewcomboboxDia;
		private ewcombobox ewcomboboxMesNotificacion;
		private ewcombobox ewcomboboxDiaNotificacion;
		#endregion
		
		#region Textbox
		private txtSelDirectorio ewtextboxRutacopiaseguridadApertura;
		private txtEmail ewtextboxMailnotificacionApertura;
		#endregion

		private ewbutton ewbuttonCopiarA;
		private ewbutton _obtInfo;
		private ewcheckbox ewcheckboxTraspasarhistoricoofertasApertura;
		/// <summary>
		/// True while the matching combo has focus. The SelectedIndexChanged handlers rebuild or
		/// write dates only when the change comes from a focused user edit.
		/// </summary>
		private bool ewcomboboxMesHaveFocus = false, ewcomboboxMesNotificacionHaveFocus = false, ewcomboboxTipoProcesohavefocus = false;
		private bool ewcomboboxDiaHaveFocus = false, ewcomboboxDiaNotificacionHaveFocus = false;
		private ewlabel ewlabelHoraprocesoApertura;
		private ewlabel ewlabelMesprocesoApertura;
		
		#region Private
		
		/// <summary>
		/// Adjusts the layout by product flavour. Each hidden row shifts the rows below it up by
		/// one row gap, so no blank rows remain.
		/// </summary>
		void _PrepararControles()
		{
			// Overrides the designer position and size of the email box with its runtime place in
			// the notification panel.
			ewtextboxMailnotificacionApertura.Location = new System.Drawing.Point(586, 36);
			ewtextboxMailnotificacionApertura.Size = new System.Drawing.Size(312, 23);
			
			// Vertical distance between two option rows: 122 - 99 = 23 with the designer values.
			int lnSeparacionOpciones = ewcheckboxTraspasarhistoricoofertasApertura.Top - ewcheckboxExtenderofertasApertura.Top;
			
			// El Torbetro no tiene asiento de apertura
			if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro)
			{
				ewcheckboxAsientoaperturaApertura.Visible = false;
				ewcheckboxStockinicialApertura.Top -= lnSeparacionOpciones;
				ewchkIncluirStock0.Top -= lnSeparacionOpciones;
				ewchkIncluirLotes0.Top -= lnSeparacionOpciones;
				ewcheckboxExtenderofertasApertura.Top -= lnSeparacionOpciones;
				ewcheckboxTraspasarhistoricoofertasApertura.Top -= lnSeparacionOpciones;
				ewchkTraspasarPlanificacionesPlantillas.Top -= lnSeparacionOpciones;
			}
			
			// El Torbetro y los solo contabilidad no calculan stock inicial
			if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.EssentialSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.PremiumSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.StandardSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable) // Solo por robustez
			{
				ewcheckboxStockinicialApertura.Visible = false;
				ewchkIncluirStock0.Visible = false;
				ewchkIncluirLotes0.Visible = false;
				ewcheckboxExtenderofertasApertura.Top -= lnSeparacionOpciones;
				ewcheckboxTraspasarhistoricoofertasApertura.Top -= lnSeparacionOpciones;
				ewchkTraspasarPlanificacionesPlantillas.Top -= lnSeparacionOpciones;
			}
			
			// Estos productos no pueden visualizar / traspasar ofertas
			if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.EssentialSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.PremiumSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.StandardSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable) // Solo por robustez
			{
				ewcheckboxExtenderofertasApertura.Visible = false;
				ewcheckboxTraspasarhistoricoofertasApertura.Top -= lnSeparacionOpciones;
				ewchkTraspasarPlanificacionesPlantillas.Top -= lnSeparacionOpciones;
			}
			
			if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.EssentialSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.PremiumSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.StandardSoloConta
			    || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable) // Solo por robustez
			{
				ewcheckboxTraspasarhistoricoofertasApertura.Visible = false;
				ewchkTraspasarPlanificacionesPlantillas.Top -= lnSeparacionOpciones;
			}

			
			// DesignMode is checked so the designer never runs the forced tick.
			if (!DesignMode && _esSoloFactu)
			{
				ewcheckboxAsientoaperturaApertura.Checked = true;
				ewcheckboxAsientoaperturaApertura.Visible = false;
			}
			
			// The lots box stays visible only if no flavour rule hid it and the lots module is on.
			// Its caption uses the configured lot name in lower case.
			ewchkIncluirLotes0.Visible = ewchkIncluirLotes0.Visible && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
			ewchkIncluirLotes0.Text = "Incluir " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower() + " con stock 0";
		}
		#endregion
		
		#region ewdatetimeDiaprocesoApertura_ValueChanged
		/// <summary>
		/// Mirrors the process picker into the month and day combos. Both are 0-based, so 15 March
		/// gives month index 2 and day index 14. The month is set first because its handler
		/// rebuilds the day list, and each index is compared before assignment so unchanged values
		/// raise no event.
		/// </summary>
		void ewdatetimeDiaprocesoApertura_ValueChanged(object sender, EventArgs e)
		{
			if (ewcomboboxMes.DataSource != null)
			{
				if (ewcomboboxMes.SelectedIndex != ewdatetimeDiaprocesoApertura.Value.Month-1)
				{
					ewcomboboxMes.SelectedIndex = ewdatetimeDiaprocesoApertura.Value.Month-1;
				}
			}
			if (ewcomboboxDia.Items.Count > 0)
			{
				if (ewcomboboxDia.SelectedIndex != ewdatetimeDiaprocesoApertura.Value.Day-1)
				{
					ewcomboboxDia.SelectedIndex = ewdatetimeDiaprocesoApertura.Value.Day-1;
				}
			}
		}
		#endregion
		
		#region GupoEmpNuevoEjer_VisibleChanged
		/// <summary>
		/// base.OnVisibleChanged raises VisibleChanged, so GupoEmpNuevoEjer_VisibleChanged runs
		/// before the settings are deserialized. Deserializing happens only while the group is
		/// being shown, not edited.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (_General != null && _General._GrupoEmpresa != null && _General._GrupoEmpresa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
			{
				_General._GrupoEmpConfig._Deserialize_General(_General._GrupoEmpresa._NuevoEjer);
			}
		}
		#endregion
		
		#region ewcomboboxMes_SelectedIndexChanged
		void ewcomboboxMes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1 means the month list is empty, for example after its DataSource is
			// set to null, so nothing is rebuilt.
			if (ewcomboboxMes.SelectedIndex > -1)
			{
				int diaActual = _General._Diaproceso.Day;
				// Day count uses the picker's year, the same year the date below is built with,
				// so February lists 29 days only when that year is a leap year.
				int lnNumDiasMes = DateTime.DaysInMonth(ewdatetimeDiaprocesoApertura.Value.Year, ewcomboboxMes.SelectedIndex+1);
				// The day list is always rebuilt, even for programmatic changes, so its length
				// matches the selected month.
				ewcomboboxDia.Items.Clear();
				for (int i=1; i<lnNumDiasMes+1;i++)
				{
					ewcomboboxDia.Items.Add(i.ToString());
				}
				// Programmatic month changes, such as those from the picker or from binding, stop
				// here and leave the date untouched.
				if (!ewcomboboxMesHaveFocus && !ewcomboboxTipoProcesohavefocus)
				{
					return;
				}
				// Clamps a day that does not exist in the new month. For example, 31 January
				// changed to February in a non-leap year becomes day 28, index 27.
				if (diaActual > lnNumDiasMes)
				{
					diaActual = lnNumDiasMes;
				}
				if (diaActual > 0)
				{
					bool tlIsLoading = _General._IsLoading;
					// _IsLoading is forced on while the day index is set so the day handler does
					// not write a date of its own. The previous value is then restored.
					_General._IsLoading = true;
					ewcomboboxDia.SelectedIndex = diaActual-1;
					_General._IsLoading = tlIsLoading;
				}
				if (_General._IsLoading)
				{
					return;
				}
				// Rebuilds the process date from the picker's year, hour and minute, with the new
				// month and the clamped day, and seconds set to zero. Assigning it to the picker
				// then re-syncs the combos.
				_General._Diaproceso = new DateTime(ewdatetimeDiaprocesoApertura.Value.Year,
				                        ewcomboboxMes.SelectedIndex+1,
				                        diaActual,
				                        ewdatetimeDiaprocesoApertura.Value.Hour,
				                        ewdatetimeDiaprocesoApertura.Value.Minute,
				                        0);
				ewdatetimeDiaprocesoApertura.Value = _General._Diaproceso;
			}
		}
		#endregion
		
		#region ewcomboboxDia_SelectedIndexChanged
		void ewcomboboxDia_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a focused user pick outside loading changes the date. Since the day list was
			// built for the picker's month, index + 1 is always a valid day.
			if (_General._IsLoading || !ewcomboboxDiaHaveFocus)
			{
				return;
			}
			_General._Diaproceso = new DateTime(ewdatetimeDiaprocesoApertura.Value.Year,
			                        ewdatetimeDiaprocesoApertura.Value.Month,
			                        ewcomboboxDia.SelectedIndex+1,
			                        ewdatetimeDiaprocesoApertura.Value.Hour,
			                        ewdatetimeDiaprocesoApertura.Value.Minute,
			                        0);
			ewdatetimeDiaprocesoApertura.Value = _General._Diaproceso;
		}
		#endregion
		
		#region GupoEmpNuevoEjer_VisibleChanged
		/// <summary>
		/// Puts both pickers in up-down time format and parks the notification picker at x = -1000,
		/// so only its day and month combos are visible. It then pins the copy button 6 px from the
		/// bottom-right corner, for example Left = 926 - 190 - 6 = 730.
		/// </summary>
		void GupoEmpNuevoEjer_VisibleChanged(object sender, EventArgs e)
		{
			ewdatetimeDiaprocesoApertura.ShowUpDown = true;
			ewdatetimeDiaprocesoApertura.SetCustomFormat(ewdatetimebase.TypeFormat.TIME);
			ewdatetimeDianotificacionApertura.ShowUpDown = true;
			ewdatetimeDianotificacionApertura.SetCustomFormat(ewdatetimebase.TypeFormat.TIME);
			ewdatetimeDianotificacionApertura.Left = -1000;
			ewbuttonCopiarA.Left = this.Width - ewbuttonCopiarA.Width - 6;
			ewbuttonCopiarA.Top = this.Height - ewbuttonCopiarA.Height - 6;
		}
		#endregion

		#region GupoEmpConfigNuevoEjer_Resize
		/// <summary>
		/// Same bottom-right placement of the copy button as the visibility handler, recalculated
		/// from the current size.
		/// </summary>
		void GupoEmpConfigNuevoEjer_Resize(object sender, EventArgs e)
		{
			ewbuttonCopiarA.Left = this.Width - ewbuttonCopiarA.Width - 6;
			ewbuttonCopiarA.Top = this.Height - ewbuttonCopiarA.Height - 6;
		}
		#endregion
		
		#region ewdatetimeDianotificacionApertura_ValueChanged
		/// <summary>
		/// Notification counterpart of the process-picker sync. It compares and then sets the month
		/// index before the day index.
		/// </summary>
		void ewdatetimeDianotificacionApertura_ValueChanged(object sender, EventArgs e)
		{
			if (ewcomboboxMesNotificacion.DataSource != null)
			{
				if (ewcomboboxMesNotificacion.SelectedIndex != ewdatetimeDianotificacionApertura.Value.Month-1)
				{
					ewcomboboxMesNotificacion.SelectedIndex = ewdatetimeDianotificacionApertura.Value.Month-1;
				}
			}
			if (ewcomboboxDiaNotificacion.Items.Count > 0)
			{
				if (ewcomboboxDiaNotificacion.SelectedIndex != ewdatetimeDianotificacionApertura.Value.Day-1)
				{
					ewcomboboxDiaNotificacion.SelectedIndex = ewdatetimeDianotificacionApertura.Value.Day-1;
				}
			}
		}
		#endregion
		
		#region ewcomboboxMesNotificacion_SelectedIndexChanged
		/// <summary>
		/// Same rebuild, focus gate, day clamp and write-back as the process month handler, applied
		/// to _Dianotificacion. It proceeds for a focused notification-month combo or a focused
		/// type combo.
		/// </summary>
		void ewcomboboxMesNotificacion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ewcomboboxMesNotificacion.SelectedIndex > -1)
			{
				int diaActual = _General._Dianotificacion.Day;
				int lnNumDiasMes = DateTime.DaysInMonth(ewdatetimeDianotificacionApertura.Value.Year, ewcomboboxMesNotificacion.SelectedIndex+1);
				ewcomboboxDiaNotificacion.Items.Clear();
				for (int i=1; i<lnNumDiasMes+1;i++)
				{
					ewcomboboxDiaNotificacion.Items.Add(i.ToString());
				}
				if (!ewcomboboxMesNotificacionHaveFocus && !ewcomboboxTipoProcesohavefocus)
				{
					return;
				}
				if (diaActual > lnNumDiasMes)
				{
					diaActual = lnNumDiasMes;
				}
				if (diaActual > 0)
				{
					bool tlIsLoading = _General._IsLoading;
					_General._IsLoading = true;
					ewcomboboxDiaNotificacion.SelectedIndex = diaActual-1;
					_General._IsLoading = tlIsLoading;
				}
				if (_General._IsLoading)
				{
					return;
				}
				_General._Dianotificacion = new DateTime(ewdatetimeDianotificacionApertura.Value.Year,
				                        ewcomboboxMesNotificacion.SelectedIndex+1,
				                        diaActual,
				                        ewdatetimeDianotificacionApertura.Value.Hour,
				                        ewdatetimeDianotificacionApertura.Value.Minute,
				                        0);
				ewdatetimeDianotificacionApertura.Value = _General._Dianotificacion;
			}
		}
		#endregion
		
		#region ewcomboboxDiaNotificacion_SelectedIndexChanged
		/// <summary>
		/// Notification counterpart of the day handler. It writes only for focused user picks
		/// outside loading.
		/// </summary>
		void ewcomboboxDiaNotificacion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_General._IsLoading || !ewcomboboxDiaNotificacionHaveFocus)
			{
				return;
			}
			_General._Dianotificacion = new DateTime(ewdatetimeDianotificacionApertura.Value.Year,
			                        ewdatetimeDianotificacionApertura.Value.Month,
			                        ewcomboboxDiaNotificacion.SelectedIndex+1,
			                        ewdatetimeDianotificacionApertura.Value.Hour,
			                        ewdatetimeDianotificacionApertura.Value.Minute,
			                        0);
			ewdatetimeDianotificacionApertura.Value = _General._Dianotificacion;
		}
		#endregion
		
		#region ewcomboboxTipoProcesoApertura_SelectedIndexChanged
		/// <summary>
		/// Switches between the two modes. Type 0 uses only the notification date, and every other
		/// type uses only the process date. The newly active controls copy the type combo's own
		/// Enabled state, so a locked or Azure form stays locked.
		/// </summary>
		void ewcomboboxTipoProceso_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool tlEnabled = ewcomboboxTipoProceso.Enabled;

			if (ewcomboboxTipoProceso.SelectedIndex == 0)
			{
				ewcomboboxDia.Items.Clear();
				ewcomboboxDia.Enabled = false;
				// Setting DataSource to null empties the month combo, and its handler's -1 guard
				// then skips the rebuild.
				ewcomboboxMes.DataSource = null;
				ewcomboboxMes.Enabled = false;
				ewcomboboxDia.Enabled = false;
				ewcomboboxMes.Enabled = false;
				ewdatetimeDiaprocesoApertura.Enabled = false;
				if (ewcomboboxMesNotificacion.DataSource == null)
				{
					// Loading the month names selects an index, which fires the notification month
					// handler and fills the day list.
					ewcomboboxMesNotificacion.DataSource = Enum.GetNames(typeof(Meses));
				}
				// Only a user change of type resets both dates to 31 December of the current year
				// at 00:00. Loading a stored record keeps its dates.
				if (!_General._IsLoading && ewcomboboxTipoProcesohavefocus)
				{
					_General._Dianotificacion = new DateTime(DateTime.Now.Year, 12, 31, 0,0,0); // 31 de diciembre a las 00:00
					ewdatetimeDianotificacionApertura.Value = _General._Dianotificacion;
					_General._Diaproceso = new DateTime(DateTime.Now.Year, 12, 31, 0, 0, 0);
					ewdatetimeDiaprocesoApertura.Value = _General._Diaproceso;
				}
				ewcomboboxDiaNotificacion.Enabled = tlEnabled;
				ewcomboboxMesNotificacion.Enabled = tlEnabled;
				ewdatetimeDianotificacionApertura.Enabled = tlEnabled;
				ewcheckboxNotificarmailApertura.Enabled = tlEnabled;
				ewtextboxMailnotificacionApertura._ReadOnly = (!tlEnabled || !ewcheckboxNotificarmailApertura.Checked);
			}
			else
			{
				if (ewcomboboxMes.DataSource == null)
				{
					ewcomboboxMes.DataSource = Enum.GetNames(typeof(Meses));
				}
				if (!_General._IsLoading && ewcomboboxTipoProcesohavefocus)
				{
					_General._Dianotificacion = new DateTime(DateTime.Now.Year, 12, 31, 0, 0, 0); // 31 de diciembre a las 00:00
					ewdatetimeDianotificacionApertura.Value = _General._Dianotificacion;
					_General._Diaproceso = new DateTime(DateTime.Now.Year, 12, 31, 0, 0, 0);;
					ewdatetimeDiaprocesoApertura.Value = _General._Diaproceso;
				}
				ewcomboboxDia.Enabled = tlEnabled;
				ewcomboboxMes.Enabled = tlEnabled;
				ewdatetimeDiaprocesoApertura.Enabled = tlEnabled;
				ewcomboboxDiaNotificacion.Items.Clear();
				ewcomboboxDiaNotificacion.Enabled = false;
				ewcomboboxMesNotificacion.DataSource = null;
				ewcomboboxMesNotificacion.Enabled = false;
				ewcomboboxDiaNotificacion.Enabled = false;
				ewcomboboxMesNotificacion.Enabled = false;
				ewdatetimeDianotificacionApertura.Enabled = false;
				// Outside type 0, email notification is switched off and the address is cleared in
				// both _General and the control.
				_General._Notificarmail = false;
				ewcheckboxNotificarmailApertura.Checked = false;
				ewcheckboxNotificarmailApertura.Enabled = false;
				_General._Mailnotificacion = "";
				ewtextboxMailnotificacionApertura._Web = "";
				ewtextboxMailnotificacionApertura._ReadOnly = true;
			}
		}
		#endregion

		#region ewCopiarA_Click
		/// <summary>
		/// Lists the groups under the same main group as this one. If only this group exists it
		/// warns; otherwise it removes this group and shows a multi-select dialog. The codes of the
		/// ticked rows are then passed to _CopyTo, and its boolean result picks the success or
		/// error message.
		/// </summary>
		void ewbuttonCopiarA_Click(object sender, EventArgs e)
		{
			System.Data.DataTable table = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(_General._GrupoEmpConfig._GrupoEmpresa._Codigo));
			FormBase f = (FormBase)FindForm();

			// A single row can only be the current group itself, so there is nothing to copy to.
			if (table.Rows.Count == 1)
			{
				FUNCTIONS._MessageBox("No existe ningún otro grupo para copiar la configuración.", "Copiar configuración a ...",
				                      MessageBoxButtons.OK, MessageBoxIcon.Warning, f);
				return;
			}

			// Tick column added at position 0, defaulting to false, so unselected rows read as
			// false later.
			System.Data.DataColumn column = new System.Data.DataColumn("Sel", typeof(Boolean));
			column.Caption = "Sel.";
			column.DefaultValue = false;
			table.Columns.Add(column);
			table.Columns["Sel"].SetOrdinal(0);
			table.Columns["Codigo"].Caption = "Código";
			table.Columns["Nombre"].Caption = "Nombre";
			// Finds the row of the current group by code. "codigo" resolves to the "Codigo" column
			// because DataColumnCollection falls back to a case-insensitive name match.
			System.Data.DataRow row = table.AsEnumerable().Where(
			    delegate(System.Data.DataRow row2)
			    {
			        return (row2["codigo"].ToString() == _General._GrupoEmpConfig._GrupoEmpresa._Codigo);
			    }).First();

			table.Rows.Remove(row);

			Seleccionar f2 = new Seleccionar();
			f2._CampoSeleccion = "codigo";
			f2._MultipleSeleccion = true;
			f2._DataTable = table;
			f2._Titulo = "Seleccione los grupos a los que desea copiar la configuración";
			f2._Width = 400;

			if (f2.ShowDialog(f) != DialogResult.OK)
				return;

			// Reads the ticks that the dialog left in the table. "sel" matches the "Sel" column by
			// the same case-insensitive lookup.
			System.Collections.Generic.List<string> listaSeleccionada = table.AsEnumerable().Where(row1 => Convert.ToBoolean(row1["sel"])).Select(row1 => row1["codigo"].ToString()).ToList();

			if (listaSeleccionada.Count() == 0)
			{
				FUNCTIONS._MessageBox("No ha seleccionado ningún grupo para copiar la configuración.", "Copiar configuración a ...",
				                      MessageBoxButtons.OK, MessageBoxIcon.Warning, f);
				return;
			}


			if (this._General._GrupoEmpConfig._CopyTo(listaSeleccionada))
				FUNCTIONS._MessageBox("Se ha copiado la configuración con éxito.", "Copiar configuración a ...",
				                      MessageBoxButtons.OK, MessageBoxIcon.Information, f);
			else
				FUNCTIONS._MessageBox("Se ha producido algún error al copiar la configuración.", "Copiar configuración a ...",
				                      MessageBoxButtons.OK, MessageBoxIcon.Warning, f);
		}
		#endregion

		#region Eventos GotFocus y LostFocus
		/// <summary>
		/// Marks a user edit of the process type. The month handlers also accept this flag, so the
		/// cascade after a type change runs their full path.
		/// </summary>
		void ewcomboboxTipoProceso_Enter(object sender, EventArgs e)
		{
			ewcomboboxTipoProcesohavefocus = true;
		}
		
		void ewcomboboxTipoProceso_Leave(object sender, EventArgs e)
		{
			ewcomboboxTipoProcesohavefocus = false;
		}
		#endregion

		#region Info
		void _obtInfoTipoProceso_Click(object sender, EventArgs e)
		{
			EjecutarWebInfo(_WebInfoTipoProceso);
		}

		private void _obtInfo_Click(object sender, EventArgs e)
		{
			EjecutarWebInfo(_WebInfo);
		}

		/// <summary>
		/// Opens the help page in a modal frmInformativo. A null, empty or whitespace URL shows a
		/// warning instead.
		/// </summary>
		private void EjecutarWebInfo(string tcUrl)
		{
			if (!String.IsNullOrWhiteSpace(tcUrl))
			{
				new frmInformativo(true)
				{
					_Web = tcUrl
				}.ShowDialog();
			}
			else
			{
				FUNCTIONS._MessageBox("No se ha especificado la URL de ayuda del formulario.",
				                      String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
			}
		}
		#endregion

		/// <summary>
		/// Only the names are used, as combo items. Item index 0 is Enero, which is why month
		/// numbers are mapped with Month - 1, not with these values.
		/// </summary>
		enum Meses
		{
			Enero	= 1,
			Febrero,
			Marzo,
			Abril,
			Mayo,
			Junio,
			Julio,
			Agosto,
			Septiembre,
			Octubre,
			Noviembre,
			Diciembre
		}

		/// <summary>
		/// The backup path becomes editable only when the box is ticked and the type combo is
		/// enabled. The combo is enabled only outside read-only and Azure mode.
		/// </summary>
		void ewcheckboxCopiaseguridadApertura_CheckedChanged(object sender, EventArgs e)
		{
			ewtextboxRutacopiaseguridadApertura._ReadOnly = !ewcheckboxCopiaseguridadApertura.Checked ||
				!ewcomboboxTipoProceso.Enabled;
		}

		/// <summary>
		/// Same rule for the notification address: ticked and type combo enabled. The box stays
		/// read-only otherwise.
		/// </summary>
		void ewcheckboxNotificarmailApertura_CheckedChanged(object sender, EventArgs e)
		{
			ewtextboxMailnotificacionApertura._ReadOnly = !ewcheckboxNotificarmailApertura.Checked ||
				!ewcomboboxTipoProceso.Enabled;
		}
		
		#region Focus 
		/// <summary>
		/// The focus flags are set on Enter and cleared on Leave. Between the two,
		/// SelectedIndexChanged treats changes as user edits.
		/// </summary>
		void ewcomboboxMes_Enter(object sender, EventArgs e)
		{
			ewcomboboxMesHaveFocus = true;
		}
		
		void ewcomboboxMes_Leave(object sender, EventArgs e)
		{
			ewcomboboxMesHaveFocus = false;
		}
		
		void ewcomboboxDia_Enter(object sender, EventArgs e)
		{
			ewcomboboxDiaHaveFocus = true;
		}
		
		void ewcomboboxDia_Leave(object sender, EventArgs e)
		{
			ewcomboboxDiaHaveFocus = false;
		}
		
		void ewcomboboxMesNotificacion_Enter(object sender, EventArgs e)
		{
			ewcomboboxMesNotificacionHaveFocus = true;
		}
		
		void ewcomboboxMesNotificacion_Leave(object sender, EventArgs e)
		{
			ewcomboboxMesNotificacionHaveFocus = false;
		}
		
		void ewcomboboxDiaNotificacion_Enter(object sender, EventArgs e)
		{
			ewcomboboxDiaNotificacionHaveFocus = true;
		}
		
		void ewcomboboxDiaNotificacion_Leave(object sender, EventArgs e)
		{
			ewcomboboxDiaNotificacionHaveFocus = false;
		}	
		#endregion
	}
}
