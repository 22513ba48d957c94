/*
 * A code-and-label control for choosing a company. It fills an in-memory DataTable with the
 * companies allowed by its options and by global flags, and both the label lookup and the browse
 * list read from that table. The inclusion setters reload the table. Grouping options go through
 * _Cargar_Propiedades, which resets the lookup settings, chooses the browse columns and then
 * reloads. _CargarDataTable builds one SQL statement and runs it either once or against every
 * company group. In the group case it merges the group results, keeps only groups in the from/to
 * range and drops repeated codes. Code checks and label text search the loaded table.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using brinoria.db;
using brinoria.functions;
using brinoria.txtbox;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control tipo ewtxtcodlabel.
    /// </summary>
    public class txtEmpresa : ewtxtcodlabel
    {
        private bool _oIncluirEmpresasConPassword;
        private bool _oIncluirEmpresaActual;
        private bool _oIncluirEmpresasConsolidadas;
        private bool _oIncluirTodosGruposEmpresas;
        /// <summary>
        /// The four feature flags are read from global variables once, when the control is
        /// constructed, so a later change to wl_Peso, wl_Cajas, wl_Series or wl_Color reaches only
        /// new instances. Each flag decides whether the matching filter condition in
        /// _CargarDataTable tests for the value or its opposite.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Color"));
        /// <summary>
        /// Lo inicializo a true, así se comporta como antes siempre que no se especifique.
        /// </summary>
        private bool _lFiltrarResultados = true;
        /// <summary>
        /// An empty or whitespace bound means that side of the group range is open. The range is
        /// only applied when all groups are loaded.
        /// </summary>
        private string _cGrupoEmpresaDesde = string.Empty;
        private string _cGrupoEmpresaHasta = string.Empty;

        /// <summary>
        /// Obtiene o establece si debe cargar empresas con password.
        /// </summary>
        [Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece si debe cargar empresas con password."),
        DisplayName("Incluir empresas password")]
        public bool _IncluirEmpresasConPassword
        {
            get
            {
                return _oIncluirEmpresasConPassword;
            }
            set
            {
                // The table is rebuilt on every assignment, even when the value does not change.
                _oIncluirEmpresasConPassword = value;
                if (!DesignMode)
                {
                    _CargarDataTable();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si debe cargar la empresa actual.
        /// </summary>
        [Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece si debe cargar la empresa actual."),
        DisplayName("Incluir empresa actual")]
        public bool _IncluirEmpresaActual
        {
            get
            {
                return _oIncluirEmpresaActual;
            }
            set
            {
                _oIncluirEmpresaActual = value;
                if (!DesignMode)
                {
                    _CargarDataTable();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si debe aplicar filtros a las empresas mostradas.
        /// </summary>
        [Category("Varios"),
        DefaultValue(true),
        Description("Obtiene o establece si debe aplicar filtros a las empresas mostradas."),
        DisplayName("Prefiltrar resultados")]
        public bool _FiltrarResultados
        {
            get
            {
                return _lFiltrarResultados;
            }
            set
            {
                // Unlike the other inclusion setters, this one reloads only when the value
                // actually changes.
                if (_lFiltrarResultados != value)
                {
                    _lFiltrarResultados = value;
                    if (!DesignMode)
                    {
                        _CargarDataTable();
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si debe cargar empresas consolidadas.
        /// </summary>
        [Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece si debe cargar empresas consolidadas."),
        DisplayName("Incluir empresas consolidadas")]
        public bool _IncluirEmpresasConsolidadas
        {
            get
            {
                return _oIncluirEmpresasConsolidadas;
            }
            set
            {
                _oIncluirEmpresasConsolidadas = value;
                if (!DesignMode)
                {
                    _CargarDataTable();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si debe cargar empresas de todos los grupos de empresa.
        /// </summary>
        [Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece si debe cargar empresas de todos los grupos de empresa."),
        DisplayName("Incluir todos los grupos de empresa")]
        public bool _IncluirTodosGruposEmpresas
        {
            get
            {
                return _oIncluirTodosGruposEmpresas;
            }
            set
            {
                bool _oIncluirTodosGruposEmpresasAnterior = _oIncluirTodosGruposEmpresas;

                _oIncluirTodosGruposEmpresas = value;
                // This calls _Cargar_Propiedades rather than only reloading because the browse
                // columns depend on this flag. That method reloads the table itself at its end.
                if (!DesignMode && _oIncluirTodosGruposEmpresasAnterior != value)
                {
                    _Cargar_Propiedades();
                }
            }
        }

        /// <summary>
        /// Indica filtro desde para escoger empresas de Grupo de Empresas, sólo si está seleccionado _IncluirTodosGruposEmpresas.
        /// </summary>
        [Category("Varios"),
        DefaultValue(""),
        Description("Indica filtro desde para escoger empresas de Grupo de Empresas, sólo si está seleccionado _IncluirTodosGruposEmpresas."),
        DisplayName("Grupo de empresa desde para filtro, sólo si está seleccionado _IncluirTodosGruposEmpresas")]
        public string _GrupoEmpresaDesde
        {
            get
            {
                return _cGrupoEmpresaDesde;
            }
            set
            {
                string _cGrupoEmpresaDesdeAnterior = _cGrupoEmpresaDesde;

                _cGrupoEmpresaDesde = value;
                // A change to the lower group bound re-runs the full setup so the merged list is
                // rebuilt with the new range. Setting the same value again does nothing.
                if (!DesignMode && _cGrupoEmpresaDesdeAnterior != value)
                {
                    _Cargar_Propiedades();
                }
            }
        }

        /// <summary>
        /// Indica filtro hasta para escoger empresas de Grupo de Empresas, sólo si está seleccionado _IncluirTodosGruposEmpresas.
        /// </summary>
        [Category("Varios"),
        DefaultValue(""),
        Description("Indica filtro hasta para escoger empresas de Grupo de Empresas, sólo si está seleccionado _IncluirTodosGruposEmpresas."),
        DisplayName("Grupo de empresa desde para filtro, sólo si está seleccionado _IncluirTodosGruposEmpresas")]
        public string _GrupoEmpresaHasta
        {
            get
            {
                return _cGrupoEmpresaHasta;
            }
            set
            {
                string _cGrupoEmpresaHastaAnterior = _cGrupoEmpresaHasta;

                _cGrupoEmpresaHasta = value;
                if (!DesignMode && _cGrupoEmpresaHastaAnterior != value)
                {
                    _Cargar_Propiedades();
                }
            }
        }

        public string _Password
        {
            get
            {
                // The stored password is read straight from the EMPRESA row of the current code in
                // the GESTION database and trimmed. It is not taken from the cached table, which
                // only holds code, name and group.
                return DB.SQLValor("EMPRESA", "CODIGO", _Codigo, "PASWORD", "GESTION").ToString().Trim();
            }
        }

        /// <summary>
        /// Constructor del txtEmpresa.
        /// </summary>
        public txtEmpresa()
        {

        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            // Because this runs again whenever a grouping option changes, any code already chosen
            // is cleared at that point.
            _Codigo = "";
            _Clave = "codigo";
            _Len = 2;
            _Relleno = '0'; //Relleno para que los código en el datatable queden rellenos con la función FUNCTIONS._rellena.
            _Expandir = false; // Se expanden los controles?
            _Database = "gestion";
            _Tabla = "empresa";
            _Nombre = "nombre";
            _Concepto = "nombre";
            _Mensaje_No_Existe = "El código de la empresa no existe";
            _Mostrar_Mante = false;
            _Browser_Clave = "codigo";
            _Browser_Database = "gestion";
            _Browser_Campo_Predet = "codigo";
            _Browser_Condicion = "";
            _Browser_Tabla = "empresa";
            // With all groups included, a third grouping column is shown so that equal codes from
            // different groups can be told apart.
            if (!_oIncluirTodosGruposEmpresas)
            {
                _Browser_Campos = "codigo,nombre";
                _Browser_Titulos_Campos = "Código,Nombre";
            }
            else
            {
                _Browser_Campos = "codigo,nombre,grupo";
                _Browser_Titulos_Campos = "Código,Nombre,Grupo";
            }
            _Browser_Titulo = "Listado de empresas";

            // The reload is skipped when the global wl_designmode variable is true.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _CargarDataTable();
            }
        }

        public void _CargarDataTable()
        {
            DataTable loDataTable = new DataTable();
            // Select para cargar datos.
            string lcSql = string.Empty;
            // Where para filtrar resultados.
            string lcSqlWhere = string.Empty;
            // Single-database path: each table name is qualified through DB.SQLDatabase.
            if (!_oIncluirTodosGruposEmpresas)
            {
                lcSql = "SELECT a.codigo, a.nombre ";
                lcSql += "FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " as a ";
                // The WHERE conditions further down test columns of b, c, d and e. Under SQL null
                // rules, a company with no matching row in one of these joined tables fails those
                // tests and is left out.
                if (_lFiltrarResultados)
                {
                    // Inner join con tablas que miran si debe o no mostrarse la empresa.
                    lcSql += "LEFT JOIN " + DB.SQLDatabase("GESTION", "FLAGS") + " as b on a.CODIGO=b.EMPRESA ";
                    lcSql += "LEFT JOIN " + DB.SQLDatabase("GESTION", "FACTUCNF") + " as c on a.CODIGO=c.EMPRESA ";
                    lcSql += "LEFT JOIN " + DB.SQLDatabase("GESTION", "CONTADOR") + " as d ON a.CODIGO=d.EMPRESA ";
                    lcSql += "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " as e ON a.CODIGO=e.EMPRESA AND e.TIPO_OPC = 9004 ";
                }
            }
            else
            {
                // The grupo column starts empty and is filled for each group while the results are
                // merged. The table names are written out in database!table form, and this same
                // text is sent to every group.
                lcSql = "SELECT a.codigo, a.nombre, '' as grupo ";
                lcSql += "FROM GESTION!EMPRESA as a ";
                if (_lFiltrarResultados)
                {
                    // Inner join con tablas que miran si debe o no mostrarse la empresa.
                    lcSql += "LEFT JOIN GESTION!FLAGS as b on a.CODIGO=b.EMPRESA ";
                    lcSql += "LEFT JOIN GESTION!FACTUCNF as c on a.CODIGO=c.EMPRESA ";
                    lcSql += "LEFT JOIN GESTION!CONTADOR as d ON a.CODIGO=d.EMPRESA ";
                    lcSql += "LEFT JOIN COMUNES!OPCEMP as e ON a.CODIGO=e.EMPRESA AND e.TIPO_OPC = 9004 ";
                }
            }

            // Exactly one of these branches opens the WHERE clause, so every later condition can
            // begin with AND.
            if (!_IncluirEmpresaActual)
            {
                lcSqlWhere += " WHERE a.CODIGO <> " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString());
            }
            else
            {
                // With the current company included, the only rows excluded are those with an
                // empty code.
                lcSqlWhere += " WHERE a.CODIGO <> ''";
            }

            if (!_IncluirEmpresasConPassword)
            {
                // Without this option, only companies whose password column is empty are listed.
                lcSqlWhere += " AND a.PASWORD = ''";
            }

            if (!_IncluirEmpresasConsolidadas)
            {
                // LOWER makes the type test case-insensitive, so 'Normal' and 'NORMAL' both pass.
                lcSqlWhere += " AND LOWER(a.Tipo) = 'normal'";
            }

            if (_lFiltrarResultados)
            {
                // Each flag adds either its positive or its negative test, so a company is shown
                // only if its settings match all four global flags.
                if (_lPeso)
                {
                    lcSqlWhere += " AND b.PESO=1";
                }
                else
                {
                    lcSqlWhere += " AND b.PESO=0";
                }
                if (_lCajas)
                {
                    lcSqlWhere += " AND c.CAJAS=1";
                }
                else
                {
                    lcSqlWhere += " AND c.CAJAS=0";
                }
                if (_lSeries)
                {
                    lcSqlWhere += " AND d.SERIES=8758";
                }
                else
                {
                    lcSqlWhere += " AND d.SERIES!=8758";
                }
                if (_lColor)
                {
                    lcSqlWhere += " AND e.ESTADO=1";
                }
                else
                {
                    lcSqlWhere += " AND e.ESTADO=0";
                }
            }

            lcSql += lcSqlWhere;

            lcSql += " ORDER BY a.NOMBRE asc";

            // Single-database path: the query fills loDataTable directly.
            if (!_oIncluirTodosGruposEmpresas)
            {
                DB.SQLExec(lcSql, ref loDataTable);
            }
            else
            {
                // A null table here means no result has been accepted yet. The first accepted
                // result supplies the column layout.
                loDataTable = null;

                string lcVarGlobalInicio;
                string lcVarGlobalLimite;
                List<string> loVarGlobalGrupos;

                GrupoempTools._Obtener_Numero_Grupos(out lcVarGlobalInicio, out lcVarGlobalLimite, out loVarGlobalGrupos);

                // The same statement is run once for each group in the list, and each run gives
                // its own result entry.
                List<DB.ResultadoSQLExec> loResultados = DB.SQLExec(lcSql, loVarGlobalGrupos);

                HashSet<string> loResultadosCache = new HashSet<string>();

                foreach (var loResultado in loResultados)
                {
                    // Groups whose query failed or returned no rows add nothing.
                    if (loResultado.Resultado && loResultado.Resultados != null && loResultado.Resultados.Rows.Count > 0)
                    {
                        // The first four characters of the group name are removed before the
                        // comparison. For example, with a group suffix of "03", a lower bound of
                        // "02" and an upper bound of "04", both tests pass and the group is kept.
                        if (string.IsNullOrWhiteSpace(_cGrupoEmpresaDesde)
                            || loResultado.Grupo.Remove(0,4).CompareTo(_cGrupoEmpresaDesde) >= 0)
                        {
                            if (string.IsNullOrWhiteSpace(_cGrupoEmpresaHasta)
                                || loResultado.Grupo.Remove(0,4).CompareTo(_cGrupoEmpresaHasta) <= 0)
                            {
                                if (loDataTable == null)
                                {
                                    // Clone copies only the columns, not the rows.
                                    loDataTable = loResultado.Resultados.Clone();
                                }

                                foreach (DataRow loRow in loResultado.Resultados.Rows)
                                {
                                    // The key joins the group and the code. The same code coming
                                    // from two different groups is kept twice, while a repeat
                                    // within the same group's result is skipped.
                                    string lcResultadosCodigo = loResultado.Grupo + loRow["codigo"];
                                    if (!loResultadosCache.Contains(lcResultadosCodigo))
                                    {
                                        // The grupo value is written into the source row before
                                        // ItemArray copies it into the merged table.
                                        loRow["grupo"] = loResultado.Grupo.Remove(0,4);
                                        loDataTable.Rows.Add(loRow.ItemArray);
                                        loResultadosCache.Add(lcResultadosCodigo);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Both the lookup table and the browser share this table. When no group contributes
            // rows, both get an empty table.
            if (loDataTable == null)
            {
                // The empty fallback has the same three columns, so the lookups below still find
                // the codigo and nombre columns.
                loDataTable = new DataTable();
                loDataTable.Columns.Add("codigo", typeof(string));
                loDataTable.Columns.Add("nombre", typeof(string));
                loDataTable.Columns.Add("grupo", typeof(string));
            }
            // The same table object is set as both the lookup table and the browse table, so later
            // code searches exactly what was loaded.
            _DataTable = loDataTable;
            _Browser_Datatable_Personalizado = loDataTable;
            _PrimeraVez = true;
            _Refresh();
        }

        public override bool _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
        {
            // Matching is an exact, case-sensitive string comparison against the codigo column.
            // Rows with a null code are skipped.
            var loEmpresas = from loEmpresa in _Browser_Datatable_Personalizado.AsEnumerable()
                             where !loEmpresa.IsNull("codigo") && (string)loEmpresa["codigo"] == _Codigo
                             select new
                             {
                                 Nombre = loEmpresa["nombre"]
                             };

            if (loEmpresas.Count() > 0)
            {
                tcTextoLabel = loEmpresas.FirstOrDefault().Nombre.ToString();
            }
            else
            {
                // A code not found in the loaded table gives an empty label rather than an error.
                tcTextoLabel = "";
            }

            // The method always reports success, whether or not the code was found.
            return true;
        }

        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            string lcCodigo = tcCodigo;
            bool llRetorno = true;

            // This condition reduces to tlValidar || _Validar_Codigo. When neither is set, the
            // code is treated as existing without any search.
            if (tlValidar || (!tlValidar && _Validar_Codigo))
            {
                var loEmpresas = from loEmpresa in _Browser_Datatable_Personalizado.AsEnumerable()
                                 where !loEmpresa.IsNull("codigo") && (string)loEmpresa["codigo"] == lcCodigo
                                 select new
                                 {
                                     Nombre = loEmpresa["nombre"]
                                 };
                if (loEmpresas.Count() > 0)
                {
                    llRetorno = true;
                }
                else
                {
                    llRetorno = false;
                }
            }

            // When the code is not found and _Mostrar_Mensaje is false, no message is shown and
            // false is returned.
            if (!llRetorno && _Mostrar_Mensaje)
            {
                if (!_ReadOnly)
                {
                    FUNCTIONS._MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    // On a read-only control a missing code is accepted silently: no message is
                    // shown and true is returned.
                    llRetorno = true;
                }
            }

            return llRetorno;
        }
    }
}
