/*
 * Describes one listing column and builds the metadata queries that list the fields available for
 * such columns. An instance pairs a title and a field name with a current ColumnDefEntidad and an
 * ordered path of definitions. The path's codes, joined with "_", give the column's code, which is
 * cached until the path or code changes. The static helpers build one SQL query per database over
 * its CAMPOS, TABLAS, RELACION and MANTES tables: COMUNES plus each addon database that has all
 * four tables. They join the queries with UNION and drop rows whose IDCAMPO repeats. The addon
 * list is computed once and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.formul.Clases
{
    public class ColumnDefinitionBase
    {
        private string _cNombre = "";
        /// <summary>
        /// Cache for _Codigo; an empty string means the getter must rebuild it.
        /// </summary>
        private string _cCodigo = "";
        private string _cTitulo = "";
        /// <summary>
        /// Current definition, appended to the end of _oListDefEntidad the next time _ListPath is
        /// read.
        /// </summary>
        protected ColumnDefEntidad _oDefEntidad;
        protected List<ColumnDefEntidad> _oListDefEntidad = new List<ColumnDefEntidad>();
        /// <summary>
        /// Addon key to trimmed connection name, filled on the first _Addons read and shared by all
        /// instances.
        /// </summary>
        private static Dictionary<string, string> _oAddonsTablas;

        [Browsable(false)]
        public bool _IsLoad { get; set; }

        [Browsable(false)]
        public string _Codigo
        {
            // Builds the code lazily. With a definition, it joins the path codes, so "CLI" then
            // "POB" gives "CLI_POB". The list is never empty there, because _ListPath adds
            // _oDefEntidad. Without a definition it falls back to _Nombre.
            get
            {
                if (String.IsNullOrEmpty(_cCodigo))
                {
                    if (_oDefEntidad != null)
                    {
                        List<string> lcCodigos = _ListPath.Select(loDef => loDef._Codigo).ToList();
                        _cCodigo = lcCodigos.Aggregate((a, b) => a + "_" + b);
                    }
                    else
                    {
                        _cCodigo = _Nombre;
                    }
                }
                return _cCodigo;
            }
            set
            {
                // Null or empty values are ignored. The value is written into _DefEntidad, which
                // must be set, and the cache is cleared so the next read rebuilds the code from
                // the path.
                if (!string.IsNullOrEmpty(value))
                {
                    _DefEntidad._Codigo = value;
                    _cCodigo = "";
                }
            }
        }

        public virtual string _Titulo
        {
            get
            {
                return _cTitulo;
            }
            set
            {
                _cTitulo = value;
            }
        }

        [Browsable(false)]
        public string _Nombre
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

        [Browsable(false)]
        public virtual List<ColumnDefEntidad> _ListPath
        {
            get
            {
                // Reading the path appends the current definition if it is missing, so it normally
                // ends the path.
                if (_oDefEntidad != null && !_oListDefEntidad.Contains(_oDefEntidad))
                {
                    _oListDefEntidad.Add(_oDefEntidad);
                }
                return _oListDefEntidad;
            }
            set
            {
                // Clears the cached code and copies the items into the existing list, so
                // _DefinicionEntidades keeps returning the same list instance.
                _cCodigo = "";
                _oListDefEntidad.Clear();
                value.ForEach(f =>
                {
                    _oListDefEntidad.Add(f);
                });
            }
        }

        [Browsable(false)]
        public List<ColumnDefEntidad> _DefinicionEntidades
        {
            get
            {
                // Returns the list as it is, without the append that _ListPath does.
                return _oListDefEntidad;
            }
        }


        [Browsable(false)]
        public ColumnDefEntidad _DefEntidad
        {
            get
            {
                return _oDefEntidad;
            }
            set
            {
                // Removing the old definition lets the next _ListPath read append the new one in
                // its place.
                if (_oListDefEntidad.Contains(_oDefEntidad))
                {
                    _oListDefEntidad.Remove(_oDefEntidad);
                }
                _oDefEntidad = value;
            }
        }

        [Browsable(false)]
        public bool _HasRelacion
        {
            get
            {
                // _Relacion is converted to an integer and must be positive, and the relation's
                // field name must be non-blank.
                return Convert.ToInt32(_DefEntidad._Relacion) > 0 && !String.IsNullOrEmpty(_DefEntidad._DataFieldRelation._Campo.Trim());
            }
        }

        public static DataTable _GetColumns(string tcFiltro, int tnTablaId = 0)
        {
            // Queries only COMUNES, ordered; tnTablaId selects the join form used in
            // _GetSQLColumns.
            DataTable loTable = new DataTable();
            string lcSQL = _GetSQLColumns("COMUNES", tcFiltro, true, tnTablaId);
            brinoria.db.DB.SQLExec(lcSQL, ref loTable, 0, false);
            return loTable;
        }

        public DataTable _GetColumns()
        {
            // Without a relation no query runs. Otherwise the filter is the relation's table ID,
            // with single quotes doubled.
            if (string.IsNullOrEmpty(_DefEntidad._Relacion))
            {
                return new DataTable();
            }
            return _GetColumns(new List<brinoria.interficies.IDefEntidad>() { _DefEntidad }, "ta.ID = '" + _DefEntidad._Relacion.Replace("'", "''") + "' ");
        }

        protected static string _GetSQLColumns(string tcBd, string tcFiltro, bool tbOrder, int tnTablaId = 0)
        {
            // When tnTablaId > 0, e.g. 12, relation rows are restricted to "re.IDTABLA_B = 12" and
            // tb joins on re.IDTABLA_B; otherwise the target table is the field's own IDMANTE.
            var lcJoin = " LEFT JOIN {2} re ON re.IDTABLA_A = ta.ID AND re.IDTABLA_B = ";
            lcJoin += tnTablaId > 0 ? tnTablaId.ToString() + "  AND re.CAMPO_A = ca.CAMPO LEFT JOIN {1} tb ON tb.ID = re.IDTABLA_B  " : "ca.IDMANTE  AND re.CAMPO_A = ca.CAMPO LEFT JOIN {1} tb ON tb.ID = ca.IDMANTE ";
            // The DONDE column labels each row with its source database. The doubled braces
            // survive interpolation as {0}..{5} for the string.Format below.
            var lcSql =
                $@"SELECT '{tcBd}' as 'DONDE', ta.BASEDATOS, ta.ID, ta.TABLA, ta.NOMBRE as NOMBRE_TABLA, ca.CAMPO, ca.NOMBRE, ca.IDMANTE , ca.IDCAMPO , tb.BASEDATOS as  BASEDATOS_REL, tb.TABLA as TABLA_REL, re.CAMPO_B as CAMPO_REL, re.FEMPRESA, ISNULL(re.IDCAMPOR, 0) as IDCAMPOR , ta.MANTE, ISNULL(ma.MENU,  ca.NOMBRE) as NOMBREMANTE, tb.MANTE as MANTE_REL , ISNULL(ma2.NOMBRE,  ca.NOMBRE) as NOMBREMANTE_REL, ca.GOOGLE, ca.VALORES, ca.ORDEN {_ColumnNameValidation(tcBd, "CAMPOS", "ca", new List<string> { "CONDICION", "COMUNICADOS" })} 
                 FROM {{0}} ca 
                 INNER JOIN {{1}} ta ON ca.IDTABLA = ta.ID {lcJoin}
                 LEFT JOIN {{3}} ma ON ma.PANTALLA = ta.MANTE 
                LEFT JOIN {{3}} ma2 ON ma2.PANTALLA = tb.MANTE 
                 WHERE ca.LISTADOS = 1 AND ca.NOMBRE <> '' AND {{4}} {{5}}";

            // {0}..{3} become the metadata tables qualified for tcBd, {4} the filter and {5} the
            // optional ORDER BY.
            return string.Format(lcSql, brinoria.db.DB.SQLDatabase(tcBd, "CAMPOS"), brinoria.db.DB.SQLDatabase(tcBd, "TABLAS"), brinoria.db.DB.SQLDatabase(tcBd, "RELACION"), brinoria.db.DB.SQLDatabase(tcBd, "MANTES"), tcFiltro, tbOrder ? "ORDER BY ca.ORDEN, ca.NOMBRE asc" : "");
        }

        private static string _ColumnNameValidation(string tcDb, string tcTable, string tcAlias, List<string> toListFields)
        {
            // Gives every database the same column list, which UNION needs. With CONDICION present
            // and COMUNICADOS absent, the result is ", ca.CONDICION, '' as COMUNICADOS". The
            // leading comma follows ca.ORDEN in the SELECT.
            List<string> loListFields = new List<string>();
            if (!string.IsNullOrEmpty(tcAlias) && !tcAlias.EndsWith("."))
            {
                tcAlias += ".";
            }

            toListFields.ForEach(f =>
                {
                    loListFields.Add(brinoria.db.DB.SQLExisteCampo(tcDb, tcTable, f) ? $"{tcAlias}{f}" : $"'' as {f}");
                }
            );
            return ", " + String.Join(", ", loListFields);
        }

        public static DataTable _GetColumns(List<brinoria.interficies.IDefEntidad> toEntidades, string tcFiltro = "")
        {
            DataTable loTable = new DataTable();
            string lcFiltro = tcFiltro;
            if (string.IsNullOrEmpty(lcFiltro))
            {
                // The default filter ORs one table/database/field match per entity, with quotes
                // doubled.
                lcFiltro = "(" + string.Join(" OR ", toEntidades.Select(loEntidad => $"(ta.TABLA = '{loEntidad._Tabla?.Replace("'", "''")}' AND ta.BASEDATOS = '{loEntidad._DB?.Replace("'", "''")}' AND ca.CAMPO = '{loEntidad._Campo?.Replace("'", "''")}')").ToList()) + ")";
            }

            List<string> loDatabases = _GetDataBases(toEntidades);
            // ORDER BY is added only when COMUNES is the single database; with several, sorting
            // happens after deduplication.
            string lcSQL = String.Join(" UNION ", loDatabases.Select((f) => _GetSQLColumns(f, lcFiltro, loDatabases.Count() == 1)).ToList());

            // UNION keeps rows that differ only in DONDE, so the same IDCAMPO can come back once
            // per database. The first occurrence, in query order, is kept.
            if (brinoria.db.DB.SQLExec(lcSQL, ref loTable, 0, false) && loDatabases.Count() > 1) // Eliminamos los duplicados
            {
                DataTable loNewTable = loTable.Clone();
                foreach (var loRow in loTable.AsEnumerable())
                {
                    if (!loNewTable.AsEnumerable().Any(f => Convert.ToInt32(f["IDCAMPO"]) == Convert.ToInt32(loRow["IDCAMPO"])))
                    {
                        loNewTable.ImportRow(loRow);
                    }
                }

                loTable = loNewTable;
                // The sort applies to DefaultView; the rows of the table keep their import order.
                loTable.DefaultView.Sort = "ORDEN asc, NOMBRE asc";
            }

            return loTable;
        }

        private static List<String> _GetDataBases(List<brinoria.interficies.IDefEntidad> toEntidades)
        {
            // Keeps the distinct entity databases that are valid addons and appends COMUNES last,
            // so the list always has at least one entry.
            var loDatabases = toEntidades.Where(loEntidad => _Addons.ContainsKey(loEntidad._DB)).Select(loEntidad => loEntidad._DB).Distinct().ToList();
            loDatabases.Add("COMUNES");
            return loDatabases;
        }

        public ColumnDefinitionBase()
        {
        }

        public ColumnDefinitionBase(string tcTitulo) : this()
        {
            _cTitulo = tcTitulo;
        }

        public ColumnDefinitionBase(DataRow toRow, bool tlInicial = false)
        {
            // tlInicial picks the table name column (NOMBRE_TABLA) as the title instead of NOMBRE.
            string lcNombreTabla = Convert.ToString(toRow[tlInicial ? "NOMBRE_TABLA" : "NOMBRE"]).Trim();
            string lcCampo = Convert.ToString(toRow[("CAMPO")]).Trim();

            _Titulo = lcNombreTabla;
            _Nombre = lcCampo;
            _DefEntidad = new ColumnDefEntidad(toRow, tlInicial);
        }

        private static Dictionary<string, string> _Addons
        {
            get
            {
                if (_oAddonsTablas == null)
                {
                    // Maps each addon to its trimmed connection name. It then keeps only addons
                    // with a connection and an existing database, and whose connection has all
                    // four metadata tables. Later addon changes are not seen.
                    _oAddonsTablas = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddons().Select(loKeyValue => new { loKeyValue.Key, Con = ((brinoria.interficies.IModulo)loKeyValue.Value)._NombreConexion.Trim() }).ToDictionary(t => t.Key, t => t.Con);
                    _oAddonsTablas = _oAddonsTablas.Where(loKeyValue => !string.IsNullOrEmpty(loKeyValue.Value) && brinoria.db.DB.SQLDatabaseExist(loKeyValue.Key) && brinoria.db.DB.SQLExisteTabla("CAMPOS", loKeyValue.Value) && brinoria.db.DB.SQLExisteTabla("TABLAS", loKeyValue.Value) && brinoria.db.DB.SQLExisteTabla("RELACION", loKeyValue.Value) && brinoria.db.DB.SQLExisteTabla("MANTES", loKeyValue.Value)).ToDictionary(t => t.Key, t => t.Value);
                }
                return _oAddonsTablas;
            }
        }
    }
}
