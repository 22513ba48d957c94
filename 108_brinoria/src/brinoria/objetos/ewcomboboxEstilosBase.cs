/*
 * Holds the visual style settings for a Windows Forms combo box and keeps its paint state in step
 * with user input. The constructor casts the attached control to ComboBox and subscribes to its
 * mouse, keyboard, focus, drop-down, enabled, visibility and style events. Each handler updates
 * the shared buttonState, clicked or tenimFoco fields and then asks for a repaint. Appearance
 * properties store their values and invalidate the control unless a style is being loaded. Font
 * and background colours for text are mirrored into a private ewtextbox's style properties, which
 * are loaded and reset together with this object's, and DrawText renders the control's text
 * trimmed to fit an inset rectangle.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace brinoria.objetos
{
    /// <summary>
    /// Derives from EstilosBase, which supplies _Control, _CargandoEstilo, _AplicandoEstilo,
    /// _AplicarEstilos and the load, apply, reset and dispose members that the overrides below
    /// extend.
    /// </summary>
    public class ewcomboboxEstilosBase : EstilosBase
    {
        /// <summary>
        /// Created once per style object; only its _PropiedadesDeEstilos is used here, as the store
        /// for the text colours that the TextBoxAsociado properties and _ColorFuente read and
        /// write.
        /// </summary>
        private ewtextbox _oewtextbox = new ewtextbox();
        /// <summary>
        /// Read-only pass-through reporting whether the associated text box style has styling
        /// switched on; nothing in this class sets it.
        /// </summary>
        public bool _TextBoxAsociadoAplicarEstilos { get { return _oewtextbox._PropiedadesDeEstilos._AplicarEstilos; } }
        /// <summary>
        /// Writes go straight into the text box style and then through _AplicarEstilo, so the
        /// repaint is skipped while hidden, loading or already applying, unlike the appearance
        /// setters below that call Invalidate directly.
        /// </summary>
        public System.Drawing.Color _ColorFunteTextBoxAsociado { get { return this._oewtextbox._PropiedadesDeEstilos._ColorFuente; } set { this._oewtextbox._PropiedadesDeEstilos._ColorFuente = value; this._AplicarEstilo(); } }
        /// <summary>
        /// Same forwarding as the font colour above, applied to the text box background colour.
        /// </summary>
        public System.Drawing.Color _ColorFondoTextBoxAsociado { get { return this._oewtextbox._PropiedadesDeEstilos._ColorFondo; } set { this._oewtextbox._PropiedadesDeEstilos._ColorFondo = value; this._AplicarEstilo(); } }

        /// <summary>
        /// Visual state shared by all event handlers. Inactive is set on mouse leave, lost focus,
        /// drop-down close, key up and re-enable; Normal on mouse enter and drop-down open; Pushed
        /// on mouse down and Space or Enter key down; Flat when disabled. MouseMove and MouseUp
        /// switch between these too, and every change is followed by a repaint request.
        /// </summary>
        public ButtonState buttonState = ButtonState.Inactive;

        /// <summary>
        /// Read only by DrawText; while it is false the '&amp;' hotkey prefix is hidden instead of
        /// drawn as an underline.
        /// </summary>
        private bool _bShowKeyboardCues;
        /// <summary>
        /// Set true by GotFocus and false by LostFocus.
        /// </summary>
        public bool tenimFoco = false;
        /// <summary>
        /// True from a mouse down or a Space/Enter key down until the matching up event; MouseMove
        /// reads it to choose the state while the pointer moves.
        /// </summary>
        public bool clicked = false;
        /// <summary>
        /// Backing field for _CanChangeStyle; the setter only stores the value and requests no
        /// repaint.
        /// </summary>
        private bool _bCanChangeStyle = false;
        [
         DefaultValue(false),
         Category("Varios"),
         Description("Permitir cambiar los estilos dentro de un form satelite."),
         Bindable(false),
         Localizable(false),
         Browsable(true),
        ]
        public bool _CanChangeStyle { get { return _bCanChangeStyle; } set { _bCanChangeStyle = value; } }

        /// <summary>
        /// Like the other appearance fields below, this backs a property whose setter stores the
        /// value and invalidates the control only when _CargandoEstilo is false, so a style load
        /// can assign many values without a repaint per assignment.
        /// </summary>
        private int _nRadioRedondeo = 3;
        /// <summary>
        /// A partir de qué distancia se dibuja el borde.
        /// </summary>
        [
         DefaultValue(3),
         Category("Varios_Apariencia"),
         Description("Radio de los bordes redondeados."),
         DisplayName("Radio"),
        ]
        public int _RadioRedondeo { get { return _nRadioRedondeo; } set { _nRadioRedondeo = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private float _nAngulodegradado = 90F;
        [
        DefaultValue(90F),
        Category("Varios_Apariencia"),
        Description("Ángulo con el que se pintará el degradado."),
        DisplayName("Ángulo del degradado"),
        ]
        public float _AnguloDegradado { get { return _nAngulodegradado; } set { _nAngulodegradado = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private float _nDistanciaDegradado = 0F;
        [
        DefaultValue(0F),
        Category("Varios_Apariencia_Ocult"),
        Description("Distancia del borde superior donde se situará el centro del degradado radial."),
        DisplayName("Inicio del degradado"),
        ]
        public float _DistanciaDegradado { get { return _nDistanciaDegradado; } set { _nDistanciaDegradado = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// Estilo con el que se dibujará el borde.
        /// </summary>
        private _EstilosDeBorde _eEstiloDeBorde = _EstilosDeBorde.Flat;

        /// <summary>
        /// The DefaultValue attribute must match the field initializer: the designer compares the
        /// current value with it to decide whether to serialize the property and whether Reset is
        /// offered.
        /// </summary>
        [
         DefaultValue(_EstilosDeBorde.Flat),
         Category("Varios_Apariencia"),
         Description("Estilo con el que se dibujará el borde del botón."),
         DisplayName("Estilo del borde"),
        ]
        public _EstilosDeBorde _EstiloDeBorde { get { return _eEstiloDeBorde; } set { _eEstiloDeBorde = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// Estilo con el que se dibujará el botón.
        /// </summary>
        private _EstilosDeBotones _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
        [
         DefaultValue(_EstilosDeBotones.DegradadoLineal),
         Category("Varios_Apariencia_Ocult"),
         Description("Estilo con el que se dibujará el botón."),
         DisplayName("Estilo"),
        ]
        public _EstilosDeBotones _EstiloDeBoton {
            get { return _eEstiloDeBoton; }
            set {
                _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
                if (!_CargandoEstilo) { _Control.Invalidate(); }
            }
        }

        /// <summary>
        /// DefaultValue(typeof(Color), "ButtonFace") is turned into a Color by the Color type
        /// converter from its name, so the string must be a name the converter knows and must equal
        /// the initializer for the designer to treat the value as unchanged.
        /// </summary>
        private Color _oColorFondoClaro = SystemColors.ButtonFace;
        /// <summary>
        /// Color de fondo para estilos degradados.
        /// </summary>
        [
        DefaultValue(typeof(Color), "ButtonFace"),
        Category("Varios_Apariencia"),
        Description("Color claro de fondo para estilos degradados."),
        DisplayName("Color claro"),
        ]
        public Color _ColorFondoClaro { get { return _oColorFondoClaro; } set { _oColorFondoClaro = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// Paired with the light colour above; the setter follows the same
        /// invalidate-unless-loading rule.
        /// </summary>
        private Color _oColorFondoOscuro = SystemColors.ButtonShadow;
        [
        DefaultValue(typeof(Color), "ButtonShadow"),
        Category("Varios_Apariencia"),
        Description("Color oscuro de fondo para estilos degradados."),
        DisplayName("Color oscuro"),
        ]
        public Color _ColorFondoOscuro { get { return _oColorFondoOscuro; } set { _oColorFondoOscuro = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorBorde = SystemColors.ActiveBorder;
        /// <summary>
        /// Color del borde.
        /// </summary>
        [
        DefaultValue(typeof(Color), "ActiveBorder"),
        Category("Varios_Apariencia"),
        Description("Color del borde."),
        DisplayName("Color del borde"),
        ]
        public Color _ColorBorde { get { return _oColorBorde; } set { _oColorBorde = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorResalte = Color.White;
        [
        DefaultValue(typeof(Color), "White"),
        Category("Varios_Apariencia"),
        Description("Color de resalte del botón."),
        DisplayName("Color de resalte"),
        ]
        public Color _ColorResalte { get { return _oColorResalte; } set { _oColorResalte = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// The MouseMove and MouseDown light and dark pairs below use the same
        /// store-then-invalidate pattern as the resting pair.
        /// </summary>
        private Color _oColorFondoClaroMouseMove = SystemColors.Control;
        /// <summary>
        /// Color de fondo para estilos degradados cuando el ratón pasa por encima.
        /// </summary>
        [
        DefaultValue(typeof(Color), "Control"),
        Category("Varios_Apariencia"),
        Description("Color claro de fondo para estilos degradados cuando el ratón pasa por encima."),
        DisplayName("Color claro señalado"),
        ]
        public Color _ColorFondoClaroMouseMove { get { return _oColorFondoClaroMouseMove; } set { _oColorFondoClaroMouseMove = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;
        [
        DefaultValue(typeof(Color), "ControlDarkDark"),
        Category("Varios_Apariencia"),
        Description("Color oscuro de fondo para estilos degradados cuando el ratón pasa por encima."),
        DisplayName("Color oscuro señalado"),
        ]
        public Color _ColorFondoOscuroMouseMove { get { return _oColorFondoOscuroMouseMove; } set { _oColorFondoOscuroMouseMove = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorFondoClaroMouseDown = SystemColors.Control;
        /// <summary>
        /// Color de fondo para estilos degradados cuando se pulsa el ratón en él.
        /// </summary>
        [
        DefaultValue(typeof(Color), "Control"),
        Category("Varios_Apariencia"),
        Description("Color claro de fondo para estilos degradados cuando se pulsa el ratón en él."),
        DisplayName("Color claro pulsado"),
        ]
        public Color _ColorFondoClaroMouseDown { get { return _oColorFondoClaroMouseDown; } set { _oColorFondoClaroMouseDown = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorFondoOscuroMouseDown = SystemColors.ControlDark;
        [
        DefaultValue(typeof(Color), "ControlDark"),
        Category("Varios_Apariencia"),
        Description("Color oscuro de fondo para estilos degradados cuando se pulsa el ratón en él."),
        DisplayName("Color oscuro pulsado"),
        ]
        public Color _ColorFondoOscuroMouseDown { get { return _oColorFondoOscuroMouseDown; } set { _oColorFondoOscuroMouseDown = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// Written in block form, but behaves exactly like the one-line setters: store, then
        /// invalidate unless loading.
        /// </summary>
        private Color _oColorTransparenteImagen = Color.Purple;
        /// <summary>
        /// Color que se transformará en transparente para dibujar la imagen del control.
        /// </summary>
        [
        DefaultValue(typeof(Color), "Purple"),
        Category("Varios_Apariencia"),
        Description("Color que se transformará en transparente para dibujar la imagen del control."),
        DisplayName("Color transparente"),
        ]
        public Color _ColorTransparenteImagen
        {
            get { return _oColorTransparenteImagen; }
            set
            {
                _oColorTransparenteImagen = value;
                if (!_CargandoEstilo) { _Control.Invalidate(); }
            }
        }

        private Color _oColorLiniaGrafica = Color.Black;
        /// <summary>
        /// Obtiene o establece el color de las líneas gráficas.
        /// </summary>
        [
        DefaultValue(typeof(Color), "Black"),
        Category("Varios_Apariencia_Graficos"),
        Description("Obtiene o establece el color de las líneas gráficas."),
        DisplayName("Color de líneas gráficas"),
        Bindable(false),
        Localizable(false),
        Browsable(true),
        ]
        public Color _ColorLiniaGrafica { get { return _oColorLiniaGrafica; } set { _oColorLiniaGrafica = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorOscuroGrafica = Color.Green;
        /// <summary>
        /// Obtiene o establece el color oscuro de las flechas.
        /// </summary>
        [
        DefaultValue(typeof(Color), "Green"),
        Category("Varios_Apariencia_Graficos"),
        Description("Obtiene o establece el color oscuro de las flechas."),
        DisplayName("Color oscuro de flechas"),
        Bindable(false),
        Localizable(false),
        Browsable(true),
        ]
        public Color _ColorOscuroGrafica { get { return _oColorOscuroGrafica; } set { _oColorOscuroGrafica = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorClaroGrafica = Color.White;
        /// <summary>
        /// Obtiene o establece el color claro de las flechas.
        /// </summary>
        [
        DefaultValue(typeof(Color), "White"),
        Category("Varios_Apariencia_Graficos"),
        Description("Obtiene o establece el color claro de las flechas."),
        DisplayName("Color claro de flechas"),
        Bindable(false),
        Localizable(false),
        Browsable(true),
        ]
        public Color _ColorClaroGrafica { get { return _oColorClaroGrafica; } set { _oColorClaroGrafica = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorDisabled = SystemColors.ControlLight;
        /// <summary>
        /// Obtiene o establece el color de fondo deshabilitado.
        /// </summary>
        [
        DefaultValue(typeof(Color), "ControlLight"),
        Category("Varios_Apariencia"),
        Description("Obtiene o establece el color de fondo deshabilitado."),
        DisplayName("Color fondo deshabilitado"),
        Bindable(false),
        Localizable(false),
        Browsable(true),
        ]
        public Color _ColorDisabled { get { return _oColorDisabled; } set { _oColorDisabled = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        private Color _oColorFuenteDisabled = SystemColors.GrayText;
        /// <summary>
        /// Obtiene o establece el color de la fuente para el control deshabilitado.
        /// </summary>
        [
        DefaultValue(typeof(Color), "GrayText"),
        Category("Varios_Apariencia"),
        Description("Obtiene o establece el color de la fuente para el control deshabilitado."),
        DisplayName("Color fuente deshabilitado"),
        Bindable(false),
        Localizable(false),
        Browsable(true),
        ]
        public Color _ColorFuenteDisabled { get { return _oColorFuenteDisabled; } set { _oColorFuenteDisabled = value; if (!_CargandoEstilo) { _Control.Invalidate(); } } }

        /// <summary>
        /// Current and default font colours are kept apart so _ResetAllProperties can write the
        /// default back through the _ColorFuente setter.
        /// </summary>
        private Color _eColorFuente = SystemColors.WindowText;
        private Color _eDefaultColorFuente = SystemColors.WindowText;
        /// <summary>
        /// Unlike the other appearance setters, this writes the value into both this style and the
        /// associated text box style and then calls _AplicarEstilo, whose own checks replace the
        /// direct _CargandoEstilo test.
        /// </summary>
        [
         DefaultValue(typeof(Color), "WindowText"),
         Category("Varios_Apariencia"),
         Description("Obtiene o establece el color de primer plano del estilo."),
         DisplayName("Color de la fuente"),
         Bindable(false),
         Localizable(false),
        ]
        public Color _ColorFuente { get { return _eColorFuente; } set { _eColorFuente = value; this._oewtextbox._PropiedadesDeEstilos._ColorFuente = value; _AplicarEstilo(); } }


        /// <summary>
        /// A null control gets no font and no handlers. Any other control must be a ComboBox or
        /// derived from it, or the first cast throws InvalidCastException. The font is replaced
        /// with Segoe UI 9.5 pt on every construction, overriding whatever font the control had.
        /// </summary>
        public ewcomboboxEstilosBase(Control toControl, string tcNombreEstilo = "", string tcClasseBase = "brinoria.objetos.ewbutton")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
            // añado los eventos que usa el objeto que asigno a este estilo
            if (_Control != null) {
                    ((System.Windows.Forms.ComboBox)_Control).Font = new Font("Segoe UI", 9.5F);
                ((System.Windows.Forms.ComboBox)_Control).DropDownStyleChanged += new EventHandler(_Control_DropDownStyleChanged);
                ((System.Windows.Forms.ComboBox)_Control).DropDownClosed += new EventHandler(_Control_DropDownClosed);
                ((System.Windows.Forms.ComboBox)_Control).DropDown += new EventHandler(_Control_DropDown);
                ((System.Windows.Forms.ComboBox)_Control).KeyDown += new KeyEventHandler(_Control_KeyDown);
                ((System.Windows.Forms.ComboBox)_Control).KeyUp += new KeyEventHandler(_Control_KeyUp);
                ((System.Windows.Forms.ComboBox)_Control).MouseEnter += new EventHandler(_Control_MouseEnter);
                ((System.Windows.Forms.ComboBox)_Control).MouseLeave += new EventHandler(_Control_MouseLeave);
                ((System.Windows.Forms.ComboBox)_Control).MouseDown += new MouseEventHandler(_Control_MouseDown);
                ((System.Windows.Forms.ComboBox)_Control).MouseUp += new MouseEventHandler(_Control_MouseUp);
                ((System.Windows.Forms.ComboBox)_Control).MouseMove += new MouseEventHandler(_Control_MouseMove);
                ((System.Windows.Forms.ComboBox)_Control).GotFocus += new EventHandler(_Control_GotFocus);
                ((System.Windows.Forms.ComboBox)_Control).LostFocus += new EventHandler(_Control_LostFocus);
                ((System.Windows.Forms.ComboBox)_Control).EnabledChanged += new EventHandler(_Control_EnabledChanged);
                ((System.Windows.Forms.ComboBox)_Control).VisibleChanged += new EventHandler(_Control_VisibleChanged);
                ((System.Windows.Forms.ComboBox)_Control).StyleChanged += new EventHandler(_Control_StyleChanged);
            }
        }

        #region Destructor

        // Flag: Has Dispose already been called?
        bool disposed = false;

        /// <summary>
        /// The disposed flag makes repeated calls no-ops, including the call to the base. Handlers
        /// are removed only on the disposing path, that is, an explicit Dispose, not a finalizer
        /// run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;

            if (disposing)
            {
                // The control's event lists hold delegates that reference this object; without
                // removing them the control would keep calling handlers of a disposed style and
                // keep it reachable.
                CancelarSuscripcionEventos();
            }

            disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each removal uses a new delegate instance; C# delegates compare equal by target and
        /// method, so every -= removes the one added in the constructor. Removing a handler that is
        /// not attached is ignored, so a second run does nothing.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (_Control != null) 
            {
                ((System.Windows.Forms.ComboBox)_Control).DropDownStyleChanged -= new EventHandler(_Control_DropDownStyleChanged);
                ((System.Windows.Forms.ComboBox)_Control).DropDownClosed -= new EventHandler(_Control_DropDownClosed);
                ((System.Windows.Forms.ComboBox)_Control).DropDown -= new EventHandler(_Control_DropDown);
                ((System.Windows.Forms.ComboBox)_Control).KeyDown -= new KeyEventHandler(_Control_KeyDown);
                ((System.Windows.Forms.ComboBox)_Control).KeyUp -= new KeyEventHandler(_Control_KeyUp);
                ((System.Windows.Forms.ComboBox)_Control).MouseEnter -= new EventHandler(_Control_MouseEnter);
                ((System.Windows.Forms.ComboBox)_Control).MouseLeave -= new EventHandler(_Control_MouseLeave);
                ((System.Windows.Forms.ComboBox)_Control).MouseDown -= new MouseEventHandler(_Control_MouseDown);
                ((System.Windows.Forms.ComboBox)_Control).MouseUp -= new MouseEventHandler(_Control_MouseUp);
                ((System.Windows.Forms.ComboBox)_Control).MouseMove -= new MouseEventHandler(_Control_MouseMove);
                ((System.Windows.Forms.ComboBox)_Control).GotFocus -= new EventHandler(_Control_GotFocus);
                ((System.Windows.Forms.ComboBox)_Control).LostFocus -= new EventHandler(_Control_LostFocus);
                ((System.Windows.Forms.ComboBox)_Control).EnabledChanged -= new EventHandler(_Control_EnabledChanged);
                ((System.Windows.Forms.ComboBox)_Control).VisibleChanged -= new EventHandler(_Control_VisibleChanged);
                ((System.Windows.Forms.ComboBox)_Control).StyleChanged -= new EventHandler(_Control_StyleChanged);
            }
        }


        #endregion Destructor


            /// <summary>
            /// Capturo el evento del cambio en el dropDown style, para actualizar el control.
            /// </summary>
        private void _Control_DropDownStyleChanged(object sender, EventArgs e)
        {
            // si quedaron cargados los estilos y muestro el control
            if (!_CargandoEstilo) {
                // Invalidate marks the whole client area and Update then paints it synchronously,
                // so the new drop-down style shows at once; _AplicarEstilo follows with its own
                // checks.
                _Control.Invalidate();
                _Control.Update();
                _AplicarEstilo();
            }
        }

        /// <summary>
        /// Closing the list returns to Inactive even if the pointer is still over the control; a
        /// later MouseEnter or MouseMove sets the state again.
        /// </summary>
        private void _Control_DropDownClosed(object sender, EventArgs e)
        {
            buttonState = ButtonState.Inactive;
            _AplicarEstilo();
        }

        /// <summary>
        /// Opening the list sets Normal. Both drop-down handlers go through _AplicarEstilo, so
        /// nothing is repainted while the control is hidden, a style or profile is loading, or a
        /// style is already being applied.
        /// </summary>
        private void _Control_DropDown(object sender, EventArgs e)
        {
            buttonState = ButtonState.Normal;
            _AplicarEstilo();
        }

        /// <summary>
        /// While disabled, a key press leaves the state untouched; when enabled only Space and
        /// Enter change it.
        /// </summary>
        private void _Control_KeyDown(object sender, KeyEventArgs e)
        {
            // si se ha quedado deshabilitado, no hago nada
            if (!_Control.Enabled) { return; }
            // 32			-->>		BARRA (space)
            // 13			-->>		Intro
            if (e.KeyValue == 32 || e.KeyValue == 13)
            {
                buttonState = ButtonState.Pushed;
                clicked = true;

                if (!_CargandoEstilo) {
                    _Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// There is no Enabled check here, so releasing Space or Enter always clears Pushed and
        /// clicked, even if the control was disabled between press and release. Other keys change
        /// nothing.
        /// </summary>
        private void _Control_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 32 || e.KeyValue == 13)
            {
                buttonState = ButtonState.Inactive;
                clicked = false;

                if (!_CargandoEstilo) {
                    _Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Entering with the pointer sets Normal regardless of clicked.
        /// </summary>
        private void _Control_MouseEnter(object sender, EventArgs e)
        {
            buttonState = ButtonState.Normal;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Leaving sets Inactive even while a button is held; MouseUp later recomputes the state
        /// from the release point.
        /// </summary>
        private void _Control_MouseLeave(object sender, EventArgs e)
        {
            buttonState = ButtonState.Inactive;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// No button check: left, right and middle presses all set Pushed and clicked.
        /// </summary>
        private void _Control_MouseDown(object sender, MouseEventArgs e)
        {
            buttonState = ButtonState.Pushed;
            clicked = true;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }

        }

        /// <summary>
        /// TenimMouse runs first and picks the state from where the button was released; clicked is
        /// cleared only afterwards.
        /// </summary>
        private void _Control_MouseUp(object sender, MouseEventArgs e)
        {
            TenimMouse(e);
            clicked = false;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Builds a 1x1 rectangle at the release point and tests it against the client area.
        /// Example: a 120x23 control has ClientRectangle (0,0,120,23); release at (50,10)
        /// intersects, giving Normal; release at (130,10) lies outside, giving Inactive.
        /// MouseEventArgs coordinates are client-relative, which is why ClientRectangle is used
        /// rather than Bounds; e.Location.X and e.X are the same value.
        /// </summary>
        private void TenimMouse(MouseEventArgs e)
        {
            Rectangle OrigenRegion = _Control.ClientRectangle;
            // Verifico que los puntos estén dentro de este rectángulo
            Rectangle TR = new Rectangle(e.Location.X, e.Y, 1, 1);

            if (OrigenRegion.IntersectsWith(TR))
            {
                buttonState = ButtonState.Normal;
            }
            else
            {
                buttonState = ButtonState.Inactive;
            }
        }

        /// <summary>
        /// Runs on each move event over the control, so the assignment and invalidate repeat on
        /// every one; the chosen state depends only on clicked, not on the pointer position.
        /// </summary>
        private void _Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (!clicked)
            {
                buttonState = ButtonState.Pushed;
            }
            else
            {
                buttonState = ButtonState.Normal;
            }

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Gaining focus changes only tenimFoco and leaves buttonState as it was.
        /// </summary>
        private void _Control_GotFocus(object sender, EventArgs e)
        {
            tenimFoco = true;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }

        }

        /// <summary>
        /// Besides clearing tenimFoco, this resets to Inactive, which also clears a Pushed state
        /// left by a key press when focus moves before the key is released.
        /// </summary>
        private void _Control_LostFocus(object sender, EventArgs e)
        {
            tenimFoco = false;
            buttonState = ButtonState.Inactive;

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }
        /// <summary>
        /// Re-enabling returns to Inactive rather than restoring the state held before; disabling
        /// sets Flat.
        /// </summary>
        private void _Control_EnabledChanged(object sender, EventArgs e)
        {
            if (_Control.Enabled)
            {
                buttonState = ButtonState.Inactive;
            }
            else
            {
                buttonState = ButtonState.Flat;
            }

            if (!_CargandoEstilo) {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Goes through _AplicarEstilo, whose Visible check means hiding the control requests no
        /// repaint while showing it does.
        /// </summary>
        private void _Control_VisibleChanged(object sender, EventArgs e)
        {
            this._AplicarEstilo();
        }

        /// <summary>
        /// When styling is switched off or the button style is anything other than DegradadoLineal,
        /// SetStyles(false) is called on the control each time its style changes; otherwise nothing
        /// happens.
        /// </summary>
        private void _Control_StyleChanged(object sender, EventArgs e)
        {
            if (!_AplicarEstilos || _EstiloDeBoton != _EstilosDeBotones.DegradadoLineal) {
                _Control.SetStyles(false);
            }
        }

        /// <summary>
        /// Carga un estilo.
        /// </summary>
        /// <param name="tcClasseBase">Obsoleto. Se deja por compatibilidad con versiones anteriores.</param>
        public override void _CargarEstilo(string tcClasseBase = "")
        {
            // The base style loads first, then the associated text box style is loaded with an
            // empty class name, so one call refreshes both style objects.
            base._CargarEstilo(tcClasseBase);
            this._oewtextbox._PropiedadesDeEstilos._CargarEstilo("");
        }

        /// <summary>
        /// Aplica el estilo.
        /// </summary>
        /// <param name="e">Argumentos de PaintEventsArgs para pintar el fondo del estilo.</param>
        public override bool _AplicarEstilo(PaintEventArgs e = null)
        {
            // si no se está cargando el perfil ni el estilo y el control está visible, lo repinto
            if (!FUNCIONESESTILOS._CargandoPerfil && this._Control != null && this._Control.Visible && !_CargandoEstilo && !_AplicandoEstilo) { this._Control.Invalidate(); }

            // Always returns true, and e is not used: painting is never done here, only requested.
            // Invalidate queues a paint, and the five conditions skip it while a profile or style
            // is loading, while a style is already being applied, or when there is no visible
            // control.
            return true;
        }

        public override void _ResetAllProperties()
        {
            // The font colour is restored through its setter first, which also copies it into the
            // text box style; then the base properties and the text box style are reset.
            _ColorFuente = this._eDefaultColorFuente;
            base._ResetAllProperties();
            this._oewtextbox._PropiedadesDeEstilos._ResetAllProperties();
        }

        /// <summary>
        /// Dibuja el texto con el color de fuente en el formato que lleve el objeto asociado a este estilo.
        /// </summary>
        /// <param name="g">Graphics del texto que se va a dibujar.</param>
        public void DrawText(Graphics g)
        {
            // The brush uses _ColorFuente, replaced by a brush in _ColorFuenteDisabled when the
            // control is disabled.
            SolidBrush brushForeColor = new SolidBrush(this._ColorFuente);
            
            if (this._Control.Enabled == false)
            {
                brushForeColor = new SolidBrush(this._ColorFuenteDisabled);
            }
            // The text area is inset 4 px on every side: a 120x23 control gives (4,4,112,15). With
            // a width under 8 the rectangle width is negative, and the trimming loop below then
            // removes every character.
            RectangleF rectangle = new RectangleF(4, 4, this._Control.Width - 8, this._Control.Height - 8);
            // Setup string format from formatting options
            StringFormat stringFormat = new StringFormat(StringFormatFlags.LineLimit);
            // Setup show or hide of '&' prefix
            if (_bShowKeyboardCues) stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
            else stringFormat.HotkeyPrefix = HotkeyPrefix.Hide;

            // Decide on alignment options. The V only has top, middle, bottom options
            ContentAlignment ContentAlign = ContentAlignment.MiddleLeft;
            // si debo alinear el texto que pondré, lo guardo
            if (this._Control.GetType() == typeof(ewbutton))
            {
                ContentAlign = ((ewbutton)this._Control).TextAlign;
            }
            if (this._Control.GetType() == typeof(ewradiobutton))
            {
                ContentAlign = ((ewradiobutton)this._Control).TextAlign;
            }
            if (this._Control.GetType() == typeof(ewcheckbox))
            {
                ContentAlign = ((ewcheckbox)this._Control).TextAlign;
            }
            // Maps ContentAlignment to horizontal Alignment and vertical LineAlignment: Left and
            // Top become Near, Center and Middle become Center, Right and Bottom become Far.
            // BottomRight, and any value outside the named cases, falls to default and gets Far
            // and Far.
            switch (ContentAlign)
            {
                // horizontal near, vertical top
                case ContentAlignment.TopLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                // horizontal center, vertical top
                case ContentAlignment.TopCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                // horizontal far, vertical top
                case ContentAlignment.TopRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                // horizontal near, vertical center
                case ContentAlignment.MiddleLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                // horizontal center, vertical center
                case ContentAlignment.MiddleCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                // horizontal far, vertical center
                case ContentAlignment.MiddleRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                // horizontal near, vertical bottom
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;

                // horizontal center, vertical bottom
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
                // horizontal far, vertical bottom
                default:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }

            // compruebo que hay texto a pintar
            string sTextoAMostrar = (string)this._Control.Text;
            // si hay texto a mostrar
            if (!string.IsNullOrWhiteSpace(sTextoAMostrar))
            { 
                // si el texto es mayor que el control
                if (rectangle.Width < TextRenderer.MeasureText(sTextoAMostrar, this._Control.Font).Width)
                {
                    // empiezo a quitar caracteres hasta que quepa
                    string sTextoSinCaracteres = sTextoAMostrar;
                    // mientras que haya texto sin caracteres
                    while ((sTextoSinCaracteres.Length > 0) && (TextRenderer.MeasureText(sTextoSinCaracteres, this._Control.Font).Width) > rectangle.Width)
                    {
                        // quito el último caracter
                        sTextoSinCaracteres = sTextoSinCaracteres.Substring(0, sTextoSinCaracteres.Length - 1);
                    }
                    // The loop cuts one character at a time from the end and measures again until
                    // the text fits or is empty. Example: if a six-letter word measures 50 px and
                    // the area is 40 px wide, the five-letter, four-letter and shorter prefixes
                    // are tried until one measures 40 px or less. No ellipsis is added, and
                    // whitespace-only text skips the trimming. MeasureText uses GDI while
                    // DrawString uses GDI+, so the measured and drawn widths can differ slightly.
                    sTextoAMostrar = sTextoSinCaracteres;
                }
            }

            // Draw string
            g.DrawString(sTextoAMostrar, this._Control.Font, brushForeColor, rectangle, stringFormat);
        }
    }
}
