/*
 * Gathers the per-company stock settings from EW_GLOBAL into read-only properties: decimal masks,
 * feature flags, code lengths, quantity captions and the costing mode. It also builds grid column
 * definitions and article stock lookups from them. The constructor creates the three mask objects
 * and then calls InicializarPropiedades, which fills every setting and replaces _DefColumnas.
 * Reading _Empresa runs that initialization again whenever the company variable has changed.
 * DefColumnas keeps a reference to its owner and reads captions and masks at the moment each
 * column is requested, while _Obtener_Stock reuses one StockArt object across calls as long as the
 * warehouse and date stay the same.
 */
using System;



using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;


namespace  velnetor
{
    /// <summary>
    /// Clase que proporciona información, funciones y métodos de uso general en los diferentes
    /// documentos de Stock. Se utiliza de base tanto en documentos de sobre mesa como independientes.
    /// </summary>
    public class FuncsDocsStock
    {
        /// <summary>
        /// Clase que proporciona definiciones de columnas concretas para el uso en los maestros
        /// del documento de Stock. Por ejemplo encargos de venta.
        /// </summary>
        public class DefColumnas
        {
            /// <summary>
            /// Owner whose captions and masks the _Cajas, _Peso, _Unidades and _Coste getters read
            /// at access time, so a column requested after a re-initialization picks up the current
            /// company's values.
            /// </summary>
            private FuncsDocsStock funcsdocsstock;
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Articulo
            /// </summary>
            public ewCampoTRel _Articulo
            {
                // Each read builds a brand new definition, so changes made to a returned object
                // never reach later reads; the same holds for every column getter in this class.
                get
                {
                    ewCampoTRel Articulo = new ewCampoTRel();
                    Articulo._Nombre = "_Articulo";
                    Articulo._CampoTabla = "Articulo";
                    Articulo._AnchoColumna = 7;
                    Articulo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    Articulo._Editable = true;
                    Articulo._Error_Duplicados = "Ha introducido un artículo que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    Articulo._Error_Validar_Dato = "Ha introducido un código que no se ha encontrado en el mantenimiento de artículos.";
                    Articulo._ExpandirPunto = false;
                    Articulo._FormatString = "";
                    // Among the columns built here, this is the only one with duplicates
                    // disallowed; _Error_Duplicados holds the text for that case.
                    Articulo._PermiteDuplicados = false;
                    Articulo._TipoColumna = gridColumnsTypes.Texto;
                    Articulo._Titulo = "Artículo";
                    Articulo._Updatable = true;
                    Articulo._Validar_Asignar_Cargando = false;
                    // Validation is set against table articulo in the GESTION database by CODIGO
                    // with field NOMBRE, and _Validar_Dato_CampoTRel_Asignar names _Nombre, which
                    // is exactly the _Nombre given to the definition built by the _Nombre
                    // property; the two columns are linked only by that string, so renaming either
                    // side breaks the link.
                    Articulo._Validar_Dato_BaseDatos = "GESTION";
                    Articulo._Validar_Dato_Campos = "NOMBRE";
                    Articulo._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                    Articulo._Validar_Dato_Clave = "CODIGO";
                    Articulo._Validar_Dato_Tabla = "articulo";
                    Articulo._Visible = true;
                    // The browser lists Codigo and Nombre from articulo in GESTION, with Nombre as
                    // _Campo_Predet and CODIGO as the key.
                    Articulo._Browser = new brinoria.botones.btBrowser();
                    Articulo._Browser._Campos = "Codigo,Nombre";
                    Articulo._Browser._Campo_Predet = "Nombre";
                    Articulo._Browser._Clave = "CODIGO";
                    Articulo._Browser._DataBase = "GESTION";
                    Articulo._Browser._Tabla = "articulo";
                    Articulo._Browser._Titulo = "Buscar ARTICULO";
                    Articulo._Browser._Titulos_Campos = "Código,Nombre";
                    // The condition is appended with += to whatever the new browser starts with,
                    // restricting the listing to rows with BAJA = 0, whereas the size and colour
                    // browsers assign an empty condition instead.
                    Articulo._Browser._Condicion += " BAJA = 0 ";
                    // The maintenance button uses the name ARTICULO; the size and colour columns
                    // set TALLAS and COLORES the same way.
                    Articulo._Mante = new brinoria.botones.btMante();
                    Articulo._Mante._NombreManteNet = "ARTICULO";
                    return Articulo;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Nombre de Articulo
            /// </summary>
            public ewCampoTRel _Nombre
            {
                get
                {
                    // Description column with every _Validar_Dato_* value empty and no browser or
                    // maintenance button, so nothing typed here is looked up; its width of 35 is
                    // the widest of the definitions in this class.
                    ewCampoTRel NombreArticulo = new ewCampoTRel();
                    NombreArticulo._Nombre = "_Nombre";
                    NombreArticulo._CampoTabla = "Nombre";
                    NombreArticulo._AnchoColumna = 35;
                    NombreArticulo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    NombreArticulo._Editable = true;
                    NombreArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    NombreArticulo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    NombreArticulo._ExpandirPunto = false;
                    NombreArticulo._FormatString = "";
                    NombreArticulo._PermiteDuplicados = true;
                    NombreArticulo._TipoColumna = gridColumnsTypes.Texto;
                    NombreArticulo._Titulo = "Definición";
                    NombreArticulo._Updatable = true;
                    NombreArticulo._Validar_Asignar_Cargando = false;
                    NombreArticulo._Validar_Dato_BaseDatos = "";
                    NombreArticulo._Validar_Dato_Campos = "";
                    NombreArticulo._Validar_Dato_CampoTRel_Asignar = "";
                    NombreArticulo._Validar_Dato_Clave = "";
                    NombreArticulo._Validar_Dato_Tabla = "";
                    NombreArticulo._Visible = true;
                    return NombreArticulo;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Talla
            /// </summary>
            public ewCampoTRel _Talla
            {
                get
                {
                    // Size codes get no validation on entry, since all _Validar_Dato_* values are
                    // empty, but they do get a browser over table TALLAS in the COMUNES database,
                    // keyed on CODIGO and with CODIGO as _Campo_Predet.
                    ewCampoTRel ActTalla = new ewCampoTRel();
                    ActTalla._Nombre = "_Talla";
                    ActTalla._CampoTabla = "Talla";
                    ActTalla._AnchoColumna = 7;
                    ActTalla._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    ActTalla._Editable = true;
                    ActTalla._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ActTalla._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ActTalla._ExpandirPunto = false;
                    ActTalla._FormatString = "";
                    ActTalla._PermiteDuplicados = true;
                    ActTalla._TipoColumna = gridColumnsTypes.Texto;
                    ActTalla._Titulo = "Talla";
                    ActTalla._Updatable = true;
                    ActTalla._Validar_Asignar_Cargando = false;
                    ActTalla._Validar_Dato_BaseDatos = "";
                    ActTalla._Validar_Dato_Campos = "";
                    ActTalla._Validar_Dato_CampoTRel_Asignar = "";
                    ActTalla._Validar_Dato_Clave = "";
                    ActTalla._Validar_Dato_Tabla = "";
                    ActTalla._Visible = true;
                    ActTalla._Browser = new brinoria.botones.btBrowser();
                    ActTalla._Browser._Campo_Predet = "CODIGO";
                    ActTalla._Browser._Campos = "CODIGO,NOMBRE";
                    ActTalla._Browser._Clave = "CODIGO";
                    ActTalla._Browser._Condicion = "";
                    ActTalla._Browser._DataBase = "COMUNES";
                    ActTalla._Browser._Tabla = "TALLAS";
                    ActTalla._Browser._Titulo = "Listado de tallas";
                    ActTalla._Browser._Titulos_Campos = "Código, Nombre";
                    ActTalla._Mante = new brinoria.botones.btMante();
                    ActTalla._Mante._NombreManteNet = "TALLAS";
                    return ActTalla;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Color
            /// </summary>
            public ewCampoTRel _Color
            {
                get
                {
                    // Built the same way as _Talla except for the name, field, title, table
                    // COLORES and maintenance name COLORES.
                    ewCampoTRel ActColor = new ewCampoTRel();
                    ActColor._Nombre = "_Color";
                    ActColor._CampoTabla = "Color";
                    ActColor._AnchoColumna = 7;
                    ActColor._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    ActColor._Editable = true;
                    ActColor._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ActColor._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ActColor._ExpandirPunto = false;
                    ActColor._FormatString = "";
                    ActColor._PermiteDuplicados = true;
                    ActColor._TipoColumna = gridColumnsTypes.Texto;
                    ActColor._Titulo = "Color";
                    ActColor._Updatable = true;
                    ActColor._Validar_Asignar_Cargando = false;
                    ActColor._Validar_Dato_BaseDatos = "";
                    ActColor._Validar_Dato_Campos = "";
                    ActColor._Validar_Dato_CampoTRel_Asignar = "";
                    ActColor._Validar_Dato_Clave = "";
                    ActColor._Validar_Dato_Tabla = "";
                    ActColor._Visible = true;
                    ActColor._Browser = new brinoria.botones.btBrowser();
                    ActColor._Browser._Campo_Predet = "CODIGO";
                    ActColor._Browser._Campos = "CODIGO,NOMBRE";
                    ActColor._Browser._Clave = "CODIGO";
                    ActColor._Browser._Condicion = "";
                    ActColor._Browser._DataBase = "COMUNES";
                    ActColor._Browser._Tabla = "COLORES";
                    ActColor._Browser._Titulo = "Listado de colores";
                    ActColor._Browser._Titulos_Campos = "Código, Nombre";
                    ActColor._Mante = new brinoria.botones.btMante();
                    ActColor._Mante._NombreManteNet = "COLORES";
                    return ActColor;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Cajas
            /// </summary>
            public ewCampoTRel _Cajas
            {
                get
                {
                    // Numeric column whose width comes from _AnchoColumnaNumerica at read time;
                    // that field is public and starts at 8, so changing it before requesting the
                    // column changes the width of _Cajas, _Peso, _Unidades and _Coste alike.
                    ewCampoTRel CntCajas = new ewCampoTRel();
                    CntCajas._Nombre = "_Cajas";
                    CntCajas._CampoTabla = "Cajas";
                    CntCajas._AnchoColumna = _AnchoColumnaNumerica;
                    CntCajas._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    CntCajas._Editable = true;
                    CntCajas._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    CntCajas._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    CntCajas._ExpandirPunto = false;
                    CntCajas._FormatString = "";
                    CntCajas._PermiteDuplicados = true;
                    CntCajas._TipoColumna = gridColumnsTypes.Número;
                    // The caption comes from the owner's _DesCajas, which is Nº Agrup. when both
                    // _Torbetro and _Cajas are true and otherwise the trimmed wc_descajas setting.
                    CntCajas._Titulo = funcsdocsstock._DesCajas;
                    CntCajas._Updatable = true;
                    CntCajas._Validar_Asignar_Cargando = false;
                    CntCajas._Validar_Dato_BaseDatos = "";
                    CntCajas._Validar_Dato_Campos = "";
                    CntCajas._Validar_Dato_CampoTRel_Asignar = "";
                    CntCajas._Validar_Dato_Clave = "";
                    CntCajas._Validar_Dato_Tabla = "";
                    CntCajas._Visible = true;
                    // _Cajas and _Unidades both take the units mask, while _Peso takes the weight
                    // mask and _Coste the price mask.
                    CntCajas._Mascara = funcsdocsstock._MascaraUnidades;
                    return CntCajas;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Peso
            /// </summary>
            public ewCampoTRel _Peso
            {
                get
                {
                    ewCampoTRel CntPeso = new ewCampoTRel();
                    CntPeso._Nombre = "_Peso";
                    CntPeso._CampoTabla = "Peso";
                    CntPeso._AnchoColumna = _AnchoColumnaNumerica;
                    CntPeso._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    CntPeso._Editable = true;
                    CntPeso._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    CntPeso._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    CntPeso._ExpandirPunto = false;
                    CntPeso._FormatString = "";
                    CntPeso._PermiteDuplicados = true;
                    CntPeso._TipoColumna = gridColumnsTypes.Número;
                    // Weight keeps the fixed caption Peso, unlike _Cajas and _Unidades, whose
                    // captions depend on company settings.
                    CntPeso._Titulo = "Peso";
                    CntPeso._Updatable = true;
                    CntPeso._Validar_Asignar_Cargando = false;
                    CntPeso._Validar_Dato_BaseDatos = "";
                    CntPeso._Validar_Dato_Campos = "";
                    CntPeso._Validar_Dato_CampoTRel_Asignar = "";
                    CntPeso._Validar_Dato_Clave = "";
                    CntPeso._Validar_Dato_Tabla = "";
                    CntPeso._Visible = true;
                    CntPeso._Mascara = funcsdocsstock._MascaraPeso;
                    return CntPeso;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Unidades
            /// </summary>
            public ewCampoTRel _Unidades
            {
                get
                {
                    ewCampoTRel CntUnidades = new ewCampoTRel();
                    CntUnidades._Nombre = "_Unidades";
                    CntUnidades._CampoTabla = "Unidades";
                    CntUnidades._AnchoColumna = _AnchoColumnaNumerica;
                    CntUnidades._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    CntUnidades._Editable = true;
                    CntUnidades._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    CntUnidades._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    CntUnidades._ExpandirPunto = false;
                    CntUnidades._FormatString = "";
                    CntUnidades._PermiteDuplicados = true;
                    CntUnidades._TipoColumna = gridColumnsTypes.Número;
                    // If wc_desunidades is null this caption ends up empty, because
                    // Convert.ToString(null) returns String.Empty before the Trim in
                    // InicializarPropiedades.
                    CntUnidades._Titulo = funcsdocsstock._DesUnidades;
                    CntUnidades._Updatable = true;
                    CntUnidades._Validar_Asignar_Cargando = false;
                    CntUnidades._Validar_Dato_BaseDatos = "";
                    CntUnidades._Validar_Dato_Campos = "";
                    CntUnidades._Validar_Dato_CampoTRel_Asignar = "";
                    CntUnidades._Validar_Dato_Clave = "";
                    CntUnidades._Validar_Dato_Tabla = "";
                    CntUnidades._Visible = true;
                    CntUnidades._Mascara = funcsdocsstock._MascaraUnidades;
                    return CntUnidades;
                }
            }
            /// <summary>
            /// Construye un objeto de tipo CampoTRel para Precio de Coste
            /// </summary>
            public ewCampoTRel _Coste
            {
                get
                {
                    ewCampoTRel PreCoste = new ewCampoTRel();
                    PreCoste._Nombre = "_Coste";
                    // This is the only definition here with an empty _CampoTabla and with both
                    // _Editable and _Updatable false, so it names no table field and accepts no
                    // edits.
                    PreCoste._CampoTabla = "";
                    PreCoste._AnchoColumna = _AnchoColumnaNumerica;
                    PreCoste._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    PreCoste._Editable = false;
                    PreCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    PreCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    PreCoste._ExpandirPunto = false;
                    PreCoste._FormatString = "";
                    PreCoste._PermiteDuplicados = true;
                    PreCoste._TipoColumna = gridColumnsTypes.Número;
                    PreCoste._Titulo = "Valoración";
                    PreCoste._Updatable = false;
                    PreCoste._Validar_Asignar_Cargando = false;
                    PreCoste._Validar_Dato_BaseDatos = "";
                    PreCoste._Validar_Dato_Campos = "";
                    PreCoste._Validar_Dato_CampoTRel_Asignar = "";
                    PreCoste._Validar_Dato_Clave = "";
                    PreCoste._Validar_Dato_Tabla = "";
                    PreCoste._Visible = true;
                    // Uses the mask read from wc_precioven whatever the _Valoracion mode is.
                    PreCoste._Mascara = funcsdocsstock._MascaraPrecio;
                    return PreCoste;
                }
            }

            /// <summary>
            /// Ancho de las columnas numéricas
            /// </summary>
            public int _AnchoColumnaNumerica = 8;

            /// <summary>
            /// Constructor para inicializar variables de la clase
            /// </summary>
            public DefColumnas(FuncsDocsStock funcsDocsStock)
            {
                // Only the owner reference is stored and no settings are copied, which is why the
                // getters see later changes the owner makes.
                this.funcsdocsstock = funcsDocsStock;
            }
        }

        /// <summary>
        /// Mascara de decimales para unidades
        /// </summary>
        public ewMascara _MascaraUnidades { get; private set; }

        /// <summary>
        /// Mascara de decimales para precios
        /// </summary>
        public ewMascara _MascaraPrecio { get; private set; }

        /// <summary>
        /// Mascara de decimales para pesos
        /// </summary>
        public ewMascara _MascaraPeso { get; private set; }

        /// <summary>
        /// Definiciones de columnas concretas para uso en maestros
        /// </summary>
        public FuncsDocsStock.DefColumnas _DefColumnas;

        /// <summary>
        /// Valor que define si hay que usar pesos
        /// </summary>
        public bool _Peso { get; private set; }

        /// <summary>
        /// Valor que define si hay que usar colores
        /// </summary>
        public bool _Color { get; private set; }

        /// <summary>
        /// Valor que define si hay que usar cajas
        /// </summary>
        public bool _Cajas { get; private set; }

        /// <summary>
        /// Valor que define si hay que usar series
        /// </summary>
        public bool _Series { get; private set; }

        /// <summary>
        /// Valor que define si hay que usar lotes
        /// </summary>
        public bool _Lotes { get; private set; }

        /// <summary>
        /// Tamaño de los códigos de color
        /// </summary>
        public int _LenColor { get; private set; }

        /// <summary>
        /// Tamaño de los códigos de talla
        /// </summary>
        public int _LenTalla { get; private set; }

        /// <summary>
        /// Tamaño de los códigos de artículos
        /// </summary>
        public int _LenArticulo { get; private set; }

        /// <summary>
        /// Tamaño de los códigos de barras
        /// </summary>
        public int _LenBarras { get; private set; }

        /// <summary>
        /// Tamaño de los códigos en las definiciones
        /// </summary>
        public int _LenDefinicion { get; private set; }

        /// <summary>
        /// Valor que define si la empresa es de construccion
        /// </summary>
        public bool _Torbetro { get; private set; }

        /// <summary>
        /// Valor que define si la empresa opera en Panamá
        /// </summary>
        public bool _Operari { get; private set; }

        /// <summary>
        /// Descripción a utilizar para el campo cajas o paquetes
        /// </summary>
        public string _DesCajas { get; private set; }

        /// <summary>
        /// Descripción a utilizar para el campo Unidades normalmente varía el campo a metros
        /// </summary>
        public string _DesUnidades { get; private set; }

        /// <summary>
        /// Determina si la empresa utiliza obras
        /// </summary>
        public bool _Obras { get; private set; } 

        /// <summary>
        /// Determina si es una empresa normal. No es de construcción
        /// </summary>
        public bool _EmpresaNormal { get; private set; }

        /// <summary>
        /// La empresa en la que estamos
        /// </summary>
        public string _Empresa
        {
            get
            {
                // ToString is called directly on the variable, so a null wc_empresa throws
                // NullReferenceException rather than yielding an empty code.
                string empresaactual = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                // The constructor never sets empresa, so the first read re-runs
                // InicializarPropiedades whenever the current company differs from the field's
                // initial value. After that, later reads re-run it only on a company switch, which
                // refreshes flags, masks and _DefColumnas as a side effect of a getter.
                if (this.empresa != empresaactual)
                {
                    this.empresa = empresaactual;
                    InicializarPropiedades();
                }
                return empresa;
            }
        }
        /// <summary>
        /// Company code for which the current settings were loaded; _Empresa compares it with
        /// wc_empresa on every read.
        /// </summary>
        private string empresa = "";

        /// <summary>
        /// Tipos de coste posibles
        /// </summary>
        public enum _TipoCoste
        {
            /// <summary>
            /// Coste según último coste
            /// </summary>
            UltimoCoste = 2,
            /// <summary>
            /// Coste de precio medio de stock
            /// </summary>
            PrecioMedioStock = 1,
            /// <summary>
            /// Coste de precio medio de compra
            /// </summary>
            PrecioMedioCompra = 3
        }


        /// <summary>
        /// Valoración a utilizar en los documentos
        /// </summary>
        public _TipoCoste _Valoracion = _TipoCoste.UltimoCoste;

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public FuncsDocsStock()
        {
            // The masks are created only here, and InicializarPropiedades only sets their
            // _Mascara_VFP, so they must exist before the first initialization call;
            // re-initialization updates these same instances rather than replacing them.
            _MascaraUnidades = new ewMascara();
            _MascaraPrecio = new ewMascara();
            _MascaraPeso = new ewMascara();

            // Settings are loaded without touching empresa, so nothing records which company they
            // belong to until _Empresa is first read.
            InicializarPropiedades();
        }

        private void InicializarPropiedades()
        {
            // Convert.ToString turns a null mask value into an empty string instead of throwing.
            _MascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
            _MascaraPrecio._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
            _MascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

            // Convert.ToBoolean returns false for a null variable, so a missing flag reads as
            // false; a string other than true or false throws FormatException.
            _Peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            _Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            _Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            _Series = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
            // Unlike the other flags, _Lotes comes from a LotesConfig object: a value of another
            // type throws InvalidCastException, and a null value throws rather than defaulting to
            // false.
            _Lotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            _Operari = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            _Obras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            _EmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

            _LenColor = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
            _LenTalla = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            // The article and barcode lengths go through Convert.ToInt16, so values outside -32768
            // to 32767 throw OverflowException, while the colour, size and definition lengths are
            // assigned directly.
            _LenArticulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
            _LenBarras = Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_barras));
            _LenDefinicion = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);

            // Must stay after the _Torbetro and _Cajas assignments, because the condition reads
            // them. With both true the caption is Nº Agrup.; otherwise wc_descajas is read with
            // Cajas passed as the second argument to _GetVariable, then trimmed.
            _DesCajas = _Torbetro && _Cajas ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
            _DesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
            // A new DefColumnas replaces the previous one on every initialization, so a reference
            // kept from before still points at the old instance, though that instance reads the
            // same owner.
            _DefColumnas = new DefColumnas(this);

            // The flags are tested in order, so with wl_albCost and wl_pmComp both true
            // PrecioMedioStock wins, and with neither true the mode is UltimoCoste. Any value
            // written to the public _Valoracion field is overwritten on each re-initialization.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albCost")))
            {
                _Valoracion = _TipoCoste.PrecioMedioStock;
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pmComp")))
            {
                _Valoracion = _TipoCoste.PrecioMedioCompra;
            }
            else
            {
                _Valoracion = _TipoCoste.UltimoCoste;
            }
        }

        /// <summary>
        /// Recalcula los stocks
        /// </summary>
        public virtual void _Recalcular_Stock()
        {
            // A new Recalculo_Stocks is created on every call and given four empty strings and
            // false as they stand; the method is virtual so derived document classes can
            // substitute their own recalculation.
            Recalculo_Stocks objRecalStocks = new Recalculo_Stocks();
            objRecalStocks._Recalcular_Stocks("", "", "", "", false);
        }

        /// <summary>
        /// Instance-level cache shared by all _Obtener_Stock calls; it keeps the warehouse and date
        /// it was built for, which decide whether it can be reused.
        /// </summary>
        StockArt stockArt;
        /// <summary>
        /// Devuelve el stock de un artículo
        /// </summary>
        /// <param name="articulo"> Objeto de tipo Artiuclo</param>
        /// <param name="almacen"> Almacén en el que se busca</param>
        /// <param name="talla"> Talla</param>
        /// <param name="color">Color</param>
        public decimal _Obtener_Stock(brinoria.articulo.Articulo articulo, string almacen, string talla, string color)
        {
            // The object is rebuilt when the warehouse or the current date changes; otherwise later
            // calls update article, size and colour on the cached object.
            if (stockArt == null || stockArt._Almacen != almacen || stockArt._Fecha != DateTime.Now.Date)
                stockArt = new StockArt(DateTime.Now.Date, almacen, articulo._Codigo, talla, color);
            else
            {
                // Only article, size and colour are swapped on the reused object, since the check
                // above already guarantees the warehouse and date match; a null articulo throws
                // NullReferenceException on either path.
                stockArt._Articulo = articulo._Codigo;
                stockArt._Talla = talla;
                stockArt._Color = color;
            }
            // wl_optmstock is read on every call, so changing it affects the next lookup even on
            // the cached object: true selects Stocks2, and false or null selects Stocks.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
                stockArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
            else
                stockArt._TipoCalculo = Stock.TipoCalculo.Stocks;
            // _GetStock runs only after the keys and _TipoCalculo are set for this call, and
            // _Total_Existencias is read afterwards, so the returned total corresponds to the
            // current article, size, colour and warehouse.
            stockArt._GetStock();
            return stockArt._Total_Existencias;
        }
    }
}
