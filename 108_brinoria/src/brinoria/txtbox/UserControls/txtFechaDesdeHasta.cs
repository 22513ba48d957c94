/*
 * Date-range filter control. It pairs two date pickers as the start and end bounds, seeds them
 * from the wd_periodoini and wd_periodofin variables, and turns the chosen state into a DataTable
 * row filter expression. Besides the plain range, it can filter by a list of dates. When
 * EsMultiejercicio is set, it can also filter by a list of years picked from the ejercici table
 * through a context menu on the list button. _VariableFiltro records which list mode is active
 * ("Fecha" or "Ejercicio"), and _ToRowFilterString reads it together with _Todos, _Lista, _Desde
 * and _Hasta. The before-change handlers on both pickers remember the outgoing value so that
 * _Reset_values can restore it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using brinoria.botones;
using brinoria.functions;
using brinoria.images;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.txtbox.UserControls
{
	public class txtFechaDesdeHasta : txtFiltroBase
	{
		/// <summary>
		/// Re-declared with new to hide the inherited field from the property grid and from
		/// designer serialization; both accessors forward to the base.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ewtxtcodlabel _oFiltroDesde
		{
			get
			{
				return base._oFiltroDesde;
			}
			set
			{
				base._oFiltroDesde = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ewtxtcodlabel _oFiltroHasta
		{
			get
			{
				return base._oFiltroHasta;
			}
			set
			{
				base._oFiltroHasta = value;
			}
		}

		/// <summary>
		/// Created on first call to ControlBtBrowserLista in multi-year mode and returned in place
		/// of the inherited list button.
		/// </summary>
		private ewbutton btBrowserListaMultiejer;

		/// <summary>
		/// Year picker built on first use of the year menu entry; it allows multiple selection and
		/// is keyed on the trimmed any column, newest first.
		/// </summary>
		private btBrowser btBrowserEjercici;

		/// <summary>
		/// Value the changed picker held just before its last change, written back by
		/// _Reset_values.
		/// </summary>
		private string _cLastValue = string.Empty;

		private ewcontextmenustrip _MenuOpciones;

		/// <summary>
		/// Which picker changed last: null if neither has changed yet, true for the end picker,
		/// false for the start picker.
		/// </summary>
		private bool? _lHastaLastChanged = null;

		private IContainer components;

		/// <summary>
		/// The parameterless constructor runs the full _Init sequence; the overload below only
		/// forwards tlEditando to the base.
		/// </summary>
		public txtFechaDesdeHasta()
		{
			_Init();
		}

		public txtFechaDesdeHasta(bool tlEditando = false)
			: base(tlEditando)
		{
		}

		/// <summary>
		/// Order matters: base setup first, then the designer settings that set the title and
		/// initial mode, then the deferred setup that seeds the pickers and hooks their events.
		/// </summary>
		public override void _Init()
		{
			base._Init();
			InitializeComponent();
			_Parametrizacion_Demorada();
		}

		public override void _InitFiltrosDesdeHasta()
		{
			// Both bounds are txtFecha pickers; the casts to txtFecha throughout this class depend
			// on it.
			_oFiltroDesde = new txtFecha();
			_oFiltroHasta = new txtFecha();
			_oFiltroDesde.MinimumSize = new Size(150, _oFiltroDesde.Size.Height);
		}

		public bool _ForzarCheckTodos { get; set; } = false;

		/// <summary>
		/// The check box is set before its CheckedChanged handler is attached, so this initial
		/// assignment does not reach ewchkboxTodos_CheckedChanged. Missing period variables fall
		/// back to today.
		/// </summary>
		protected override void _Parametrizacion_Demorada()
		{
			base._Parametrizacion_Demorada();
			ewchkboxTodos.Checked = _ForzarCheckTodos;
			_Desde = ((DateTime)_GetVariable("wd_periodoini", DateTime.Today)).ToString(_CustomFormatDate);
			_Hasta = ((DateTime)_GetVariable("wd_periodofin", DateTime.Today)).ToString(_CustomFormatDate);
			_oFiltroDesde._Codigo_Cambiado_Before += _oFiltroDesde__Codigo_Cambiado_Before;
			_oFiltroHasta._Codigo_Cambiado_Before += _oFiltroHasta__Codigo_Cambiado_Before;
			ewchkboxTodos.CheckedChanged += ewchkboxTodos_CheckedChanged;
		}

		/// <summary>
		/// Reapplies _ForzarCheckTodos once the control is created, so a value assigned after
		/// construction still takes effect.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ewchkboxTodos.Checked = _ForzarCheckTodos;
		}

		//Multiejercicio
		public bool EsMultiejercicio { get; set; } = false;

		/// <summary>
		/// In multi-year mode, returns a copy of the inherited button's look and position with
		/// styling off and a flat, borderless appearance, built once and reused; otherwise returns
		/// the inherited button.
		/// </summary>
		protected internal override Control ControlBtBrowserLista()
		{
			if (EsMultiejercicio)
			{
				if (btBrowserListaMultiejer == null)
				{
					btBrowserListaMultiejer = new ewbutton()
					{
						Name = "btBrowserListaMultiejer",
						BackColor = btBrowserLista.BackColor,
						Location = btBrowserLista.Location,
						Image = btBrowserLista.Image,
						Size = btBrowserLista.Size,
						Dock = btBrowserLista.Dock,
						Anchor = btBrowserLista.Anchor,
						_Tooltip = btBrowserLista._Tooltip,
						TabIndex = btBrowserLista.TabIndex,
						TabStop = btBrowserLista.TabStop,
						Visible = true
					};
					btBrowserListaMultiejer._PropiedadesDeEstilos._AplicarEstilos = false;
					btBrowserListaMultiejer.FlatStyle = FlatStyle.Flat;
					btBrowserListaMultiejer.FlatAppearance.BorderSize = 0;
					btBrowserListaMultiejer.Click += BtBrowserListaMultiejer_Click;
				}
				return btBrowserListaMultiejer;
			}
			return base.ControlBtBrowserLista();
		}

		/// <summary>
		/// The two-entry menu is built on the first click, or again if it has been emptied. The
		/// after-click handler for btBrowserLista is attached in the same branch, so it is added
		/// once per menu build.
		/// </summary>
		private void BtBrowserListaMultiejer_Click(object sender, EventArgs e)
		{
			if ((_MenuOpciones == null || _MenuOpciones.Items.Count <= 0))
			{
				_MenuOpciones = new ewcontextmenustrip();
				var fechas = new ToolStripMenuItem(Translate._This._Get("seleccion_fechas", "Selección de fechas")) { Name = "menu_fechas" };
				fechas.Click += _SeleccionDeFechas;
				_MenuOpciones.Items.Add(fechas);
				var ejercicios = new ToolStripMenuItem(Translate._This._Get("seleccion_ejercicios", "Selección de ejercicios")) { Name = "menu_ejercicio" };
				ejercicios.Click += _SeleccionDeEjercicios;
				_MenuOpciones.Items.Add(ejercicios);
				btBrowserLista._Click_After += BtBrowserLista__Click_After2;
			}
			_MenuOpciones.Show(Cursor.Position.X, Cursor.Position.Y);
		}

		/// <summary>
		/// Fills both pickers' tables from the active mode, using the start-to-end range in date
		/// mode and the chosen years in year mode. It then hands the start picker's table to the
		/// list browser and opens it.
		/// </summary>
		private void _SeleccionDeFechas(object sender, EventArgs e)
		{
			if (_VariableFiltro == "Fecha" && !string.IsNullOrWhiteSpace(((txtFecha)_oFiltroDesde)._Codigo) && !string.IsNullOrWhiteSpace(((txtFecha)_oFiltroHasta)._Codigo))
			{
				((txtFecha)_oFiltroDesde)._Rellenar_Fechas(Convert.ToDateTime(((txtFecha)_oFiltroDesde)._Codigo), Convert.ToDateTime(((txtFecha)_oFiltroHasta)._Codigo));
				((txtFecha)_oFiltroHasta)._Rellenar_Fechas(Convert.ToDateTime(((txtFecha)_oFiltroDesde)._Codigo), Convert.ToDateTime(((txtFecha)_oFiltroHasta)._Codigo));
			}
			if (_VariableFiltro == "Ejercicio" && _Lista.Count > 0)
			{
				((txtFecha)_oFiltroDesde)._Rellenar_Fechas(_Lista);
				((txtFecha)_oFiltroHasta)._Rellenar_Fechas(_Lista);
			}
			btBrowserLista._DatatablePersonalizado = ((txtFecha)_oFiltroDesde)._DataTable;
			btBrowserLista.PerformClick();
		}

		/// <summary>
		/// The year browser and its extra check-box handler are created and attached together,
		/// once.
		/// </summary>
		private void _SeleccionDeEjercicios(object sender, EventArgs e)
		{
			if (btBrowserEjercici == null)
			{
				btBrowserEjercici = new btBrowser()
				{
					_Seleccion_Multiple = true,
					_Campo_Predet = "[any] desc",
					_Campos = "RTRIM(LTRIM([any])) as ano",
					_Clave = "ano",
					_DataBase = "comunes",
					_Tabla = "ejercici",
					_Titulo = "Listado de ejercicios",
					_Titulos_Campos = "Año",
				};
				btBrowserEjercici._Click_After += BtBrowserEjercici__Click_After;
				ewchkboxTodos.CheckedChanged += EwchkboxTodos_CheckedChanged2;
			}
			btBrowserEjercici.PerformClick();
		}

		private void EwchkboxTodos_CheckedChanged2(object sender, EventArgs e)
		{
			if (ewchkboxTodos.Checked && !_lClonandoObjeto && !_lHasta && !_lDesde)
			{
				_VariableFiltro = "Fecha";
			}
		}

		private void BtBrowserLista__Click_After2(bool tlAceptar)
		{
			if (tlAceptar)
			{
				_VariableFiltro = "Fecha";
			}
		}

		/// <summary>
		/// On accept, rebuilds _Lista from the chosen years, adds an empty description for each new
		/// key, and switches to year mode. The steps after the if run whether or not the dialog was
		/// accepted: any remaining year gives the check-all image and blanks both pickers.
		/// </summary>
		private void BtBrowserEjercici__Click_After(bool tlAceptar)
		{
			if (tlAceptar)
			{
				Dictionary<string, object> _CodigoAceptarDictionary = btBrowserEjercici._Codigo_List.ToDictionary(entry => entry.Key, entry => entry.Value);
				_Todos = true;
				_Lista.Clear();
				btBrowserEjercici._Codigo_List = _CodigoAceptarDictionary;
				if (_CodigoAceptarDictionary != null)
				{
					var lacCamposClave = btBrowserEjercici._Clave.Split(',');
					var lacCamposDescripcion = btBrowserEjercici._Campo_Predet.Split(',');
					foreach (string lcKey in _CodigoAceptarDictionary.Keys)
					{
						var Codigo = string.Empty;
						Codigo += lcKey;
						_Lista.Add(Codigo);
						var lcDescripcion = string.Empty;
						if (lacCamposDescripcion.Length > 0 && !_ListaDescripciones.ContainsKey(Codigo))
						{
							_ListaDescripciones.Add(Codigo, lcDescripcion);
						}
					}
				}
				_VariableFiltro = "Ejercicio";
			}
			Validar_Lista_Establecida(false);
			if (_Lista.Count > 0)
			{
				btBrowserEjercici.Image = brinoria.images.Properties.Resources.check_all_16;
				_Seleccionar_Elementos_Lista_Changed(true);
			}
			else
			{
				btBrowserEjercici.Image = brinoria.images.Properties.Resources.check_none_16;
				_Seleccionar_Elementos_Lista_Changed(false);
			}
		}

		/// <summary>
		/// Each consumer gets its own Copy of tdtValores, so later edits to one table reach neither
		/// the others nor the caller's table.
		/// </summary>
		public void _Asignar_Tabla_fechas(DataTable tdtValores)
		{
			if (btBrowserLista._DatatablePersonalizado != null)
			{
				btBrowserLista._DatatablePersonalizado.Clear();
			}
			_oFiltroDesde._Browser_Datatable_Personalizado = _oFiltroDesde._btBrowser._DatatablePersonalizado = tdtValores.Copy();
			_oFiltroHasta._Browser_Datatable_Personalizado = _oFiltroHasta._btBrowser._DatatablePersonalizado = tdtValores.Copy();
			btBrowserLista._DatatablePersonalizado = tdtValores.Copy();
			Configurar_btBrowser();
		}

		public void _Desactivar_Filtrado()
		{
			_Todos = true;
			_Desde = "";
			_Hasta = "";
			_oFiltroHasta._Codigo = string.Empty;
			_oFiltroDesde._Codigo = string.Empty;
			if (_Lista != null)
			{
				_Lista.Clear();
			}
			_oFiltroDesde.Enabled = _Intervalo;
			_oFiltroHasta.Enabled = true;
			_Seleccionar_Todos_Changed(true);
		}

		/// <summary>
		/// Both before-change handlers record the outgoing value and which picker owns it; tlOk is
		/// not modified.
		/// </summary>
		private void _oFiltroDesde__Codigo_Cambiado_Before(ref bool tlOk)
		{
			_cLastValue = _oFiltroDesde._Codigo;
			_lHastaLastChanged = false;
		}

		private void _oFiltroHasta__Codigo_Cambiado_Before(ref bool tlOk)
		{
			_cLastValue = _oFiltroHasta._Codigo;
			_lHastaLastChanged = true;
		}

		/// <summary>
		/// Example: with _Intervalo true and the end date last changed from 31/12 to 01/01, the end
		/// picker gets 31/12 back and the error message shows. With _Intervalo false, the start
		/// date is copied from the end picker and no message shows. If nothing has changed yet,
		/// both are reset to today and the message shows.
		/// </summary>
		public override void _Reset_values()
		{
			var tlMayorHasta = true;
			if (_lHastaLastChanged != null)
			{
				if ((bool)_lHastaLastChanged)
				{
					if (_Intervalo)
					{
						_oFiltroHasta._Codigo = _cLastValue;
					}
					else
					{
						tlMayorHasta = false;
						_oFiltroDesde._Codigo = _oFiltroHasta._Codigo;
					}
				}
				else
				{
					_oFiltroDesde._Codigo = _cLastValue;
				}
			}
			else
			{
				_oFiltroDesde._Codigo = _oFiltroHasta._Codigo = DateTime.Today.ToString(_CustomFormatDate);
			}
			if (tlMayorHasta)
			{
				((brinoria.formul.FormBase)FindForm())._MessageBox(@"El valor inicial de filtro no puede ser mayor que el final.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
		}

		/// <summary>
		/// Unchecking clears both bound flags and reloads the period variables into the pickers.
		/// Checking in multi-year mode empties the year selection.
		/// </summary>
		public override void _Seleccionar_Todos_Changed(bool tlChecked)
		{
			((txtFecha)_oFiltroDesde)._SetPickerBlank(tlChecked);
			((txtFecha)_oFiltroHasta)._SetPickerBlank(tlChecked);

			if (!tlChecked)
			{
				_lDesde = _lHasta = false;
				_Desde = ((DateTime)_GetVariable("wd_periodoini", DateTime.Today)).ToString(_CustomFormatDate);
				_oFiltroDesde._Codigo = _Desde;
				_Hasta = ((DateTime)_GetVariable("wd_periodofin", DateTime.Today)).ToString(_CustomFormatDate);
				_oFiltroHasta._Codigo = _Hasta;
			}
			else
			{
				if (EsMultiejercicio && btBrowserEjercici != null && btBrowserEjercici._Codigo_List != null)
				{
					btBrowserEjercici._Codigo_List.Clear();
				}
			}
		}

		/// <summary>
		/// Only toggles picker blanking; _Desde, _Hasta and _Lista are left unchanged.
		/// </summary>
		public override void _Seleccionar_Elementos_Lista_Changed(bool tlChecked)
		{
			((txtFecha)_oFiltroDesde)._SetPickerBlank(tlChecked);
			((txtFecha)_oFiltroHasta)._SetPickerBlank(tlChecked);
		}

		internal override void EvaluateFields()
		{
			base.EvaluateFields();
			var tlValida = _Lista.Count > 0 || ewchkboxTodos.Checked;
			((txtFecha)_oFiltroDesde)._SetPickerBlank(tlValida);
			((txtFecha)_oFiltroHasta)._SetPickerBlank(tlValida);
		}

		private void ewchkboxTodos_CheckedChanged(object sender, EventArgs e)
		{
			if (!ewchkboxTodos.Checked && !_lClonandoObjeto && !_lHasta && !_lDesde && _oFiltroMaster != null)
			{
				_oFiltroMaster._Evaluar_Valores_FiltroRelacionado();
			}
		}

		public override void _SetValuesFrom_ConfiguradorFiltroVisual(ConfiguradorFiltroVisual toConfiguracionVisual)
		{
			base._SetValuesFrom_ConfiguradorFiltroVisual(toConfiguracionVisual);
			_CargandoConfiguracion = true;
			// A stored list whose first entry trims to four characters, such as "2023", is treated
			// as years; "01/02/2023" has ten characters and takes the date path.
			if (_Lista.Count() > 0 && _Lista.First().Trim().Length == 4)
			{
				_VariableFiltro = "Ejercicio";
			}
			else
			{
				// Bounds are written back only when flagged and different, reformatted through
				// Convert.ToDateTime, while _CargandoConfiguracion is raised.
				if (_lDesde && _oFiltroDesde._Codigo != _Desde)
				{
					_oFiltroDesde._Codigo = Convert.ToDateTime(_Desde).ToString(_CustomFormatDate);
				}
				if (_lHasta && _oFiltroHasta._Codigo != _Hasta)
				{
					_oFiltroHasta._Codigo = Convert.ToDateTime(_Hasta).ToString(_CustomFormatDate);
				}
			}
			_CargandoConfiguracion = false;
		}

		/// <summary>
		/// Detaches the handlers attached in _Parametrizacion_Demorada and the year-mode check-box
		/// handler; called from Dispose.
		/// </summary>
		private void limpiarDatosControl()
		{
			_oFiltroDesde._Codigo_Cambiado_Before -= _oFiltroDesde__Codigo_Cambiado_Before;
			_oFiltroHasta._Codigo_Cambiado_Before -= _oFiltroHasta__Codigo_Cambiado_Before;
			ewchkboxTodos.CheckedChanged -= ewchkboxTodos_CheckedChanged;
			if (btBrowserLista != null)
			{
				btBrowserLista._Click_After += BtBrowserLista__Click_After2;
			}
			if (btBrowserEjercici != null)
			{
				btBrowserEjercici._Click_After += BtBrowserEjercici__Click_After;
			}
			ewchkboxTodos.CheckedChanged -= EwchkboxTodos_CheckedChanged2;
		}

		/// <summary>
		/// Date literals use the #MM/dd/yyyy# form that row filter expressions expect. With _Todos
		/// set the result is empty. Year mode ORs one half-open range per year. For example,
		/// {"2022","2023"} on fecha gives " ((fecha &gt;= #01/01/2022# and fecha &lt; #01/01/2023#)
		/// or (fecha &gt;= #01/01/2023# and fecha &lt; #01/01/2024#)) ".
		/// </summary>
		public string _ToRowFilterString(string tcNombreCampo = "fecha", bool tlAddHora = false)
		{
			string ldFiltro = "";
			string tcHoraFin = " 00:00:00";
			string tcHoraIni = " 23:59:59";

			if (_Todos)
			{
				return "";
			}
			else
			{
				if (_Lista != null && _Lista.Count > 0 && _VariableFiltro == "Ejercicio")
				{
					// Each year becomes a range from 1 January up to, but not including, 1 January
					// of the following year.
					var lcOr = "";
					ldFiltro = " (";
					foreach (var lcAny in _Lista)
					{
						var lnAny = Convert.ToInt32(lcAny.Trim());
						ldFiltro += lcOr + "(" + tcNombreCampo + " >= #01/01/" + lnAny + "# and " + tcNombreCampo + " < #01/01/" + (lnAny + 1) + "#)";
						lcOr = " or ";
					}
					ldFiltro += ") ";
					return ldFiltro;
				}
				// Any other list becomes an IN over exact dates; for example, 05/03/2024 is
				// written as #03/05/2024#.
				if (_Lista != null && _Lista.Count > 0)
				{
					ldFiltro = " " + tcNombreCampo + " IN (";
					var coma = "";
					foreach (var lcOper in _Lista)
					{
						// Each entry is parsed as dd/MM/yyyy. Year lists are handled above.
						ldFiltro += coma + "#" + _ToDateStringMMddYYYY(lcOper) + "#";
						coma = ", ";
					}
					ldFiltro += " ) ";
					return ldFiltro;
				}
				else
				{
					// Each bound is added only when set, joined by and. With tlAddHora the lower
					// bound gets 00:00:00 and the upper gets 23:59:59, so the whole final day
					// matches. Empty bounds give an empty string.
					var lcConector = "";
					if (!string.IsNullOrEmpty(_Desde))
					{
						ldFiltro += lcConector + " " + tcNombreCampo + " >= #" + _ToDateStringMMddYYYY(_Desde) + (tlAddHora == true ? tcHoraFin : "") + "#";
						lcConector = " and ";
					}

					if (!string.IsNullOrEmpty(_Hasta))
					{
						ldFiltro += lcConector + " " + tcNombreCampo + " <= #" + _ToDateStringMMddYYYY(_Hasta) + (tlAddHora == true ? tcHoraIni : "") + "#";
						lcConector = " and ";
					}
					return ldFiltro;
				}
			}
		}

		private string _ToDateStringMMddYYYY(string tcFecha)
		{
			// Input must match dd/MM/yyyy exactly, otherwise ParseExact throws a FormatException.
			return DateTime.ParseExact(tcFecha, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("MM/dd/yyyy");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are detached before the components and the base are disposed.
				limpiarDatosControl();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer settings: the title, and date-list as the starting mode.
		/// </summary>
		private void InitializeComponent()
		{
			ewRecuadro1.SuspendLayout();
			SuspendLayout();
			_TituloFiltro = "Fechas";
			_VariableFiltro = "Fecha";
			Name = "txtFechaDesdeHasta";
			ewRecuadro1.ResumeLayout(false);
			ewRecuadro1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
