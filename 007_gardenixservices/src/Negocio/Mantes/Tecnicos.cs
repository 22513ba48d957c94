/*
 * Models a technician record in table tecnicos of the SERVICES database. It holds hourly and
 * per-km cost articles, a route, contact data and a nested grid of cost-type-to-article rows
 * stored in TEC_ART. The nested TecnicosDetalleCostes is created lazily from the technician code
 * and is kept in step by _Load. It is saved after a successful main save and deleted after a
 * successful main delete. Deletion is refused while any service lists the technician as TEC_IN or
 * TEC_OUT; the record also supplies code and name filters for reports and an article lookup by
 * cost type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.botones;
using brinoria.db;
using brinoria.interficies;
using gardenix.services.Visual.Forms;

namespace gardenix.services.Negocio.Mantes
{
    public class Tecnicos : brinoria.ewbase.ewMante, ISageReportsFilterProvider
    {
        // variable para controlar si existen registros del tecnico
        public bool _EnUso = false;

        /// <summary>
        /// Código del técnico
        /// </summary>
        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get { return base._Codigo; }
            // Pads codes to two characters with leading zeros: "7" becomes "07". Longer codes and
            // null or empty values are kept as given.
            set { base._Codigo = !String.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value; }
        }

        /// <summary>
        /// Artículo del técnico que contiene el coste a hora
        /// </summary>
        [FieldName("Articuloh")]
        [DisplayName("ARTICULOH")]
        public string _Articuloh
        {
            // Like the other column properties, this one keeps no backing field: GetFieldName
            // resolves the property name and _Campo reads or writes that column's value.
            // Convert.ToString turns a null value into an empty string.
            get { return Convert.ToString(_Campo(GetFieldName("_Articuloh"))); }
            set { _Campo(GetFieldName("_Articuloh"), value); }
        }

        /// <summary>
        /// Artículo del técnico del coste a km
        /// </summary>
        [FieldName("Articulokm")]
        [DisplayName("ARTICULOKM")]
        public string _Articulokm
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Articulokm"))); }
            set { _Campo(GetFieldName("_Articulokm"), value); }
        }

        /// <summary>
        /// Ruta del técnico
        /// </summary>
        [FieldName("Ruta")]
        [DisplayName("RUTA")]
        public string _Ruta
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Ruta"))); }
            set { _Campo(GetFieldName("_Ruta"), value); }
        }

        /// <summary>
        /// Email del técnico
        /// </summary>
        [FieldName("Email")]
        [DisplayName("EMAIL")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Email
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Email"))); }
            set { _Campo(GetFieldName("_Email"), value); }
        }

        /// <summary>
        /// Telefono del técnico
        /// </summary>
        [FieldName("Telefono")]
        [DisplayName("Telefono")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Telefono
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Telefono"))); }
            set { _Campo(GetFieldName("_Telefono"), value); }
        }

        /// <summary>
        /// Coste a hora del técnico
        /// </summary>
        [FieldName("Costeh")]
        [DisplayName("COSTEH")]
        public decimal _Costeh
        {
            // Convert.ToDecimal turns a null value into 0.
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Costeh"))); }
            set { _Campo(GetFieldName("_Costeh"), value); }
        }

        /// <summary>
        /// coste a km del técnico de una visita
        /// </summary>
        [FieldName("Costekm")]
        [DisplayName("COSTEKM")]
        public decimal _Costekm
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Costekm"))); }
            set { _Campo(GetFieldName("_Costekm"), value); }
        }

        [FieldName("Empleado")]
        [DisplayName("EMPLEADO")]
        public string _Empleado
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Empleado"))); }
            set { _Campo(GetFieldName("_Empleado"), value); }
        }

        private TecnicosDetalleCostes _oDetalleCoste;
        public TecnicosDetalleCostes _DetalleCoste
        {
            get
            {
                // Built on first access for the code current at that moment and loaded at once.
                // Later reads return the same instance until _Load rekeys it or discards it.
                if (_oDetalleCoste == null)
                {
                    _oDetalleCoste = new TecnicosDetalleCostes(this._Codigo);
                    _oDetalleCoste._Load();
                }

                return _oDetalleCoste;
            }
        }

        public Tecnicos()
        {
            // Leaves the record empty with code "" and loads nothing.
            Inicializar();
        }

        public Tecnicos(string tcCodigo)
        {
            // incializamos valores
            Inicializar();

            //le pasamos el parametro del codigo del tecnico
            this._Codigo = tcCodigo;

            this._Load();
        }

        /// <summary>
        /// Points the record at the tecnicos table keyed by Codigo and sets its title, screen and
        /// form type. Both constructors depend on this setup before they touch _Codigo.
        /// </summary>
        private void Inicializar()
        {

            base._Clave = "Codigo";
            this._DataBase = "SERVICES";
            this._Tabla = "tecnicos";
            base._TituloMantenimiento = "Mantenimiento de Técnicos";

            base._Pantalla = "tecnicos";
            this._FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmTecnicos);

            this._Codigo = string.Empty;
        }

        public override void _Load()
        {
            // After the base load, an existing detail is moved to the newly loaded code, so it
            // never shows another technician's costs.
            base._Load();

            // A null code leaves any existing detail untouched.
            if (_Codigo == null) return;

            if (this._oDetalleCoste != null)
            {
                if (this._oDetalleCoste._Grid != null)
                {
                    // The detail is rekeyed through its filter key and reloaded, so the same grid
                    // now shows this technician's rows.
                    this._oDetalleCoste._Claves._Tecnico._Valor = this._Codigo;
                    _oDetalleCoste._Load();
                }
                else
                {
                    // A detail without a grid is discarded rather than reloaded. The next
                    // _DetalleCoste read rebuilds it for the current code.
                    this._oDetalleCoste = null;
                }
            }
        }

        public override bool _Save()
        {
            bool lb_return = base._Save();

            // Detail rows are saved only after the technician itself saved, and only if the detail
            // was ever built; a detail that was never read is not written.
            if (lb_return && this._oDetalleCoste != null)
                this._oDetalleCoste._Save();

            return lb_return;
        }

        /// <summary>
        /// Unlike the extension checks, this check runs on every call with no phase test. It counts
        /// the services that use the technician as TEC_IN or TEC_OUT and reaches the base delete
        /// only when that count is zero.
        /// </summary>
        public override bool _Delete()
        {
            bool verificar = false;
            DataTable lo_datatable = new DataTable();
            string registros_asociados = string.Empty;
            // Quotes are doubled so the code stays inside the SQL literal.
            string lc_codigo = (_Codigo ?? string.Empty).Replace("'", "''");
            // The aggregate always returns one row. The code fills placeholder {1} twice, so one
            // argument covers both columns.
            brinoria.db.DB.SQLExec(string.Format("SELECT COUNT(*) AS registros, Max(NUMERO) FROM {0}  WHERE TEC_IN = '{1}' OR TEC_OUT = '{1}'", brinoria.db.DB.SQLDatabase("SERVICES", "C_SERVICIOS"), lc_codigo), ref lo_datatable, (int)DB.DBTimeOut.Default);
            if (lo_datatable == null || lo_datatable.Rows.Count == 0)
            {
                verificar = true;
            }
            else
            {
                // Keeps the row only when the count is nonzero, so at most one service number, the
                // highest, is reported. Example: technician 04 on services 20 and 31 gives
                // registros 2, and the message cites número 31.
                var myregistro = lo_datatable.AsEnumerable().Where(y => y.Field<int>("registros") != 0).ToList();

                if (myregistro.Count() == 0)
                {
                    verificar = true;
                }
                else
                {
                    for (int i = 0; i < myregistro.Count(); i++)
                    {
                        if (!string.IsNullOrWhiteSpace(registros_asociados))
                        {
                            registros_asociados += " y ";
                        }

                        registros_asociados += Convert.ToString(myregistro[i][1]);
                    }
                }
            }

            if (verificar)
            {
                // The cost rows are touched only after the base delete succeeds.
                bool lb_return = base._Delete();

                if (lb_return)
                {
                    // Reading _DetalleCoste builds and loads the cost rows if they were never
                    // loaded, so they are deleted together with the technician.
                    if (this._DetalleCoste != null)
                        this._DetalleCoste._Delete();
                }

                return lb_return;
            }
            else
            {
                // verificar is false here. The caller therefore gets false and reads the reason
                // from _Error_Message.
                _Error_Message = string.Format("Este código de técnico está asignado al servicio    número {0}. No se puede borrar el técnico.", registros_asociados.Trim());
                return verificar;
            }
        }

        /// <summary>
        /// Returns the _Articulo of the first detail row whose cost type equals tipogasto, or an
        /// empty string when no row matches.
        /// </summary>
        public string _ObtenerArticuloSegunTipoGasto(string tipogasto)
        {
            string lc_articulo = "";

            // Reading _DetalleCoste may build and load the rows before they are turned into a
            // DataTable and filtered.
            DataRow[] oDataRow = this._DetalleCoste._ToDataTable().Select("_Tipogasto = '" + tipogasto + "'");
            if (oDataRow.Length > 0)
                lc_articulo = oDataRow[0]["_Articulo"].ToString();

            return lc_articulo;
        }

        /// <summary>
        /// Grid-backed set of TEC_ART rows for one technician, typed by the DetalleCostes row class
        /// and the Clave key class. CrearEstructura declares its columns, their validation and
        /// their lookups.
        /// </summary>
        public class TecnicosDetalleCostes : brinoria.ewbase.ewManteTRel<Tecnicos.TecnicosDetalleCostes.DetalleCostes, Tecnicos.TecnicosDetalleCostes.Clave>
        {
            public new class Clave : brinoria.interficies.IClaves
            {
                public ClaveTRel _Tecnico { get; set; }
                public ClaveTRel _TipoGasto { get; set; }
                public ClaveTRel _Articulo { get; set; }

                public Clave()
                {
                    // Only _Tecnico is a filter, so the loaded rows belong to one technician. Cost
                    // type and article are the other key values and do not filter.
                    _Tecnico = new();
                    _Tecnico._EsFiltro = true;
                    _Tecnico._Valor = "";

                    _TipoGasto = new();
                    _TipoGasto._EsFiltro = false;
                    _TipoGasto._Valor = "";

                    _Articulo = new();
                    _Articulo._EsFiltro = false;
                    _Articulo._Valor = "";
                }
            }

            /// <summary>
            /// One grid line. Its cost type and article setters consult the parent for validation
            /// once _Parent has been set; before that they act as plain assignments.
            /// </summary>
            public new class DetalleCostes : brinoria.interficies.ILinTRel
            {
                private Tecnicos.TecnicosDetalleCostes loParent;

                private string _cTecnico = "";
                public string _Tecnico
                {
                    get { return this._cTecnico; }
                    set { this._cTecnico = value; }
                }

                private string _cTipoGasto = "";
                public string _TipoGasto
                {
                    get { return this._cTipoGasto; }
                    set
                    {
                        // Tiene un Cargando que asigna más campos (No debería).
                        if (this._cTipoGasto != value && this.loParent != null)
                        {
                            // A new cost type is rejected, and the previous one kept, when
                            // _ValidarTipo returns false or the parent's CamposTRel_Validar_Valor
                            // returns true for it. Assigning the same value, or assigning with no
                            // parent, skips this check.
                            if (!this._ValidarTipo(value) || this.loParent.CamposTRel_Validar_Valor("_TipoGasto", value, this))
                            {
                                value = this._cTipoGasto;
                            }
                        }

                        if (this._cTipoGasto != value)
                        {
                            this._cTipoGasto = value;
                        }
                    }
                }

                private string _cNombreTipoGasto = "";
                public string _NombreTipoGasto
                {
                    get { return this._cNombreTipoGasto; }
                    set { this._cNombreTipoGasto = value; }
                }


               private string _cArticulo = "";
                public string _Articulo
                {
                    get { return this._cArticulo; }
                    set
                    {
                        // Tiene un Cargando que asigna más campos (No debería).
                        if (this._cArticulo != value && this.loParent != null)
                        {
                            // Applies the same rule as _TipoGasto to the article column.
                            if (!this._ValidarTipo(value) || this.loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = this._cArticulo;
                            }
                        }

                        if (this._Articulo != value)
                        {
                            this._cArticulo = value;
                        }
                    }
                }

                private string _cNombreArticulo = "";
                public string _NombreArticulo
                {
                    get { return this._cNombreArticulo; }
                    set { this._cNombreArticulo = value; }
                }

                /// <summary>
                /// Assigning anything other than a TecnicosDetalleCostes, or null, throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { this.loParent = (Tecnicos.TecnicosDetalleCostes)value; } }

                public DetalleCostes() { }

                private bool _ValidarTipo(string tcValor)
                {
                    DataTable loDatatable = new DataTable();

                    return true;
                }

                /// <summary>
                /// A row counts as complete only when both cost type and article hold non-blank
                /// text.
                /// </summary>
                public Boolean Fila_Plena()
                {
                    return !String.IsNullOrWhiteSpace(this._TipoGasto) && !String.IsNullOrWhiteSpace(this._Articulo);
                }
            }
            #region Eventos
            public delegate void _Error_Validar_DetalleCostes_Handler(string tcErrorMessage);
            /// <summary>
            /// Gives a form the validation messages raised by the grid.
            /// </summary>
            public event _Error_Validar_DetalleCostes_Handler _Error_Validar_DetalleCostes;
            #endregion

            public TecnicosDetalleCostes() { this.CrearEstructura(); }

            public TecnicosDetalleCostes(string tcTecnico)
            {
                this.CrearEstructura();
                // The technician code becomes the filter value, so _Load reads only that
                // technician's rows.
                this._Claves._Tecnico._Valor = tcTecnico;
            }

            private void CrearEstructura()
            {
                // Routes the base validation errors to _Error_Validar_DetalleCostes.
                this._Error_Validar_Valor += this.DetalleCostes_Error_Validar_Tipo;

                this._DataBase = "SERVICES";
                this._Tabla = "TEC_ART";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar tipo";

                // Hidden and not editable. Duplicates are allowed because every row carries the
                // same technician.
                this._AddCampoTRel("_Tecnico", "Tecnico", brinoria.ewbase.ewCampoTRel.Visible.No, brinoria.ewbase.ewCampoTRel.Updatable.Si, brinoria.ewbase.ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto).
                     _PermiteDuplicados = true;

                ewCampoTRel colTipogasto = this._AddCampoTRel("_TipoGasto", "TipoGasto", brinoria.ewbase.ewCampoTRel.Visible.Si, brinoria.ewbase.ewCampoTRel.Updatable.Si, brinoria.ewbase.ewCampoTRel.Editable.Si, "Tipo coste", gridColumnsTypes.Texto);
                // Duplicates are off, so a technician has at most one row per cost type.
                colTipogasto._PermiteDuplicados = false;
                colTipogasto._Validar_Dato_BaseDatos = "Services";
                colTipogasto._Validar_Dato_Tabla = "TipoGastos";
                colTipogasto._Validar_Dato_Clave = "Codigo";
                // A valid cost type, looked up in TipoGastos by Codigo, supplies Nombre and
                // Articulo, which are copied into _NombreTipoGasto and _Articulo. Picking a cost
                // type therefore fills in its name and a default article.
                colTipogasto._Validar_Dato_Campos = "Nombre,Articulo";
                colTipogasto._Validar_Asignar_Cargando = true;
                colTipogasto._Validar_Dato_CampoTRel_Asignar = "_NombreTipoGasto,_Articulo";
                colTipogasto._Titulo = "Tipo coste";
                colTipogasto._Browser = new btBrowser();
                colTipogasto._Browser._Campos = "Codigo,Nombre";
                colTipogasto._Browser._Campo_Predet = "Nombre";
                colTipogasto._Browser._Clave = "Codigo";
                colTipogasto._Browser._DataBase = "SERVICES";
                colTipogasto._Browser._Tabla = "TIPOGASTOS";
                colTipogasto._Browser._Titulo = "Listado de tipo de costes";
                colTipogasto._Browser._Titulos_Campos = "Código,Nombre";
                // Shown when the entered cost type code is not found in TipoGastos.
                colTipogasto._Error_Validar_Dato = "El código de tipo coste indicado no existe.";
                colTipogasto._Mante = new btMante();
                colTipogasto._Mante._NombreManteNet = "TIPOGASTOS";
                

                // An empty field name with Updatable.No makes this a display-only column filled by
                // validation; it is not stored in TEC_ART.
                this._AddCampoTRel("_NombreTipoGasto", "", brinoria.ewbase.ewCampoTRel.Visible.Si, brinoria.ewbase.ewCampoTRel.Updatable.No, brinoria.ewbase.ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);

                ewCampoTRel colArticulo = this._AddCampoTRel("_Articulo", "Articulo", brinoria.ewbase.ewCampoTRel.Visible.Si, brinoria.ewbase.ewCampoTRel.Updatable.Si, brinoria.ewbase.ewCampoTRel.Editable.Si, "Artículo", gridColumnsTypes.Texto);
                colArticulo._AnchoColumna = 7;
                colArticulo._Editable = true;
                colArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                colArticulo._Error_Validar_Dato = "El código de artículo indicado no existe.";
                colArticulo._ExpandirPunto = false;
                colArticulo._FormatString = "";
                // Duplicates are on, so one article may serve several cost types.
                colArticulo._PermiteDuplicados = true;
                colArticulo._TipoColumna = gridColumnsTypes.Texto;
                colArticulo._Titulo = "Artículo";
                colArticulo._Updatable = true;
                colArticulo._Validar_Asignar_Cargando = true;
                // Articles are checked against the articulo table of the GESTION database, and
                // their Nombre fills _NombreArticulo.
                colArticulo._Validar_Dato_BaseDatos = "GESTION";
                colArticulo._Validar_Dato_Tabla = "articulo";
                colArticulo._Validar_Dato_Clave = "Codigo";
                colArticulo._Validar_Dato_Campos = "Nombre";
                colArticulo._Validar_Dato_CampoTRel_Asignar = "_NombreArticulo";
                colArticulo._Validar_Asignar_Cargando = true;
                colArticulo._Visible = true;
                colArticulo._Browser = new btBrowArticulo(); 
                colArticulo._Browser._Condicion = "";
                colArticulo._Mante = new btManteArticulos();

                // A display-only column, like _NombreTipoGasto, filled from the article lookup.
                this._AddCampoTRel("_NombreArticulo", "", brinoria.ewbase.ewCampoTRel.Visible.Si, brinoria.ewbase.ewCampoTRel.Updatable.No, brinoria.ewbase.ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);
                
                
            }

            private void DetalleCostes_Error_Validar_Tipo(string tcErrorMessage)
            {
                // Errors are forwarded, and the grid refreshed, only when something has
                // subscribed; with no subscriber the message is dropped.
                if (this._Error_Validar_DetalleCostes != null)
                {
                    this._Error_Validar_DetalleCostes(tcErrorMessage);
                    this._Refresh();
                }
            }
        }
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string tcParamKey = "";
            Dictionary<string, object> dicParametros = new Dictionary<string, object>();

            // The trimmed ParamKey becomes a suffix for both key names. For example, ParamKey " 2
            // " gives wc_CodigoTecnico2 and wc_NombreTecnico2. With no dictionary, or no ParamKey,
            // the names have no suffix.
            if (tdicParametros != null && tdicParametros.ContainsKey("ParamKey")) tcParamKey = Convert.ToString(tdicParametros["ParamKey"]).Trim();

            dicParametros.Add(string.Format("wc_CodigoTecnico{0}", tcParamKey), _Codigo);
            dicParametros.Add(string.Format("wc_NombreTecnico{0}", tcParamKey), _Nombre);

            return dicParametros;
        }
    }
}
