/*
 * Holds the appearance state for a button-like control and wires it to that control's events. Each
 * setting is a current field paired with a default field that starts with the same value. Three
 * colour properties shown here store their value and repaint the control unless a style load is in
 * progress. The constructor hooks the control's keyboard, mouse, focus, enabled, forecolor and
 * paint events, and Dispose detaches the same handlers through CancelarSuscripcionEventos, so the
 * two lists must be kept in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    #region EstilosBase

    public partial class ewbuttonEstilosBase : EstilosBase
    {
        /// <summary>
        /// The setter stores the colour first and then invalidates only when _CargandoEstilo is
        /// false, so loading a whole style does not trigger one repaint per property.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "GrayText")]
        [Description("Obtiene o establece el color de la fuente para el control deshabilitado.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color fuente deshabilitado")]
        public Color _ColorFuenteDisabled
        {
            get
            {
                return _oColorFuenteDisabled;
            }
            set
            {
                _oColorFuenteDisabled = value;

                if (!_CargandoEstilo)
                {
                    _Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Unlike _ColorFuenteDisabled, this property carries no DefaultValue attribute, although
        /// its field starts as "#008200".
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de subrayado cuando está seleccionado.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color subrrayado seleccionado")]
        public Color _ColorUnderlineSelected
        {
            get
            {
                return _oColorUnderlineSelected;
            }
            set
            {
                _oColorUnderlineSelected = value;

                if (!_CargandoEstilo)
                {
                    _Control.Invalidate();
                }
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de subrayado cuando pasa el ratón por encima.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color subrrayado entering")]
        public Color _ColorUnderlineEntering
        {
            get
            {
                return _oColorUnderlineEntering;
            }
            set
            {
                _oColorUnderlineEntering = value;

                if (!_CargandoEstilo)
                {
                    _Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Public and mutable; ewbuttonEstilosBase_CheckedChanged switches it between Checked and
        /// Inactive to follow the control's Checked value.
        /// </summary>
        public ButtonState buttonState = ButtonState.Inactive; // Needed to trigger Checked ButtonState
        /// <summary>
        /// From here on, each setting has a working field and a Default twin initialised to the
        /// same value, which keeps the starting value available after the working field changes.
        /// </summary>
        private int _nRadioRedondeo = 3;
        private int _nDefaultRadioRedondeo = 3;
        private float _nAngulodegradado = 90f;
        private float _nDefaultAngulodegradado = 90f;

        private _EstilosDeBorde _eEstiloDeBorde = _EstilosDeBorde.Flat;
        private _EstilosDeBorde _eDefaultEstiloDeBorde = _EstilosDeBorde.Flat;
        private _EstilosDeBotones _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
        private _EstilosDeBotones _eDefaultEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
        private Color _oColorFondoClaro = SystemColors.ButtonFace;
        private Color _oDefaultColorFondoClaro = SystemColors.ButtonFace;
        private Color _oColorFondoOscuro = SystemColors.ButtonShadow;
        private Color _oDefaultColorFondoOscuro = SystemColors.ButtonShadow;
        private Color _oColorBorde = SystemColors.ActiveBorder;
        private Color _oDefaultColorBorde = SystemColors.ActiveBorder;
        private Color _oColorResalte = Color.White;
        private Color _oDefaultColorResalte = Color.White;
        private Color _oColorFondoClaroMouseMove = SystemColors.Control;
        private Color _oDefaultColorFondoClaroMouseMove = SystemColors.Control;
        private Color _oColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;
        private Color _oDefaultColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;
        private Color _oColorFondoClaroMouseDown = SystemColors.Control;
        private Color _oDefaultColorFondoClaroMouseDown = SystemColors.Control;
        private Color _oColorFondoOscuroMouseDown = SystemColors.ControlDark;
        private Color _oDefaultColorFondoOscuroMouseDown = SystemColors.ControlDark;
        private Color _oColorTransparenteImagen = Color.Purple;
        private Color _oDefaultColorTransparenteImagen = Color.Purple;
        private Color _oColorDisabled = SystemColors.ControlLight;
        private Color _oDefaultColorDisabled = SystemColors.ControlLight;
        private Color _oColorFuenteDisabled = SystemColors.GrayText;
        private Color _oDefaultColorFuenteDisabled = SystemColors.GrayText;
        /// <summary>
        /// ColorTranslator.FromHtml parses the six-digit hex text when the instance is created,
        /// giving an opaque Color with alpha 255.
        /// </summary>
        private Color _oColorUnderlineSelected = ColorTranslator.FromHtml("#008200");
        private Color _oDefaultColorUnderlineSelected = ColorTranslator.FromHtml("#008200");
        private Color _oColorUnderlineEntering = ColorTranslator.FromHtml("#58C0A3");
        private Color _oDefaultColorUnderlineEntering = ColorTranslator.FromHtml("#58C0A3");

        /// <summary>
        /// The base constructor runs first, with the control, the style name and the base class
        /// name, and _Control is read only after it returns.
        /// </summary>
        public ewbuttonEstilosBase(Control toControl, string tcNombreEstilo = "", string tcClasseBase = "brinoria.objetos.ewbutton")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
            // With a null control, no handler is attached and no ewlabel is created, so _oewlabel
            // stays unset.
            if (_Control != null)
            {
                Control dyncontrol = (Control)_Control;
                // This overrides whatever font the control had before the style object was built.
                dyncontrol.Font = new System.Drawing.Font("Segoe UI", 9.5F);

                // The ewcheckbox and ewradiobutton checks are separate rather than chained, so
                // each type gets its CheckedChanged hook independently.
                if (dyncontrol is ewcheckbox)
                {
                    ((ewcheckbox)dyncontrol).CheckedChanged += ewbuttonEstilosBase_CheckedChanged;
                }

                if (dyncontrol is ewradiobutton)
                {
                    ((ewradiobutton)dyncontrol).CheckedChanged += ewbuttonEstilosBase_CheckedChanged;
                }

                dyncontrol.KeyDown += _Control_KeyDown;
                dyncontrol.KeyUp += _Control_KeyUp;
                dyncontrol.MouseEnter += _Control_MouseEnter;
                dyncontrol.MouseLeave += _Control_MouseLeave;
                dyncontrol.MouseDown += _Control_MouseDown;
                dyncontrol.MouseUp += _Control_MouseUp;
                dyncontrol.GotFocus += _Control_GotFocus;
                dyncontrol.LostFocus += _Control_LostFocus;
                dyncontrol.EnabledChanged += _Control_EnabledChanged;
                dyncontrol.ForeColorChanged += _Control_ForeColorChanged;
                dyncontrol.Paint += _Control_Paint;

                // Only checkable controls get an ewlabel; ForeColorChanged and Dispose both
                // tolerate it being null.
                if (_Control is ewcheckbox || _Control is ewradiobutton)
                {
                    _oewlabel = new ewlabel();
                }
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls return at once, and handlers are removed only on
        /// the disposing path, where touching the control is valid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) { return; }

            if (disposing)
            {
                CancelarSuscripcionEventos();
                _oewlabel?.Dispose();
                _oewlabel = null;
            }

            // The flag is set before the base class is disposed, so a re-entrant Dispose call from
            // the base returns immediately.
            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each line mirrors a subscription in the constructor; removing a delegate that was never
        /// added is a no-op in C#, so running this twice is harmless.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (_Control != null)
            {
                Control dyncontrol = (Control)_Control;

                if (dyncontrol is ewcheckbox)
                {
                    ((ewcheckbox)dyncontrol).CheckedChanged -= ewbuttonEstilosBase_CheckedChanged;
                }

                if (dyncontrol is ewradiobutton)
                {
                    ((ewradiobutton)dyncontrol).CheckedChanged -= ewbuttonEstilosBase_CheckedChanged;
                }

                dyncontrol.KeyDown -= _Control_KeyDown;
                dyncontrol.KeyUp -= _Control_KeyUp;
                dyncontrol.MouseEnter -= _Control_MouseEnter;
                dyncontrol.MouseLeave -= _Control_MouseLeave;
                dyncontrol.MouseDown -= _Control_MouseDown;
                dyncontrol.MouseUp -= _Control_MouseUp;
                dyncontrol.GotFocus -= _Control_GotFocus;
                dyncontrol.LostFocus -= _Control_LostFocus;
                dyncontrol.EnabledChanged -= _Control_EnabledChanged;
                dyncontrol.ForeColorChanged -= _Control_ForeColorChanged;
                dyncontrol.Paint -= _Control_Paint;
            }
        }

        /// <summary>
        /// When the control is disabled, the handler returns before updating anything, so
        /// buttonState keeps its previous value until a later change arrives while the control is
        /// enabled.
        /// </summary>
        private void ewbuttonEstilosBase_CheckedChanged(object sender, EventArgs e)
        {
            if (!_Control.Enabled) { return; }

            // For example, checking an enabled checkbox sets buttonState to Checked, and clearing
            // it sets Inactive.
            if (_Control.Checked)
            {
                buttonState = ButtonState.Checked;
            }
            else
            {
                buttonState = ButtonState.Inactive;
            }

            // The repaint is skipped while a style is loading, the same rule the property setters
            // follow.
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// A forecolor set from outside style application becomes the new default font colour and
        /// is copied into the label's style defaults. Changes made while _AplicandoEstilo is true
        /// leave the defaults untouched, so applying a style does not overwrite them.
        /// </summary>
        private void _Control_ForeColorChanged(object sender, EventArgs e)
        {
            if (!_AplicandoEstilo)
            {
                _oDefaultColorFuente = _Control.ForeColor;
                if (_oewlabel != null)
                {
                    _oewlabel._PropiedadesDeEstilos._oDefaultColorFuente = _Control.ForeColor;
                }
            }

            // Unlike the other handlers, this one invalidates on every change, even while a style
            // is being applied.
            _Control.Invalidate();
        }
    }

    #endregion
}
