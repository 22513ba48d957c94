using System;
using System.Data;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;


namespace brinoria.articulo
{
    public partial class Articulo:ewMante
    {
        /// <summary>
        /// Mantenimiento de tallas del artículo
        /// </summary>
        public class ArticuloTallas : ewManteTRel<ArticuloTallas.ArticuloTalla, ArticuloTallas.Clave>
        {
            /// <summary>
            /// Constructor general: se informan los valores en la clave posteriormente
            /// </summary>
            public ArticuloTallas() 
            {
                CrearEstructura();
            }
            /// <summary>
            /// Constructor con todos los parámetros necesarios para construir la relación de tallas de artículos de acuerdo a la clave de artículo
            /// </summary>
            /// <param name="tcCodigoArticulo">código de artículo que define la talla</param>
            public ArticuloTallas(string tcCodigoArticulo) 
            {
                // Build the structure first; the key object it prepares receives the item code.
                CrearEstructura();
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }
            /// <summary>
            /// Crea la estructura de la relación artículo-tallas
            /// </summary>
            private void CrearEstructura()
            {
                //Configuración de la información de las relaciones en el TRel.
                _DataBase = "Comunes";
                _Tabla = "Art_tall";
                _Condicion = "";

                // When wl_torbetro is true the size code column is read-only in the grid.
                ewCampoTRel.Editable loEditable
                    = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ?
                        ewCampoTRel.Editable.No : ewCampoTRel.Editable.Si;
                               

                //Se agregan todos los campos de la relación.
                //Con el parámetro EsVisible marcamos los campos que queramos que se vean en el grid y en una posición específica
                //El parámetro Updatable nos dirá si un campo se puede actualizar o no, por ejemplo en el código del documento no se puede

                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

                this._AddCampoTRel("_Grupo", "Grupo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_Grupoerp", "Grupoerp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

                //Campo de la Talla
                var loTalla = this._AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, loEditable, "Código", gridColumnsTypes.Texto);
                // The same size code may appear only once for a given item.
                loTalla._PermiteDuplicados = false; //No se permitirán líneas duplicadas de artículos en un mismo documento.

                //Para poder realizar la validación y el autocompletado del código de artículo en el Tel es necesario informar
                //los campos Validar_Dato.
                loTalla._Validar_Dato_BaseDatos = "Comunes";
                loTalla._Validar_Dato_Tabla = "Tallas";
                loTalla._Validar_Dato_Clave = "Codigo";   //Campo que se va a filtrar para encontrar el dato
                loTalla._Validar_Dato_Campos = "Nombre";//campo que se usará para recuperar la descripción del artículo
                // While rows are being loaded the lookup is skipped and the stored value is kept.
                loTalla._Validar_Asignar_Cargando = true;//cuando estamos cargando datos nos saltamos la búsqueda y asignamos su valor
                loTalla._Validar_Dato_CampoTRel_Asignar = "_Nombre";//El campo del TRel donde saldrá el contenido
                loTalla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";


                // Además del Validar_Dato podemos activar la opción de que una línea del Trel tenga asociado un buscador
                loTalla._Browser = new btBrowser();
                loTalla._Browser._Campos = "Codigo,Nombre";
                loTalla._Browser._Campo_Predet = "Nombre";
                loTalla._Browser._Clave = "Codigo";
                // The browser settings are upper case while the validation above uses mixed case
                // for the same database and table.
                loTalla._Browser._DataBase = "COMUNES";
                loTalla._Browser._Tabla = "TALLAS";
                loTalla._Browser._Titulo = "Listado de tallas";
                loTalla._Browser._Titulos_Campos = "Código,Nombre";
                loTalla._Browser.NombreMantenimiento = "TALLAS";

                //Permite agregar un botón en el grid que abrirá el mantenimiento del campo seleccionado
                loTalla._Mante = new btMante();
                loTalla._Mante._NombreManteNet = "TALLAS";
              
                //Campo de la Nombre
                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

                //Campo Guid
                this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                //Campo importar de la fecha desde la que se importará el código
                this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

                //Campos de compra. Como no son usados en V2 solo los añadimos si existen en la tabla.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    //Estado del documento para validación desde PDA
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    //Fecha que el documento ha sido recibido en PDA
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    //Fecha en la que se indica que esta línea será enviada a PDA desde el ERP
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Claves a través de las cuales se puede acceder a los elementos del TRel
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }

                public ClaveTRel _Grupo { get; set; }

                public ClaveTRel _Talla { get; set; }

                /// <summary>
                /// All key values start empty so the key can be read before an item code is
                /// assigned.
                /// </summary>
                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;//Con esto indicamos que el campo sirve para filtrar los datos del TRel

                    _Grupo = new ClaveTRel();
                    _Grupo._EsFiltro = false;//Si está a false es que el campo será usado para insertar datos en el TRel.

                    _Talla = new ClaveTRel();
                    _Talla._EsFiltro = false;//Si está a false es que el campo será usado para insertar datos en el TRel.

                    //Se deben inicializar los _Valor porque si no puede dar un error le inicializamos a vacío
                    _Articulo._Valor = "";
                    _Grupo._Valor = "";
                    _Talla._Valor = "";

                }
            }
            /// <summary>
            /// Campos de cada línea del TRel
            /// </summary>
            public class ArticuloTalla : ILinTRel
            {
                /// <summary>
                /// Read once per row when it is created, so a later change of wl_torbetro does not
                /// affect rows already built.
                /// </summary>
                private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

                public ArticuloTalla() { }

                string _cArticulo = "";
                /// <summary>
                /// Artículo al que pertenece esta talla
                /// </summary>
                public string _Articulo
                {
                    get { return _cArticulo; }
                    set { _cArticulo = value; }
                }

                string _cGrupo = "";
                /// <summary>
                /// Grupo de talla
                /// </summary>
                public string _Grupo
                {
                    get { return _cGrupo; }
                    set { _cGrupo = value; }
                }

                string _cTalla = "";
                /// <summary>
                /// Código de la talla
                /// </summary>
                public string _Talla
                {
                    // The getter trims, so Fila_Plena and comparisons ignore trailing padding.
                    get { return _cTalla.Trim(); }
                    set
                    {
                        if (_cTalla != value)
                        {
							if(loParent!=null)
							{
								// With wl_torbetro the size is looked up by code and Grupoerp, and the
								// generic check is not used. The lookup runs only when both are
								// filled, and a failed lookup only shows a message: the new value
								// is still stored.
								if(_lTorbetro){
									if(!string.IsNullOrWhiteSpace(_cGrupoerp) && !string.IsNullOrWhiteSpace(value))
									{
                                        _Validar_Talla_Torbetro(value);
                                    }
                                }
                                else if (loParent.CamposTRel_Validar_Valor("_Talla", value, this))
								{
									value = _cTalla;
								}
							}
							
                            _cTalla = value;
                        }
                    }
                }
                /// <summary>
                /// Finds the size name for this code within the row's Grupoerp group; on a hit it
                /// fills _Nombre, otherwise it shows the column's validation error message.
                /// </summary>
                void _Validar_Talla_Torbetro(string value)
                {
                    DataTable tablaTalla = new DataTable();

                    // Values are passed through DB.SQLString before being placed in the query
                    // text.
                    DB.SQLExec("SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "TALLAS") + " WHERE codigo = " + DB.SQLString(value) + " AND grupo = " + DB.SQLString(_cGrupoerp), ref tablaTalla);

                    if (tablaTalla != null && tablaTalla.Rows.Count > 0)
                    {
                        this._Nombre = Convert.ToString(tablaTalla.Rows[0]["nombre"]);
                    }
                    else
                    {
                        var loGrid = (Mantegrid)((ewManteTRel<ArticuloTalla, Clave>)_Parent)._Grid;
                        if (loGrid!=null)
                        {
                            try
                            {
                                // Reading the message can fail if no _Talla field is defined, so
                                // the caught exception text is shown instead.
                                string lcMensaje = ((ewManteTRel<ArticuloTalla, Clave>)_Parent)._ListDefCampos["_Talla"]._Error_Validar_Dato;
                                loGrid._Show_Error_Message(lcMensaje);
                            }
                            catch (Exception error)
                            {
                                loGrid._Show_Error_Message(error.Message);
                            }
                        }
                    }
                    // The table is released on both the found and not-found paths.
                    FUNCTIONS._DisposeDatatable(tablaTalla);
                }

                string _cNombre = "";
                /// <summary>
                /// Nombre de la talla
                /// </summary>
                public string _Nombre
                {
                    get { return _cNombre; }
                    set { _cNombre = value; }
                }

                string _cGuid = "";
                /// <summary>
                /// Campo GUID como identificador único de la línea.
                /// </summary>
                public string _Guid
                {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }

                DateTime? _dImportar = null;
                /// <summary>
                /// Se usa como una marca temporal con la fecha en la que se hicieron los cambios en la talla.
                /// </summary>
                public DateTime? _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }

                string _cGrupoerp = "";
                public string _Grupoerp
                {
                    get { return _cGrupoerp; }
                    set { _cGrupoerp = value; }
                }

                /// <summary>
                /// Estado del documento para validación desde PDA.
                /// </summary>
                int _nCom_estado = 0;
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }

                /// <summary>
                /// Fecha que el documento ha sido recibido en PDA
                /// </summary>
                DateTime _dCom_fecha = DateTime.Today;
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }

                /// <summary>
                /// Fecha en la que se indica que esta línea será enviada a PDA desde el ERP
                /// </summary>
                DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }


                string _cSucursal = "";
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }



                //Variable que hará de puntero al padre para poder acceder a sus métodos.
                private ArticuloTallas loParent;
                //Hay que implementar la propiedad Parent
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (ArticuloTallas)value; }
                }

                /// <summary>
                /// Funcion para saber si una fila tiene algun campo informado. Si lo esta se considera que esta informada y que no esta vacia
                /// </summary>
                /// <returns>si lo esta devuelve true y si no false</returns>
                public bool Fila_Plena()
                {
                    // A row counts as filled only when it has a size code.
                    return this._Talla != "";
                }
            }

        }
    }
}
