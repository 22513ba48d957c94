using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.articulo
{
    /// <summary>
    /// Maintenance of colour groups stored in GRUPCOLO, with the member colours of each group held
    /// in the COLOGRUP relation table and edited through the nested Colores grid.
    /// </summary>
    public class GrupoColor : ewMante
    {
        GrupoColor.Colores _oColores;
        private IGrupoColorDA _grupoColorDA;

        public GrupoColor() : this(null, new GrupoColorDA()) { }

        public GrupoColor(string tcCodigo) : this(tcCodigo, new GrupoColorDA()) { }

        public GrupoColor(IGrupoColorDA grupoColorDA) : this(null, grupoColorDA) { }

        /// <summary>
        /// Every other constructor ends here; a null data-access object is replaced by a new
        /// GrupoColorDA so the field is never null.
        /// </summary>
        public GrupoColor(string tcCodigo, IGrupoColorDA grupoColorDA) : base(false, grupoColorDA) //El false indica que (de entrada) no queremos que cargue el datatable de la clase.
        {
            this._grupoColorDA = grupoColorDA ?? new GrupoColorDA();

            this._CargaPropiedades();

            //Esto me asigna el valor ó ejecuta el _Load (Depende de si se ha pasado el codigo o no.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                // Only a non-empty code is assigned, so a null or empty code leaves the record
                // unset instead of assigning an empty key.
                this._Codigo = tcCodigo;
            }
            else
            {
                this._Load();
            }
        }


        #region Eventos de la clase

        //Evento para saber cuando se ha cargado todo.
        public override void _Load()
        {
            base._Load(); //Primero hago el load del padre (que es el que carga la tabla de datos)
            
            // The colour lines are reloaded only if they were already created; otherwise the lazy
            // _Colores getter builds them on first use.
            if (this._oColores != null)
            {
                if (this._oColores._Grid != null)
                {
                    // The group filter must be copied from the freshly loaded code before
                    // reloading, or the lines of the previous group would be shown.
                    _oColores._Claves._Grupo._Valor = _Codigo;
                    _oColores._Load();
                }
                else //Esto es por si el grid de la clase es nulo (es decir que ya esta cerrado el parent y lo volvemos a abrir)
                {
                    // Dropping the instance makes the next read of _Colores build a new one bound
                    // to the current form.
                    _oColores = null;
                }
            }
        }

        /// <summary>
        /// Reading _Colores before deleting ensures the lines object exists and is registered with
        /// _AddManteTRel, so the base delete sees the relation even if the grid was never opened.
        /// </summary>
        public override bool _Delete()
        {
            GrupoColor.Colores _MantePrincipal = this._Colores;
            return base._Delete();
        }

        #endregion Eventos de la clase


        #region Metodos de la clase

        /// <summary>
        /// Método para cargar las propiedades de la clase
        /// </summary>
        private void _CargaPropiedades()
        {
            //Activar el checkbox Todos para poder editar varios registros.
            this._lTodos = true;

            //Atributos para el gestor de datos.
            this._DataBase = "COMUNES";
            // GRUPCOLO is also used as the screen name, so both must be changed together.
            this._Tabla = "GRUPCOLO";
            this._Clave = "CODIGO";

            // Campo nombre
            this._Campo_Nombre = "NOMBRE";

            this._TituloMantenimiento = "Mantenimiento de grupos de colores";
            this._TituloCabecera = "Grupos de colores";
            this._TituloMenu = "Grupo de colores";
            this._Pantalla = "GRUPCOLO";
            //Formulario del mantenimiento
            this._FormManteBaseType = typeof(brinoria.articulo.Forms.frmGrupoColor);
        }

        #endregion Metodos de la clase


        #region Propiedades con getters y setters de la clase

        /// <summary>
        /// Grid of the colours in one group; each line keys on GRUPO plus COLOR and takes its name
        /// from the COLORES catalogue.
        /// </summary>
        public class Colores : ewManteTRel<Colores.Color, Colores.Clave>
        {
            public event _Error_Validar_Color_Handler _Error_Validar_Color;
            public delegate void _Error_Validar_Color_Handler(string tcErrorMessage);

            public Colores() //Constructor vacio.
            {
                this.CrearEstructura();
            }


            /// <summary>
            /// The group code is set after CrearEstructura because that method creates the column
            /// definitions the key belongs to.
            /// </summary>
            public Colores(string tcCodigoGrupo) //Constructor sobrecargado.
            {
                this.CrearEstructura();
                _Claves._Grupo._Valor = tcCodigoGrupo;
            }

            /// <summary>
            /// Column order matters: _Grupo is hidden and filled from the parent, _Color is the
            /// editable code, and _Nombre is filled by validation rather than stored.
            /// </summary>
            private void CrearEstructura()
            {
                //Evento que se ejecuta al dar al Aceptar o al atributo Validar_Cargando.
                this._Error_Validar_Valor += new ewManteTRel<Color, Clave>._Error_Validar_Valor_Handler(this.Colores_Error_Validar_Valor);

                //Atributos para el gestor de datos.
                this._DataBase = "COMUNES";
                // Lines are read from COLOGRUP filtered by the group key, since _Grupo is the only
                // key marked as filter.
                this._Tabla = "COLOGRUP";
                // Condición para filtrar los datos que carga.
                this._Condicion = "";
                // Titulo del browser para cuando la carga esta en true.
                this._Titulo_Browser = "Buscar color";

                //Columnas visibles en el grid.
                bool lEditableCol_C = true;//Muestra la columna en modo Edición.
                bool lEditableCol_NoC = false; //No Muestra la columna en modo Edición.
                bool lVisibleCol_C = true;//Muestra la columna en modo Consulta.
                bool lVisibleCol_NoC = false;//No Muestra la columna en modo Consulta.
                bool lEsClave_C = true;//Es parte de la clave en la tabla principal.
                bool lEsClave_NoC = false;//No Eparte de la clave en la tabla principal.

                // Textos cabecera de las columnas del grid.
                string lcTexto_Col1 = "Código";
                string lcTexto_Col2 = "Nombre";

                //Decalaro las columnas del campo de la TRel (Se llama a traves del Get/Set del CollectionsEÑíneas:  (Claves o Color)
                base._AddCampoTRel("_Grupo", "GRUPO", lEditableCol_NoC, lEsClave_C, lVisibleCol_NoC, "", gridColumnsTypes.Texto);
                //Con oCampo, le asigno la siguiente propiedad dependiendo de lo que hay en oCampo.
                ewCampoTRel oCampo = base._AddCampoTRel("_Color", "COLOR", lEditableCol_C, lEsClave_C, lVisibleCol_C, lcTexto_Col1, gridColumnsTypes.Texto); //Es la que se ejecuta en la posicion 0.
                //No permite duplicados. No se puede repetir un color dentro del grupo.
                oCampo._PermiteDuplicados = false;
                //Decalraro los atributos/campos de Lin (_Codigo, _Nombre)
                oCampo._Validar_Dato_BaseDatos = "COMUNES";
                // A typed code must exist in COLORES.Codigo; on success its Nombre is copied into
                // the line's _Nombre because of the assign settings below.
                oCampo._Validar_Dato_Tabla = "COLORES";
                oCampo._Validar_Dato_Clave = "Codigo";
                oCampo._Validar_Dato_Campos = "Nombre";//Pondria todos los campos que yo quiera buscar. Codigo, Nombre, ...
                // Cargara la columna Nombre en el campo oCampo_Nombre "CampoTRel" (_Nombre)
                oCampo._Validar_Asignar_Cargando = true;
                oCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre";

                //Mensajes devueltos si el color está duplicado o no existe
                oCampo._Error_Duplicados = "Esta color ya está asignado al grupo.";
                oCampo._Error_Validar_Dato = "El código de color indicado no existe.";

                //Llamada para proporcionar un btBrowser personalizado, a fin de evitar problemas cuando lanza el Browser de ewTablas cuando no existe la tabla.
                oCampo._Browser = new btBrowser();
                oCampo._Browser._Campos = "Codigo,Nombre";//Campos para posteriormente hacer la búsqueda.
                oCampo._Browser._Campo_Predet = "Nombre"; //Campo por el que ordenaremos la consusulta antes de lanzar el formulario browser
                oCampo._Browser._Clave = "Codigo"; //Sustituye la tabla del navegador (ma_tabla).
                //Referenciamos la base de datos del navegador.
                oCampo._Browser._DataBase = "COMUNES";
                //Referenciamos la tabla del navegador.
                oCampo._Browser._Tabla = "COLORES";
                //Titulo del browser
                oCampo._Browser._Titulo = "Listado de colores";
                oCampo._Browser._Titulos_Campos = "Código,Nombre";//Titulos de las columnas del browser de búsqueda

                // Lookups and the new-record button open the COLORES maintenance screen instead of
                // a generic table browser.
                oCampo._Browser.NombreMantenimiento = "COLORES"; //Ahora en vez de mirar en la tabla (ewTablas) busca el Mante 
                //// indicado en el navegador del campo de la tabla.

                //Agrego mante NET en vez de tabla
                oCampo._Mante = new btMante();
                oCampo._Mante._NombreManteNet = "COLORES";

                //Decalaro la ultima columna del campo de la TRel.
                base._AddCampoTRel("_Nombre", "", lEditableCol_C, lEsClave_NoC, lVisibleCol_NoC, lcTexto_Col2, gridColumnsTypes.Texto);
            }

            #region Evento para cuando se valida el valor mediante el lin (Una columna del grid).

            /// <summary>
            /// The error is only passed on, and the grid refreshed, when someone has subscribed to
            /// _Error_Validar_Color; with no subscriber nothing happens.
            /// </summary>
            private void Colores_Error_Validar_Valor(string tcErrorMessage)
            {
                if (_Error_Validar_Color != null)
                {
                    this._Error_Validar_Color(tcErrorMessage);

                    //Esto me hace el refesco del tramo.
                    this._Refresh("");
                }
            }

            #endregion Evento para cuando se valida el valor mediante el lin (Una columna del grid).


            #region Evento cuando se carga el mante por primera vez. (Metodo que se llamará en el _Load del parent)

            /// <summary>
            /// The key is taken from the parent each time, so _ewMantePrincipal must be set before
            /// calling this.
            /// </summary>
            public override void _Load()
            {
                _Claves._Grupo._Valor = this._ewMantePrincipal._Codigo;

                //Call the _Load from parent class.
                base._Load();
            }

            #endregion Evento cuando se carga el mante por primera vez. (Metodo que se llamará en el _Load del parent)

            //Clase de las claves
            public class Clave : IClaves
            {
                public ClaveTRel _Grupo { get; set; }
                public ClaveTRel _Color { get; set; }

                public Clave()
                {
                    this._Grupo = new ClaveTRel();
                    // Only the group key filters the query, so all colours of the group are loaded
                    // rather than one.
                    this._Grupo._EsFiltro = true;//El campo de la TRel será filtro en la consulta.
                    this._Grupo._Valor = "";

                    this._Color = new ClaveTRel();
                    this._Color._EsFiltro = false;//El campo de la TRel NO será filtro en la consulta.
                    this._Color._Valor = "";
                }
            }
            //Clase de las lineas
            public class Color : ILinTRel
            {
                //Variables que contendran el valor anterior.
                string _cGrupo = "";
                string _cColor = "";
                object _cNombre = "";

                // Esta Linea guarda la referencia a la clase Padre en tiempo de ejecucion, en la constucción del 
                // objeto en la clase padre. (Se hereda de la interface de Acciones)
                private Colores loParent;

                public Color() { }

                /// <summary>
                /// Plain setter: filled with the parent code and needs no validation.
                /// </summary>
                public string _Grupo
                {
                    get
                    {
                        return _cGrupo;
                    }

                    set
                    {
                        _cGrupo = value;
                    }
                }

                /// <summary>
                /// Validation runs only when the value changes and the line is attached to a grid;
                /// a true result from CamposTRel_Validar_Valor rejects the value and keeps the
                /// previous colour.
                /// </summary>
                public string _Color
                {
                    get
                    {
                        return _cColor;
                    }

                    set
                    {
                        //Si es diferente el valor del Set del get.
                        if (_cColor != value && loParent != null)
                        {
                            /*Validación extra del campo, (Despues de la automática que es por la descripcion) 
                             * por si falla que no la guarde, be enviará mensaje y restauraremos el valor anterior*/
                            if (this.loParent.CamposTRel_Validar_Valor("_Color", value, this)) //Se le pasa la columna del campo.
                            {
                                value = this._cColor; //Restauro el valor del campo, para que no lo guarde.
                            }
                        }

                        // Storing only a real change avoids firing change handling when the value
                        // is rejected or the same.
                        if (_cColor != value) //Si le he asignado el mismo valor, no lo guarda para que no salte el evento
                        {
                            _cColor = value;
                        }
                    }
                }

                public object _Nombre
                {
                    get
                    {
                        return _cNombre;
                    }

                    set
                    {
                        _cNombre = value;
                    }
                }

                /// <summary>
                /// Set by the grid when the line is added; any object other than Colores throws an
                /// InvalidCastException.
                /// </summary>
                public Object _Parent
                {
                    get
                    {
                        return this.loParent;
                    }
                    set
                    {
                        this.loParent = (Colores)value;
                    }


                }

                /// <summary>
                /// A line with no colour code counts as empty and is treated as a blank row.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!String.IsNullOrEmpty(this._Color));
                }
            }
        }
        //Campo de la tabla - Grupo de color (Colores)

        public Colores _Colores
        { //Getter
            get
            {
                // Built on first use with the current code and linked to this screen before
                // loading, since Colores._Load reads _ewMantePrincipal.
                if (this._oColores == null)
                {
                    this._oColores = new Colores(this._Codigo);
                    this._oColores._ewMantePrincipal = this;
                    this._oColores._Load();
                }
                //Registrar el objeto en la coleccion general de objetos tipo TRel, para LimpiarTRel, BeginEdit, EndEdit y BeginLoad
                this._AddManteTRel(this._oColores);
                return this._oColores;
            }
        }
        #endregion Propiedades con getters y setters de la clase
    }

}
