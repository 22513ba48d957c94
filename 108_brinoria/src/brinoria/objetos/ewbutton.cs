/*
 * A Windows Forms button that can paint itself through a style helper, checks each click before
 * letting it through, and can offer a menu of configuration options. A click passes through
 * OnClick: _Validaciones_ewButton runs the OnClickInvalidate subscribers and, if a cash register
 * is required, checks the wc_cajatpv global. Only then do OnClickBefore, the base Click handlers
 * and OnClickAfter fire; otherwise any stored error message is shown. Setting _OpcionConfiguracion
 * rebuilds the context menu, which opens on a right press or after holding another button for
 * three seconds. Object ids read from the OBJETOS table decide whether the button may be used on
 * an independent terminal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.objetos
{
	[System.Drawing.ToolboxBitmap(typeof(Button))]
	public class ewbutton : Button, IObjetoRequiereCaja, IGoogleAnalitics, IEwOpcion
	{
		public enum ClickFrom
		{
			MouseClick,
			TeclaFuncion,
			TeclaRapida
		}

		/// <summary>
		/// Subscribers set tlCancel to true to block the click; because the flag is passed by ref,
		/// each handler sees the value left by the one before it.
		/// </summary>
		public delegate void OnClickInvalidate_Handler(ewbutton toButton, ref bool tlCancel);

		private Timer _oTimer = new Timer();

		/// <summary>
		/// Set by _Validaciones_ewButton when a check fails and shown by OnClick.
		/// </summary>
		private string _cMensajeError = string.Empty;

		public ClickFrom _ClickFrom;

		/// <summary>
		/// Created in the constructor and bound to this button; OnPaint reads its loading, applying
		/// and style flags to choose a drawing path.
		/// </summary>
		private ewbuttonEstilosBase _oPropiedadesDeEstilos;

		public bool _Tactil = false;

		private bool _lGoogleAnalytics;

		public long _IdMessage;

		private TeclasRapidas _nTeclaRapida;

		private TeclasFuncion _nTeclaFuncion;

		private bool _bCanChangeStyle;

		private bool _lRequiereCaja;

		private ContextMenuStrip cmsMenu;

		private IContainer components;

		/// <summary>
		/// Assigning this field directly skips loadContextMenu, so the menu is rebuilt only through
		/// the _OpcionConfiguracion property.
		/// </summary>
		public List<string> _cOpcionConfiguracion;

		/// <summary>
		/// Once set by a drawing failure, OnPaint returns early on every later paint.
		/// </summary>
		private bool lErrorOnPaint;

		private bool disposed;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Apariencia")]
		[DisplayName("Propiedades del estilo")]
		public ewbuttonEstilosBase _PropiedadesDeEstilos
		{
			get
			{
				return _oPropiedadesDeEstilos;
			}
			set
			{
				_oPropiedadesDeEstilos = value;
			}
		}

		public event EventHandler OnClickBefore;

		public event EventHandler OnClickAfter;

		public event OnClickInvalidate_Handler OnClickInvalidate;

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Obtiene o establece que al pulsar el botón, se envie las estadisticas de acceso del mismo a Google Analytics.")]
		[Localizable(false)]
		[DisplayName("Enviar a Google Analytics")]
		[Browsable(true)]
		public bool _GoogleAnalytics
		{
			get
			{
				return _lGoogleAnalytics;
			}
			set
			{
				_lGoogleAnalytics = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(TeclasRapidas.ninguna)]
		[Description("Obtiene o establece la tecla rápida para el botón.")]
		[Localizable(false)]
		[DisplayName("Tecla rápida")]
		[Browsable(true)]
		public TeclasRapidas _TeclaRapida
		{
			get
			{
				return _nTeclaRapida;
			}
			set
			{
				_nTeclaRapida = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(TeclasFuncion.ninguna)]
		[Description("Obtiene o establece la tecla de función para el botón.")]
		[Localizable(false)]
		[DisplayName("Tecla de función")]
		[Browsable(false)]
		public TeclasFuncion _TeclaFuncion
		{
			get
			{
				return _nTeclaFuncion;
			}
			set
			{
				_nTeclaFuncion = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Permitir cambiar los estilos dentro de un form satelite.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _CanChangeStyle
		{
			get
			{
				return _bCanChangeStyle;
			}
			set
			{
				_bCanChangeStyle = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Propiedad que determina si el botón requiere la caja.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _RequiereCaja
		{
			get
			{
				return _lRequiereCaja;
			}
			set
			{
				_lRequiereCaja = value;
			}
		}

		[DefaultValue(null)]
		public List<string> _OpcionConfiguracion
		{
			get
			{
				return _cOpcionConfiguracion;
			}
			set
			{
				_cOpcionConfiguracion = value;
				// Every assignment rebuilds the menu; a null list leaves an empty menu, and no
				// mouse handlers or timer are attached.
				loadContextMenu();
			}
		}

		private string _cTooltiBoton = "";

		private ewToolTip _oToolTip;

		/// <summary>
		/// Zero means the id has not been resolved yet; _BuscarIDObjeto fills it.
		/// </summary>
		protected int _IdObjeto;

		public bool _ControlTerminalSeguridad = false;

		private LocalizacionOpcion _oLocalizacionOpcion = LocalizacionOpcion.Bottom;

		public string _Tooltip
		{
			get
			{
				return _cTooltiBoton;
			}
			set
			{
				// The tooltip is created on first use, so a button that never gets one never
				// allocates one.
				if (_oToolTip == null)
				{
					_oToolTip = new ewToolTip();
				}
				_cTooltiBoton = value;
				_oToolTip.SetToolTip(this, value);
			}
		}

		public virtual int _Id_Objeto => _IdObjeto;

		private void BuscarIdObjeto(object toDocumento)
		{
			// The lookup runs only at run time, for buttons flagged for terminal security, when
			// the wl_TerminalSeguridad global is true and no id has been found yet.
			if (!DesignMode && _ControlTerminalSeguridad && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad")) && _IdObjeto == 0)
			{
				_BuscarIDObjeto(toDocumento);
			}
		}

		public virtual void _BuscarIDObjeto(object toDocumento)
		{
			if (_IdObjeto > 0)
			{
				return;
			}
			// Purchase documents (Compras) map to module 2 and everything else to module 1; the
			// dynamic access needs the document to expose _TipoDocumentoGeneral.
			int toIdModulo = ((toDocumento != null && ((dynamic)toDocumento)._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras) ? 2 : 1);
			if (toDocumento != null)
			{
				// The first lookup matches both the class name and the module in OBJETOS in the
				// COMUNES database.
				int.TryParse(Convert.ToString(DB.SQLValor("OBJETOS", new string[2] { "CLASE", "MODULO" }, new object[2]
				{
					GetType().Name,
					Convert.ToString(toIdModulo)
				}, "ID", "COMUNES")), out _IdObjeto);
			}
			// Falls back to a match on class name alone when no document was given or the first
			// lookup left the id at 0, since TryParse yields 0 when it fails.
			if (_IdObjeto == 0)
			{
				int.TryParse(Convert.ToString(DB.SQLValor("OBJETOS", "CLASE", GetType().Name, "ID", "COMUNES")), out _IdObjeto);
			}
		}

		public ewbutton()
		{
			_oPropiedadesDeEstilos = new ewbuttonEstilosBase(this, "", "brinoria.objetos.ewbutton");
			if (!base.DesignMode)
			{
				base.Click += ewbutton_Click;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Guards against a second dispose releasing members that are already null.
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				base.Click -= ewbutton_Click;
				cmsMenu?.Items.Clear();
				cmsMenu?.Dispose();
				cmsMenu = null;
				_oTimer?.Dispose();
				_oTimer = null;
				_oToolTip?.Dispose();
				_oToolTip = null;
				_oPropiedadesDeEstilos?.Dispose();
			}
			disposed = true;
			base.Dispose(disposing);
		}

		/// <summary>
		/// The focus rectangle is hidden for flat buttons.
		/// </summary>
		protected override bool ShowFocusCues => base.FlatStyle != FlatStyle.Flat;

		[Browsable(false)]
		public LocalizacionOpcion _Localizacion
		{
			get
			{
				return _oLocalizacionOpcion;
			}
			set
			{
				_oLocalizacionOpcion = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// While the style is loading or being applied, or the control is hidden or not yet
			// created, nothing is drawn at all, not even the base button.
			if (_oPropiedadesDeEstilos._CargandoEstilo || _oPropiedadesDeEstilos._AplicandoEstilo || !base.Visible || lErrorOnPaint || !base.Created)
			{
				return;
			}
			// Custom drawing applies only in the running executable, with styles enabled and a
			// non-zero button style; every other case uses the standard paint.
			if (EW_GLOBAL._EsEjecutable && _oPropiedadesDeEstilos._AplicarEstilos && _oPropiedadesDeEstilos._EstiloDeBoton != 0)
			{
				if (_oPropiedadesDeEstilos._EstiloDeBoton == _EstilosDeBotones.DegradadoLineal)
				{
					Rectangle toRectangulo = _oPropiedadesDeEstilos._Control.ClientRectangle;
					if (!Enabled)
					{
						_oPropiedadesDeEstilos.DegradadoLineal(toRectangulo, e, _oPropiedadesDeEstilos._ColorDisabled, _oPropiedadesDeEstilos._ColorDisabled);
					}
					else
					{
						// Flat paints a solid light color, Inactive runs light to dark, Normal
						// uses the mouse-move pair, and Pushed or Checked reverse to dark then
						// light with the mouse-down colors; other states draw no background.
						switch (_oPropiedadesDeEstilos.buttonState)
						{
						case ButtonState.Flat:
							_oPropiedadesDeEstilos.DegradadoLineal(toRectangulo, e, _oPropiedadesDeEstilos._ColorFondoClaro, _oPropiedadesDeEstilos._ColorFondoClaro);
							break;
						case ButtonState.Inactive:
							_oPropiedadesDeEstilos.DegradadoLineal(toRectangulo, e, _oPropiedadesDeEstilos._ColorFondoClaro, _oPropiedadesDeEstilos._ColorFondoOscuro);
							break;
						case ButtonState.Normal:
							_oPropiedadesDeEstilos.DegradadoLineal(toRectangulo, e, _oPropiedadesDeEstilos._ColorFondoClaroMouseMove, _oPropiedadesDeEstilos._ColorFondoOscuroMouseMove);
							break;
						case ButtonState.Pushed:
						case ButtonState.Checked:
							_oPropiedadesDeEstilos.DegradadoLineal(toRectangulo, e, _oPropiedadesDeEstilos._ColorFondoOscuroMouseDown, _oPropiedadesDeEstilos._ColorFondoClaroMouseDown);
							break;
						}
					}
				}
				else
				{
					_oPropiedadesDeEstilos.RedrawRect();
				}
				// The image is drawn first and returns the point where the text begins; the border
				// goes on last.
				DrawOnPaint(e);
			}
			else
			{
				base.OnPaint(e);
			}
		}

		private void DrawOnPaint(PaintEventArgs e)
		{
			try
			{
				PointF toPointL0 = _oPropiedadesDeEstilos.DrawImage(e.Graphics);
				_oPropiedadesDeEstilos.DrawText(e.Graphics, toPointL0);
				_oPropiedadesDeEstilos.DrawBorder(_oPropiedadesDeEstilos._Control.ClientRectangle, e);
			}
			catch (Exception ex)
			{
				// After a failure the flag stops later custom drawing, and this one paint falls
				// back to the standard button.
				lErrorOnPaint = true;
				DB.Registrar_Error(ex);
				base.OnPaint(e);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// Click subscribers run only after validation passes, framed by OnClickBefore and
			// OnClickAfter.
			if (_Validaciones_ewButton())
			{
				if (this.OnClickBefore != null)
				{
					this.OnClickBefore(this, e);
				}
				base.OnClick(e);
				if (this.OnClickAfter != null)
				{
					this.OnClickAfter(this, e);
				}
			}
			else if (_cMensajeError != null && _cMensajeError != string.Empty && _cMensajeError.Trim() != "")
			{
				// The error message is shown only when it holds something other than whitespace.
				FUNCTIONS._MessageBox(_cMensajeError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand, (FormBase)FindForm());
			}
		}

		/// <summary>
		/// Returns true unless a subscriber cancels the click or a required cash register is
		/// missing; derived buttons can override it to add checks.
		/// </summary>
		protected virtual bool _Validaciones_ewButton()
		{
			bool lValido = false;
			bool tlCancel = false;
			if (this.OnClickInvalidate != null)
			{
				this.OnClickInvalidate(this, ref tlCancel);
			}
			if (tlCancel)
			{
				return false;
			}
			if (_lRequiereCaja)
			{
				// A null or blank wc_cajatpv global means this terminal has no cash register set
				// up.
				if (string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
				{
					_cMensajeError = "Para utilizar este botón debe tener configurado el terminal como caja de venta";
					return lValido;
				}
				return true;
			}
			return true;
		}

		private void ewbutton_Click(object sender, EventArgs e)
		{
			if (_OpcionConfiguracion != null)
			{
				// A finished click stops the long-press timer so the menu does not open
				// afterwards.
				_oTimer.Stop();
				_oTimer.Enabled = false;
			}
		}

		public virtual void OpcionConfiguracion_Click(object sender, EventArgs e)
		{
			// Derived buttons that supply options must override this, because the base version
			// throws when a menu item is clicked.
			throw new Exception("Metodo OpcionConfiguracion_Click no implelentado en la clase hija");
		}

		public virtual void loadContextMenu()
		{
			// Each call replaces the container and the menu with new ones.
			components = new Container();
			cmsMenu = new ContextMenuStrip(components);
			SuspendLayout();
			cmsMenu.Name = "cmsMenu";
			cmsMenu.Size = new Size(61, 4);
			ResumeLayout(false);
			if (_OpcionConfiguracion == null)
			{
				return;
			}
			foreach (string item in _OpcionConfiguracion)
			{
				ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(item);
				toolStripMenuItem.Click += OpcionConfiguracion_Click;
				cmsMenu.Items.Add(toolStripMenuItem);
			}
			base.MouseDown += ewbutton_MouseDown;
			base.MouseUp += ewbutton_MouseUp;
			_oTimer = new Timer();
			// 3000 ms, so the menu opens after the button is held for three seconds.
			_oTimer.Interval = 3000;
			_oTimer.Tick += _oTimer_Tick;
		}

		private void ewbutton_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// A right press opens the menu at once, without waiting for the timer.
				showContextualMenu(sender);
				this.Invalidate();
			}
			else
			{
				_oTimer.Enabled = true;
				_oTimer.Start();
			}
		}

		private void ewbutton_MouseUp(object sender, MouseEventArgs e)
		{
			_oTimer.Stop();
			_oTimer.Enabled = false;
		}

		private void showContextualMenu(object sender)
		{
			if (cmsMenu != null)
			{
				Button button = (Button)sender;
				// The bottom-left corner of the button is turned into screen coordinates so the
				// menu opens just below it; for a button 30 pixels high, client point (0, 30) is
				// converted.
				Point point = new Point(0, button.Height);
				point = button.PointToScreen(point);
				cmsMenu.Show(point);
			}
		}

		private void _oTimer_Tick(object sender, EventArgs e)
		{
			// Stopping on the first tick makes the timer fire only once per press.
			_oTimer.Stop();
			_oTimer.Enabled = false;
			if (cmsMenu != null && cmsMenu.Items.Count > 0)
			{
				// With two or more options the menu opens, with exactly one its item is clicked
				// directly, and with none nothing happens.
				if (cmsMenu.Items.Count > 1)
				{
					showContextualMenu(this);
				}
				else
				{
					cmsMenu.Items[0].PerformClick();
				}
			}
		}

		/// <summary>
		/// Returns true unless terminal security is on, the button requires a cash register, its
		/// object id is found and that row's TERMINDEP column is false.
		/// </summary>
		protected bool _PermitirEnTerminalIndependiente(object toDocumento = null)
		{
			DataTable dataTable = new DataTable();
			bool lTerminalSeguridad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad"));
			bool lPermitido = true;
			int nModulo = 1;
			if (lTerminalSeguridad && _lRequiereCaja)
			{
				if (_Id_Objeto == 0)
				{
					BuscarIdObjeto(toDocumento);
				}
				if (_Id_Objeto > 0)
				{
					if (toDocumento != null && ((dynamic)toDocumento)._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras)
					{
						nModulo = 2;
					}
					DB.SQLExec("select TERMINDEP from " + DB.SQLDatabase("COMUNES", "OBJETOS") + " where ID = " + DB.SQLString(_Id_Objeto) + " and MODULO = " + nModulo, ref dataTable);
					if (dataTable != null && dataTable.Rows.Count > 0)
					{
						// The first column of the first row decides; if no row comes back, the
						// button stays allowed.
						lPermitido = Convert.ToBoolean(dataTable.Rows[0][0]);
					}
					// The warning appears only when a document was passed, so calls without one
					// just get the result.
					if (!lPermitido && toDocumento != null)
					{
						FUNCTIONS._MessageBox("Esta opción no está disponible en un terminal independiente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (FormBase)FindForm());
					}
				}
			}
			return lPermitido;
		}

		/// <summary>
		/// Builds a new instance of the runtime type and copies every writable public property onto
		/// it through reflection.
		/// </summary>
		public ewbutton _Clonar()
		{
			Type type = GetType();
			object obj = Activator.CreateInstance(type);
			PropertyInfo[] properties = type.GetProperties();
			foreach (PropertyInfo propertyInfo in properties)
			{
				if (propertyInfo.CanWrite)
				{
					string name = propertyInfo.Name;
					// WindowTarget and the style helper are skipped; the new instance already gets
					// its own style helper from its constructor.
					if (!(name == "WindowTarget") && !(name == "_PropiedadesDeEstilos"))
					{
						try
						{
							// A property that fails to copy is logged and skipped, and copying
							// goes on with the rest.
							propertyInfo.SetValue(obj, propertyInfo.GetValue(this, null), null);
						}
						catch (Exception ex)
						{
							DB.Registrar_Error(ex);
						}
					}
				}
			}
			return obj as ewbutton;
		}
	}
}
