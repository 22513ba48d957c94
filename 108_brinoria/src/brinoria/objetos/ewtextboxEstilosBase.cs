/*
 * Keeps the colours of a text-like control in line with its state, switching between normal and
 * blocked colour pairs as the control is enabled, disabled or made read-only. The constructor
 * hooks the control's ForeColorChanged, BackColorChanged and EnabledChanged events, and each
 * handler funnels into _AplicarEstilo, which picks the colour pair from the control's state.
 * Colour property setters also call _AplicarEstilo, so a change shows at once. The shared
 * _AplicandoEstilo flag stops colour writes made by _AplicarEstilo from being taken as new
 * defaults. The _CargandoEstilo flag lets _ResetAllProperties set many properties without
 * repainting after each one.
 */
using System;
using log4net;
using brinoria.@global;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic.Logging;

namespace brinoria.objetos
{
    public class ewtextboxEstilosBase : EstilosBase
    {
        #region -- PROPERTIES -----
        /// <summary>
        /// Each colour is kept as a pair: the working value that the properties expose, and a
        /// default that _ResetAllProperties copies back into it.
        /// </summary>
        private Color _eColorFuente = SystemColors.ControlText;
        private Color _eDefaultColorFuente = SystemColors.ControlText;


        private Color _eColorFondo = SystemColors.Window;
        private Color _eDefaultColorFondo = SystemColors.Window;


        private Color _eColorFuenteBloqueado = SystemColors.ControlText;
        private Color _eDefaultColorFuenteBloqueado = SystemColors.ControlText;
        private Color _eColorFondoBloqueado = SystemColors.Window;
        private Color _eDefaultColorFondoBloqueado = SystemColors.Window;


        /// <summary>
        /// The constructor's SetBorderColors call replaces this initial focus colour with
        /// _eDefaultColorBorderFocus, so a new instance starts with the default focus colour.
        /// </summary>
        private Color _eColorBorderFocus = Color.FromArgb(102, 127, 128);
        private Color _eDefaultColorBorderFocus = System.Drawing.ColorTranslator.FromHtml("#008200");

        private Color _eColorBorderError = System.Drawing.ColorTranslator.FromHtml("#C7384F");
        private Color _eDefaultColorBorderError = System.Drawing.ColorTranslator.FromHtml("#C7384F");

        private Color _eColorBorder = System.Drawing.ColorTranslator.FromHtml("#668494");
        private Color _eDefaultColorBorder = System.Drawing.ColorTranslator.FromHtml("#668494");
        #endregion


        #region -- CONSTRUCTOR ----
        /// <summary>
        /// The control may be null; the font and event hooks are skipped then, but the border
        /// colours are still set.
        /// </summary>
        public ewtextboxEstilosBase(Control toControl, string tcNombreEstilo = "", string tcClasseBase = "brinoria.objetos.ewtextbox")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
            if (_Control != null)
            {
                _Control.Font = new Font("Segoe UI", 9.5F);
                _Control.ForeColorChanged += new EventHandler(_Control_ForeColorChanged);
                _Control.BackColorChanged += new EventHandler(_Control_BackColorChanged);
                _Control.EnabledChanged += new EventHandler(_Control_EnabledChanged);
            }
            // Runs after the base constructor, so these border settings replace any that base
            // setup may have left.
            SetBorderColors();

        }
        #endregion
        #region -- PROPERTIES -----
        /// <summary>
        /// The DefaultValue attributes on these flags only tell the designer what counts as
        /// unchanged. The runtime values of the two flags come from SetBorderColors and
        /// _ResetAllProperties, which both set them to true.
        /// </summary>
        [DefaultValue(true)]
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Marca el borde del control cuando tiene foco.")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color de borde de control con error")]
        public bool _AplicaEstiloBordesFoco { get; set; }

        [DefaultValue(true)]
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Marca el borde del control cuando tiene error")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color de borde de control con error")]
        public bool _AplicaEstiloBordesError { get; set; }


        /// <summary>
        /// Nothing in this class sets this flag, so it keeps the bool default of false.
        /// </summary>
        [DefaultValue(false)]
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Marca el borde del control")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color de borde")]
        public bool _AplicaEstiloBordes { get; set; }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [Localizable(false)]
        [DefaultValue(typeof(Color), "Window")]
        [System.ComponentModel.DisplayName("Color del fondo")]
        public Color _ColorFondo
        {
            // Every colour setter in this region stores the value and then reapplies the style.
            // The reapply does nothing while _CargandoEstilo is set.
            set
            {
                _eColorFondo = value;
                this._AplicarEstilo();
            }
            get
            {
                return _eColorFondo;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de primer plano del bloqueado.")]
        [Localizable(false)]
        [DefaultValue(typeof(Color), "ControlText")]
        [System.ComponentModel.DisplayName("Color de la fuente bloqueado")]
        public Color _ColorFuenteBloqueado
        {
            set
            {
                _eColorFuenteBloqueado = value;
                this._AplicarEstilo();
            }
            get
            {
                return _eColorFuenteBloqueado;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de fondo del control bloqueado.")]
        [Localizable(false)]
        [DefaultValue(typeof(Color), "Window")]
        [System.ComponentModel.DisplayName("Color del fondo bloqueado")]
        public Color _ColorFondoBloqueado
        {
            set
            {
                _eColorFondoBloqueado = value;
                this._AplicarEstilo();
            }
            get
            {
                return _eColorFondoBloqueado;
            }
        }
        #endregion
        #region -- PROPERTIES FOCUS -----
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color del borde del control cuando tenga Foco.")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color de borde de control con foco")]
        public Color _ColorBorderFocus
        {
            // Unlike the fill and font colours, the border colour setters only store the value and
            // do not reapply the style.
            set
            {
                _eColorBorderFocus = value;
            }
            get
            {
                return _eColorBorderFocus;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color del borde del control cuando tenga error.")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color de borde de control con error")]
        public Color _ColorBorderError
        {
            set
            {
                _eColorBorderError = value;
            }
            get
            {
                return _eColorBorderError;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color del borde del control.")]
        [Localizable(false)]
        [System.ComponentModel.DisplayName("Color del borde")]
        public Color _ColorBorder
        {
            set
            {
                _eColorBorder = value;
            }
            get
            {
                return _eColorBorder;
            }
        }
        #endregion


        #region -- BASE ON CHANGE --
        /// <summary>
        /// A back colour set from outside, for example in the designer, is recorded as the
        /// control's own default and then restyled. Colour writes made by _AplicarEstilo set
        /// _AplicandoEstilo first and are ignored here, so the handler does not loop.
        /// </summary>
        private void _Control_BackColorChanged(object sender, EventArgs e)
        {
            if (!_AplicandoEstilo)
            {
                _oDefaultColorFondo = _Control.BackColor;
                this._AplicarEstilo();
            }
        }
        private void _Control_ForeColorChanged(object sender, EventArgs e)
        {
            if (!_AplicandoEstilo)
            {
                _oDefaultColorFuente = _Control.ForeColor;
                this._AplicarEstilo();
            }
        }
        /// <summary>
        /// There is no guard here, because enabling or disabling never comes from _AplicarEstilo
        /// itself.
        /// </summary>
        private void _Control_EnabledChanged(object sender, EventArgs e)
        {
            this._AplicarEstilo();
        }
        #endregion

        /// <summary>
        /// Sets both border flags to true and copies the three default border colours into the
        /// working fields. The fields are written directly, so no restyle is triggered.
        /// </summary>
        private void SetBorderColors()
        {
            this._AplicaEstiloBordesError = true;
            this._AplicaEstiloBordesFoco = true;
            this._eColorBorderFocus = _eDefaultColorBorderFocus;
            this._eColorBorderError = _eDefaultColorBorderError;
            this._eColorBorder = _eDefaultColorBorder;
        }

        #region -- ALIAS BASE ETSTILO --
        /// <summary>
        /// Does nothing unless the global executable flag is set, no style is being loaded, and a
        /// control is attached. It returns true whether or not any colours were changed.
        /// </summary>
        public override bool _AplicarEstilo(PaintEventArgs e = null)
        {
            if (brinoria.@global.EW_GLOBAL._EsEjecutable && (!this._CargandoEstilo) && _Control != null)
            {
                bool isReadOnly = false;
                // ReadOnly is read only for ewtextbox and ewnumericupdown; for any other control
                // the control counts as not read-only.
                if (_Control is ewtextbox)
                {
                    isReadOnly = ((ewtextbox)_Control).ReadOnly;
                }
                else
                {
                    if (_Control is ewnumericupdown)
                    { isReadOnly = ((ewnumericupdown)_Control).ReadOnly; }
                }

                // With styles on, an enabled, editable control gets _ColorFondo/_ColorFuente, and
                // any other gets the blocked pair. For example, an enabled ewtextbox with ReadOnly
                // set to true gets _ColorFondoBloqueado and _ColorFuenteBloqueado.
                if (this._AplicarEstilos)
                {
                    this._AplicandoEstilo = true;

                    if (!isReadOnly && _Control.Enabled)
                    {
                        _Control.BackColor = _ColorFondo;
                        _Control.ForeColor = _ColorFuente;
                    }
                    else
                    {
                        _Control.BackColor = _ColorFondoBloqueado;
                        _Control.ForeColor = _ColorFuenteBloqueado;
                    }
                    this._AplicandoEstilo = false;
                }
                else
                {
                    // With styles off, an editable control gets back the colours recorded by the
                    // change handlers, and these writes are not wrapped in _AplicandoEstilo.
                    if (_Control.Enabled && !isReadOnly)
                    {
                        _Control.BackColor = _oDefaultColorFondo;
                        _Control.ForeColor = _oDefaultColorFuente;
                    }

                    else
                    {
                        // A read-only or disabled control falls back to system colours: the
                        // Control back colour in both cases, with GrayText for disabled and
                        // WindowText for enabled but read-only.
                        this._AplicandoEstilo = true;
                        _Control.BackColor = SystemColors.Control;
                        if (!_Control.Enabled)
                        {
                            _Control.ForeColor = SystemColors.GrayText;
                        }
                        else
                        {
                            _Control.ForeColor = SystemColors.WindowText;
                        }
                        this._AplicandoEstilo = false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Calls the base reset first, then restores every default in this class. _CargandoEstilo
        /// stays true during the reset, so the setters that call _AplicarEstilo do nothing until
        /// all values are in place.
        /// </summary>
        public override void _ResetAllProperties()
        {
            base._ResetAllProperties();
            this._CargandoEstilo = true;
            _ColorFuente = _eDefaultColorFuente;
            _ColorFondo = _eDefaultColorFondo;
            _ColorFuenteBloqueado = _eDefaultColorFuenteBloqueado;
            _ColorFondoBloqueado = _eDefaultColorFondoBloqueado;
            _AplicaEstiloBordesError = true;
            _AplicaEstiloBordesFoco = true;
            _ColorBorderError = _eDefaultColorBorderError;
            _ColorBorderFocus = _eDefaultColorBorderFocus;
            _ColorBorder = _eDefaultColorBorder;
            // The flag is cleared without a final _AplicarEstilo call, so the restored colours
            // reach the control only on the next restyle.
            this._CargandoEstilo = false;
        }

        /// <summary>
        /// Passes the call straight through to the base loader.
        /// </summary>
        public override void _CargarEstilo(string tcClasseBase = "")
        {
            base._CargarEstilo(tcClasseBase);
        }


        #endregion
    }
}
