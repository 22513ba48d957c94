/*
 * Implements a CheckBox whose checked state acts as a user configuration option. Outside design
 * mode the state can come from a global variable named by _OpcionConfiguracion. It is read and
 * written through _GetValueUserOption and _SetValueUserOption, and each CheckStateChanged is
 * re-raised as OnConfigUserValueChanged. The ewbuttonEstilosBase object created in the constructor
 * supplies the font colour, which OnPaint sets just before the base paint. In edit mode a line is
 * drawn under the control after each non-client paint. Enter moves focus on as Tab would, and
 * _Clonar copies public writable properties onto a new instance by reflection.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using brinoria.interficies;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using brinoria.functions;
using brinoria.@global;
using System.Data;

namespace brinoria.objetos
{
    public class ewcheckbox : CheckBox, IConfigUserOption
    {

        #region Atributos Privados

        /// <summary>
        /// Backing field of _EditMode; while true, WndProc draws the bottom line after every
        /// WM_NCPAINT.
        /// </summary>
        private bool _lEditMode;
        private const int WM_NCPAINT = 0x85; //Mensaje que dibuja la linea de bajo del control cuando esta en modo edicion.
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Descripción del emplazamiento del checkbox")]
        public string _Descripcion = "";
        bool _bGuardarEnSettings;
        bool _bCanChangeStyle;
        #endregion

        #region Eventos Publicos
        /// <summary>
        /// Raised from the CheckStateChanged handler, which the constructor attaches only outside
        /// design mode, so no subscriber is notified while the form is being designed.
        /// </summary>
        public event EventHandler OnConfigUserValueChanged;
        #endregion

        #region Propiedades Publicas

        public bool _PermitirConfigUser
        {
            get
            {
                return _lPermitirConfigUser;
            }
            set
            {
                _lPermitirConfigUser = value;
            }
        }
        /// <summary>
        /// Starts as true, so a new checkbox allows user configuration unless a caller turns it
        /// off.
        /// </summary>
        private bool _lPermitirConfigUser = true;

        public string _DescripcionError
        {
            get { return _cDescripcionError; }
            set { _cDescripcionError = value; }
        }
        private string _cDescripcionError = "";

        public bool _EditMode
        {
            get { return _lEditMode; }
            set { _lEditMode = value; }
        }

        /// <summary>
        /// Indica si este control configuser puede no estar visible para el usuario final y es configurable por el usuario.
        /// </summary>
        public bool _EsOpcionalConfigUser { get; set; }

        /// <summary>
        /// Indica si el usuario puede configurar las opciones opcionales para para visualizar o no al usuario final.
        /// </summary>
        public bool _UsuarioPermiteConfigUser { get; set; }

        /// <summary>
        /// Descripción que se verá en la designación de control opcional para visualizar o no..
        /// </summary>
        public string _DescripcionOpcional { get; set; }


        /// <summary>
        /// Implementación IConfigUserOption
        /// </summary>
        /// <returns></returns>
        public object _GetValueUserOption()
        {
            // The value is the boxed bool of Checked, the same type _SetValueUserOption accepts,
            // so a stored value can be fed straight back.
            return Checked;
        }

        /// <summary>
        /// Implementación IConfigUserOption
        /// </summary>
        /// <param name="toValor"></param>
        public void _SetValueUserOption(object toValor)
        {
            // Only a boxed bool is accepted; null, a string such as "true" or an int 1 are ignored
            // without any change or error.
            if (toValor is bool)
            {
                // Assigning a different value raises CheckStateChanged, so
                // OnConfigUserValueChanged fires before the binding is updated on the next line.
                Checked = Convert.ToBoolean(toValor);
                this.__SetBindingPropertyValue(Checked);
            }
        }

        #endregion

        #region PropEstilos
        /// <summary>
        /// Created in the constructor, which also runs for clones, so each instance owns its own
        /// style object; _Clonar skips this property so a clone keeps its own.
        /// </summary>
        ewbuttonEstilosBase _oPropiedadesDeEstilos;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Apariencia"),
        System.ComponentModel.DisplayName("Propiedades del estilo")]
        public ewbuttonEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }
        #endregion

        #region _OpcionConfiguracion
        private string _cOpcionConfiguracion = "";

        public string _OpcionConfiguracion
        {
            get { return _cOpcionConfiguracion; }
            set
            {
                // The field must be stored before CarregaValorConfig runs, because that method
                // reads _cOpcionConfiguracion to choose which global variable to load.
                _cOpcionConfiguracion = value;
                CarregaValorConfig();
            }
        }
        #endregion

        #region public bool _GuardarEnSettings
        public bool _GuardarEnSettings
        {
            get
            {
                return _bGuardarEnSettings;
            }
            set
            {
                _bGuardarEnSettings = value;
            }
        }
        #endregion

        /// <summary>
        /// Permitir cambiar el estilo aplicado desde el diseñador.
        /// </summary>
        [System.ComponentModel.Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Permitir cambiar los estilos dentro de un form satelite."),
        System.ComponentModel.Localizable(false),
        System.ComponentModel.Browsable(true)]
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

        #region Constructor

        public ewcheckbox()
        {

            // Created first because OnPaint dereferences _PropiedadesDeEstilos without a null
            // check.
            _oPropiedadesDeEstilos = new ewbuttonEstilosBase(this, string.Empty, "brinoria.objetos.ewlabel");

            if (!this.DesignMode)
            {
                CarregaValorConfig();
                // Attached after CarregaValorConfig, so the value loaded here does not raise
                // OnConfigUserValueChanged; later loads through the _OpcionConfiguracion setter do
                // raise it.
                this.CheckStateChanged += ewcheckbox_CheckStateChanged;
            }


        }


        #endregion

        #region "Overrides"

        #region WndProc
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handles the message first, so the bottom line is drawn on top of the
            // default non-client painting.
            base.WndProc(ref m);
            //Parametros 0 en el constructor que indican los margines de la linia inferior. -4
            if (m.Msg == WM_NCPAINT && _EditMode)
            {
                this.__DrawBottomLine(false, 0, 1, -4);
            }
        }
        #endregion

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {

            // The style is skipped while a profile or style is loading or being applied, while the
            // control is hidden and when the program is not running as an executable; in those
            // cases ForeColor keeps its current value.
            if (!FUNCIONESESTILOS._CargandoPerfil &&
                this.Visible &&
                !_PropiedadesDeEstilos._CargandoEstilo &&
                !_PropiedadesDeEstilos._AplicandoEstilo &&
                EW_GLOBAL._EsEjecutable)
            {
                if (_PropiedadesDeEstilos._AplicarEstilos)
                {
                    // The flag is raised around the ForeColor assignment so that any paint
                    // triggered during that assignment skips this block.
                    _PropiedadesDeEstilos._AplicandoEstilo = true;
                    this.ForeColor = _PropiedadesDeEstilos._ColorFuente;

                    _PropiedadesDeEstilos._AplicandoEstilo = false;
                }
                else
                    this.ForeColor = _PropiedadesDeEstilos._oDefaultColorFuente;
            }

            base.OnPaint(e);
        }

        #endregion

        #endregion

        #region Events
        #region Delegados

        private delegate void SetSelectedIndexCallback(int tnIndex);

        #endregion

        private void ewcheckbox_CheckStateChanged(object sender, EventArgs e)
        {
            OnConfigUserValueChanged?.Invoke(this, new EventArgs());
        }
        #endregion

        private void CarregaValorSettings()
        {

        }

        private void CarregaValorConfig()
        {
            // Nothing loads at design time or when the option name is null, empty or blank. The
            // name is lowercased before lookup, so "MiOpcion" reads the variable "miopcion".
            // Convert.ToBoolean gives false for a null result and throws FormatException for a
            // string other than "True" or "False".
            if (EW_GLOBAL._EsEjecutable && !String.IsNullOrWhiteSpace(_cOpcionConfiguracion))
            {
                this.Checked = Convert.ToBoolean(EW_GLOBAL._GetVariable(_cOpcionConfiguracion.ToLower()));
            }
        }

        /// <summary>
        /// Retorna una copia así mísma
        /// </summary>
        /// <returns></returns>
        public ewcheckbox _Clonar()
        {
            // GetProperties() returns public properties only. Each writable one is copied from
            // this instance to the new one in reflection order, so setters with side effects, such
            // as _OpcionConfiguracion reloading its value, run on the clone as well.
            System.Reflection.PropertyInfo[] pinfoPropiedades = typeof(ewcheckbox).GetProperties();
            ewcheckbox oCheckBox = new ewcheckbox();
            foreach (System.Reflection.PropertyInfo pi in pinfoPropiedades)
            {
                if (pi.CanWrite)
                {
                    if (pi.Name != "WindowTarget" && pi.Name != "_PropiedadesDeEstilos")
                    {

                        pi.SetValue(oCheckBox, pi.GetValue(this, null), null);
                    }
                }
            }
            return oCheckBox;
        }

        #region OnKeyPress
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking the key handled and sending {TAB} turns Enter into a move to the next
                // control in tab order.
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        #endregion

    }
}
