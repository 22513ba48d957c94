/*
 * Holds the query definition and results behind a record browser and turns them into SQL run
 * against the database, either all at once or in batches through a BatchDataReader. Callers set a
 * table, fields, condition, grouping and order, or a ready-made query, or a DataTable to show as
 * is, and then call _Execute. ExecutaConsulta builds the inner query with MountSql or AnalizeSql,
 * wraps it as a derived table named sqlresult, applies _Filtro and an ORDER BY by column position,
 * and retries with simpler SQL when the reader reports errors. The parsed select list and default
 * order are cached in campsSelect and campsOrderBy across executions until _Reset clears them.
 * _ReadMore then pulls further batches from the same reader.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System.Linq;

namespace brinoria.formul.Clases
{
    /// <summary>BrowserData: datos persistentes del Browser</summary>
    class BrowserData : brinoria.interficies.IBrowserData
    {
        #region "VARIABLES PRIVADAS DE LA CLASE"

        /// <summary>
        /// Last SQL text handed to the batch reader, including any fallback query chosen after an
        /// error. _Reset clears it.
        /// </summary>
        string ultimaConsulta = "";
        /// <summary>
        /// Set only by the constructor. It is passed to every BatchDataReader this instance creates
        /// or configures, and _Clone carries it over.
        /// </summary>
        bool ocultar_TotalRows = false;
        /// <summary>
        /// One reader per instance, created in the constructor and reused by every batched
        /// execution and by _ReadMore. _Dispose releases it and sets it to null.
        /// </summary>
        BatchDataReader batchdatareader = null;
        /// <summary>
        /// Set to true after a batched query with a non-empty filter is cancelled by timeout and
        /// the filter has been cleared. _Execute resets it before each run.
        /// </summary>
        bool borrarFiltroPorCancelacionTimeOutConsulta = false;
        /// <summary>
        /// Copied from the reader after each batched read. It lets callers know a timeout dialog
        /// was already shown, so they need not show another.
        /// </summary>
        bool avisadoConDialogoPorTimeOutConsulta = false;
        /// <summary>
        /// When true, a timeout cancellation makes ExecutaConsulta run again at once with an empty
        /// filter, instead of keeping the cancelled read's results.
        /// </summary>
        bool ejecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta = false;

        #endregion

        #region "Propiedades Nuevas"

        /// <summary>Consulta del datatable personalizado</summary>
		[Description("Consulta del datatable personalizado"), DefaultValue("")]
        public string _DatatablePersonalizadoSQL { get; set; } = "";
        #endregion

        #region "PROPIEDADES DE LA CLASE"

        /// <summary>Resultados por lotes</summary>
		public bool _ResultadoPorLotes { get; set; } = true;

        /// <summary>Registros por lotes</summary>
		public int _RegistrosPorLotes { get; set; } = 100;

        string _cTabla = "";
		public string _Tabla
		{
		    get {    return _cTabla;   }
		    set { _cTabla = value;  }
		}

		string _cGroupBy = "";
		public string _GroupBy
		{
		    get {    return _cGroupBy;   }
		    set { _cGroupBy = value;  }
		}

		string _cOrderBy = "";
		public string _OrderBy
		{
		    get {    return _cOrderBy;   }
		    set { _cOrderBy = value;  }
		}

		string _cCampo_Predet = "";
		public string _Campo_Predet
		{
		    get {    return _cCampo_Predet;   }
		    set { _cCampo_Predet = value;  }
		}

		string _cCampos = "";
		public string _Campos
		{
		    get {    return _cCampos;   }
		    set { _cCampos = value;  }
		}

		string _cCondicion = "";
		public string _Condicion
		{
		    get {    return _cCondicion;   }
		    set { _cCondicion = value;  }
		}

		string _cClave = "";
		public string _Clave
		{
		    get {    return _cClave;   }
		    // Stored upper-cased, so every reader of _Clave sees one case. A null value makes
		    // ToUpper throw.
		    set { _cClave = value.ToUpper();  }
		}
		
		string _cClavePrimaria = "";
		public string _ClavePrimaria
		{
		    get {    return _cClavePrimaria;   }
		    // Also upper-cased on assignment, like _Clave.
		    set { _cClavePrimaria = value.ToUpper();  }
		}

		string _cDataBase = "";
		public string _DataBase
		{
		    get {    return _cDataBase;   }
		    set { _cDataBase = value;  }
		}

		string sortColumn = "";
		/// <summary>
		/// Used as the first ORDER BY term of the outer query. After execution it is rewritten to
		/// the upper-cased result column name, or cleared when it lists several columns.
		/// </summary>
		public string _SortColumn
		{
		    get {    return sortColumn;   }
		    set { sortColumn = value;  }
		}

		string sortColumnDirection = "";
		public string _SortColumnDirection
		{
		    get {    return sortColumnDirection;   }
		    set { sortColumnDirection = value;  }
		}


        public bool _BorradoFiltroPorCancelacionTimeOutConsulta
        {
            get { return borrarFiltroPorCancelacionTimeOutConsulta; }
            set { borrarFiltroPorCancelacionTimeOutConsulta = value; }
        }

        public bool _AvisadoConDialogoPorTimeOutConsulta
        {
            get { return avisadoConDialogoPorTimeOutConsulta; }
            set { avisadoConDialogoPorTimeOutConsulta = value; }
        }

        public bool _EjecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta
        {
            get { return ejecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta; }
            set { ejecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta = value; }
        }

        #region "DataTable Y ColumnsConfig"

        DataTable _dtDatatablePersonalizado = null;
        /// <summary>Muestra en modo 'Browser' el Datatable</summary>
        [Description("Muestra en modo 'Browser' el Datatable"), DefaultValue(null)]
        public DataTable _DatatablePersonalizado
        {
            get { return _dtDatatablePersonalizado; }
            set { _dtDatatablePersonalizado = value; }
        }

        /// <summary>Indica si debe refrescar el DataTable</summary>
        [Description("Indica si debe refrescar el DataTable"), DefaultValue(false)]
        public bool _DatatablePersonalizadoRefrescar { get; set; } = false;

        string _cConsultaPersonalizada = "";
        public string _ConsultaPersonalizada
        {
            get { return _cConsultaPersonalizada; }
            set { _cConsultaPersonalizada = value; }
        }

        string _cFiltro = "";
        public string _Filtro
        {
            get { return _cFiltro; }
            set { _cFiltro = value; }
        }

        /// <summary>
        /// Last result table exposed to callers. ExecutaConsulta assigns it only through the
        /// property at its end, because a local variable there shadows this field.
        /// </summary>
        DataTable resultado = null;
        public System.Data.DataTable _Resultado
        {
            get { return resultado; }
            set { resultado = value; }
        }

        bool _cSeleccion_Multiple = false;
        public bool _Seleccion_Multiple
        {
            get { return _cSeleccion_Multiple; }
            set { _cSeleccion_Multiple = value; }
        }

        /// <summary>
        /// Rows loaded so far. It is updated by ExecutaConsulta and by _ReadMore, while the two
        /// totals below change only on execution.
        /// </summary>
        long rowsread = 0;
        public long _RowsRead
        {
            get { return rowsread; }
        }
        long totalrows = 0;
        public long _TotalRows
        {
            get { return totalrows; }
        }

        long totalrowsMax = 0;
        public long _MaximoDeRowsRecuperados
        {
            get { return totalrowsMax; }
        }
        #endregion
        #endregion

        #region "CONSTRUCTORES Y DESTRUCTORES"
        public BrowserData()
        {
            batchdatareader = new BatchDataReader();
        }
        /// <summary>
        /// Besides storing the flag for later clones, passes it to the reader, which uses it to
        /// decide whether a total row count is gathered.
        /// </summary>
        public BrowserData(bool _Ocultar_TotalRows)
        {
            ocultar_TotalRows = _Ocultar_TotalRows;
            batchdatareader = new BatchDataReader(ocultar_TotalRows);
        }
        #endregion

        #region "COLUMNSCONFIG DEL DATATABLE"
        /// <summary>Configuración de las columnas del DataTable</summary>
        public BrowserColumnsConfig _ColumnsConfig { get; set; }
        #endregion


        #region "MÉTODOS PÚBLICOS"
        /// <summary>
        /// Clears the query definition and the cached select list and default order, so the next
        /// AnalizeSql call parses the custom query afresh. The table, database, batch settings,
        /// multiple selection and results are kept.
        /// </summary>
        public void _Reset()
		{
			_Campos = "";
			_Campo_Predet = "";
			_Clave = "";
			_Condicion = "";
			_ConsultaPersonalizada = "";
			_DatatablePersonalizado = null;
			_Filtro = "";
			_GroupBy = "";
			_OrderBy = "";
			_SortColumn = "";
			_SortColumnDirection = "";
			campsSelect = "";
			campsOrderBy = "";
			ultimaConsulta = "";
			batchdatareader._Reset();
		}
		/// <summary>
		/// Resets both timeout flags so that after the call they describe this run only, then
		/// builds and runs the query.
		/// </summary>
		public void _Execute(string filtro = "")
		{
			_BorradoFiltroPorCancelacionTimeOutConsulta = false;
			_AvisadoConDialogoPorTimeOutConsulta = false;
			ExecutaConsulta();
		}
		/// <summary>
		/// Asks the shared reader for more rows of the query it already holds, so it is meaningful
		/// only after a batched _Execute. Only the rows-read counter is refreshed here.
		/// </summary>
		public void _ReadMore(long maxresults = 0)
		{
            batchdatareader._ReadMore(maxresults);
            rowsread = batchdatareader._RowsRead;
        }

		/// <summary> Realiza un clon del objeto. </summary>
        public IBrowserData _Clone()
        {
			// The clone gets its own new BatchDataReader and no results. The custom DataTable is a
			// reference type, so both objects share the same table instance rather than a copy.
			return new BrowserData(ocultar_TotalRows)
			{
				_Campos = _Campos,
				_Campo_Predet = _Campo_Predet,
				_Clave = _Clave,
				_Condicion = _Condicion,
				_ConsultaPersonalizada = _ConsultaPersonalizada,
				_DataBase = _DataBase,
				_DatatablePersonalizado = _DatatablePersonalizado,
				_Filtro = _Filtro,
				_GroupBy = _GroupBy,
				_OrderBy = _OrderBy,
				_Seleccion_Multiple = _Seleccion_Multiple,
				_SortColumn = _SortColumn,
				_Tabla = _Tabla,
				_ResultadoPorLotes = _ResultadoPorLotes,
				_RegistrosPorLotes = _RegistrosPorLotes
			};
		}

		/// <summary> Copia el contenido a otro objeto </summary>
        public void _CopyTo(IBrowserData browserDataDestino)
        {
			// Assigns the same set of definition properties as _Clone, but onto an existing object
			// through the interface, so its results and reader are left untouched.
			browserDataDestino._Campos = _Campos;
			browserDataDestino._Campo_Predet = _Campo_Predet;
			browserDataDestino._Clave = _Clave;
			browserDataDestino._Condicion = _Condicion;
			browserDataDestino._ConsultaPersonalizada = _ConsultaPersonalizada;
			browserDataDestino._DataBase = _DataBase;
			browserDataDestino._DatatablePersonalizado = _DatatablePersonalizado;
			browserDataDestino._Filtro = _Filtro;
			browserDataDestino._GroupBy = _GroupBy;
			browserDataDestino._OrderBy = _OrderBy;
			browserDataDestino._Seleccion_Multiple = _Seleccion_Multiple;
			browserDataDestino._SortColumn = _SortColumn;
			browserDataDestino._Tabla = _Tabla;
			browserDataDestino._ResultadoPorLotes = _ResultadoPorLotes;
			browserDataDestino._RegistrosPorLotes = _RegistrosPorLotes;
        }

		/// <summary> Retorna la consulta sql </summary>
        public string _GetSql()
        {
            // Builds the same inner query that ExecutaConsulta starts from, without filter,
            // wrapping or ordering. It returns an empty string when a custom DataTable is set. It
            // can fill campsSelect and campsOrderBy and set the wc_congestion variable as a side
            // effect.
            string consulta = "";
            if (_DatatablePersonalizado == null)
            {
                //Si la _ConsultaPersonalizada no esta vacia
                if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                    {
                        consulta = AnalizeSql(_ConsultaPersonalizada);
                    }
                    else
                    {
                        consulta = MountSql();
                }
            }
            return consulta;
        }

		/// <summary> Liberar recursos </summary>
		public virtual void _Dispose(bool disposing)
		{
			// The null-conditional makes a second call harmless. The reader is not recreated, so
			// the instance must not run queries afterwards.
			batchdatareader?._Dispose();
			batchdatareader = null;
		}

        #endregion

        #region "Métodos Privados"
        
        /// <summary>
        /// Select list and default order remembered between executions. AnalizeSql fills
        /// campsSelect only while it is empty, and MountSql overwrites both on every call.
        /// </summary>
        string campsSelect = "";
        string campsOrderBy = string.Empty;
		/// <summary> Ejecuta la consulta en la Base de Datos </summary>
        private void ExecutaConsulta()
        {
            // Local table that shadows the _Resultado backing field. It is published only by the
            // assignment at the end of the method.
            DataTable resultado = new DataTable();
            string consultaPersonalizada = string.Empty;
            string consulta = string.Empty;
            string consultaWHERE = string.Empty;
            string sqlinicial = string.Empty;
            string consultaCorregida = string.Empty;
            string SortPosition = string.Empty;

            // Builds SQL when no custom DataTable is set. Otherwise the else branch at the end
            // shows the DataTable directly.
            if(_DatatablePersonalizado==null)
                {
                //Si la _ConsultaPersonalizada no esta vacia
                if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                    {
                        consulta = AnalizeSql(_ConsultaPersonalizada);
                    }
                    else
                    {
                        consulta = MountSql();
                    }

                    // Reemplazar variables de contexto en la consulta si existen
                    if (!EW_GLOBAL._ReplaceVariables(ref consulta))
                    {
                        // The query is abandoned and _Resultado becomes null, so callers must
                        // expect a null result after this message.
                        FUNCTIONS._MessageBox("Revise la consulta. Algunos de los campos introducidos no pueden ser utilizados en la búsqueda. Consulte con el soporte técnico o su distribuidor si necesita ayuda.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                        _Resultado = null;
                        return;
                    }

                    //Si el filtro no esta vacio
                    if (!string.IsNullOrWhiteSpace(_Filtro))
                    {
                        // The filter goes on the outer query, so it must refer to the column names
                        // or aliases of the inner result rather than to the base tables.
                        consultaWHERE += " Where " + _Filtro;
                    }

                    //Realizamos la consulta
                    consultaCorregida = "Select ";

                    if (_Seleccion_Multiple)
                    {
                        // Adds a constant false column named selected as the first column. Every
                        // ordinal position computed below is therefore shifted by one when
                        // multiple selection is on.
                        consultaCorregida += DB.SQLFalse() + " as selected, ";
                    }

                    consultaCorregida += "* From (";
                    consultaCorregida += consulta;
                    consultaCorregida += ") as sqlresult ";

                    // Unfiltered, unordered version of the wrapped query, kept as the last-resort
                    // fallback when the reader reports errors.
                    sqlinicial = consultaCorregida;

                    consultaCorregida += consultaWHERE;

                    int p = -1;

                    // Splitting the select list on commas breaks function calls apart. The loop
                    // below rejoins them, for example "isnull(a", " 0) as x", " b" becomes
                    // "isnull(a, 0) as x", " b". A piece with an opening parenthesis and no alias
                    // absorbs the following pieces up to and including the first one that has " as
                    // ".
                    string[] fields = campsSelect.Split(',');

                    //Operaciones en select varios campos
                    for (int j = 0; j < fields.Length; j++)
                    {
                        string nxt = "";

                        if (fields[j].Contains('(') && !fields[j].ToLower().Contains(" as "))
                        {
                            nxt += fields[j];
                            int n = 1;

                            // The absorbing loop stops before the final element, so the last piece
                            // of the list is never joined into an earlier one.
                            while (j + n < fields.Length - 1)
                            {
                                nxt += "," + fields[j + n];
                                if (fields[j + n].ToLower().Contains(" as "))
                                {
                                    fields[j + n] = "";
                                    break;
                                }
                                else
                                {
                                    fields[j + n] = "";
                                }
                                n++;
                            }
                            fields[j] = nxt;
                        }
                    }

                    // Drops the pieces blanked while rejoining, so each remaining index matches a
                    // column position of the inner select.
                    fields = (from x in fields where !string.IsNullOrEmpty(x) select x).ToArray();

                    /// Si campsOrderBy no está establecida, significa que el ORDER BY original no existe. Hacemos la siguiente asunción:
                    /// Se desea ordenar por el campo en cuestión, sea cual sea su posición en el SELECT.
                    if ( !string.IsNullOrWhiteSpace(campsOrderBy) )
                    {
                        string SortList = "";
                        string ComaSortList = "";

                        foreach (var eachOrderColumnAndDirection in campsOrderBy.Split(','))
                        {
                            string degreeOrder = "";
                            string nextField = eachOrderColumnAndDirection.ToLower().Trim();

                            // The direction is removed by plain text replacement, so a field name
                            // that itself contains " desc" or " asc" is also altered.
                            if (nextField.Contains(" desc"))
                            {
                                degreeOrder = " desc ";
                                nextField = nextField.Replace(" desc", "");
                            }
                            if (nextField.Contains(" asc"))
                            {
                                degreeOrder = " asc ";
                                nextField = nextField.Replace(" asc", "");
                            }

                            // The position is found by substring match against each select field,
                            // and the first match wins. If nothing matches, the term is left out
                            // of the ordering.
                            p = -1;

                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Lower-cased, trimmed and with double spaces collapsed, so the
                                // match does not depend on case or spacing.
                                string next = fields[i].ToLower().Trim().Replace("  ", " ");               /// Eliminamos espacios al principio y al final de la cadena y eliminamos espacios dobles
                                if (!string.IsNullOrWhiteSpace(_SortColumn))
                                {
                                    // A field that contains the current sort column is skipped, so
                                    // the default order does not repeat the column the user
                                    // already sorts by.
                                    if (next.Contains(nextField) && !next.Contains(_SortColumn.Replace("[", "").Replace("]", "").ToLower()))
                                    {
                                        p = i + 1;
                                        if (_Seleccion_Multiple)
                                        {
                                            p = p + 1;
                                        }
                                        break;
                                    }
                                }
                                else
                                {
                                    if (next.Contains(nextField))
                                    {
                                        p = i + 1;
                                        if (_Seleccion_Multiple)
                                        {
                                            p = p + 1;
                                        }
                                        break;
                                    }
                                }
                            }

                            if (p > -1)
                            {
                                SortList += ComaSortList + p.ToString() + degreeOrder;
                                ComaSortList = ", ";
                            }
                        }
                        SortPosition = SortList;
                    }

                // Keeps the filtered query before any ORDER BY. It is the first fallback tried
                // when the full query fails for a reason other than text columns.
                consultaPersonalizada = consultaCorregida;
                string orby = " Order by ";
                // The user's sort column comes first and the positional default order follows as a
                // tiebreaker, joined with a comma. Positions are valid because the outer query
                // selects * from the inner result in its own column order.
                if (!String.IsNullOrWhiteSpace(_SortColumn))
                {
                    consultaCorregida += orby + _SortColumn + " " + _SortColumnDirection;
                    orby = ", ";
                }

                if (!String.IsNullOrWhiteSpace(SortPosition))
                {
                    consultaCorregida += orby + SortPosition;
                    SortPosition = "";
                }
                
                if (!_ResultadoPorLotes)
                {
                    // Without batching, every row is loaded in one call, so rows read, total and
                    // maximum are all the table's row count.
                    DB.SQLExec(consultaCorregida, ref resultado, 0, false);
                    rowsread = resultado.Rows.Count;
                    totalrows = resultado.Rows.Count;
                    totalrowsMax = resultado.Rows.Count;
                }
                else
                {
                    ultimaConsulta = consultaCorregida;
                    // Keeps at least as many rows as were already loaded. For example, after
                    // reading 250 rows with batches of 100, a re-execution asks for 250 rows.
                    batchdatareader._MaxResults = batchdatareader._RowsRead > _RegistrosPorLotes ? batchdatareader._RowsRead : _RegistrosPorLotes;
                    batchdatareader._Sqlquery = consultaCorregida;
                    batchdatareader._Ocultar_TotalRows = ocultar_TotalRows;
                    // Timeout warning and cancellation are only enabled when a filter is applied,
                    // since clearing the filter is the recovery used below.
                    batchdatareader._AvisarTimeOutConsulta = !string.IsNullOrWhiteSpace(_Filtro);
                    batchdatareader._Read(false);
                    // On a cancelled filtered query the filter is emptied. With the rerun option
                    // the method calls itself without the filter and returns, so the inner run's
                    // results are the ones kept. Without it, processing continues with whatever
                    // the cancelled read returned.
                    if (batchdatareader._AvisarTimeOutConsulta && batchdatareader._CanceladoTimeOutConsulta)
                    {
                        _Filtro = "";
                        if (_EjecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta)
                            ExecutaConsulta();
                        // flag para que el que usa la funcion_Consulta sepa que hemos vaciado el filtro
                        _BorradoFiltroPorCancelacionTimeOutConsulta = true;
                        if (_EjecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta)
                            return;
                    }
                // Only ever raised here, never lowered. It is cleared by _Execute before the next
                // run.
                if (batchdatareader._AvisadoConDialogoPorTimeOutConsulta)
                    _AvisadoConDialogoPorTimeOutConsulta = true;
                if (!string.IsNullOrWhiteSpace(batchdatareader._Error_Message))
                {
                    // Errors about text or ntext columns are detected by message text. The query
                    // is rerun without filter and ordering, reading a single batch.
                    if (batchdatareader._Error_Message.Contains("El tipo de datos ntext") || batchdatareader._Error_Message.Contains("El tipo de datos text"))
                    {
                        FUNCTIONS._MessageBox("Revise la consulta. Algunos de los campos introducidos no pueden ser utilizados en la búsqueda. Consulte con el soporte técnico o su distribuidor si necesita ayuda.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                        ultimaConsulta = sqlinicial;
                        batchdatareader._Error_Message = "";
                        batchdatareader._MaxResults = _RegistrosPorLotes;
                        batchdatareader._Sqlquery = sqlinicial;
                        batchdatareader._Read(false);
                    }
                    else
                    {
                        // For other errors, the filtered query is retried without the ORDER BY. If
                        // that also fails, the error is shown and the unfiltered, unordered query
                        // is run.
                        ultimaConsulta = consultaPersonalizada;
                        batchdatareader._Error_Message = "";
                        batchdatareader._MaxResults = _RegistrosPorLotes;
                        batchdatareader._Sqlquery = consultaPersonalizada;
                        batchdatareader._Read(false);
                        if (!string.IsNullOrWhiteSpace(batchdatareader._Error_Message))
                        {
                            FUNCTIONS._MessageBox("Se han producido incidencias en la ejecución de la consulta SQL." + Environment.NewLine + "Se mostrarán los datos de la configuración original." + Environment.NewLine + Environment.NewLine + "Incidencias:" + Environment.NewLine + batchdatareader._Error_Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                            ultimaConsulta = sqlinicial;
                            batchdatareader._Error_Message = "";
                            batchdatareader._MaxResults = _RegistrosPorLotes;
                            batchdatareader._Sqlquery = sqlinicial;
                            batchdatareader._Read(false);
                        }
                    }
                }

                // Results and counters always come from the reader's last read, which may be a
                // fallback query rather than the one first built.
                resultado = batchdatareader._Resultados;
                rowsread = batchdatareader._RowsRead;
                totalrows = batchdatareader._TotalRows;
                totalrowsMax = batchdatareader._MaximoDeRowsRecuperados;

                // The constant selected column comes back as part of the query result. It is made
                // writable so rows can be marked.
                if (_Seleccion_Multiple)
                    resultado.Columns["selected"].ReadOnly = false;

                }

                // A list of several sort columns is cleared instead of normalized, so after
                // execution _SortColumn holds at most one column name.
                if (String.IsNullOrWhiteSpace(_SortColumn) || _SortColumn.Contains(','))
				{
                    _SortColumn = "";
                }
                else if (!String.IsNullOrWhiteSpace(_SortColumn))
                {                                        
                    // Maps a numeric position to the upper-cased name of that result column, or a
                    // bracketed name to the matching result column, so _SortColumn matches the
                    // DataTable's column naming.
                    if (SortPosition.__IsNumeric())
                    { 
                        if (resultado.Columns.Count > Convert.ToInt32(SortPosition))
                        {
                            _SortColumn = resultado.Columns[Convert.ToInt32(SortPosition) - 1].ColumnName.ToUpper();
                        }
                    }
                    else
                    {
                        SortPosition = SortPosition.Replace("[", "").Replace("]", "");
                        if (resultado != null && resultado.Columns.Contains(SortPosition))
                            _SortColumn = resultado.Columns[SortPosition].ColumnName.ToUpper();
                    }
                }
                else if (p > 0)
                {
                    _SortColumn = resultado.Columns[p - 1].ColumnName.ToUpper();
                }
            }
            else
            {

					// With refresh requested, the custom table is replaced by a fresh result of
					// _DatatablePersonalizadoSQL before being shown. Otherwise the table set by
					// the caller is used as is.
					if (_DatatablePersonalizadoRefrescar)
					{
				    DataTable tablaRefrescar = new DataTable();
                        DB.SQLExec(_DatatablePersonalizadoSQL, ref tablaRefrescar, 0, false);
                        _DatatablePersonalizado = tablaRefrescar;
                        
                }

                resultado = _DatatablePersonalizado;
                // A custom table is never batched, so its row count stands for rows read, total
                // and maximum alike.
                rowsread = _DatatablePersonalizado.Rows.Count;
                totalrows = _DatatablePersonalizado.Rows.Count;
                totalrowsMax = _DatatablePersonalizado.Rows.Count;
                if (_Seleccion_Multiple)
                {
                    // Adds a boolean selected column at ordinal 0 when missing, giving the same
                    // layout as the SQL path where selected is the first column.
                    if(!resultado.Columns.Contains("selected"))
                    { 
                        DataColumn _selectedcolumn = new DataColumn("selected", typeof(bool));
                        resultado.Columns.Add(_selectedcolumn);
                        _selectedcolumn.SetOrdinal(0);
                    }
                }
            }

            // Publishes the local result, which may be the custom table itself rather than a copy.
            _Resultado = resultado;
        }

		/// <summary> Obtienne campsselect y campsorderby a través del análisis de la consulta </summary>
        private string AnalizeSql(string consultapersonalizada)
        {
            string consulta = consultapersonalizada;

            string consultaSELECT = string.Empty;
            string consultaWHERE = string.Empty;
            string consultaGROUPBY = string.Empty;
            string consultaORDERBY = string.Empty;
            int inicioSELECT = 0;
            int inicioFROM = 0;
            int inicioWHERE = 0;
            int inicioGROUPBY = 0;
            int inicioORDERBY = 0;

            #region "CONSULTAS PERSONALIZADAS"

            //Sacamos los campos de la consulta
            inicioSELECT = consultapersonalizada.ToLower().IndexOf("select", StringComparison.OrdinalIgnoreCase);

            // Buscamos el FROM comprobando que no tenga un FROM delante.
            inicioFROM = consultapersonalizada.ToLower().IndexOf("from", StringComparison.OrdinalIgnoreCase);
            // Moves past a FROM that belongs to a select expression. For "select extract(year from
            // f) as y from t", the first "from" is inside extract; an " as " follows it and then a
            // later "from", which becomes the real FROM. The loop stops when no further alias or
            // FROM follows.
            while (true)
            {
                int posiasint = consultapersonalizada.ToLower().IndexOf(" as ", inicioFROM, StringComparison.OrdinalIgnoreCase);
                if (posiasint <= -1) break;
                /// Si el alias tiene delante un FROM seguramente será parte del campo(arithmeticfuncion) del select
                /// Buscamos si contiene FROM por delante, el 1º encontrado será el correcto
                int from2 = consultapersonalizada.ToLower().IndexOf("from", posiasint, StringComparison.OrdinalIgnoreCase);
                if (from2 <= -1) break;
                inicioFROM = from2;
            }

            inicioWHERE = consultapersonalizada.ToLower().IndexOf("where", inicioFROM, StringComparison.OrdinalIgnoreCase);
            // Taking the last GROUP BY and ORDER BY avoids matching ones inside earlier
            // subqueries.
            inicioGROUPBY = consultapersonalizada.ToLower().LastIndexOf("group by", StringComparison.OrdinalIgnoreCase); //Con LastIndexOf() evitamos GROUP BY dentro de cláusulas where/exists etc
            inicioORDERBY = consultapersonalizada.ToLower().LastIndexOf("order by", StringComparison.OrdinalIgnoreCase); //Con LastIndexOf() evitamos ORDER BY dentro de cláusulas where/exists etc
            // An ORDER BY still inside parentheses belongs to a subquery and is ignored, so the
            // query is treated as having none.
            if (inicioORDERBY != -1 && EstaDentroDeParentesis(consultapersonalizada, inicioORDERBY))
                inicioORDERBY = -1;
            // The select list is parsed only while the cache is empty, so a later change to the
            // custom query needs _Reset first to be parsed again. The text between the keywords is
            // taken raw; the 6 skips the length of "select".
            if (String.IsNullOrWhiteSpace(campsSelect))
            {
                campsSelect = consultapersonalizada.Substring(inicioSELECT + 6, inicioFROM - (inicioSELECT + 6));

                int coma = 0;
                int aspos = 0;
                int puntpos = 0;
                string sqlresult = campsSelect;

                string aux = "";

                // Walks the select list alias by alias, cutting the text after each " as " and up
                // to the next comma, until no comma remains.
                do
                {
                    coma = sqlresult.ToLower().IndexOf(" as ");
                    aspos = 3;

                    if (coma != -1)
                    {
                        string camp = sqlresult.Substring(0, coma).Trim();

                        if (aspos != 2)
                        {
                            sqlresult = sqlresult.Substring(coma + aspos).Trim();
                        }

                        coma = sqlresult.IndexOf(",");
                        if (coma == -1)
                        {
                            aux = sqlresult.Substring(0).Trim();
                        }
                        else
                        {
                            aux = sqlresult.Substring(0, coma).Trim();
                            sqlresult = sqlresult.Substring(coma + 1).Trim();
                        }

                        puntpos = aux.IndexOf(".");

                        if (puntpos != -1)
                        {
                            aux = aux.Substring(puntpos + 1).Trim();
                        }
                    }
                } 
                while (coma != -1); //Mientras hayan comas en la consulta
            }

            if (inicioWHERE != -1)
            {
                consultaSELECT = consultapersonalizada.Substring(inicioFROM + 4, inicioWHERE - (inicioFROM + 4));
            }
            else
            {
                if (inicioGROUPBY != -1)
                {

                    consultaSELECT = consultapersonalizada.Substring(inicioFROM + 4, inicioGROUPBY - (inicioFROM + 4));
                }
                else
                {
                    if (inicioORDERBY != -1)
                    {
                        consultaSELECT = consultapersonalizada.Substring(inicioFROM + 4, inicioORDERBY - (inicioFROM + 4));
                    }
                    else
                    {
                        consultaSELECT = consultapersonalizada.Substring(inicioFROM + 4);
                    }
                }
            }

            //Cargamos la 'clausula_where'
            if (inicioWHERE != -1)
            {
                if (inicioGROUPBY != -1)
                {

                    consultaWHERE = consultapersonalizada.Substring(inicioWHERE + 6,
                    inicioGROUPBY - (inicioWHERE + 6));
                }
                else
                {
                    if (inicioORDERBY != -1)
                    {
                        consultaWHERE = consultapersonalizada.Substring(inicioWHERE + 6,
                        inicioORDERBY - (inicioWHERE + 6));
                    }
                    else
                    {
                        consultaWHERE = consultapersonalizada.Substring(inicioWHERE + 6);
                    }
                }
                if (!String.IsNullOrWhiteSpace(consultaWHERE))
                    consultaWHERE = "(" + consultaWHERE + ")";
            }

            //Cargamos la 'clausula_groupby'
            if (inicioGROUPBY != -1)
            {
                if (inicioORDERBY != -1)
                {
                    consultaGROUPBY = consultapersonalizada.Substring(inicioGROUPBY + 8,
                    inicioORDERBY - (inicioGROUPBY + 8));
                }
                else
                {
                    consultaGROUPBY = consultapersonalizada.Substring(inicioGROUPBY + 8);
                }
            }

            //Cargamos la 'clausula_orderby'
            if (inicioORDERBY != -1)
            {
                // The trailing ORDER BY is cut off the returned query, and the query is later
                // ordered from outside the derived table. Its text becomes the default order only
                // when no order or sort column is set yet. The substring also drops the single
                // character just before ORDER BY.
                consultaORDERBY = consultapersonalizada.Substring(inicioORDERBY + 8);

                //ORDERBY por defecto
                if (string.IsNullOrWhiteSpace(campsOrderBy) && string.IsNullOrWhiteSpace(_SortColumn) && string.IsNullOrWhiteSpace(sortColumn))
                    campsOrderBy = consultaORDERBY;

                consulta = consulta.Substring(0, inicioORDERBY - 1);

            }
            #endregion

            return consulta;
        }

		/// <summary> Indica si la posición está dentro de un paréntesis abierto </summary>
        private static bool EstaDentroDeParentesis(string texto, int posicion)
        {
            int nivel = 0;
            // Scans forward from the position. A closing parenthesis with no matching opening one
            // after the position means the position sits inside parentheses. For example, in
            // "(select a from t order by a) x", scanning from "order by" reaches ")" at level -1
            // and returns true.
            for (int i = posicion; i < texto.Length; i++)
            {
                if (texto[i] == '(') nivel++;
                else if (texto[i] == ')') nivel--;
                if (nivel < 0) return true;
            }
            return false;
        }

		/// <summary> Obtienne la consulta construida a través de los datos del Browser </summary>
        private string MountSql()
        {
            string consulta = string.Empty;
            string tabla = string.Empty;
            string condiciones = string.Empty;
            string agrupacion = string.Empty;
            string sqlinicial = string.Empty;
            string alias = "";


            // Looks up the alias registered as GESTION and publishes it as wc_congestion, so that
            // _ReplaceVariables in ExecutaConsulta can substitute {wc_congestion} in table names.
            DB._oAliasDB.TryGetValue("GESTION", out alias);
            EW_GLOBAL._SetVariable("wc_congestion", alias);

            // The select list is re-taken from _Campos on every call, replacing any value cached
            // by AnalizeSql.
            campsSelect = _cCampos + sqlinicial;

            //Base de datos de la tabla si existe
            if (_cTabla.Trim().StartsWith("[") || _cTabla.Trim().StartsWith("{wc_congestion}"))
                tabla = _cTabla;
            else
            {
                tabla = DB.SQLDatabase(_cDataBase, _cTabla);
            }

            //Condiciones
            if (!string.IsNullOrWhiteSpace(_cCondicion))
            {
                condiciones = _cCondicion;
            }

            //Group By
            if (!string.IsNullOrWhiteSpace(_cGroupBy))
            {
                agrupacion = _cGroupBy;
            }

            //Order By
            if (!string.IsNullOrWhiteSpace(_cOrderBy))
            {
                campsOrderBy = _cOrderBy;
            }
            else if (!string.IsNullOrWhiteSpace(_cCampo_Predet))
            {
                campsOrderBy = _cCampo_Predet;
            }

            // The result has no ORDER BY, so it can be wrapped as a derived table by
            // ExecutaConsulta.
            consulta = "Select " + campsSelect + " From " + tabla;

            if (!string.IsNullOrWhiteSpace(condiciones))
                consulta += " Where " + condiciones;

            if (!string.IsNullOrWhiteSpace(agrupacion))
                consulta += " Group By " + agrupacion;

            return consulta;
        }

        #endregion
    }
}
