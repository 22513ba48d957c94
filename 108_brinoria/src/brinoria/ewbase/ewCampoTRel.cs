/*
 * Holds the settings for one column of a related-table grid or maintenance form. They cover how
 * the column is shown (title, visibility, width, order, masks, padding), which table field it maps
 * to and whether edits are saved. They also cover how an entered value is looked up in another
 * table and which fields receive the retrieved data. Most members are plain get/set properties
 * whose attributes feed the designer's property grid. Setting _txtCodLabel is the one step with
 * side effects: it copies the linked control's browse, maintenance and optional extra buttons into
 * the public fields that ewtextboxM reads on F4 and F5. Members marked XmlIgnore are skipped when
 * the object is written with XmlSerializer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.botones;
using brinoria.txtbox.UserControls;
using System.Xml.Serialization;
using System.Drawing;

namespace brinoria.ewbase
{
    public class ewCampoTRel
    {
        /// <summary>
        /// These start as empty strings rather than null, matching the empty-string DefaultValue on
        /// their properties, so callers can compare or concatenate them without a null check.
        /// </summary>
        private string _nombre = "";
        private string _titulo = "";
        private string _tabla = "";
        private string _campoTabla = "";
        /// <summary>
        /// Showing, saving, editing and repeating values all start allowed; each initializer equals
        /// the DefaultValue on its property, which the designer uses to decide whether a value
        /// differs from default.
        /// </summary>
        private bool _visible = true;
        private bool _updatable = true;
        private bool _editable = true;
        private bool _permiteDuplicados = true;
        /// <summary>
        /// Starts false and the padding character starts as a space, the two defaults their
        /// properties declare.
        /// </summary>
        private bool _expandirPunto = false;
        private char _relleno = ' ';
        /// <summary>
        /// Not initialized, so it starts at whichever gridColumnsTypes member has the numeric value
        /// 0.
        /// </summary>
        private gridColumnsTypes _tipoColumna;
        /// <summary>
        /// The lookup description (database, table, key and fields to fetch) starts empty in every
        /// part.
        /// </summary>
        private string _validar_Dato_BaseDatos = "";
        private string _validar_Dato_Tabla = "";
        private string _validar_Dato_Clave = "";
        private string _validar_Dato_Campos = "";
        private string _validar_Dato_CampoTRel_Asignar = ""; //campos del form a los que se le van a asignar los datos recuperados de los campos
        /// <summary>
        /// These literals are repeated in the DefaultValue attributes of _Error_Validar_Dato and
        /// _Error_Duplicados; both copies must stay identical for the designer to treat the initial
        /// text as the default.
        /// </summary>
        private string _error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        private string _error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        private string _formatString = "";
        private DataGridViewAutoSizeColumnMode _autoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        /// <summary>
        /// Same value as the floor enforced in the _MinimumWidth setter, so the field can never
        /// hold less than 5.
        /// </summary>
        private int _minimumWidth = 5;
        /// <summary>
        /// Runtime button references filled in by the _txtCodLabel setter; XmlIgnore keeps these
        /// live controls out of the serialized column definition.
        /// </summary>
        [XmlIgnore]
        public btBrowser _Browser;
        [XmlIgnore]
        public btMante _Mante;
        [XmlIgnore]
        public List<ewbutton> _BotonesAdicionales;
        private ewtxtcodlabel otxtCodLabel;
        private bool _validar_Asignar_Cargando;
        /// <summary>
        /// Declared dynamic, so members read from it (ewtextboxM reads _Estado) are bound at
        /// runtime, and a missing member or a null value only fails when that read runs.
        /// </summary>
        public dynamic _oewManteTRel;
        /// <summary>
        /// Starts null, which is also the value its DefaultValue attribute declares.
        /// </summary>
        private ewMascara _mascara;
        /// <summary>
        /// Both start at 0, which the property descriptions describe as automatic width and
        /// automatic position.
        /// </summary>
        private decimal _anchoColumna;
        private int _columnOrder;
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(string), "")]
        [Description("Nombre del objeto.")]
        [Localizable(false)]
        [DisplayName("Nombre")]
        public string _Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        [Bindable(false)]
        [Category("Apariencia")]
        [DefaultValue(typeof(string), "")]
        [Description("Título para mostrar en el encabezado de columna.")]
        [Localizable(false)]
        [DisplayName("Título")]
        public string _Titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Tabla a la que pertenece el campo.")]
        [Localizable(false)]
        [DisplayName("Tabla")]
        public string _Tabla
        {
            get { return _tabla; }
            set { _tabla = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Campo de la tabla relacionado con la columna.")]
        [Localizable(false)]
        [DisplayName("Campo")]
        public string _CampoTabla
        {
            get { return _campoTabla; }
            set { _campoTabla = value; }
        }
        [Bindable(false)]
        [Category("Comportamiento")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Determina si la columna será visible o no.")]
        [Localizable(false)]
        [DisplayName("Visible")]
        public bool _Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Determina si se guardarán los cambios del campo.")]
        [Localizable(false)]
        [DisplayName("Actualizable")]
        public bool _Updatable
        {
            get { return _updatable; }
            set { _updatable = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Determina si se podrá editar la columna.")]
        [Localizable(false)]
        [DisplayName("Editable")]
        public bool _Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Determina si se podrá repetir el mismo valor en diferentes registros.")]
        [Localizable(false)]
        [DisplayName("Permite duplicados")]
        public bool _PermiteDuplicados
        {
            get { return _permiteDuplicados; }
            set { _permiteDuplicados = value; }
        }
        [Bindable(false)]
        [Category("Comportamiento")]
        [DefaultValue(typeof(bool), "false")]
        [Description("Introduce 0 en la posición del . hasta la longitud del campo.")]
        [Localizable(false)]
        [DisplayName("Expandir punto")]
        public bool _ExpandirPunto
        {
            get { return _expandirPunto; }
            set { _expandirPunto = value; }
        }
        [Bindable(false)]
        [Category("Comportamiento")]
        [DefaultValue(typeof(char), "' '")]
        [Description("Introduce tantos carácteres al inicio del campo hasta la longitud del campo.")]
        [Localizable(false)]
        [DisplayName("Carácter relleno")]
        public char _Relleno
        {
            get { return _relleno; }
            set { _relleno = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(gridColumnsTypes), "Texto")]
        [Description("Tipo de columna.")]
        [Localizable(false)]
        [DisplayName("Tipo")]
        public gridColumnsTypes _TipoColumna
        {
            get { return _tipoColumna; }
            set { _tipoColumna = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [Description("txtCodLabel enlazado. Sólo en estilo mantenimiento")]
        [Localizable(false)]
        [Browsable(false)]
        [XmlIgnore]
        public ewtxtcodlabel _txtCodLabel
        {
            get { return otxtCodLabel; }
            // Assigning null stores null but leaves _Browser, _Mante and _BotonesAdicionales
            // holding whatever an earlier assignment put there.
            set
            {
                otxtCodLabel = value;
                if (otxtCodLabel != null)
                {
                    // Only references are copied, so _Browser, _Mante and the button list are the
                    // same objects the linked control uses, and changes through either side are
                    // seen by both.
                    _Browser = otxtCodLabel._btBrowser;
                    _Mante = otxtCodLabel._btMante;
                    // When the control does not show extra buttons, _BotonesAdicionales is left
                    // unchanged, which is null unless an earlier control supplied a list.
                    if (otxtCodLabel._MostrarBotonesAdicionales)
                    {
                        _BotonesAdicionales = otxtCodLabel._BotonesAdicionales;
                    }
                }
            }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Base de datos donde se validará si el dato existe.")]
        [Localizable(false)]
        [DisplayName("Base datos validar")]
        public string _Validar_Dato_BaseDatos
        {
            get { return _validar_Dato_BaseDatos; }
            set { _validar_Dato_BaseDatos = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Tabla donde se validará si el dato existe.")]
        [Localizable(false)]
        [DisplayName("Tabla validar")]
        public string _Validar_Dato_Tabla
        {
            get { return _validar_Dato_Tabla; }
            set { _validar_Dato_Tabla = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Clave por la cual se buscará el valor a la tabla de validación.")]
        [Localizable(false)]
        [DisplayName("Clave validar")]
        public string _Validar_Dato_Clave
        {
            get { return _validar_Dato_Clave; }
            set { _validar_Dato_Clave = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Campos que se recuperarán en la consulta de validación.")]
        [Localizable(false)]
        [DisplayName("Campos recuperar")]
        public string _Validar_Dato_Campos
        {
            get { return _validar_Dato_Campos; }
            set { _validar_Dato_Campos = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "")]
        [Description("Destino de los valores recuperados en la consulta de validación.")]
        [Localizable(false)]
        [DisplayName("Campos asignar")]
        public string _Validar_Dato_CampoTRel_Asignar
        {
            get { return _validar_Dato_CampoTRel_Asignar; }
            set { _validar_Dato_CampoTRel_Asignar = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.")]
        [Description("Mensaje de error que se mostrará al insertar un dato no válido.")]
        [Localizable(false)]
        [DisplayName("Dato no válido mensaje")]
        public string _Error_Validar_Dato
        {
            get { return _error_Validar_Dato; }
            set { _error_Validar_Dato = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(string), "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.")]
        [Description("Mensaje de error que se mostrará al insertar un valor duplicado.")]
        [Localizable(false)]
        [DisplayName("Valor duplicado mensaje")]
        public string _Error_Duplicados
        {
            get { return _error_Duplicados; }
            set { _error_Duplicados = value; }
        }
        [Bindable(false)]
        [Category("Datos")]
        [DefaultValue(typeof(bool), "false")]
        [Description("Indica si se buscará el dato en la tabla correspondiente mientras se cargan los datos (Load()).")]
        [Localizable(false)]
        [DisplayName("Validar cargando")]
        public bool _Validar_Asignar_Cargando
        {
            get { return _validar_Asignar_Cargando; }
            set { _validar_Asignar_Cargando = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(ewMascara), null)]
        [Description("Máscara para columnas numéricas.")]
        [Localizable(false)]
        [DisplayName("Máscara números")]
        public ewMascara _Mascara
        {
            get { return _mascara; }
            set { _mascara = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(string), "")]
        [Description("Máscara para columnas de tipo TextoFormateado.")]
        [Localizable(false)]
        [DisplayName("Máscara texto")]
        public string _FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }
        [Bindable(false)]
        [Category("Comportamiento")]
        [DefaultValue(typeof(int), "0")]
        [Description("Permite indicar el ancho en carácteres estándar 'A' que va a tener al columna en el grid. 0 -> automático.")]
        [Localizable(false)]
        [DisplayName("Ancho columna")]
        public decimal _AnchoColumna
        {
            get { return _anchoColumna; }
            set { _anchoColumna = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "0")]
        [Description("Posición en que se presentará la columna. 0 -> automático.")]
        [Localizable(false)]
        [DisplayName("Posición columna")]
        public int _ColumnOrder
        {
            get { return _columnOrder; }
            set { _columnOrder = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(DataGridViewAutoSizeColumnMode), "None")]
        [Description("Permite indicar que la columna autoajuste su tamaño.")]
        [Localizable(false)]
        [DisplayName("AutoSizeColumnMode")]
        public DataGridViewAutoSizeColumnMode _AutoModeSizeColumna
        {
            get { return _autoModeSizeColumna; }
            set { _autoModeSizeColumna = value; }
        }
        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "5")]
        [Description("Permite indicar el tamaño mínimo en pixeles de la columna.")]
        [Localizable(false)]
        [DisplayName("MinimumSize")]
        public int _MinimumWidth
        {
            get { return _minimumWidth; }
            set
            {
                // Values below 5 are raised to 5: for example 3 or 0 become 5, while 80 is stored
                // as 80.
                if (value < 5)
                {
                    value = 5;
                }
                _minimumWidth = value;
            }
        }
        /// <summary>
        /// Starts null and is marked XmlIgnore, so images must be assigned again at runtime after
        /// the settings are loaded from XML.
        /// </summary>
        private Dictionary<string, Image> listimages = null;
        [XmlIgnore]
        public Dictionary<string, Image> _ListImages
        {
            get { return listimages; }
            set { listimages = value; }
        }
        /// <summary>
        /// Public fields without designer attributes; both start null until assigned.
        /// </summary>
        public List<object> _ComboValues;
        public string _TextButton;

        /// <summary>
        /// In each of these two-value enums No is 0 and Si is 1, by declaration order.
        /// </summary>
        public enum Updatable { No, Si }
        public enum Editable { No, Si }
        public enum Visible { No, Si }
        public enum PermiteDuplicados { No, Si }
    }
}
