/*
 * Stores the look of a button-style control for the designer: font color, corner radius, gradient
 * angle and offset, border style, and background color pairs for normal, hover, pressed and
 * disabled states. Each property keeps its value in a backing field. Unless a style is being
 * loaded (_CargandoEstilo), it then calls _Control.Invalidate so the control repaints. The font
 * color is the exception: it is stored in the base class and copied to the attached ewlabel when
 * the control is an ewcheckbox or ewradiobutton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace brinoria.objetos
{
    public partial class ewbuttonEstilosBase : EstilosBase
    {

        private bool _bShowKeyboardCues;
        /// <summary>
        /// Label that receives the font color in the _ColorFuente setter; while it is null the
        /// color is only stored locally.
        /// </summary>
        private ewlabel _oewlabel;
        public bool tenimFoco;
        public bool clicked;

        /// <summary>
        /// Backing field of _DistanciaDegradado; its designer default is 0.
        /// </summary>
        private float _nDistanciaDegradado;
        private float _nDefaultDistanciaDegradado;

        #region PROPIEDADES
        /// <summary>
        /// DefaultValue(typeof(Color), "ControlText") has the designer convert the name to a Color,
        /// so the property grid reset and serialization treat the system ControlText color as the
        /// default.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de primer plano del estilo.")]
        [Localizable(false)]
        [DisplayName("Color de la fuente")]
        [Bindable(false)]
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color _ColorFuente
        {
            // The property hides the base one with new, so it can add the label copy; reading and
            // writing both go through base._ColorFuente, so only one stored value exists.
            get { return base._ColorFuente; }
            set
            {
                // The base value is updated first, so the new color is kept even when no label
                // gets the copy; unlike the other setters this one does not invalidate _Control.
                base._ColorFuente = value;
                //Si trabaja sobre label y no sobre checkbox o radio button 
                //dejo que el label tenga la fuente del padre, sino no tienen sentido los checks o radios sin color de fuente
                if ((_Control != null && (_Control is ewcheckbox || _Control is ewradiobutton)) && (_oewlabel != null)) {
                    // All three must hold: _Control is set, it is an ewcheckbox or ewradiobutton,
                    // and a label is attached; otherwise the label keeps its own color.
                    _oewlabel._PropiedadesDeEstilos._ColorFuente = value;
                    // Re-applies the label's style, passing null, after its color changes.
                    _oewlabel._PropiedadesDeEstilos._AplicarEstilo(null);
                }
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value counts as default when resetting and
        /// serializing; it does not set _nRadioRedondeo, which holds whatever was last assigned.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Radio de los bordes redondeados.")]
        [DisplayName("Radio")]
        [DefaultValue(3)]
        public int _RadioRedondeo
        {
            get { return _nRadioRedondeo; }
            set
            {
                _nRadioRedondeo = value;
                // Skipping Invalidate while _CargandoEstilo is true avoids one repaint per
                // property during a style load; at any other time _Control must already be
                // assigned, because the setter dereferences it.
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }
        
        /// <summary>
        /// The default angle is 90f; any change goes through the same load check and invalidation
        /// as the other properties.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Ángulo con el que se pintará el degradado.")]
        [DisplayName("Ángulo del degradado")]
        [DefaultValue(90f)]
        public float _AnguloDegradado
        {
            get { return this._nAngulodegradado; }
            set
            {
                _nAngulodegradado = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// Listed under the Varios_Apariencia_Ocult category rather than Varios_Apariencia, like
        /// _EstiloDeBoton.
        /// </summary>
        [Category("Varios_Apariencia_Ocult")]
        [Description("Distancia del borde superior donde se situará el centro del degradado radial.")]
        [DisplayName("Inicio del degradado")]
        [DefaultValue(0f)]
        public float _DistanciaDegradado
        {
            get { return _nDistanciaDegradado; }
            set
            {
                _nDistanciaDegradado = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// The border style default is _EstilosDeBorde.Flat; the value is stored in
        /// _eEstiloDeBorde.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Estilo con el que se dibujará el borde del botón.")]
        [DisplayName("Estilo del borde")]
        [DefaultValue(_EstilosDeBorde.Flat)]
        public _EstilosDeBorde _EstiloDeBorde
        {
            get { return _eEstiloDeBorde; }
            set
            {
                _eEstiloDeBorde = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia_Ocult")]
        [Description("Estilo con el que se dibujará el botón.")]
        [DisplayName("Estilo")]
        [DefaultValue(_EstilosDeBotones.DegradadoLineal)]
        public _EstilosDeBotones _EstiloDeBoton
        {
            get { return _eEstiloDeBoton; }
            set
            {
                _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// Normal state pair: light ButtonFace and dark ButtonShadow by default; the hover and
        /// pressed pairs below follow the same light/dark pattern.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Color claro de fondo para estilos degradados.")]
        [DisplayName("Color claro")]
        [DefaultValue(typeof(Color), "ButtonFace")]
        public Color _ColorFondoClaro
        {
            get { return _oColorFondoClaro; }
            set
            {
                _oColorFondoClaro = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia")]
        [Description("Color oscuro de fondo para estilos degradados.")]
        [DisplayName("Color oscuro")]
        [DefaultValue(typeof(Color), "ButtonShadow")]
        public Color _ColorFondoOscuro
        {
            get { return _oColorFondoOscuro; }
            set
            {
                _oColorFondoOscuro = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia")]
        [Description("Color del borde.")]
        [DisplayName("Color del borde")]
        [DefaultValue(typeof(Color), "ActiveBorder")]
        public Color _ColorBorde
        {
            get { return this._oColorBorde; }
            set
            {
                _oColorBorde = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia")]
        [Description("Color de resalte del botón.")]
        [DisplayName("Color de resalte")]
        [DefaultValue(typeof(Color), "White")]
        public Color _ColorResalte
        {
            get { return this._oColorResalte; }
            set
            {
                _oColorResalte = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// Hover pair defaults: Control for the light color, ControlDarkDark for the dark one.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Color claro de fondo para estilos degradados cuando el ratón pasa por encima.")]
        [DisplayName("Color claro señalado")]
        [DefaultValue(typeof(Color), "Control")]
        public Color _ColorFondoClaroMouseMove
        {
            get { return this._oColorFondoClaroMouseMove; }
            set
            {
                _oColorFondoClaroMouseMove = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia")]
        [Description("Color oscuro de fondo para estilos degradados cuando el ratón pasa por encima.")]
        [DisplayName("Color oscuro señalado")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        public Color _ColorFondoOscuroMouseMove
        {
            get { return this._oColorFondoOscuroMouseMove; }
            set
            {
                _oColorFondoOscuroMouseMove = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// Pressed pair defaults: Control for the light color, ControlDark for the dark one, so
        /// hover and pressed differ only in their dark color.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Color claro de fondo para estilos degradados cuando se pulsa el ratón en él.")]
        [DisplayName("Color claro pulsado")]
        [DefaultValue(typeof(Color), "Control")]
        public Color _ColorFondoClaroMouseDown
        {
            get { return this._oColorFondoClaroMouseDown; }
            set
            {
                _oColorFondoClaroMouseDown = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        [Category("Varios_Apariencia")]
        [Description("Color oscuro de fondo para estilos degradados cuando se pulsa el ratón en él.")]
        [DisplayName("Color oscuro pulsado")]
        [DefaultValue(typeof(Color), "ControlDark")]
        public Color _ColorFondoOscuroMouseDown
        {
            get { return this._oColorFondoOscuroMouseDown; }
            set
            {
                _oColorFondoOscuroMouseDown = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// The default Purple is the color the description names as the one to become transparent
        /// when the control's image is drawn.
        /// </summary>
        [Category("Varios_Apariencia")]
        [Description("Color que se transformará en transparente para dibujar la imagen del control.")]
        [DisplayName("Color transparente")]
        [DefaultValue(typeof(Color), "Purple")]
        public Color _ColorTransparenteImagen
        {
            get { return this._oColorTransparenteImagen; }
            set
            {
                _oColorTransparenteImagen = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        /// <summary>
        /// Browsable(true) shows the property in the grid, and Bindable(false) and
        /// Localizable(false) keep it out of data-binding lists and localized resources.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [Description("Obtiene o establece el color de fondo deshabilitado.")]
        [Localizable(false)]
        [DisplayName("Color fondo deshabilitado")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "ControlLight")]
        public Color _ColorDisabled
        {
            // Returns _oColorDisabled; its designer default is ControlLight.
            get { return _oColorDisabled; }
            set
            {
                _oColorDisabled = value;
                if (!this._CargandoEstilo) _Control.Invalidate();
            }
        }

        #endregion

        #region "destructores"

        private bool disposed;

        #endregion

    }
}
