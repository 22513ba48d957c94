using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using brinoria.@global;
using System.ComponentModel;
using brinoria.functions;
using brinoria.botones;
using System.Reflection;

namespace brinoria.objetos
{
    /// <summary>
    /// Lets the style object expand in the property grid so its properties can be edited in place.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class EstilosBase : IEstilosBase, IDisposable
    {
        #region Propiedades internas y públicas IEstilosBase

        #region Privadas
        private bool _bAplicarEstilos = true;
        private Color _eColorFuente = Color.FromName("ControlText");
        private Color _eColorFondo = Color.FromName("Window");
        #endregion
        #region Internas
        /// <summary>
        /// Reset values used by _ResetAllProperties.
        /// </summary>
        internal bool _bDefaultAplicarEstilos = true;
        internal Color _oDefaultColorFuente = Color.FromName("ControlText");
        internal Color _oDefaultColorFondo = Color.FromName("Window");
        /// <summary>
        /// True while values are loaded or reset, so the _AplicarEstilos setter does not apply or
        /// repaint for each value.
        /// </summary>
        internal bool _CargandoEstilo = false;
        internal bool _AplicandoEstilo = false;
        /// <summary>
        /// Dynamic so that the type tests below and the casts work across all the custom control
        /// types.
        /// </summary>
        internal dynamic _Control = null;
        internal string _ClaseBase = "";
        internal string _NombreEstilo="";
        #endregion

        #region Públicas
        /// <summary>
        /// Obtiene o establece un valor que indica si se aplicarán estilos visuales al control
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visuales al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set
            {
                _bAplicarEstilos = value;
                // Label, text box, numeric and masked box styles are applied at once; other
                // controls only repaint and pick up the style while painting.
                if (!_CargandoEstilo)
                {
                    if (_Control != null)
                    {
                        if(_Control is ewlabel || _Control is ewtextbox || _Control is ewnumericupdown || _Control is ewmaskedtextbox)
                        {
                            _AplicarEstilo();
                        }
                        else
                        {
                            ((Control)_Control).Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el color de primer plano del estilo
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de primer plano del estilo.")]
        [Localizable(false)]
        [DisplayName("Color de la fuente")]
        public Color _ColorFuente
        {
            get
            {
                return _eColorFuente;
            }
            set
            {
                _eColorFuente = value;

                // Unlike _AplicarEstilos this setter does not check _CargandoEstilo, so every
                // colour loaded or reset calls _AplicarEstilo.
                _AplicarEstilo();
            }
        }
        #endregion
        #endregion

        #region Interface IEstilosBase****

        /// <summary>
        /// With no base class name given, the control's own runtime type name becomes the key for
        /// looking up its settings.
        /// </summary>
        public EstilosBase(Control toControl, string tcNombreEstilo = "",string tcClasseBase="")
        {
            _Control = toControl;
            if (!String.IsNullOrWhiteSpace(tcClasseBase))
            {
                _ClaseBase = tcClasseBase;
            }
            else
            {
                if (_Control != null)
                {
                    _ClaseBase = _Control.GetType().ToString();
                }
            }

            this._NombreEstilo = tcNombreEstilo;
            // The original argument is passed on, so an empty one is replaced inside _CargarEstilo
            // by the resolved _ClaseBase.
            _CargarEstilo(tcClasseBase);
        }

        /// <summary>
        /// Base version only reports whether styles are on; derived classes do the actual drawing.
        /// </summary>
        public virtual bool _AplicarEstilo(PaintEventArgs e = null)
        {
            return _AplicarEstilos;
        }

        public virtual void _ResetAllProperties()
        {
            // The flag is set first so that setting _AplicarEstilos does not apply or repaint
            // while the reset is still going on.
            this._CargandoEstilo = true;
            this._AplicarEstilos = _bDefaultAplicarEstilos;
            this._ColorFuente = _oDefaultColorFuente;

            this._CargandoEstilo = false;
        }
        #endregion


        /// <summary>
        /// Carga el estilo correspondiente a este control de los valores leidos del archivo xml de
        /// configuración de brinoria.objetos del usuario
        /// </summary>
        /// <param name="tcClasseBase">Para controles que heredan de otros controles,
        /// nos indica la clase de la que hereda
        /// En estos casos si es necesario pasarlo ya que almacenaremos y cargaremos las configuraciones de estilos basándonos en este parámetro.</param>
        /// <remarks></remarks>
        public virtual void _CargarEstilo(string tcClasseBase = "")
        {
            this._CargandoEstilo = true;

            // At design time, with no control or with no class name, nothing is loaded and the
            // current values stay.
            if (EW_GLOBAL._EsEjecutable && _Control != null && !String.IsNullOrWhiteSpace(_ClaseBase))
            {
                if (String.IsNullOrWhiteSpace(tcClasseBase))
                {
                    tcClasseBase = _ClaseBase;
                }
                System.Xml.XmlNode lxvSubTemp = FUNCIONESESTILOS._Get_Aparence_Config((object)_Control, _NombreEstilo, tcClasseBase);
                // No entry for this class: the button and tab types fall back to the settings
                // saved for ewbutton, and anything else has styles turned off.
                if (lxvSubTemp == null)
                {
                    if (_Control is btDocAceptar || _Control is btDocCancelar || _Control is btTabsMantes || _Control is brinoria.botones.UserControls.btNavegacionewbutton || _Control is ewtabcontrol)
                    {

                        lxvSubTemp = FUNCIONESESTILOS._Get_Aparence_Config((object)_Control, _NombreEstilo, "brinoria.objetos.ewbutton");
                        if (lxvSubTemp == null)
                        {
                            this._AplicarEstilos = false;
                        }
                    }
                    else
                    {
                        this._AplicarEstilos = false;
                    }
                }

                // If the lookup failed, _AplicarEstilos is false at this point, so a null node is
                // never enumerated.
                if (this._AplicarEstilos)
                {
                    foreach (XmlElement Estilo in  lxvSubTemp)
                    {
                        // Each element name has to match a public property of the runtime type,
                        // derived classes included; elements with unknown names are skipped.
                        PropertyInfo pTemp = this.GetType().GetProperty(Estilo.Name);
                        if (pTemp != null)
                        {
                            // Conversion follows the property type. Text in the wrong format
                            // throws, and a property type not listed below is left unchanged.
                            if (pTemp.PropertyType == typeof(int) || pTemp.PropertyType == typeof(Int32))
                            {
                                pTemp.SetValue(this, Convert.ToInt32(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(Int16))
                            {
                                pTemp.SetValue(this, Convert.ToInt16(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(Int64))
                            {
                                pTemp.SetValue(this, Convert.ToInt64(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(Color))
                            {
                                pTemp.SetValue(this, FUNCTIONS.Name_To_Color(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(bool))
                            {
                                pTemp.SetValue(this, Convert.ToBoolean(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(DateTime))
                            {
                                pTemp.SetValue(this, Convert.ToDateTime(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(decimal))
                            {
                                pTemp.SetValue(this, Convert.ToDecimal(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(char))
                            {
                                pTemp.SetValue(this, Convert.ToChar(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(double))
                            {
                                pTemp.SetValue(this, Convert.ToDouble(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(float))
                            {
                                pTemp.SetValue(this, Convert.ToSingle(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(string))
                            {
                                pTemp.SetValue(this, Convert.ToString(Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(_EstilosDeBotones))
                            {
                                // Enum.Parse is case sensitive here and throws on a name that is
                                // not defined.
                                pTemp.SetValue(this, (_EstilosDeBotones)Enum.Parse(typeof(_EstilosDeBotones), Estilo.InnerText), null);
                            }
                            else if (pTemp.PropertyType == typeof(_EstilosDeBorde))
                            {
                                pTemp.SetValue(this, (_EstilosDeBorde)Enum.Parse(typeof(_EstilosDeBorde), Estilo.InnerText), null);
                            }
                        }
                    }
                }
            }
            // This is not in a finally block, so an exception during the load leaves
            // _CargandoEstilo set to true.
            this._CargandoEstilo = false;
        }

        public bool PaintControl(PaintEventArgs e)
        {
            return true;
        }

        #region Miembros de IDisposable

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guards against a second Dispose call; disposing only drops the reference to the control.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    this._Control = null;
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        ~EstilosBase()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion
    }
}
