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
    /// Maintenance of size groups stored in GRUPTALL, with the member sizes of each group held in
    /// TALLGRUP and edited through the nested Tallas grid.
    /// </summary>
    public class GrupoTalla : ewMante
    {
        GrupoTalla.Tallas _oTallas;
        private IGrupoTallaDA _grupoTallaDA;


        public GrupoTalla() : this(null, new GrupoTallaDA()) { }

        public GrupoTalla(string tcCodigo) : this(tcCodigo, new GrupoTallaDA()) { }

        public GrupoTalla(IGrupoTallaDA grupoTallaDA) : this(null, grupoTallaDA) { }

        /// <summary>
        /// Every other constructor ends here; a null data-access object is replaced by a new
        /// GrupoTallaDA so the field is never null.
        /// </summary>
        public GrupoTalla(string tcCodigo, IGrupoTallaDA grupoTallaDA) : base(false, grupoTallaDA) //El false indica que (de entrada) no queremos que cargue el datatable de la clase.
        {
            this._grupoTallaDA = grupoTallaDA ?? new GrupoTallaDA();

            this._CargaPropiedades();

            //Esto me asigna el valor ó ejecuta el _Load (Depende de si se ha pasado el codigo o no.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                // Only a non-empty code is assigned, so a null or empty code leaves the record
                // unset.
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

            // The size lines are reloaded only if already created; otherwise the lazy _Tallas
            // getter builds them when first needed.
            if (this._oTallas != null)
            {
                if (this._oTallas._Grid != null)
                {
                    // The group filter is updated from the new code before reloading, or the
                    // previous group's sizes would remain.
                    _oTallas._Claves._Grupo._Valor = _Codigo;
                    _oTallas._Load();
                }
                else //Esto es por si el grid de la clase es nulo (es decir que ya esta cerrado el parent y lo volvemos a abrir)
                {
                    // Discarding the instance lets _Tallas rebuild it against the reopened form.
                    _oTallas = null;
                }
            }
        }

        /// <summary>
        /// Reading _Tallas first ensures the lines object exists and is registered, so the base
        /// delete covers the relation.
        /// </summary>
        public override bool _Delete()
        {
            GrupoTalla.Tallas _MantePrincipal = this._Tallas;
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
            // GRUPTALL is also the screen name; change both together.
            this._Tabla = "GRUPTALL";
            this._Clave = "CODIGO";

            // Campo nombre
            this._Campo_Nombre = "NOMBRE";

            this._TituloMantenimiento = "Mantenimiento de grupos de tallas";
            this._TituloCabecera = "Grupos de tallas";
            this._TituloMenu = "Grupo de tallas";
            this._Pantalla = "GRUPTALL";
            //Formulario del mantenimiento
            this._FormManteBaseType = typeof(brinoria.articulo.Forms.frmGrupoTallas);
        }

        #endregion Metodos de la clase


        #region Propiedades con getters y setters de la clase

        /// <summary>
        /// Grid of the sizes in one group; lines key on GRUPO plus TALLA and take their name from
        /// the TALLAS catalogue.
        /// </summary>
        public class Tallas : ewManteTRel<Tallas.Talla, Tallas.Clave>
        {
            public event _Error_Validar_Talla_Handler _Error_Validar_Talla;
            public delegate void _Error_Validar_Talla_Handler(string tcErrorMessage);

            public Tallas() //Constructor vacio.
            {
                this.CrearEstructura();
            }


            /// <summary>
            /// The group code is set after CrearEstructura, which creates the columns the key
            /// refers to.
            /// </summary>
            public Tallas(string tcCodigoGrupo) //Constructor sobrecargado.
            {
                this.CrearEstructura();
                _Claves._Grupo._Valor = tcCodigoGrupo;
            }

            /// <summary>
            /// Column order matters: hidden _Grupo from the parent, editable _Talla code, then
            /// _Nombre filled by validation.
            /// </summary>
            private void CrearEstructura()
            {
                //Evento que se ejecuta al dar al Aceptar o al atributo Validar_Cargando.
                this._Error_Validar_Valor += new ewManteTRel<Talla, Clave>._Error_Validar_Valor_Handler(this.Actividades__Error_Validar_Valor);

                //Atributos para el gestor de datos.
                this._DataBase = "COMUNES";
                // Lines are read from TALLGRUP filtered only by the group key.
                this._Tabla = "TALLGRUP";
                // Condición para filtrar los datos que carga.
                this._Condicion = "";
                // Titulo del browser para cuando la carga esta en true.
                this._Titulo_Browser = "Buscar talla";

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

                //Decalaro las columnas del campo de la TRel (Se llama a traves del Get/Set del CollectionsEÑíneas:  (Claves o Talla)
                base._AddCampoTRel("_Grupo", "GRUPO", lEditableCol_NoC, lEsClave_C, lVisibleCol_NoC, "", gridColumnsTypes.Texto);
                //Con oCampo, le asigno la siguiente propiedad dependiendo de lo que hay en oCampo.
                ewCampoTRel oCampo = base._AddCampoTRel("_Talla", "TALLA", lEditableCol_C, lEsClave_C, lVisibleCol_C, lcTexto_Col1, gridColumnsTypes.Texto); //Es la que se ejecuta en la posicion 0.
                //No permite duplicados. No se puede repetir una talla dentro del grupo.
                oCampo._PermiteDuplicados = false;
                //Decalraro los atributos/campos de Lin (_Codigo, _Nombre)
                oCampo._Validar_Dato_BaseDatos = "COMUNES";
                // A typed size must exist in TALLAS.Codigo; its Nombre is then copied into the
                // line's _Nombre.
                oCampo._Validar_Dato_Tabla = "TALLAS";
                oCampo._Validar_Dato_Clave = "Codigo";
                oCampo._Validar_Dato_Campos = "Nombre";//Pondria todos los campos que yo quiera buscar. Codigo, Nombre, ...
                // Cargara la columna Nombre en el campo oCampo_Nombre "CampoTRel" (_Nombre)
                oCampo._Validar_Asignar_Cargando = true;
                oCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre";

                //Mensajes devueltos si la talla está duplicada o no existe
                oCampo._Error_Duplicados = "Esta talla ya está asignada al grupo.";
                oCampo._Error_Validar_Dato = "El código de talla indicado no existe.";

                //Llamada para proporcionar un btBrowser personalizado, a fin de evitar problemas cuando lanza el Browser de ewTablas cuando no existe la tabla.
                oCampo._Browser = new btBrowser();
                oCampo._Browser._Campos = "Codigo,Nombre";//Campos para posteriormente hacer la búsqueda.
                oCampo._Browser._Campo_Predet = "Nombre"; //Campo por el que ordenaremos la consusulta antes de lanzar el formulario browser
                oCampo._Browser._Clave = "Codigo"; //Sustituye la tabla del navegador (ma_tabla).
                //Referenciamos la base de datos del navegador.
                oCampo._Browser._DataBase = "COMUNES";
                //Referenciamos la tabla del navegador.
                oCampo._Browser._Tabla = "TALLAS";
                //Titulo del browser
                oCampo._Browser._Titulo = "Listado de tallas";
                oCampo._Browser._Titulos_Campos = "Código,Nombre";//Titulos de las columnas del browser de búsqueda

                // Lookups and the new-record button open the TALLAS maintenance screen instead of
                // a generic table browser.
                oCampo._Browser.NombreMantenimiento = "TALLAS"; //Ahora en vez de mirar en la tabla (ewTablas) busca el Mante 
                //// indicado en el navegador del campo de la tabla.

                //Agrego mante NET en vez de tabla
                oCampo._Mante = new btMante();
                oCampo._Mante._NombreManteNet = "TALLAS";

                //Decalaro la ultima columna del campo de la TRel.
                base._AddCampoTRel("_Nombre", "", lEditableCol_C, lEsClave_NoC, lVisibleCol_NoC, lcTexto_Col2, gridColumnsTypes.Texto);
            }

            #region Evento para cuando se valida el valor mediante el lin (Una columna del grid).

            /// <summary>
            /// Passes the message on and refreshes the grid only when _Error_Validar_Talla has a
            /// subscriber.
            /// </summary>
            private void Actividades__Error_Validar_Valor(string tcErrorMessage)
            {
                if (_Error_Validar_Talla != null)
                {
                    this._Error_Validar_Talla(tcErrorMessage);

                    //Esto me hace el refesco del tramo.
                    this._Refresh("");
                }
            }

            #endregion Evento para cuando se valida el valor mediante el lin (Una columna del grid).


            #region Evento cuando se carga el mante por primera vez. (Metodo que se llamará en el _Load del parent)

            /// <summary>
            /// The key comes from the parent each time, so _ewMantePrincipal must be set first.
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
                public ClaveTRel _Talla { get; set; }

                public Clave()
                {
                    this._Grupo = new ClaveTRel();
                    // Only the group key filters, so the whole group is loaded.
                    this._Grupo._EsFiltro = true;//El campo de la TRel será filtro en la consulta.
                    this._Grupo._Valor = "";

                    this._Talla = new ClaveTRel();
                    this._Talla._EsFiltro = false;//El campo de la TRel NO será filtro en la consulta.
                    this._Talla._Valor = "";
                }
            }
            //Clase de las lineas
            public class Talla : ILinTRel
            {
                //Variables que contendran el valor anterior.
                string _cGrupo = "";
                string _cTalla = "";
                object _cNombre = "";

                // Esta Linea guarda la referencia a la clase Padre en tiempo de ejecucion, en la constucción del 
                // objeto en la clase padre. (Se hereda de la interface de Acciones)
                private Tallas loParent;

                public Talla() { }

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
                /// The getter trims the stored code, e.g. "M  " reads as "M", while the setter
                /// compares against the untrimmed value.
                /// </summary>
                public string _Talla
                {
                    get
                    {
                        return _cTalla.Trim();
                    }

                    // Validation runs only on a change while attached to a grid; a true result
                    // rejects the value and keeps the previous size.
                    set
                    {
                        //Si es diferente el valor del Set del get.
                        if (_cTalla != value && loParent != null)
                        {
                            /*Validación extra del campo, (Despues de la automática que es por la descripcion) 
                             * por si falla que no la guarde, be enviará mensaje y restauraremos el valor anterior*/
                            if (this.loParent.CamposTRel_Validar_Valor("_Talla", value, this)) //Se le pasa la columna del campo.
                            {
                                value = this._cTalla; //Restauro el valor del campo, para que no lo guarde.
                            }
                        }

                        // Storing only a real change avoids change handling for rejected or
                        // repeated values.
                        if (_cTalla != value) //Si le he asignado el mismo valor, no lo guarda para que no salte el evento
                        {
                            _cTalla = value;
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
                /// Set by the grid; any object other than Tallas throws an InvalidCastException.
                /// </summary>
                public Object _Parent
                {
                    get
                    {
                        return this.loParent;
                    }
                    set
                    {
                        this.loParent = (Tallas)value;
                    }


                }

                /// <summary>
                /// Because _Talla is trimmed, a code of only spaces counts as an empty row.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!String.IsNullOrEmpty(this._Talla));
                }
            }
        }
        //Campo de la tabla - Grupo de talla (Tallas)

        public Tallas _Tallas
        { //Getter
            get
            {
                // Built on first use with the current code and linked to this screen before
                // loading, since Tallas._Load reads _ewMantePrincipal.
                if (this._oTallas == null)
                {
                    this._oTallas = new Tallas(this._Codigo);
                    this._oTallas._ewMantePrincipal = this;
                    this._oTallas._Load();
                }
                //Registrar el objeto en la coleccion general de objetos tipo TRel, para LimpiarTRel, BeginEdit, EndEdit y BeginLoad
                this._AddManteTRel(this._oTallas);
                return this._oTallas;
            }
        }
        #endregion Propiedades con getters y setters de la clase
    }

}
