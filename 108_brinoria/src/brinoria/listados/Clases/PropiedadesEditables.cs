/*
 * Defines the property objects a PropertyGrid edits for each kind of control on a customizable
 * report screen. A base class carries the business variable name and a read-only ID, and one
 * subclass per control (label, separator, combo, checked list, radio, checkbox, date, text box,
 * spinner, currency combo, button, filter) adds its own settings. Several setters call
 * __ChangeBrowsableProperty or __ChangeDisplayNameProperty on this object and carry
 * RefreshProperties.All, so editing a spinner's mask or a filter's interval flag changes which
 * related properties the grid shows or how it labels them. The file also holds a combo source
 * listing the TiposInformes names, and a modal UITypeEditor. That editor opens
 * frmMenuPersonalizable to pick a report's menu placement and writes the choice back to the
 * ListadosPersonalizables being edited.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.functions;
using brinoria.listados.Forms;
using brinoria.objetos.Widgets;

namespace brinoria.listados.Clases
{
    public class PropiedadesEditables
    {
        /// <summary>
        /// Kept out of the grid (Browsable false), so it can only be set from code.
        /// </summary>
        private string _lNombreVariable = "";
        [Category("Propiedades")]
        [Description("Nombre de la variable en la capa de negocio")]
        [DisplayName("Variable")]
        [Browsable(false)]
        [ReadOnly(true)]
        public string NombreVariable
        {
            get
            {
                return _lNombreVariable;
            }

            set
            {
                _lNombreVariable = value;
            }
        }

        /// <summary>
        /// Visible in the grid but read-only there, so users see the control's name without being
        /// able to edit it.
        /// </summary>
        private string _cId = "";
        [Category("Propiedades")]
        [Description("Nombre del control para poder usarlo desde las clases de negocio")]
        [DisplayName("ID")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string ID
        {
            get
            {
                return _cId;
            }

            set
            {
                _cId = value;
            }
        }
    }

    public class PropiedadesEditablesLabel : PropiedadesEditables
    {
        private string _lTitulo = "";
        [Category("Propiedades")]
        [Description("Título de la etiqueta")]
        [DisplayName("Título")]
        [Browsable(true)]
        public string Titulo
        {
            get
            {
                return _lTitulo;
            }

            set
            {
                _lTitulo = value;
            }
        }

        /// <summary>
        /// The default argument gives an empty title when no argument is passed;
        /// PropiedadesEditablesCheckbox relies on that call before overwriting Titulo.
        /// </summary>
        public PropiedadesEditablesLabel(string tcTitulo = "")
            : base()
        {
            Titulo = tcTitulo;
        }
    }

    public class PropiedadesEditablesSeparador : PropiedadesEditables
    {
        /// <summary>
        /// Public, static and writable; each instance copies its value into _lAltura when created,
        /// so a change affects only separators built afterwards.
        /// </summary>
        public static int _DEFAULTALTURA = 10;
        private int _lAltura = _DEFAULTALTURA;
        [Category("Propiedades")]
        [Description("Altura del separador")]
        [DisplayName("Altura")]
        [Browsable(true)]
        public int Altura
        {
            get
            {
                return _lAltura;
            }

            set
            {
                _lAltura = value;
            }
        }

        /// <summary>
        /// Any string int.TryParse rejects, including null or empty, keeps the default height: "25"
        /// gives 25, while "abc" keeps 10.
        /// </summary>
        public PropiedadesEditablesSeparador(string tcAltura)
            : base()
        {
            if (int.TryParse(tcAltura, out int nAltura))
            {
                Altura = nAltura;
            }
        }
    }

    public class PropiedadesEditablesCombo : PropiedadesEditables
    {
        private BindingList<string> _lListaOpciones = new BindingList<string>();
        [Category("Propiedades")]
        [Description("Lista de opciones que incluira el desplegable.")]
        [DisplayName("Opciones")]
        public BindingList<string> _ListaOpciones
        {
            get
            {
                return _lListaOpciones;
            }

            set
            {
                _lListaOpciones = value;
            }
        }

        /// <summary>
        /// Each instance starts with its own empty options list.
        /// </summary>
        public PropiedadesEditablesCombo() : base()
        {
            _lListaOpciones = new BindingList<string>();
        }
    }
    public class PropiedadesEditablesCheckedList : PropiedadesEditables
    {
        /// <summary>
        /// Default list height, copied into _lAltura when each instance is created.
        /// </summary>
        public static int _DEFAULTALTURA = 100;
        private int _lAltura = _DEFAULTALTURA;
        private string _lTitulo = "";

        public PropiedadesEditablesCheckedList() : base()
        {
        }
        /// <summary>
        /// A blank or whitespace title is ignored and the title stays empty; this() runs the
        /// parameterless constructor first.
        /// </summary>
        public PropiedadesEditablesCheckedList(string titulo = "") : this()
        {
            if (!string.IsNullOrWhiteSpace(titulo))
            {
                _lTitulo = titulo;
            }
        }
        /// <summary>
        /// The height comes from a string: "150" sets 150, and anything int.TryParse rejects keeps
        /// the default of 100. The title follows the same blank rule as the single-argument form.
        /// </summary>
        public PropiedadesEditablesCheckedList(string tcAltura, string titulo = "") : this()
        {
            if (int.TryParse(tcAltura, out int nAltura))
            {
                Altura = nAltura;
            }
            if (!string.IsNullOrWhiteSpace(titulo))
            {
                _lTitulo = titulo;
            }
        }


        [Category("Propiedades")]
        [Description("Altura de la lista")]
        [DisplayName("Altura")]
        [Browsable(true)]
        public int Altura
        {
            get
            {
                return _lAltura;
            }

            set
            {
                _lAltura = value;
            }
        }
        /// <summary>
        /// Shown in the grid as "Identificador", though it holds the title passed to the
        /// constructors.
        /// </summary>
        [Category("Propiedades")]
        [Description("Lista seleccionable")]
        [DisplayName("Identificador")]
        [Browsable(true)]
        public string Titulo
        {
            get
            {
                return _lTitulo;
            }

            set
            {
                _lTitulo = value;
            }
        }
    }

    public class PropiedadesEditablesRadio : PropiedadesEditables
    {
        /// <summary>
        /// This field has no initializer; only the parameterless constructor, or a non-null list
        /// passed to the other constructor, assigns it.
        /// </summary>
        private BindingList<string> _lListaOpciones;
        [Category("Propiedades")]
        [Description("Lista de opciones que incluira el desplegable.")]
        [DisplayName("Opciones")]
        public BindingList<string> _ListaOpciones
        {
            get
            {
                return _lListaOpciones;
            }

            set
            {
                _lListaOpciones = value;
            }
        }

        public PropiedadesEditablesRadio() : base()
        {
            _ListaOpciones = new BindingList<string>();
        }

        /// <summary>
        /// Passing null leaves _ListaOpciones null, while a supplied list is used as the same
        /// reference.
        /// </summary>
        public PropiedadesEditablesRadio(BindingList<string> toList = null) : base()
        {
            if (toList != null)
            {
                _ListaOpciones = toList;
            }
        }
    }

    public class PropiedadesEditablesCheckbox : PropiedadesEditablesLabel
    {
        private bool _lMarcado;
        [Category("Propiedades")]
        [Description("Valor por defecto de la casilla de verificación")]
        [DisplayName("Valor")]
        public bool Marcado
        {
            get
            {
                return _lMarcado;
            }

            set
            {
                _lMarcado = value;
            }
        }

        /// <summary>
        /// base() first runs PropiedadesEditablesLabel with its default empty title, which tcTitulo
        /// then replaces; the checkbox starts unchecked unless tlMarcado is true.
        /// </summary>
        public PropiedadesEditablesCheckbox(string tcTitulo = "", bool tlMarcado = false) : base()
        {
            Titulo = tcTitulo;
            Marcado = tlMarcado;
        }
    }

    public class PropiedadesEditablesFecha : PropiedadesEditables
    {
        /// <summary>
        /// The constructor gives every date control this title, and Titulo is hidden from the grid.
        /// </summary>
        public static string _FECHALIB = "fecha";

        public enum TiposValores
        {
            Hoy,
            Especifica
        }

        /// <summary>
        /// Defaults to Hoy, the enum's first member, which matches the constructor hiding Fecha.
        /// </summary>
        private TiposValores _lValor;
        [Category("Propiedades")]
        [Description("Valor de la fecha del selector de fecha")]
        [DisplayName("Valor")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public TiposValores Valor
        {
            get
            {
                return _lValor;
            }

            set
            {
                // The value is stored before the switch because the switch reads Valor back.
                // Especifica passes true for Fecha, while Hoy or any other value passes false, and
                // RefreshProperties.All makes the grid re-read its properties afterwards.
                _lValor = value;
                switch (Valor)
                {
                    case TiposValores.Especifica:
                        this.__ChangeBrowsableProperty("Fecha", true);
                        break;
                    case TiposValores.Hoy:
                    default:
                        this.__ChangeBrowsableProperty("Fecha", false);
                        break;
                }
            }
        }
        private System.DateTime _lFecha;
        [Category("Propiedades")]
        [Description("Fecha por defecto del selector de fecha")]
        [DisplayName("Fecha")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public System.DateTime Fecha
        {
            get
            {
                // While Valor is Hoy, the getter returns default(DateTime) whatever _lFecha holds.
                // The stored date is kept and reappears once Valor is set back to Especifica.
                switch (Valor)
                {
                    case TiposValores.Hoy:
                        return new System.DateTime();
                }
                return _lFecha;
            }

            set
            {
                _lFecha = value;
            }
        }

        private string _lTitulo = "";
        [Category("Propiedades")]
        [Description("Título de la etiqueta")]
        [DisplayName("Título")]
        [Browsable(false)]
        public string Titulo
        {
            get
            {
                return _lTitulo;
            }

            set
            {
                _lTitulo = value;
            }
        }

        public PropiedadesEditablesFecha() : base()
        {
            Titulo = _FECHALIB;
            // Passes false for Fecha to match the Hoy default, because the Valor setter does not
            // run during construction.
            this.__ChangeBrowsableProperty("Fecha", false);
        }
    }

    public class PropiedadesEditablesTextBox : PropiedadesEditables
    {
        private string _lValor = "";
        [Category("Propiedades")]
        [Description("Valor por defecto")]
        [DisplayName("Valor")]
        [Browsable(true)]
        public string Valor
        {
            get
            {
                return _lValor;
            }

            set
            {
                _lValor = value;
            }
        }

        public PropiedadesEditablesTextBox(string tcValor = "") : base()
        {
            Valor = tcValor;
        }
    }

    public class PropiedadesEditablesSpinner : PropiedadesEditables
    {
        public enum TiposMascaras
        {
            Peso,
            Precio,
            TantoPorCiento,
            Importe,
            Unidades,
            SinMascara
        }

        /// <summary>
        /// Starts at Unidades, which matches Decimales, Maximo and Minimo being declared
        /// non-browsable.
        /// </summary>
        private TiposMascaras _eMascara = TiposMascaras.Unidades;
        [Category("Propiedades")]
        [Description("Tipo de mascara que aplicar")]
        [DisplayName("Mascara")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public TiposMascaras Mascara
        {
            get
            {
                return _eMascara;
            }

            set
            {
                // Only SinMascara passes true for the three free-form limits; every real mask
                // passes false.
                if (value == TiposMascaras.SinMascara)
                {
                    this.__ChangeBrowsableProperty("Decimales", true);
                    this.__ChangeBrowsableProperty("Maximo", true);
                    this.__ChangeBrowsableProperty("Minimo", true);
                }
                else
                {
                    // The backing fields are cleared directly, bypassing the validating setters so
                    // no message box appears. Choosing any real mask, even the same one again,
                    // drops limits typed earlier.
                    _cDecimales = "";
                    _cMaximo = "";
                    _cMinimo = "";
                    this.__ChangeBrowsableProperty("Decimales", false);
                    this.__ChangeBrowsableProperty("Maximo", false);
                    this.__ChangeBrowsableProperty("Minimo", false);
                }

                _eMascara = value;
            }
        }
        private string _lValor = "";
        [Category("Propiedades")]
        [Description("Valor por defecto")]
        [DisplayName("Valor")]
        [Browsable(true)]
        public string Valor
        {
            get
            {
                return _lValor;
            }

            set
            {
                _lValor = value;
            }
        }

        private string _cDecimales = "";
        [Category("Propiedades")]
        [Description("Nº decimales cuando no se declara máscara")]
        [DisplayName("Decimales")]
        [Browsable(false)]
        public string Decimales
        {
            get
            {
                return _cDecimales;
            }

            set
            {
                // Blank values skip validation. A non-integer such as "2.5" shows an error box but
                // is still stored, so the message warns without rejecting.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!int.TryParse(value, out int nDecimales))
                    {
                        FUNCTIONS._MessageBox($"El valor establecido para la propiedad 'Decimales' del spinner \"{value}\" es incorrecto.", "Listados personalizables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                _cDecimales = value;
            }
        }
        private string _cMaximo = "";
        [Category("Propiedades")]
        [Description("Valor máximo cuando no se declara máscara")]
        [DisplayName("Máximo")]
        [Browsable(false)]
        public string Maximo
        {
            get
            {
                return _cMaximo;
            }

            set
            {
                // Parsed as a decimal under the current culture, so a fractional value the culture
                // accepts passes here although Decimales would reject it. Invalid text is reported
                // but still stored.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!decimal.TryParse(value, out decimal nMaximo))
                    {
                        FUNCTIONS._MessageBox($"El valor establecido para la propiedad 'Máximo' del spinner \"{value}\" es incorrecto.", "Listados personalizables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }

                _cMaximo = value;
            }
        }

        private string _cMinimo = "";
        [Category("Propiedades")]
        [Description("Valor mínimo cuando no se declara máscara")]
        [DisplayName("Mínimo")]
        [Browsable(false)]
        public string Minimo
        {
            get
            {
                return _cMinimo;
            }

            set
            {
                // Same rule as Maximo: blank input skips the check, and text decimal.TryParse
                // rejects is reported but kept.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!decimal.TryParse(value, out decimal nMinimo))
                    {
                        FUNCTIONS._MessageBox($"El valor establecido para la propiedad 'Mínimo' del spinner \"{value}\" es incorrecto.", "Listados personalizables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }

                _cMinimo = value;
            }
        }

        public PropiedadesEditablesSpinner(string tcValor = "") : base()
        {
        }
    }

    public class PropiedadesEditablesCmbDivisa : PropiedadesEditables
    {
        public enum DivisaVisible
        {
            Siempre,
            Compras,
            Ventas,
            Contabilidad
        }
        /// <summary>
        /// Defaults to Siempre, the enum's first member.
        /// </summary>
        private DivisaVisible _eDivisaVisible;
        [Category("Propiedades")]
        [Description("Establece la visibilidad del control")]
        [DisplayName("Visible")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public DivisaVisible VisibilidadControl
        {
            get
            {
                return _eDivisaVisible;
            }

            set
            {
                _eDivisaVisible = value;
            }
        }

        private string _cEtiqueta = "";
        [Category("Propiedades")]
        [Description("Añade una etiqueta de título al control ligada a su visibilidad")]
        [DisplayName("Etiqueta")]
        [Browsable(true)]
        public string Etiqueta
        {
            get
            {
                return _cEtiqueta;
            }

            set
            {
                _cEtiqueta = value;
            }
        }

        public PropiedadesEditablesCmbDivisa(string tcValor = "") : base()
        {
        }
    }

    public class PropiedadesEditablesButton : PropiedadesEditables
    {
        private string _lValor = "";
        [Category("Propiedades")]
        [Description("Texto del botón")]
        [DisplayName("Texto")]
        [Browsable(true)]
        public string Valor
        {
            get
            {
                return _lValor;
            }

            set
            {
                _lValor = value;
            }
        }

        public PropiedadesEditablesButton(string tcValor = "") : base()
        {
            Valor = tcValor;
        }
    }

    public class PropiedadesEditablesFiltro : PropiedadesEditables
    {
        private string _lTitulo = "";
        [Category("Propiedades")]
        [Description("Título del filtro")]
        [DisplayName("Título")]
        public string Titulo
        {
            get
            {
                return _lTitulo;
            }

            set
            {
                _lTitulo = value;
            }
        }

        /// <summary>
        /// Starts as an interval filter, which matches Desde being browsable by default.
        /// </summary>
        private bool _lIntervalo = true;
        [Category("Propiedades")]
        [Description("Define si el filtro será con intervalo (desde/hasta) o sera un filtro único.")]
        [DisplayName("Intervalo")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public bool Intervalo
        {
            get
            {
                return _lIntervalo;
            }

            set
            {
                // A real change of mode wipes both bounds before the new mode is stored; assigning
                // the current value keeps them.
                if (value != _lIntervalo)
                {
                    Desde = "";
                    Hasta = "";
                }

                // The label and visibility updates run on every assignment, even without a change.
                // In single-value mode Hasta is relabelled "Valor por defecto" and holds the only
                // value, while Desde is hidden.
                if (value)
                {
                    this.__ChangeDisplayNameProperty("Hasta", "Valor hasta");
                    this.__ChangeBrowsableProperty("Desde", true);
                }
                else
                {
                    this.__ChangeDisplayNameProperty("Hasta", "Valor por defecto");
                    this.__ChangeBrowsableProperty("Desde", false);
                }

                _lIntervalo = value;
            }
        }

        private string _lDesde = "";
        [Category("Propiedades")]
        [Description("Define el valor \"Desde\" en filtros Desde/Hasta. En filtros sin intervalo, este parámetro no se utiliza.")]
        [DisplayName("Valor desde")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public string Desde
        {
            get
            {
                return _lDesde;
            }

            set
            {
                _lDesde = value;
            }
        }

        private string _lHasta = "";
        [Category("Propiedades")]
        [Description("Define el valor \"Hasta\" en filtros Desde/Hasta, o el valor \"Único\" en filtros sin intervalo.")]
        [DisplayName("Valor hasta")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public string Hasta
        {
            get
            {
                return _lHasta;
            }

            set
            {
                _lHasta = value;
            }
        }

        public PropiedadesEditablesFiltro(string tcTitulo = "", bool tlIntervalo = true, string tcDesde = "", string tcHasta = "") : base()
        {
            Titulo = tcTitulo;
            // Intervalo is set before Desde and Hasta because a mode change clears both. With
            // ("X", false, "1", "9"), the switch from true to false empties the bounds, and then
            // Desde becomes "1" and Hasta "9", so the passed values survive.
            Intervalo = tlIntervalo;
            Desde = tcDesde;
            Hasta = tcHasta;
        }
    }

    public class cmb_TipoInforme : cmb_List
    {
        public override List<string> _CargarDatos(ITypeDescriptorContext context)
        {
            // Lists the TiposInformes names only when the context, its instance and its property
            // descriptor are all present; otherwise it defers to cmb_List's own loading.
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                return System.Enum.GetNames(typeof(TiposInformes)).ToList();
            }
            else
            {
                return base._CargarDatos(context);
            }
        }
    }

    public class Editor_ListadoMenuPersonalizable : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The Modal style makes the grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no dialog opens, and the incoming value is
            // returned unchanged.
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService)
            {
                frmMenuPersonalizable frm = new frmMenuPersonalizable();
                // context.Instance is treated as the ListadosPersonalizables being edited; its
                // title and screen are passed to the dialog as strings.
                frm._NombreInformesPersonalizables = System.Convert.ToString((context.Instance as ListadosPersonalizables)._Titulo);
                frm._Formul = System.Convert.ToString((context.Instance as ListadosPersonalizables)._Pantalla);
                if ((context.Instance as ListadosPersonalizables)._UbicacionEnMenu == UbicacionEnMenu.Addon)
                {
                    frm._IsAddon = true;
                    frm._Modulo = (context.Instance as ListadosPersonalizables)._SearchAliasDbAddon();

                    if (string.IsNullOrWhiteSpace(frm._Modulo))
                    {
                        frm._Modulo = UbicacionEnMenu.Todos.ToString().ToUpper();
                        frm._IsAddon = false;
                    }
                }
                else
                {
                    frm._Modulo = System.Convert.ToString((context.Instance as ListadosPersonalizables)._UbicacionEnMenu).ToUpper();
                }
                frm._ShowDialog();

                if (!System.Enum.TryParse(frm._Modulo, true, out UbicacionEnMenu eMenu))
                {
                    eMenu = UbicacionEnMenu.Addon;
                }

                // Only a changed placement is written to the instance. The returned display value
                // then becomes the text from Translate._This._Get for "gestion_submenus" plus an
                // asterisk, while an unchanged placement returns the original value.
                if (eMenu != (context.Instance as ListadosPersonalizables)._UbicacionEnMenu)
                {
                    (context.Instance as ListadosPersonalizables)._UbicacionEnMenu = eMenu;

                    value = $"{Translate._This._Get("gestion_submenus", "(Gestión de submenús)")}*";
                }
            }

            return value;
        }
    }
}
