/*
 * Joins the columns a user has added from related entities onto the rows a report listing already
 * produced. It also picks a default saved configuration and exposes a few overridable listing
 * settings. _CombineAddedColumns copies the result table into a temporary server table and runs a
 * query from _CreateCombinedSQL, which walks each added column's entity path with OUTER APPLY
 * joins built by _GetJoin and _GetClave. It then tags the new columns, totals calculated ones
 * through _AplicarAcciones and sets display positions, all driven by the partial class's
 * _AddedColumns, _Columns and _dicDefEntidades. Any failure returns the original table, and the
 * temporary table is dropped either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using EWBase = brinoria.ewbase.Clases;
using Formularios = brinoria.formul.Clases;
using EwInterficies = brinoria.interficies;
using BaseDatos = brinoria.db;
using Ewformul = brinoria.formul;
using EwFunciones = brinoria.functions;
using EwGlobal = brinoria.global;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using Newtonsoft.Json;
using System.Diagnostics;
using brinoria.interficies;


namespace brinoria.listados.Clases
{
    public partial class Listados : IListados
    {
        /// <summary>
        /// Returns the first row flagged as default for the current user (the stored user is
        /// trimmed before comparing), else the first default row of any user, else null; without a
        /// "defecto" column it always returns null. When that column exists the code also reads
        /// "usuario", and every row's "defecto" must convert to bool because the filter scans all
        /// rows.
        /// </summary>
        public static DataRow _FindConfigDefault(DataTable loDt)
        {
            DataRow loConfig = null;

            if (loDt.Columns.Contains("defecto"))
            {
                List<DataRow> loPredet = loDt.AsEnumerable().Where(loRow => Convert.ToString(loRow["usuario"]).Trim() == Convert.ToString(EwGlobal.EW_GLOBAL._GetVariable("wc_usuario")) && Convert.ToBoolean(loRow["defecto"])).ToList();
                if (loPredet.Count == 0)
                {
                    loPredet = loDt.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["defecto"])).ToList();
                }
                if (loPredet.Count > 0)
                {
                    loConfig = loPredet[0];
                }
            }

            return loConfig;
        }



        #region Propiedades

        public bool _ColumnsAdded
        {
            get
            {
                return _AddedColumns.Count > 0;
            }
        }

        /// <summary>
        /// Added columns are merged only when the listing has report columns and at least one
        /// entity definition to join from; _CombineAddedColumns checks this together with
        /// _AddedColumns.
        /// </summary>
        public bool _IsAllowedAddColumns
        {
            get
            {
                return _ReportColumns.Count > 0 && _dicDefEntidades != null &&  _dicDefEntidades.Count > 0;
            }
        }

        public bool _HabilitarColorFondoColumnas
        {
            get
            {
                return _lHabilitarColorFondo;
            }
            set
            {
                _lHabilitarColorFondo = value;
            }
        }
        #endregion Propiedades

        #region Métodos Privados

        /// <summary>
        /// Overridable default: the base listing reports article filters as Desglosado.
        /// </summary>
        public virtual brinoria.enumerations.AgrupacionFiltro _AgrupacionFiltroArticulo
        {
            get
            {
                return brinoria.enumerations.AgrupacionFiltro.Desglosado;
            }
        }

        /// <summary>
        /// The base implementation returns an empty list, so only derived listings that supply
        /// extra information need to override it.
        /// </summary>
        protected virtual List<EwInterficies.IInfoAdicionalListados> _GetInformacionAdicional()
        {
            return new List<EwInterficies.IInfoAdicionalListados>();
        }


        #region Combinar Datos y Entidades Relacionadas

        #region Metodos Combinar Datos Anteriores

        /// <summary>
        /// Obtiene el resultado de la union de la el datatable resultado de la ejecución del listado con los valores
        /// de las columnas de entidades relacionadas que se hayan podido añadir posteriormente. Esta union se realiza mediante
        /// las claves ordenadas que para cada entidad que se añadan y puedan ser añadidas al resultado de la query original o
        /// con añadidos manuales se crearán mediante la definición de la entidad relacionada
        /// </summary>
        /// <param name="tdResultado"></param>
        /// <returns></returns>
        public virtual DataTable _CombineAddedColumns(DataTable tdResultado)
        {
            string lcTableName;
            string lccount = "";
            DataTable ldCombined = null;

            // Without added columns, or when adding is not allowed, the input table is returned as
            // is.
            if (_AddedColumns.Count() > 0 && _IsAllowedAddColumns)
            {
                // The temporary table name combines the managed thread id, the current user and
                // the hour, second and millisecond of the clock, so listings run at the same
                // moment by different threads or users get different tables; the finally block
                // drops it by the same name.
                lcTableName = BaseDatos.DB.SQLDatabase("ZALLAVIASYS", string.Format("[{0}{1}{2}{3}{4}]", Thread.CurrentThread.ManagedThreadId.ToString(),
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), DateTime.Now.Hour, DateTime.Now.Second, DateTime.Now.Millisecond));

                try
                {
                    //Solo se obtiene la lista de ejercicios si el listado es multiejercicio y la tabla de entrada tiene el campo ejercicio
                    List<string> ltEjercicios = new List<string>();
                    if (this._EsMultiejercicio && tdResultado.Columns.Contains("EJERCICIO"))
                    {
                        ltEjercicios = tdResultado.AsEnumerable().Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow["EJERCICIO"]))).Select(loRow => Convert.ToString(loRow["EJERCICIO"])).Distinct().ToList();
                    }
                    
                    // With years present, one SELECT per year is built, each filtered to that
                    // year, plus one for rows whose year is null, all joined by UNION; years A and
                    // B give "Q(A) UNION Q(B) UNION Q(null)". In this mode tables in GESTION are
                    // read from the year's database.
                    if (ltEjercicios.Count > 0)
                    {
                        foreach (string lcEjercicio in ltEjercicios)
                        {
                            lccount += _CreateCombinedSQL(lcTableName, tdResultado, lcEjercicio);
                            lccount += " UNION ";
                        }

                        //Volvemos a generar una instancia con la lista de ejercicios pero con un valor null para asegurar que no se nos escapa ningn registro
                        lccount += _CreateCombinedSQL(lcTableName, tdResultado, "null");

                        // Wrapping the union in a derived table lets one ORDER BY on _ids50
                        // restore the original row order across all the parts, since each part
                        // only filters and does not sort.
                        lccount = string.Format("SELECT * FROM ({0}) as resorder ORDER BY resorder._ids50 ", lccount);
                    }
                    else
                    {
                        // Single-database case: the statement itself ends with ORDER BY
                        // res._ids50.
                        lccount = _CreateCombinedSQL(lcTableName, tdResultado); 
                    }


                    ldCombined = new DataTable();
                    // The steps run in order: create the temporary table from the input's schema,
                    // bulk copy the rows into it, then run the combined query. Each failure
                    // throws, so the catch returns the input table and the finally still drops the
                    // temporary table; only the create-table failure shows a message to the user.
                    if (!BaseDatos.DB._GetCreateTableSql(tdResultado, lcTableName))
                    {
                        EwFunciones.FUNCTIONS._MessageBox("No se ha podido añadir las columnas personalizadas al listado ya que no dispone de " +
                            "permisos en la base de datos temporal del servidor.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        throw new Exception();
                    }
                    else
                        if (!BaseDatos.DB._SQLVolcadoMasivo(tdResultado, lcTableName, 2700))
                        {
                            throw new Exception();
                        }                       
                        else
                            if (!BaseDatos.DB.SQLExec(lccount, ref ldCombined, 0, false))
                                throw new Exception();
                  

                    // Every returned column first gets "personalizada" = false; only columns
                    // absent from the input and matched by code to an added definition then
                    // receive a mask, the CSV flag, the report flag, a report-friendly name and
                    // the value definition.
                    foreach (DataColumn loCol in ldCombined.Columns)
                    {
                        loCol.ExtendedProperties.Add("personalizada", false);
                        if (!tdResultado.Columns.Contains(loCol.ColumnName))
                        {
                            Ewformul.Clases.ColumnDefinition loColDefinition = _AddedColumns.Where(loColDef => loColDef._Codigo == loCol.ColumnName).FirstOrDefault();
                            if (loColDefinition != null)
                            {
                                string lcMascara = loColDefinition._GetMascara();
                                // A mask is attached when the definition yields one, and also for
                                // numeric columns whose mask type is Ninguna, even if their mask
                                // string is empty.
                                if (string.IsNullOrEmpty(lcMascara) == false || loColDefinition._IsNumeric == true && loColDefinition._Mascara == Ewformul.Clases.ColumnDefinition.TipoMascara.Ninguna)
                                {
                                    loCol.ExtendedProperties.Add("Mascara", lcMascara);
                                }

                                loCol.ExtendedProperties["add_csv"] = loColDefinition._IncluidoCSV;
                                loCol.ExtendedProperties["personalizada"] = loColDefinition._IncluidoSageReports;
                                loCol.ExtendedProperties.Add("nombre_columna_personalizada", this._GetNameReport(loCol.ColumnName));

                                if (loColDefinition._DefinicionValores != null)
                                {
                                    loCol.ExtendedProperties["value_definition"] = loColDefinition._DefinicionValores;
                                }
                            }
                        }
                    }

                    // Only columns whose action is not Ninguna take part in totalling.
                    List<Ewformul.Clases.ColumnDefinition> ltColsCalculated = _AddedColumns.Where(loCol => loCol._Accion != Ewformul.Clases.ColumnDefinition.Accion.Ninguna).ToList();
                    if (ltColsCalculated.Count > 0)
                    {
                        _AplicarAcciones(ltColsCalculated, ref ldCombined);
                    }

                    // Display positions are set last so they land on the final table, including
                    // the one _AplicarAcciones may have replaced.
                    _ReorderAddedColumns(ldCombined);
                }
                catch (Exception)
                {
                    ldCombined = null;
                }
                finally
                {
                    BaseDatos.DB.SQLExec(String.Format("DROP TABLE IF EXISTS {0}", lcTableName));
                }

            }

            // ldCombined is null both when nothing was added and after any failure, so the caller
            // always receives a usable table.
            return (ldCombined != null ? ldCombined : tdResultado);
        }

        /// <summary>
        /// For each configured report column present in the combined table, stores its _Posicion as
        /// the "DisplayIndex" extended property; the property bag throws on a duplicate Add, hence
        /// the update-or-add.
        /// </summary>
        private void _ReorderAddedColumns(DataTable loCombined)
        {

            foreach (var group in _Columns)
            {
                if (loCombined.Columns.Contains(group._Codigo))
                {
                    DataColumn loCol = loCombined.Columns[group._Codigo];
                    if (loCol.ExtendedProperties.ContainsKey("DisplayIndex")) 
                        loCol.ExtendedProperties["DisplayIndex"] = group._Posicion;
                    else
                        loCol.ExtendedProperties.Add("DisplayIndex", group._Posicion);

                }
            }
        }

        #region Creadores Sentencias

        /// <summary>
        /// Devuelve la sentencia sql combinada para los registros de un ejercicio de un listado multiejercicio
        /// </summary>
        /// <param name="lcTableName"></param>
        /// <param name="tdResultado"></param>
        /// <param name="lcEjercicio"></param>
        /// <returns></returns>
        private string _CreateCombinedSQL(string lcTableName, DataTable tdResultado, string lcEjercicio = "")
        {
            // Builds "SELECT res.* <extra fields> FROM <temp table> res <OUTER APPLY joins>
            // <tail>". Only entities whose key column is in the result and that have added columns
            // contribute; ltOri maps each path prefix key to its alias so prefixes shared by
            // several columns are joined once.
            int lniOri = 1;
            string lcCampos, lcOuterJoins;
            string lcAnt, lcOri, lcAlias, lcFiltroEmpresa, lcTabla, lcOrderBy;
            Dictionary<string, string> ltOri = new Dictionary<string, string>();
            lcCampos = lcOuterJoins = "";

            foreach (var loKeyValue in _GetDefEntidades())
            {
                List<Ewformul.Clases.ColumnDefinition> _loAddedGroupColumns = _AddedColumns.Where(loGroup => loGroup._Entidad == loKeyValue.Key).ToList();

                if ((_loAddedGroupColumns.Count > 0) && tdResultado.Columns.Contains(loKeyValue.Key))
                {
                    // The group's base alias is "ori" plus the running counter, and the counter
                    // grows once per added column, not per entity. Example: two columns of the
                    // first entity with the same three-entry path: the first uses ori1 and a12,
                    // the second reuses both, and the next entity's base alias is ori3.
                    lcAnt = string.Format("ori{0}", lniOri);
                    foreach (Ewformul.Clases.ColumnDefinition loColAdd in _loAddedGroupColumns)
                    {
                        lcOri = lcAnt;
                        for (int lniPath = 0; lniPath < loColAdd._ListPath.Count(); lniPath++)
                        {
                            // Steps 0 and 1 both ask for the prefix of length 1, so step 1 always
                            // finds the alias stored at step 0 and only reuses it; joins to
                            // further tables start at step 2.
                            string lcKeyPath = Ewformul.Clases.ColumnDefinition._GetCodigo(loColAdd._ListPath, lniPath == 0 ? 1 : lniPath);

                            if (!ltOri.ContainsKey(lcKeyPath))
                            {
                                // Each later step joins the next table in the path from the
                                // previous step's alias, using _GetClave's field relations, one
                                // row via TOP 1, and the current company filter when that table is
                                // per company.
                                if (lniPath > 0)
                                {
                                    Ewformul.Clases.ColumnDefEntidad loDef = loColAdd._ListPath[lniPath];
                                    Ewformul.Clases.ColumnDefEntidad loDefAnt = loColAdd._ListPath[lniPath - 1];
                                    lcAlias = string.Format("a{0}{1}", lniOri, lniPath);
                                    lcFiltroEmpresa = loDef._Empresa ? string.Format("AND {0} ", EW_GLOBAL._Consolida("EMPRESA")) : string.Empty;
                                    string lcJoin = _GetClave(loDefAnt, loDef, lcOri);
                                    lcTabla = loDef._DB.Trim().ToUpper();
                                    // The table's database is replaced by the year value only when
                                    // a real year (neither empty nor "null") is given and the
                                    // database is GESTION; every other case keeps the defined
                                    // database.
                                    lcTabla = string.IsNullOrEmpty(lcEjercicio) || lcEjercicio == "null" || !string.IsNullOrEmpty(lcEjercicio) && lcTabla != "GESTION"  ? lcTabla : lcEjercicio ;
                                    lcOuterJoins += string.Format(" OUTER APPLY (SELECT TOP 1 * FROM {0} WHERE {1} {2} ) {3}  ", BaseDatos.DB.SQLDatabase(lcTabla, loDef._Tabla), lcJoin, lcFiltroEmpresa, lcAlias);
                                    ltOri.Add(lcKeyPath, lcAlias);
                                    lcOri = lcAlias;
                                }
                                else
                                {
                                    // First step: the entity table is joined to the result row
                                    // with _GetJoin's conditions under the group's base alias.
                                    ltOri.Add(lcKeyPath, lcAnt);
                                    EwInterficies.IDefEntidad loEntity = loKeyValue.Value;

                                    string lcJoin = _GetJoin(loKeyValue.Key, lcAnt);
                                    lcTabla = loEntity._DB.Trim().ToUpper();
                                    lcTabla = string.IsNullOrEmpty(lcEjercicio) || lcEjercicio == "null"  || !string.IsNullOrEmpty(lcEjercicio) && lcTabla != "GESTION"  ? lcTabla : lcEjercicio ;
                                    lcOuterJoins += string.Format(" OUTER APPLY (SELECT TOP 1 * FROM {0} WHERE {1} ) {2}  ", BaseDatos.DB.SQLDatabase(lcTabla, loEntity._Tabla), lcJoin, lcAnt);
                                }
                            }
                            else
                            {
                                lcOri = ltOri[lcKeyPath];
                            }
                        }

                        // The field is read from the alias of the column's parent path, or from
                        // "ori" when that prefix was never joined.
                        string lcKeyParentPath = loColAdd._GetCodigoParent();
                        lcAlias = ltOri.ContainsKey(lcKeyParentPath) ? ltOri[lcKeyParentPath] : "ori";

                        lcCampos += string.Format(", {0}", loColAdd._ToSQLColumnName(lcAlias));
                        lniOri++;
                    }
                }
            }

            // Without a year the statement sorts by _ids50; with one it instead filters
            // res.EJERCICIO, to IS NULL for "null" or to the quoted year, and leaves sorting to
            // the outer query.
            lcOrderBy = string.IsNullOrEmpty(lcEjercicio) ? " ORDER BY res._ids50" : string.Format("WHERE res.EJERCICIO {0} ", lcEjercicio == "null" ? " is null " : string.Format(" = {0}", BaseDatos.DB.SQLString(lcEjercicio, 0, ' ', false)));
            return string.Format("SELECT res.* {1} FROM {0} res {2} {3} ", lcTableName, lcCampos, lcOuterJoins, lcOrderBy);
        }

        /// <summary>
        /// Returns " prev.Campo = relatedField ", where the related field carries no alias. When
        /// the previous definition has a related column (_CampoRel &gt; 0) it recurses on that
        /// column and appends the result after AND, so a two-field relation yields " a.F1 = R1 AND
        /// a.F2 = R2 ".
        /// </summary>
        private string _GetClave(Formularios.ColumnDefEntidad loDefAnt, Formularios.ColumnDefEntidad loDef, string lcAliasAnt)
        {
            string lcKey = "";
            if (loDefAnt._CampoRel > 0)
            {
                lcKey = string.Format("AND {0} ", _GetClave(loDefAnt._ColumnRel, loDef, lcAliasAnt));
            }

            return string.Format(" {0}.{1} = {2} {3} ", lcAliasAnt, loDefAnt._Campo, loDefAnt._DataFieldRelation._Campo, lcKey);
        }

        #endregion Creadores Sentencias

        #region Operaciones Combinacion

        #region Acciones

        /// <summary>
        /// Totals the columns that have an action. With a "bold" column, non-bold rows gather as a
        /// block, and each bold row closes the block: its action columns receive the block's totals
        /// and it is placed after the block's rows. The ref parameter is needed because that path
        /// replaces the table; without "bold", one total row is appended.
        /// </summary>
        private void _AplicarAcciones(List<Formularios.ColumnDefinition> loList, ref DataTable toCombined)
        {
            DataTable ltDetalles = toCombined.Clone();
            DataTable ltNewDetalles = toCombined.Clone();
            DataRow loTotales;

            // Columns sharing the same calculation operation are totalled together in a single
            // __Totalizar call.
            var loGrouped = from loColAgru in loList.Where(loColAgru => loColAgru._Accion != Ewformul.Clases.ColumnDefinition.Accion.Ninguna)
                            group loColAgru by loColAgru._OperacionCalculo
                                into loGroup
                                select new { Accion = loGroup.Key, Cols = loGroup };

            var lcListcol = from loColAgru in loList.Where(loColAgru => loColAgru._Accion != Ewformul.Clases.ColumnDefinition.Accion.Ninguna) select loColAgru._Codigo;

            if (toCombined.Columns.Contains("bold"))
            {
                foreach (DataRow loRow in toCombined.Rows)
                {
                    if (loRow.IsNull("bold") || !Convert.ToBoolean(loRow["bold"]))
                    {
                        ltDetalles.ImportRow(loRow);
                    }
                    else
                    {
                        // A bold row with no pending detail rows, such as a second consecutive
                        // bold row, is copied unchanged.
                        if (ltDetalles.Rows.Count > 0) //El salto de pagina
                        {
                            loTotales = ltNewDetalles.NewRow();
                            //Recorremos todos los grupos de operacion y aplicamos todas las operaciones de cada uno.
                            foreach (var group in loGrouped)
                            {
                                List<string> lcColNames = group.Cols.Select(loColName => loColName._Codigo).ToList();
                                // The code takes each operation's results from the table's last
                                // row and then removes that row, so the detail block is unchanged
                                // for the next operation group and for the copy below.
                                ExtensionesListados.__Totalizar(ltDetalles, lcColNames, -1, "", group.Accion, "");
                                foreach (string lcColName in lcColNames)
                                {
                                    loTotales[lcColName] = ltDetalles.Rows[ltDetalles.Rows.Count - 1][lcColName];
                                }
                                ltDetalles.Rows.RemoveAt(ltDetalles.Rows.Count - 1);
                            }

                            foreach (DataRow loRow2 in ltDetalles.Rows)
                            {
                                ltNewDetalles.ImportRow(loRow2);
                            }
                            ltDetalles.Rows.Clear();

                            foreach (string lcItem in lcListcol)
                            {
                                // Writing into the bold row before it is imported makes the copy
                                // in the new table carry the totals.
                                loRow[lcItem] = loTotales[lcItem];
                            }
                        }
                        ltNewDetalles.ImportRow(loRow);
                    }
                }

                // The rebuilt table holds the detail rows followed by their bold total rows, in
                // the original order; detail rows after the last bold row are copied at the end.
                foreach (DataRow loRow2 in ltDetalles.Rows)
                {
                    ltNewDetalles.ImportRow(loRow2);
                }
                toCombined = ltNewDetalles;
            }
            else
            {
                // With no block markers the whole table is one block: each operation's results are
                // read from and removed at the end in the same way, and one row holding only the
                // action columns is then appended.
                loTotales = toCombined.NewRow();

                //Recorremos todos los grupos de operacion y aplicamos todas las operaciones de cada uno.
                foreach (var group in loGrouped)
                {
                    List<string> lcColNames = group.Cols.Select(loColName => loColName._Codigo).ToList();
                    ExtensionesListados.__Totalizar(toCombined, lcColNames, -1, "", group.Accion, "");
                    foreach (string lcColName in lcColNames)
                    {
                        loTotales[lcColName] = toCombined.Rows[toCombined.Rows.Count - 1][lcColName];
                    }
                    toCombined.Rows.RemoveAt(toCombined.Rows.Count - 1);
                }

                DataRow loTotalRow = toCombined.NewRow();
                foreach (string lcItem in lcListcol)
                {
                    loTotalRow[lcItem] = loTotales[lcItem];
                }
                // The row is only marked bold when the table has a "bold" column.
                if (toCombined.Columns.Contains("bold"))
                    loTotalRow["bold"] = true;
                toCombined.Rows.Add(loTotalRow);
            }
        }

        /// <summary>
        /// Returns "&lt;action description&gt; de &lt;lower-cased title&gt; " for an added column
        /// with an action, so a column titled "Importe" ends in "de importe "; any other column
        /// gets an empty string.
        /// </summary>
        public string _GetToolTipTextAcciones(string tcColumnName)
        {
            string lcToolTip = "";
            Ewformul.Clases.ColumnDefinition _loColAdd = _AddedColumns.Where(loColAdded => loColAdded._Codigo == tcColumnName && loColAdded._Accion != Ewformul.Clases.ColumnDefinition.Accion.Ninguna).FirstOrDefault();           

            if (_loColAdd != null)
            {
                lcToolTip = string.Format("{0} de {1} ", brinoria.objetos.ExtensionesControles.__GetDescription(_loColAdd._Accion), _loColAdd._Titulo.ToLower());
            }

            return lcToolTip;
        }
        #endregion Acciones
        #endregion "Operaciones Combinacion"

        #region "Entidades"


        /// <summary>
        /// Wraps DefEntidad._GetDefEntidades over this listing's definitions; _CreateCombinedSQL
        /// calls it without a filter and _GetJoin passes an entity key as tcRel.
        /// </summary>
        public Dictionary<string, EwInterficies.IDefEntidad> _GetDefEntidades(string tcRel = "")
        {
            return DefEntidad._GetDefEntidades(_dicDefEntidades, tcRel);
        }



        // tabla de destino del join
        private string _GetJoin(string lcKey, string tcAliasIni)
        {
            // Each definition returned for the key adds "res.<key> = <field>", joined with AND,
            // plus its special conditions; if any of them is per company, one company filter is
            // added at the end.
            string lcCondition = "";
            bool lcEmpresa = false;

            foreach (var loKeyValue in _GetDefEntidades(lcKey))
            {
                if (!string.IsNullOrEmpty(lcCondition))
                    lcCondition += " AND ";
                lcCondition += string.Format("{0}.{1} = {2}", "res", loKeyValue.Key, loKeyValue.Value._Campo);

                _GetCondicionesEspeciales(loKeyValue, ref lcCondition);
                lcEmpresa = lcEmpresa || loKeyValue.Value._Empresa;
            }

            // añadir filtro empresa para multiempresa
            if (lcEmpresa)
            {
                // For a consolidated company whose original result has an EMPRESA column, the
                // joined row must match the result row's company; otherwise the global company
                // filter expression is used.
                lcCondition += string.Format(" AND {0}", EW_GLOBAL._Empresa._Tipo == Convert.ToString(brinoria.empresa.Empresa.TipoEmpresa.Consolidada) && _ResultadoOriginal.Columns.Contains("EMPRESA") == true ? "res.EMPRESA = EMPRESA" : EW_GLOBAL._Consolida("EMPRESA"));
            }

            return lcCondition;
        }

        /// <summary>
        /// For C_ALBVEN or C_ALBCOM joined through FACTURA, appends a condition that the result
        /// row's key differs from the value SQLString builds from an empty string, so rows whose
        /// key equals it find no match.
        /// </summary>
        private void _GetCondicionesEspeciales(KeyValuePair<string, EwInterficies.IDefEntidad> loKeyValue, ref string lcRes)
        {
            // no permitir añadir joins a albaranes emitidos por la aplicación
            if (loKeyValue.Value._Tabla == "C_ALBVEN" || loKeyValue.Value._Tabla == "C_ALBCOM")
            {
                if (loKeyValue.Value._Campo == "FACTURA")
                {
                    if (!string.IsNullOrEmpty(lcRes))
                        lcRes += " AND ";
                    lcRes += string.Format("{0}.{1} != {2}", "res", loKeyValue.Key,BaseDatos.DB.SQLString("", 0, ' ', false));
                }
            }
        }

        /// <summary>
        /// Builds a report-friendly name from the added column's title. Example: "Código Postal" is
        /// split by FormD into o plus a combining accent and lower-cased, the regex drops the
        /// accent, the space becomes "_", giving "personalizada_codigo_postal". Columns without a
        /// definition keep their own name.
        /// </summary>
        private string _GetNameReport(string tcColumName)
        {
            string lcName = tcColumName;
            Ewformul.Clases.ColumnDefinition _loCol = _AddedColumns.Where(loColDef => loColDef._Codigo == tcColumName).FirstOrDefault();
            if (_loCol != null)
            {
                //Quitamos acentos para evitar errores en el menú de columnas personalizadas de Sage Reports
                lcName = _loCol._Titulo.Normalize(NormalizationForm.FormD).ToLower();

                // limpiamos tambien caracteres especiales y espacios para evitar errores en Sage Reports
                System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9 ]");
                lcName = rgx.Replace(lcName, "");
                lcName = System.Text.RegularExpressions.Regex.Replace(lcName, @"\s", "_");

                lcName = String.Format("personalizada_{0}", lcName);
            }

            return lcName;
        }
        #endregion Entidades Relacionadas

        #endregion Metodos Combinar Datos Anteriores

        #endregion Combinar Datos y Entidades Relacionadas

        /// <summary>
        /// Returns the password _CheckFirma supplies when it succeeds, otherwise an empty string;
        /// the trace line is written only while a debugger is attached.
        /// </summary>
        public string PromptPassword()
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format("Listado ({0}) => PromptPassword en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));
            string lcNewPass = "";

            if (!_CheckFirma(ref lcNewPass))
                lcNewPass = "";

            return lcNewPass;
        }

        #endregion Métodos Privados
    }
}
