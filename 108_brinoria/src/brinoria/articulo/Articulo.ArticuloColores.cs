/*
 * Defines an article's colour list as a relation grid over the Art_colo table in the Comunes
 * database. CrearEstructura maps each ArticuloColor property to a column, the Clave filters rows
 * by article, and each row validates its colour code as it is assigned. The wl_torbetro global
 * picks one of two validation paths. One is the generic CamposTRel_Validar_Valor check configured
 * on the _Color column. The other is a direct lookup in COLORES for the current company, which
 * fills _Nombre and reports unknown codes on the parent's grid. Both paths need the row's parent,
 * which is set through _Parent.
 */
using System;
using brinoria.ewbase;
using brinoria.db;
using System.Data;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.articulo
{
    public partial class Articulo
        : ewMante, IArticulo, IMante, IGestionTipoIVA, IDisposable
    {
        /// <summary>
        /// Colores asociados a un artículo
        /// </summary>
        /// 
        public partial class ArticuloColores : ewManteTRel<ArticuloColores.ArticuloColor, Articulo.ArticuloColores.Clave>
        {
            #region Constructor
            /// <summary>
            /// Registers the column layout. Each _AddCampoTRel pairs a row property with a table
            /// column, and the Updatable flag decides whether that column is written back. The
            /// wl_torbetro global is read once here, so the editability of the colour column is
            /// fixed for the life of this instance.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Comunes";
                this._Tabla = "Art_colo";
                this._Condicion = "";
                //CAMPOS TIPO REL
                ewCampoTRel.Editable lhera = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? ewCampoTRel.Editable.No : ewCampoTRel.Editable.Si;
                // Article and group are hidden and not editable but still updatable, so they are
                // written from the row values rather than typed by the user.
                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Grupo", "Grupo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                // When wl_torbetro is true the colour code cannot be edited in the grid; otherwise it
                // can be typed or picked from the browser.
                ewCampoTRel oCampoTRel = this._AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, lhera, "Código");
                // Duplicate colour codes are refused within one article's list. The validation
                // checks the code against Colores.Codigo and copies Nombre into the row's _Nombre,
                // also while rows are being loaded, and uses the _Error_Validar_Dato text when the
                // code is not found.
                oCampoTRel._PermiteDuplicados = false;
                oCampoTRel._Validar_Dato_BaseDatos = "Comunes";
                oCampoTRel._Validar_Dato_Tabla = "Colores";
                oCampoTRel._Validar_Dato_Clave = "Codigo";
                oCampoTRel._Validar_Dato_Campos = "Nombre";
                oCampoTRel._Validar_Asignar_Cargando = true;
                oCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                oCampoTRel._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";

                // The browser lets the user pick a code from COMUNES.COLORES, listing Codigo and
                // Nombre with Nombre as the default search column; the btMante button opens the
                // COLORES maintenance.
                oCampoTRel._Browser = new brinoria.botones.btBrowser();
                oCampoTRel._Browser._Campos = "Codigo,Nombre";
                oCampoTRel._Browser._Campo_Predet = "Nombre";
                oCampoTRel._Browser._Clave = "Codigo";
                oCampoTRel._Browser._DataBase = "COMUNES";
                oCampoTRel._Browser._Tabla = "COLORES";
                oCampoTRel._Browser._Titulo = "Listado de colores";
                oCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                oCampoTRel._Browser.NombreMantenimiento = "COLORES";

                oCampoTRel._Mante = new brinoria.botones.btMante();
                oCampoTRel._Mante._NombreManteNet = "COLORES";

                // _Nombre has an empty column name and is not updatable, so it is display-only and
                // gets its value from the validation lookups rather than from Art_colo.
                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                // These columns are registered only when the table actually has them, so the same
                // class works with or without them; absent ones are neither read nor written.
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if(DB.SQLExisteCampo(this._DataBase,this._Tabla ,"Sucursal"))
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }

            #endregion
            /// <summary>
            /// Sobreescritura de la clase matriz contenedora
            /// </summary>
            [Serializable()]
            public class Clave : brinoria.interficies.IClaves
            {
                
                public ClaveTRel _Articulo { get; set; }
    
                public ClaveTRel _Grupo { get; set; }

                public ClaveTRel _Color { get; set; }
                  

                /// <summary>
                /// Only the article part of the key is a filter, so loading selects every colour
                /// row of one article; group and colour start empty and are not used as filters.
                /// </summary>
                public Clave()
                {
                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsFiltro = true;
                    this._Grupo = new ClaveTRel();
                    this._Grupo._EsFiltro = false;
                    this._Color = new ClaveTRel();
                    this._Color._EsFiltro = false;                   

                    _Articulo._Valor = "";
                    _Grupo._Valor = "";
                    _Color._Valor = "";

                }
            }

            /// <summary>
            /// One colour row; its property names match the first arguments of the _AddCampoTRel
            /// calls.
            /// </summary>
            public class ArticuloColor : ILinTRel
            {
                #region Constructor
                public ArticuloColor()
                { }
                #endregion
                /// <summary>
                /// Read once per row when the row is created, so a later change to wl_torbetro affects
                /// only rows built afterwards.
                /// </summary>
                bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

                private string _cArticulo = "";
                public string _Articulo
                {
                    get { return this._cArticulo; }
                    set
                    {
                        this._cArticulo = value;
                    }
                }

                private string _cGrupo = "";
                public string _Grupo
                {
                    get { return this._cGrupo; }
                    set
                    {
                        this._cGrupo = value;
                    }
                }

                private string _cColor = "";
                public string _Color
                {
                    // The getter trims, but the setter compares against the raw stored value: with
                    // "RJ  " stored, assigning "RJ" counts as a change and runs validation again.
                    get { return this._cColor.Trim(); }
                    set
                    {
                        if (this._cColor != value)
                        {
                            // With no parent, for example before _Parent is assigned, the value is
                            // stored without any validation.
                            if (this.loParent != null)
                            {
                                if(this._lTorbetro)
                                {
                                    // In wl_torbetro mode a blank code is stored without any lookup,
                                    // and an unknown code is still stored after the error is
                                    // shown.
                                    if (!String.IsNullOrWhiteSpace(value))
                                    {
                                        _Validar_Color_Torbetro(value);
                                    }
                                }
                                else if (this.loParent.CamposTRel_Validar_Valor("_Color", value, this))
                                {
                                    // A true result from CamposTRel_Validar_Valor makes the setter
                                    // keep the previous code and drop the new one.
                                    value = this._cColor;
                                }
                            }
                            this._cColor = value;
                        }
                    }
                }

                private string _cNombre = "";
                public string _Nombre
                {
                    get { return this._cNombre; }
                    set
                    {
                        this._cNombre = value;
                    }
                }

                private string _cGuid = "";
                public string _Guid
                {
                    get { return this._cGuid; }
                    set
                    {
                        this._cGuid = value;
                    }
                }

                private DateTime? _dImportar;
                public DateTime? _Importar
                {
                    get { return this._dImportar; }
                    set
                    {
                        this._dImportar = value;
                    }
                }

                private int _nCom_estado;
                public int _Com_estado
                {
                    get { return this._nCom_estado; }
                    set
                    {
                        this._nCom_estado = value;
                    }
                }

                /// <summary>
                /// Defaults to the day the row object is created.
                /// </summary>
                private DateTime _dCom_fecha = DateTime.Today;
                public DateTime _Com_fecha
                {
                    get { return this._dCom_fecha; }
                    set
                    {
                        this._dCom_fecha = value;
                    }
                }

                private DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return this._dCom_ini; }
                    set
                    {
                        this._dCom_ini = value;
                    }
                }

                private string _cSucursal = "";
                public string _Sucursal
                {
                    get { return this._cSucursal; }
                    set
                    {
                        this._cSucursal = value;
                    }
                }

                /// <summary>
                /// Set through _Parent. The setter casts, so assigning an object that is not an
                /// ArticuloColores throws InvalidCastException, while null is accepted.
                /// </summary>
                private ArticuloColores loParent;
                public object _Parent
                {
                    get { return this.loParent; }
                    set
                    {
                        this.loParent = (ArticuloColores)value;
                    }
                }

                /// <summary>
                /// A row counts as filled only when its trimmed colour code is non-empty, so a code
                /// made only of spaces leaves the row empty.
                /// </summary>
                public bool Fila_Plena()
                {
                    return this._Color != "";
                }

                /// <summary>
                /// Called only from the _Color setter after loParent was checked, so loParent is
                /// set here. Looks up the colour name for the current company (wc_empresa), with
                /// both values quoted through DB.SQLString.
                /// </summary>
                private void _Validar_Color_Torbetro(string value)
                {
                    DataTable dtColor = new DataTable();
                    DB.SQLExec(string.Format("SELECT nombre FROM {0} WHERE codigo = {1} AND empresa = {2} ",
                            DB.SQLDatabase("COMUNES", "COLORES"),
                            DB.SQLString(value), DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))), ref dtColor);
                    // On a match _Nombre takes the first row's nombre. With no match _Nombre keeps
                    // whatever it held, and only a message is shown.
                    if (dtColor != null && dtColor.Rows.Count > 0)
                    {
                        this._Nombre = Convert.ToString(dtColor.Rows[0]["nombre"]);
                    }
                    else
                    {
                        // The error goes to the parent's grid when there is one; with no grid
                        // nothing is reported.
                        objetos.UserControls.Mantegrid grid = (objetos.UserControls.Mantegrid)loParent._Grid;
                        if (grid != null)
                        {
                            try
                            {
                                // The message comes from the _Color column definition. If reading
                                // it throws, the exception text is shown instead, so the user
                                // still sees an error.
                                string lcError = loParent._ListDefCampos["_Color"]._Error_Validar_Dato;
                                grid._Show_Error_Message(lcError);
                            }
                            catch (Exception ex)
                            {
                                grid._Show_Error_Message(ex.Message);
                            }
                        }
                    }
                    // Reached on both paths, after the name or the message has been used.
                    FUNCTIONS._DisposeDatatable(dtColor);

                }
            }
        }
    }
}
