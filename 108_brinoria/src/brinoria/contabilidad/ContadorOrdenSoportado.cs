/*
 * Maintains ORD_SOPM records keyed by a numeric code of at least 10, with two kinds of dependent
 * rows: tax-type lines in ORD_SOPT and per-company counter rows in ORD_SOP. _Load reads the
 * existing ORD_SOP rows for the code and adds a default counter for each company in EMPRESA that
 * has none. _Save and _Delete act on the detail grid and those counters only after the base record
 * call succeeds. A code's counters start at code*10000000, and a tax-type line rejects a type
 * already used by another code.
 */
using System;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.contabilidad.Form;
using System.Linq;
using brinoria.botones;

namespace brinoria.contabilidad
{
    public class ContadorOrdenSoportado : ewMante
    {
        #region Propiedades

        /// <summary>
        /// Built lazily by _DetalleTipos. _Load either re-keys it to the current _Codigo or drops
        /// it so that it is rebuilt later.
        /// </summary>
        private ContadorOrdenDetalleTipos _oDetalleTipos;

        /// <summary>
        /// The setter stores only a blank value or an integer above 9; anything else leaves the
        /// stored code unchanged and sets an info message instead.
        /// </summary>
        public override string _Codigo
        {
            get { return base._Codigo; }
            set
            {
                int vresult;
                // Examples: "10" and "" are stored; "5" and "abc" get the overlap message; "00"
                // parses to 0, so it is refused and gets its own message naming the general
                // counter.
                if ((!string.IsNullOrWhiteSpace(value) && int.TryParse(value, out vresult) && vresult > 9) || string.IsNullOrWhiteSpace(value))
                {
                    base._Codigo = value;
                }
                else
                {
                    if (value == "00")
                    {
                        base._Info_Message = "No se puede crear el contador '00' es de uso exclusivo para el contador de "+ Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim()+" General";
                    }
                    else
                    {
                        base._Info_Message = "El código, para evitar solapamiento, debe ser un valor numérico igual o superior a 10";
                    }
                }
            }
        }

        /// <summary>
        /// On first access it creates the detail grid for the current _Codigo and loads it. Later
        /// accesses return the same instance until _Load drops it.
        /// </summary>
        public ContadorOrdenDetalleTipos _DetalleTipos
        {
            get
            {
                if (_oDetalleTipos == null)
                {
                    _oDetalleTipos = new ContadorOrdenDetalleTipos(_Codigo);
                    _oDetalleTipos._Load();
                }

                return _oDetalleTipos;
            }
        }

        /// <summary>
        /// Counter rows for the code, one per company. _Load clears and refills the list only when
        /// the code is not blank; _Save and _Delete go through all of it.
        /// </summary>
        private BindingList<ContadoresEmpresa> _ContadoresEmpresa = new BindingList<ContadoresEmpresa>();

        #endregion
        #region Constructores

        public ContadorOrdenSoportado()
        {
            _CargaPropiedades();
        }

        /// <summary>
        /// The code goes through the validating setter, so a value below 10 leaves _Codigo unset
        /// and only sets the info message. Nothing is loaded here.
        /// </summary>
        public ContadorOrdenSoportado(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// After the base load, it syncs the detail grid to the code and then rebuilds
        /// _ContadoresEmpresa from two queries: the stored ORD_SOP rows for this serie, then one
        /// default row for each company missing from them.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_Codigo == null)
            {
                return;
            }

            // A detail grid bound to a grid control is re-keyed and reloaded so it shows this
            // code's lines. An unbound one is discarded, so the next _DetalleTipos access rebuilds
            // it with the new code.
            if (_oDetalleTipos != null)
            {
                if (_oDetalleTipos._Grid != null)
                {
                    _oDetalleTipos._Claves._Serie._Valor = _Codigo;
                    _oDetalleTipos._Load();
                }
                else
                {
                    _oDetalleTipos = null;
                }
            }

            // With a blank code no counter rows are read, and _ContadoresEmpresa keeps whatever it
            // held before.
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                return;
            }

            DataTable lDt = new DataTable();
            
            string lcSQL = string.Format("SELECT EMPRESA, SERIE, CONTADOR, TIPODOC FROM {0} WHERE SERIE = {1}", DB.SQLDatabase("GESTION", "ORD_SOP"), DB.SQLString(_Codigo));
            string empresa="";
            int contaempresa = 0; 
            _ContadoresEmpresa.Clear();
            if (DB.SQLExec(lcSQL, ref lDt)  && lDt.Rows.Count>0)
            {
                foreach (DataRow row in lDt.Rows)
                {
                    contaempresa++;
                    ContadoresEmpresa oContador = new ContadoresEmpresa(Convert.ToString(row["Empresa"]), Convert.ToString(row["Serie"]), Convert.ToInt32(row["Contador"]), Convert.ToInt32(row["TIPODOC"]));
                    // Builds the list for NOT IN. With rows for companies A and B it becomes
                    // SQLString(A) + ", " + SQLString(B). The separator is added after each row
                    // except the last.
                    empresa = empresa + DB.SQLString(Convert.ToString(row["Empresa"]));
                    if (contaempresa != lDt.Rows.Count)
                    {
                        empresa = empresa + ", ";
                    }

                    _ContadoresEmpresa.Add(oContador);
                }
            }

            lcSQL = "SELECT CODIGO AS EMPRESA FROM " + DB.SQLDatabase("GESTION", "EMPRESA");
            // Without existing rows the filter is left out, so every company gets a default
            // counter.
            if(contaempresa !=0)
                lcSQL = lcSQL + " WHERE CODIGO NOT IN (" + empresa + ")";

            if (DB.SQLExec(lcSQL, ref lDt) && lDt.Rows.Count>0)
            {
                foreach (DataRow row in lDt.Rows)
                {
                    // The two-argument constructor sets the counter to code*10000000 and TIPODOC
                    // to 1.
                    ContadoresEmpresa oContador = new ContadoresEmpresa(Convert.ToString(row["Empresa"]), _Codigo);
                    _ContadoresEmpresa.Add(oContador);
                }
            }

        }

        public override bool _Save()
        {
            // The detail grid and counters are saved only when the base record saves.
            bool lbResultado = base._Save();
            if (lbResultado)
            {
                if (_oDetalleTipos != null)
                {
                    _oDetalleTipos._Save();
                }

                foreach (ContadoresEmpresa oContador in _ContadoresEmpresa)
                {
                    // The single & still calls oContador._Save() after an earlier failure, so
                    // every company row is written. The detail grid's own result is not part of
                    // the returned value.
                    lbResultado = oContador._Save() & lbResultado;
                }
            }

            return lbResultado;
        }

        public override bool _Delete()
        {
            if (base._Delete())
            {
                // Reading _DetalleTipos creates and loads the grid if it was not built yet, so the
                // code's detail lines are loaded before they are deleted. The method returns true
                // once the base delete succeeds, whatever the child deletes return.
                if (_DetalleTipos != null)
                {
                    _DetalleTipos._Delete();
                }

                foreach (var contadoresEmpresa in _ContadoresEmpresa)
                {
                    contadoresEmpresa._Delete();
                }

                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Both constructors call this before any code is assigned. It binds the record to table
        /// ORD_SOPM with key CODIGO, and puts the tax name read from wc_iva into the titles.
        /// </summary>
        void _CargaPropiedades()
        {
            string lciva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "ORD_SOPM";
            _TituloMantenimiento = string.Format("Mantenimiento de contadores de Orden de {0} soportado ", lciva);
            _TituloCabecera = string.Format("Contadores de orden de {0} soportado", lciva);
            _TituloMenu = string.Format("Contador de orden de {0} soportado", lciva);
            _FormManteBaseType = typeof(frmConatadoresOrden);
            _Pantalla = "ORD_SOPM";
        }

        #region Tabla tipos de detalle

        /// <summary>
        /// Grid of tax-type lines for one serie, stored in ORD_SOPT. The serie key acts as the
        /// filter and the line number numbers the rows.
        /// </summary>
        public class ContadorOrdenDetalleTipos : ewManteTRel<ContadorOrdenDetalleTipos.DetalleTipo, ContadorOrdenDetalleTipos.Clave>
        {
            /// <summary>
            /// The tax name is read once for each instance and used in the browser title.
            /// </summary>
            private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            #region Constructores

            public ContadorOrdenDetalleTipos()
            {
                CrearEstructura();
            }

            public ContadorOrdenDetalleTipos(string tcSerie)
            {
                CrearEstructura();
                _Claves._Serie._Valor = tcSerie;
            }

            #endregion

            #region Metodos Privados

            private void CrearEstructura()
            {
                // Validation errors from the base class reach DetalleTipo_Error_Validar_Tipo,
                // which passes them on to _Error_Validar_DetalleTipo.
                _Error_Validar_Valor += DetalleTipo_Error_Validar_Tipo;
                _DataBase = "GESTION";
                _Tabla = "ORD_SOPT";
                _Condicion = "";
                _Titulo_Browser = "Buscar tipo";
                // Serie and Linea are hidden, non-editable columns that are still written. Their
                // values come from the keys.
                _AddCampoTRel("_Serie", "Serie", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número);

                // Tax-type column: duplicates are not allowed within the grid, the code is checked
                // against Tipo_Iva.Codigo, and its Nombre is copied into _NombreTipoIva, also
                // while loading. The browser lists Codigo and Nombre from TIPO_IVA.
                var tipoIva = _AddCampoTRel("_Tipo_Iva", "Tipo_Iva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código", gridColumnsTypes.Texto);
                tipoIva._PermiteDuplicados = false;
                tipoIva._Validar_Dato_BaseDatos = "Gestion";
                tipoIva._Validar_Dato_Tabla = "Tipo_Iva";
                tipoIva._Validar_Dato_Clave = "Codigo";
                tipoIva._Validar_Dato_Campos = "Nombre";
                tipoIva._Validar_Asignar_Cargando = true;
                tipoIva._Validar_Dato_CampoTRel_Asignar = "_NombreTipoIva";
                tipoIva._Browser = new btBrowser();
                tipoIva._Browser._Campos = "Codigo,Nombre";
                tipoIva._Browser._Campo_Predet = "Nombre";
                tipoIva._Browser._Clave = "Codigo";
                tipoIva._Browser._DataBase = "GESTION";
                tipoIva._Browser._Tabla = "TIPO_IVA";
                tipoIva._Browser._Titulo = String.Format("Listado de tipos de {0}", _cNombreImpuesto);
                tipoIva._Browser._Titulos_Campos = "Código,Nombre";
                tipoIva._Mante = new btMante();
                tipoIva._Mante._NombreManteNet = "TIPO_IVA";

                // Display-only description column. It is filled by the tax-type validation and is
                // not written back.
                _AddCampoTRel("_NombreTipoIva", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Descripción", gridColumnsTypes.Texto);
            }

            #endregion

            #region Eventos

            public delegate void _Error_Validar_DetalleTipo_Handler(string tcErrorMessage);
            public event _Error_Validar_DetalleTipo_Handler _Error_Validar_DetalleTipo;

            /// <summary>
            /// Passes the message on and refreshes the grid only when someone has subscribed.
            /// Without a subscriber the message is dropped and no refresh happens.
            /// </summary>
            private void DetalleTipo_Error_Validar_Tipo(string tcErrorMessage)
            {
                if (_Error_Validar_DetalleTipo != null)
                {
                    _Error_Validar_DetalleTipo(tcErrorMessage);
                    _Refresh();
                }
            }

            #endregion

            #region Clases

            #region Clave

            public class Clave : IClaves
            {
                public ClaveTRel _Serie { get; set; }
                public ClaveTRel _Linea { get; set; }

                #region Constructores

                public Clave()
                {
                    _Serie = new ClaveTRel();
                    // Serie filters which ORD_SOPT rows belong to this grid; Linea is the
                    // line-number column.
                    _Serie._EsFiltro = true;
                    _Serie._Valor = "";

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._Valor = 0;
                }

                #endregion
            }

            #endregion

            #region DetalleTipo

            public class DetalleTipo : ILinTRel
            {
                private ContadorOrdenDetalleTipos _oParent;
                private int _nLinea;

                #region Campos y propiedades

                string _cSerie = "";
                public string _Serie
                {
                    get { return _cSerie; }
                    set { _cSerie = value; }
                }

                string _cTipoIva = "";

                public string _Tipo_Iva
                {
                    get { return _cTipoIva; }
                    set
                    {
                        // Validation runs only for a changed value and only once the line belongs
                        // to a parent grid; lines without a parent accept any value.
                        if (_cTipoIva != value && _oParent != null)
                        {
                            // The value is refused, and the old one kept, when it is already
                            // assigned to another serie or when CamposTRel_Validar_Valor returns
                            // true.
                            if (!_ValidarTipo(value) || _oParent.CamposTRel_Validar_Valor("_Tipo_Iva", value, this))
                            {
                                value = _cTipoIva;
                            }
                        }
                        if (_cTipoIva != value)
                        {
                            _cTipoIva = value;
                        }
                    }
                }

                string _cNombreTipoIva = "";
                public string _NombreTipoIva
                {
                    get { return _cNombreTipoIva; }
                    set { _cNombreTipoIva = value; }
                }

                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                public object _Parent
                {
                    get { return _oParent; }
                    set { _oParent = (ContadorOrdenDetalleTipos)value; }
                }

                #endregion

                public DetalleTipo()
                {

                }

                private bool _ValidarTipo(string tcValor)
                {
                    bool lbOk = false;
                    DataTable loDt = new DataTable();

                    // Counts ORD_SOPT rows with the same tax type under a different serie.
                    // MAX(SERIE) picks one of those series for the error message. If the query
                    // fails or returns no row, lbOk stays false, so the value is refused without a
                    // message.
                    if (DB.SQLExec("SELECT MAX(SERIE) AS SERIE, COUNT(TIPO_IVA) AS CONTA FROM " + DB.SQLDatabase("GESTION", "ORD_SOPT") + " WHERE SERIE != " + DB.SQLString(_cSerie) + " AND TIPO_IVA = " + DB.SQLString(tcValor), ref loDt) && loDt.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(loDt.Rows[0]["CONTA"]) == 0)
                        {
                            lbOk = true;
                        }
                        else
                        {
                            lbOk = false;
                            _oParent.DetalleTipo_Error_Validar_Tipo(String.Format("El tipo de {0} {1} esta asignado al contador {2}", Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")),tcValor, Convert.ToString(loDt.Rows[0]["SERIE"])));
                        }
                    }

                    return lbOk;
                }

                /// <summary>
                /// A line counts as filled once it has a non-blank tax type.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Tipo_Iva);
                }
            }
            #endregion

            #endregion
        }

        #endregion

        #region Tabla empresa

        /// <summary>
        /// Grid of per-company counter rows in ORD_SOP. Empresa, Serie and Tipodoc together are the
        /// key, and Serie is also the filter.
        /// </summary>
        public class ContadorOrdenEmpresas : ewManteTRel<ContadorOrdenEmpresas.OrdenEmpresa, ContadorOrdenEmpresas.Clave>
        {
            private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            #region Constructores
            
            public ContadorOrdenEmpresas()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Keys the grid to the current company from wc_empresa, the given serie and document
            /// type 1.
            /// </summary>
            public ContadorOrdenEmpresas(string  tcSerie)
            {
                CrearEstructura();
                _Claves._Empresa._Valor = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                _Claves._Serie._Valor = tcSerie;
                _Claves._Tipodoc._Valor = 1;
            }

            #endregion

            #region Metodos Privados

            private void CrearEstructura()
            {
                // Validation errors from the base class go to OrdenEmpresa_Error_Validar_Contador,
                // which passes them on to _Error_Validar_OrdenEmpresa.
                _Error_Validar_Valor += OrdenEmpresa_Error_Validar_Contador;
                _DataBase = "GESTION";
                _Tabla = "ORD_SOP";
                _Condicion = "";
                _Titulo_Browser = "Buscar contador";

                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Tipodoc", "Tipodoc", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                // The serie must exist in ORD_SOPM.Codigo and may not repeat within the grid. Its
                // Nombre fills _NombreSerie, also while loading.
                var serie = _AddCampoTRel("_Serie", "serie", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                serie._PermiteDuplicados = false;
                serie._Validar_Dato_BaseDatos = "Gestion";
                serie._Validar_Dato_Tabla = "ORD_SOPM";
                serie._Validar_Dato_Clave = "Codigo";
                serie._Validar_Dato_Campos = "Nombre";
                serie._Validar_Asignar_Cargando = true;
                serie._Validar_Dato_CampoTRel_Asignar = "_NombreSerie";

                _AddCampoTRel("_NombreSerie", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Serie", gridColumnsTypes.Texto);
                _AddCampoTRel("_Contador", "Contador", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Número orden", gridColumnsTypes.Texto);
            }

            #endregion

            #region Eventos

            public delegate void _Error_Validar_OrdenEmpresa_Handler(string tcErrorMessage);
            public event _Error_Validar_OrdenEmpresa_Handler _Error_Validar_OrdenEmpresa;

            /// <summary>
            /// The message is passed on, and the grid refreshed, only when there is a subscriber.
            /// </summary>
            private void OrdenEmpresa_Error_Validar_Contador(string tcErrorMessage)
            {
                if (_Error_Validar_OrdenEmpresa != null)
                {
                    _Error_Validar_OrdenEmpresa(tcErrorMessage);
                    _Refresh();
                }
            }

            #endregion

            #region Clases

            #region Clave

            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Serie { get; set; }
                public ClaveTRel _Tipodoc { get; set; }

                #region Constructores

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsClave = true;
                    _Empresa._Valor = "";

                    _Serie = new ClaveTRel();
                    _Serie._EsFiltro = true;
                    _Serie._EsClave = true;
                    _Serie._Valor = "";

                    _Tipodoc = new ClaveTRel();
                    _Tipodoc._EsClave = true;
                    _Tipodoc._Valor = 1;
                }

                #endregion
            }

            #endregion

            #region Orden empresa

            public class OrdenEmpresa : ILinTRel
            {
                private ContadorOrdenEmpresas _oParent;
                private int _nContador ;


                #region Campos y propiedades

                string _cEmpresa = "";
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                string _cSerie = "";
                public string _Serie
                {
                    get
                    {
                        return _cSerie;
                    }
                    set
                    {
                        // Same rule as the tax type: only a changed value on a line with a parent
                        // is checked, and a true result from CamposTRel_Validar_Valor keeps the
                        // old serie.
                        if (_cSerie != value && _oParent != null)
                        {
                            if (_oParent.CamposTRel_Validar_Valor("_Serie", value, this))
                            {
                                value = _cSerie;
                            }
                        }
                        if (_cSerie != value)
                        {
                            _cSerie = value;
                        }
                    }
                }
                string _cNombreSerie = "";
                public string _NombreSerie
                {
                    get { return _cNombreSerie; }
                    set { _cNombreSerie = value; }
                }

                int _nTipodoc = 1;
                public int _Tipodoc
                {
                    get { return _nTipodoc; }
                    set { _nTipodoc = value; }
                }

                public int _Contador
                {
                    get { return _nContador; }
                    set { _nContador = value; }
                }

                public object _Parent
                {
                    get { return _oParent; }
                    set { _oParent = (ContadorOrdenEmpresas)value; }
                }

                #endregion

                public OrdenEmpresa()
                {
                }

                /// <summary>
                /// The valid range is the serie's block of ten million numbers. For serie "12" that
                /// is 120000000 to 129999999. A value outside it is refused and the range message
                /// is raised through the parent. An empty or non-numeric _Serie makes
                /// Convert.ToInt32 throw.
                /// </summary>
                private bool _ValidarContador(int tcValor)
                {
                    bool lbOk;
                    int loInicio = Convert.ToInt32(_Serie) * 10000000;
                    int loFinal = (Convert.ToInt32(_Serie) * 10000000) + 9999999;
                    if (tcValor >= loInicio && tcValor <= loFinal)
                    {
                        lbOk = true;
                    }
                    else
                    {
                        lbOk = false;
                        _oParent.OrdenEmpresa_Error_Validar_Contador(string.Format("El contador de orden soportado debe estar entre {0} y {1}", loInicio, loFinal));
                    }

                    return lbOk;
                }

                /// <summary>
                /// A row counts as filled only with a non-blank company and a non-zero counter.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Empresa) && _Contador != 0;
                }
            }
            #endregion

            #endregion
        }
        #endregion

        #region Contadores de los codigos de empresas

        /// <summary>
        /// Holds one ORD_SOP row: company, serie, counter and document type. It writes that row
        /// with plain SQL, outside the grid classes.
        /// </summary>
        internal class ContadoresEmpresa
        {
            private string _cSerie;
            private string _cEmpresa;
            private int _nContador;
            private int _nTipoDoc = 1;

            public string _Serie
            {
                get { return _cSerie; }
                set { _cSerie = value; }
            }

            public string _Empresa
            {
                get { return _cEmpresa; }
                set { _cEmpresa = value; }
            }

            public int _Contador
            {
                get { return _nContador; }
                set { _nContador = value; }
            }

            public int _TipoDoc
            {
                get { return _nTipoDoc; }
                set { _nTipoDoc = value; }
            }

            /// <summary>
            /// Default counter for a company with no row: for serie "12" it starts at 120000000
            /// with TIPODOC 1. The product fits in an int only for series up to 214, and a
            /// non-numeric serie throws.
            /// </summary>
            public ContadoresEmpresa(string tcEmpresa, string tcSerie)
            {
                _cEmpresa = tcEmpresa;
                _cSerie = tcSerie;
                _nContador = Convert.ToInt32(_cSerie) * 10000000;
                _nTipoDoc = 1;
            }

            public ContadoresEmpresa(string tcEmpresa, string tcSerie, int tnContador, int tnTipoDoc)
            {
                _cEmpresa = tcEmpresa;
                _cSerie = tcSerie;
                _nContador = tnContador;
                _nTipoDoc = tnTipoDoc;
            }

            public bool _Delete()
            {
                // The delete matches company, serie and document type, so only this row is removed.
                return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ORD_SOP") + " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND SERIE = " + DB.SQLString(_cSerie) + " AND TIPODOC = " + DB.SQLString(_nTipoDoc));
            }

            /// <summary>
            /// Removes the serie's rows for every company and document type, not only this row.
            /// </summary>
            public bool _DeletePorSerie()
            {
                string loError = string.Empty;
                return DB.SQLExec(string.Format("DELETE FROM {0} WHERE SERIE = {1} ", DB.SQLDatabase("GESTION", "ORD_SOP"), DB.SQLString(_cSerie)));
            }

            public bool _Add()
            {
                string loError = string.Empty;
                // Every value, the two integers included, goes through DB.SQLString before it is
                // placed in the statement.
                return DB.SQLExec(string.Format("INSERT INTO {0} (EMPRESA, SERIE, CONTADOR, TIPODOC) VALUES ({1},{2},{3},{4})", DB.SQLDatabase("GESTION", "ORD_SOP"),  DB.SQLString(_cEmpresa), DB.SQLString(_cSerie), DB.SQLString(_nContador), DB.SQLString(_nTipoDoc)));
            }

            /// <summary>
            /// Saving replaces the row: it deletes and then inserts. Because &amp;&amp;
            /// short-circuits, a failed delete skips the insert and returns false.
            /// </summary>
            public bool _Save()
            {
                return _Delete() && _Add();
            }
        }
        #endregion
    }
}
