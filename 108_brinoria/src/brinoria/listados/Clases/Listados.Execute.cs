/*
 * Runs a report and manages its saved filter and option sets. The three-argument _Execute stores
 * the filters, options and exercises it is given, then calls the parameterless _Execute with
 * _CargaEjercicios lowered. _Execute_Process wraps the overridable _Process in the user's
 * connection lock and the start and end hooks. _DeleteColumns prunes a result table using two
 * inputs: a removal list built from global configuration variables, and the report's own column
 * list. Filters and options travel as XML strings: _SaveFiltersOptions serializes them into a
 * list_user row, and _LoadFiltersOptions reads a row back and turns its list-valued entries into
 * typed lists again.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.usuario;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.txtbox.Clases;
using brinoria.db;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Clases
{
    public partial class Listados: IListados
    {
        #region Private Methods

        /// <summary>
        /// Returns true at once when Firma is blank. Otherwise it needs a plain password, taken
        /// from the "firma" property (decrypted) or, if that is blank, typed by the user. It hashes
        /// the password with SHA1 and compares the result with Firma. Every failing path sets
        /// _Error_Message and returns false. The plain password goes back to the caller through
        /// lcPassword.
        /// </summary>
        private Boolean _CheckFirma(ref String lcPassword)
        {
            // Starts true so that a report without a Firma passes untouched.
            Boolean de_return = true;

            // Cleared first, so the caller never sees a leftover value, even when no signature is
            // needed.
            lcPassword = "";
            if (!String.IsNullOrWhiteSpace(this.Firma))
            {
                // From here on, only the hash match at the end sets the result back to true.
                de_return = false;
                if (this._PropiedadesListado != null && this._PropiedadesListado.Table.Columns.Contains("firma"))
                {
                    lcPassword = this._PropiedadesListado["firma"].ToString().Trim();
                    if (String.IsNullOrWhiteSpace(lcPassword))
                    {
                        // Application.MessageLoop is true only on a thread that runs a WinForms
                        // message loop. On other threads no dialog is shown, and an empty stored
                        // signature fails at the next check.
                        if (Application.MessageLoop)
                        {
                            FormPrompt newPrompt = new FormPrompt();
                            newPrompt._TipoValor = FormPrompt.FormPromptTipoValor.Password;
                            lcPassword = newPrompt.ShowDialog("Firma del informe", "Introduzca la firma del informe para visualizar los resultados del mismo", "");
                        }
                        if (String.IsNullOrWhiteSpace(lcPassword))
                        {
                            this._Error_Message = "Se debe especificar la firma del informe para visualizar los resultados del mismo.";
                            return false;
                        }
                    }
                    else
                    {
                        // The stored value is kept in encrypted form, so it must be decrypted
                        // before it is hashed.
                        lcPassword = ListadosPersonalizables._DesencriptaFirma(lcPassword);
                    }

                    if (!String.IsNullOrWhiteSpace(lcPassword))
                    {
                        String lcFirma = FUNCTIONS._SHA1(lcPassword);
                        if (!String.IsNullOrWhiteSpace(lcFirma))
                        {
                            // Both sides are lowercased and trimmed, so a hex digest that differs
                            // only in case or padding still matches.
                            if (Firma.ToLower().Trim() == lcFirma.ToLower().Trim())
                            {
                                de_return = true;
                            }
                            else
                            {
                                this._Error_Message = "No se ha podido validar la firma del informe ya que no coincide con la firma introducida.";
                            }
                        }
                        else
                        {
                            this._Error_Message = "No se ha podido regenerar la firma del informe para la validacion del mismo.";
                        }
                    }
                    else
                    {
                        // Reached when decrypting the stored signature gives an empty string.
                        this._Error_Message = "El informe tiene definida una firma que no coincide con la firma proporcionada.";
                    }
                }
                else
                {
                    this._Error_Message = "No se han podido recuperar las propiedades del informe.";
                }
            }

            return de_return;

        }
        #endregion Private Methods

        #region  Public methods
        /// <summary>
        /// Realiza la consulta del informe, y si ha ido bien, filtra, ordena y devuelve el resultado
        /// </summary>
        /// <param name="tdicFiltros">Filtros para el informe</param>
        /// <param name="tdicOpciones">Opciones para el informe</param>
        /// <param name="tcEjercicios">Ejercicios para el informe</param>
        /// <returns>Correcto (Devuelve la consulta con los filtros aplicados), o Nulo de lo contrario</returns>
        public DataTable _Execute(Dictionary<String, object> tdicFiltros, Dictionary<String, object> tdicOpciones = null, String[] tcEjercicios = null)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => Execute en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            // Filters are always replaced. Options are replaced only when passed, so a null keeps
            // the options of the previous run.
            this._Filtros = tdicFiltros;
            if (tdicOpciones != null)
            {
                this._Opciones = tdicOpciones;
            }
            if (tcEjercicios != null)
            {
                this._Ejercicios = tcEjercicios;
                // Lowered only for the inner call when exercises are passed explicitly.
                this._CargaEjercicios = false;
            }

            DataTable loResultados = _Execute();

            // Set back to true after every run, whether or not exercises were passed, so later
            // calls start with the flag raised.
            this._CargaEjercicios = true;

            return loResultados;
        }

        public bool _Execute_Process()
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => _Execute_Process en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));

            // The lock is named after _Nombre, or "PROCESO" when _Nombre is null or blank. The ?.
            // operator keeps a null name from throwing.
            Usuario._This._LockConnect(String.IsNullOrEmpty(this._Nombre?.Trim()) ? "PROCESO" : this._Nombre);
            this.OnProcessStart();
            // The steps run in this order: lock, start hook, work, end hook, unlock. Subclasses
            // see the hooks inside the locked section.
            Boolean de_return = _Process();
            this.OnProcessEnd();
            Usuario._This._UnLockConnect();

            return de_return;
        }
        /// <summary>
        /// Solo proceso de bloqueo y desbloqueo del usuario
        /// </summary>
        /// <returns>de momento no se usa</returns>
        public virtual bool _Process()
        {
            // The base class does no work and reports false. Subclasses override this method to do
            // the actual processing.
            return false;
        }

        /// <summary>
        /// Se ha iniciado el proceso
        /// </summary>
        protected virtual void OnProcessStart() { }

        /// <summary>
        /// Se ha acabado el proceso
        /// </summary>
        protected virtual void OnProcessEnd() { }

        #endregion
        #region Private methods

        /// <summary>
        /// Runs only when there are check conditions and at least one check navigation button. It
        /// marks every row matching _CheckConditions, which is used as a DataTable.Select filter
        /// expression, by setting Check_cond. Rows that don't match keep DBNull in that column.
        /// </summary>
        private void _FiltroChecks()
        {
            if (!String.IsNullOrWhiteSpace(this._CheckConditions) && this._NavigateButtonsCheck.Count > 0)
            {
                // Columns.Add(name) creates a string column, so the mark is stored as the text
                // "True".
                if (!this._Resultados.Columns.Contains("Check_cond")) this._Resultados.Columns.Add("Check_cond");
                try
                {
                    foreach (DataRow row in this._Resultados.Select(this._CheckConditions))
                    {
                        row["Check_cond"] = true;
                    }
                }
                catch (EvaluateException)
                {
                    // If the expression can't be evaluated, the column is dropped, including one
                    // that existed before this call, so no row ends up marked.
                    this._Resultados.Columns.Remove("Check_cond");
                }

            }
        }

        #endregion Private methods

        #region Protected Methods

        /// <summary>
        /// Removes columns in two ways. First, any column matched by the configuration removal
        /// list. Second, when the report defines its column list, any column not in that list,
        /// except bold, _ids50 and check_cond. A null table is returned as is; otherwise the same
        /// table is changed and returned.
        /// </summary>
        public DataTable _DeleteColumns(DataTable tdtResultados)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => DeleteColumns en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            if (tdtResultados == null) return tdtResultados;
            Boolean lokeep;

            List<string> ldeleteCL = this._GetDeleteColumnsList(tdtResultados.Columns);
            List<string> lreportColumns = this._GetReportColumns();

            foreach (DataColumn ldc in tdtResultados.Columns)
            {
                lokeep = false;

                if (lreportColumns.Count > 0)
                {
                    // The match ignores case. The three helper columns survive whenever a column
                    // list is defined.
                    if (lreportColumns.Find(delegate (string item) { return item.ToLower() == ldc.ColumnName.ToLower(); }) != null
                        || ldc.ColumnName.ToLower() == "bold" || ldc.ColumnName.ToLower() == "_ids50" || ldc.ColumnName.ToLower() == "check_cond")
                    {
                        lokeep = true;
                    }
                }
                else
                {
                    // An empty report column list means keep every column, so only the
                    // configuration-driven removals apply.
                    lokeep = true;
                }

                if (!lokeep)
                {
                    ldeleteCL.Add(ldc.ColumnName);
                }
            }

            // Removals happen after the enumeration, because changing Columns inside the foreach
            // above would throw. The list can name a column twice, and Remove on a missing name
            // throws, so the Contains check guards each removal.
            foreach (string CL in ldeleteCL)
            {
                if (tdtResultados.Columns.Contains(CL))
                {
                    tdtResultados.Columns.Remove(CL);
                }
            }

            return tdtResultados;
        }

        /// <summary>
        /// Copies _ReportColumns and adds the codes of _AddedColumns. The added codes go in only
        /// when the base list is not empty, so an empty list stays empty and still means "keep all
        /// columns".
        /// </summary>
        public List<String> _GetReportColumns()
        {
            List<String> returned = new List<String>(this._ReportColumns);
            if (this._AddedColumns.Count() > 0 && returned.Count > 0)
            {
                foreach (ColumnDefinition columnDefinition in this._AddedColumns)
                {
                    returned.Add(columnDefinition._Codigo);
                }
            }
            return returned;
        }

        /// <summary>
        /// Matches every key against every column name. If the key is not a column of
        /// _oResultadosOriginal, only names ending in "_key" match: "peso" catches "total_peso" but
        /// not "peso". If the key is an original column, any name containing it matches: "serie"
        /// catches both "serie" and "serieart". A column can be added once per matching key.
        /// </summary>
        public List<string> _GetDeleteColumnsList(DataColumnCollection tColumns)
        {
            List<string> ldeleteCL = this._GetDeleteColumnsList();
            List<string> liSelectColumnFilter = new List<string>();

            foreach (DataColumn CL in tColumns)
            {
                foreach (string delete in ldeleteCL)
                {
                    if (!_oResultadosOriginal.Columns.Contains(delete))
                    {
                        if (CL.ColumnName.Trim().ToLower().EndsWith(String.Format("_{0}", delete.ToLower())))
                        {
                            liSelectColumnFilter.Add(CL.ColumnName);
                        }
                    }
                    else
                    {
                        if (CL.ColumnName.Trim().ToLower().IndexOf(delete.ToLower()) >= 0)
                        {
                            liSelectColumnFilter.Add(CL.ColumnName);
                        }
                    }
                }
            }
            return liSelectColumnFilter;
        }

        /// <summary>
        /// Builds removal keys from global configuration switches. Subclasses can override it to
        /// add their own keys.
        /// </summary>
        public virtual List<string> _GetDeleteColumnsList()
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => GetDeleteColumnsList en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            List<string> ldeleteCL = new List<string>();
            // Convert.ToBoolean(null) returns false, so an unset switch counts as off and its
            // columns are removed.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
            {
                ldeleteCL.Add("cajas");
                ldeleteCL.Add("unicaja");
                ldeleteCL.Add("cajaspendi");
            }

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
            {
                ldeleteCL.Add("peso");
                ldeleteCL.Add("peso_ent");
                ldeleteCL.Add("peso_sal");
                ldeleteCL.Add("pesopendi");
            }


            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
            {
                ldeleteCL.Add("serie");
            }

            //Para ventas , Borramos %Dto2 y %Dto1 y si solo tenemos dto1, %Dto2
            if (_ModuloListado == _TipoListado.Ventas)
            {
                // Convert.ToInt32(null) is 0, so an unset value removes both discount columns. A
                // value of 1 keeps dto1 only, and any other value keeps both.
                int lnventaAlbDtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos"));
                if (lnventaAlbDtos == 0)
                {
                    ldeleteCL.Add("dto1");
                    ldeleteCL.Add("dto2");
                }
                else if (lnventaAlbDtos == 1)
                {
                    ldeleteCL.Add("dto2");
                }
            }
            //Para compras borramos dcto6,dcto5,dcto4,dcto3,dcto2 segun el configurador
            else if (_ModuloListado == _TipoListado.Compras)
            {
                int lncompraDtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos"));
                // Counts down from dto6 to just above the configured number. With 3 it adds dto6,
                // dto5 and dto4; with 0 it adds dto6 down to dto1; with 6 or more it adds nothing.
                for (int i = 6; i > lncompraDtos; i--)
                {
                    ldeleteCL.Add("dto" + i.ToString());
                }
            }

            //Lote y caducidad solo para stocks
            if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Sin_Caducidad)
                {
                    ldeleteCL.Add("caducidad");
                }
            }
            else
            {
                ldeleteCL.Add("lote");
                ldeleteCL.Add("caducidad");
            }

            //Números de serie
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                ldeleteCL.Add("serieart");
            }

            //Color/tallas
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                ldeleteCL.Add("talla");
                ldeleteCL.Add("color");
            }

            //Comprado para obra
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
            {
                ldeleteCL.Add("obra");
            }

            //Unidades agrupadas
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                ldeleteCL.Add("codagrup");
                ldeleteCL.Add("uniagrup");
            }

            // && binds tighter than ||, so there are two cases here. The divisa column is removed
            // when no currency option is chosen at all. It is also removed when a single specific
            // currency is chosen and it equals the company currency wc_moneda, trimmed.
            if (!_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas || (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
            {
                ldeleteCL.Add("divisa");
            }
            return ldeleteCL;
        }

        #endregion Protected Methods

        #region   Gestión de Listados

        /// <summary>
        /// Serialización de los Filtros y Opciones
        /// </summary>
        /// <param name="tcFiltros">String con los Filtros serializados</param>
        /// <param name="tcOpciones">String con las Opciones serializadas</param>
        /// <returns>en funcion de si ha ido bien o no la operacion</returns>
        public bool _SerializeFiltrosOpciones(ref string tcFiltros, ref string tcOpciones)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => SerializeFiltrosOpciones en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            //Opciones
            tcOpciones = FUNCTIONS._SerializeDictionary2XML(_Opciones);

            //Filtros
            Dictionary<String, object> ldicFiltros = this._Filtros;
            if (this.EnWidget)
            {
                ldicFiltros = new Dictionary<String, object>(this._Filtros);
                foreach (String fecha in this._GetTodosFechas())
                {
                    ldicFiltros[fecha + "Todos"] = true;
                }
            }

            tcFiltros = _SerializeDictionary2XML(ldicFiltros);

            //Si viene alguna de las dos generamos la cadena, en caso contrario, viene bacía y devolvemos false
            if (!String.IsNullOrWhiteSpace(tcFiltros) || !String.IsNullOrWhiteSpace(tcOpciones))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the date-range filter controls whose _Todos flag is set and returns their filter
        /// variable names.
        /// </summary>
        private List<String> _GetTodosFechas()
        {
            return this.diccionarioControlesFiltros.Values
                .Where(loFilter =>
                    loFilter is txtFechaDesdeHasta && ((ewFiltro)loFilter)._Todos)
                        .Select(loFilter =>
                            ((ewFiltro)loFilter)._VariableFiltro).ToList();
        }


        /// <summary>
        /// Deserialización de los Filtros y Opciones
        /// </summary>
        /// <param name="tcFiltros">String con los Filtros serializados</param>
        /// <param name="tcOpciones">String con las Opciones serializadas</param>
        /// <returns>en funcion de si ha ido bien o no la operacion</returns>
        public bool _DeserializeFiltrosOpciones(string tcFiltros, string tcOpciones)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => DeserializeFiltrosOpciones en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            // Each part is handled on its own. A blank string leaves the current dictionary as it
            // is, and the method returns true if either part was applied.
            Boolean de_return = false;

            //Filtros
            if (!String.IsNullOrWhiteSpace(tcFiltros))
            {
                //Traemos los datos de la cadena a los diccionarios Filtros y Opciones
                _Filtros = FUNCTIONS._DeserializeXML2Dictionary(tcFiltros);
                // Must run after the assignment, because the XML round-trip can turn list values
                // into comma-joined strings that the validation converts back.
                _DeserializeValidation();
                de_return = true;
            }
            //Opciones
            if (!String.IsNullOrWhiteSpace(tcOpciones))
            {
                _Opciones = FUNCTIONS._DeserializeXML2Dictionary(tcOpciones);
                _DeserializeValidationOpciones();
                de_return = true;
            }
            return de_return;
        }

        /// <summary>
        /// Iterates over a copy because the loop replaces entries in _Opciones, and changing a
        /// dictionary while enumerating it throws. Keys that start with ewchklistLista and contain
        /// "indices" become List&lt;int&gt;: "1,3,5" gives [1,3,5], and int.Parse throws on text
        /// that isn't a number. Blank index values are left untouched.
        /// </summary>
        private void _DeserializeValidationOpciones()
        {
            Dictionary<String, object> Filtros = new Dictionary<string, object>();
            foreach (KeyValuePair<String, object> par in _Opciones)
            {
                Filtros.Add(par.Key, par.Value);
            }
            foreach (KeyValuePair<String, object> par in Filtros)
            {
                //Comprobaciones de para que los campos lista de las opciones vayan correctamente en su configuración con Lista o Indices
                if (par.Key.StartsWith("ewchklistLista") && par.Key.Contains("indices"))
                {
                    if (par.Value != null && !String.IsNullOrWhiteSpace(Convert.ToString(par.Value)))
                    {
                        List<Int32> lsLista;
                        if (par.Value.GetType().ToString() == typeof(String).ToString())
                        {
                            lsLista = Convert.ToString(par.Value).Split(',').Select(int.Parse).ToList();
                        }
                        else
                        {
                            lsLista = (List<Int32>)par.Value;
                        }
                        _Opciones.Remove(par.Key);
                        _Opciones.Add(par.Key, lsLista);
                    }
                }
                else if (par.Key.StartsWith("ewchklistLista") && !par.Key.Contains("indices"))
                {
                    List<String> lsLista;
                    // Types are compared by their full names. Values that are already lists are
                    // cast and put back unchanged.
                    if (par.Value.GetType().ToString() == typeof(String).ToString())
                    {
                        // A pipe takes precedence over commas: "a|b,c" gives ["a","b,c"], while
                        // "a,b" gives ["a","b"].
                        if (Convert.ToString(par.Value).Contains("|"))
                        {
                            lsLista = Convert.ToString(par.Value).Split('|').ToList();
                        }
                        else
                        {
                            lsLista = Convert.ToString(par.Value).Split(',').ToList();
                        }
                    }
                    else
                    {
                        lsLista = (List<String>)par.Value;
                    }
                    // Remove followed by Add replaces the value under the same key.
                    _Opciones.Remove(par.Key);
                    _Opciones.Add(par.Key, lsLista);
                }
            }
        }

        /// <summary>
        /// Pasa las Cadenas de Lista , Fichero y OperaFichero a su Lista correspondiente en sus filtros y opciones
        /// </summary>
        private void _DeserializeValidation()
        {
            // Uses the same copy-then-replace pattern as the options validation. Any filter key
            // ending in "Lista" becomes a List<string> split on commas: "A,B" gives ["A","B"], and
            // "A" gives ["A"].
            Dictionary<String, object> Filtros = new Dictionary<string, object>();
            foreach (KeyValuePair<String, object> par in _Filtros)
            {
                Filtros.Add(par.Key, par.Value);
            }
            foreach (KeyValuePair<String, object> par in Filtros)
            {
                if (par.Key.EndsWith("Lista"))
                {
                    List<String> lsLista;
                    if (par.Value.GetType().ToString() == typeof(String).ToString())
                    {
                        lsLista = Convert.ToString(par.Value).Split(',').ToList();
                    }
                    else
                    {
                        lsLista = (List<String>)par.Value;
                    }
                    _Filtros.Remove(par.Key);
                    _Filtros.Add(par.Key, lsLista);
                }
            }
        }

        /// <summary>
        /// Guarda el Filtro y Opciones en la BD asociada a su ID de Listado correspondiente
        /// </summary>
        /// <param name="tlIdList">ID del Listado</param>
        /// <returns>0 si no ha sido posible, el ID del Listado si ha ido bien</returns>
        public int _SaveFiltersOptions(int tlIdList = 0)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => SaveFiltersOptions en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            DataTable ClUid = new DataTable();
            String lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            String lcFiltros = String.Empty;
            String lcOpciones = String.Empty;
            String lcQuery = String.Empty;

            // When both serialized strings are blank, nothing is written and the method returns 0.
            if (_SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones))
            {
                if (tlIdList <= 0)
                {
                    // The new id is one more than the highest idlist in the whole list_user table,
                    // not per user or per report. On an empty table, COALESCE makes it 1.
                    lcQuery = "select COALESCE(max(idlist),0) + 1 as idlist from " + DB.SQLDatabase("COMUNES", "list_user");
                    DB.SQLExec(lcQuery, ref ClUid);

                    tlIdList = Convert.ToInt32(ClUid.Rows[0]["idlist"].ToString());
                    // The row is tied to the report's id, pantalla and nombre from
                    // _PropiedadesListado and to the current user. The new idlist is returned when
                    // the insert succeeds.
                    lcQuery = "insert into " + DB.SQLDatabase("COMUNES", "list_user") + " (id, idlist, pantalla, nombre, usuario, filtros, opciones) " +
                        " values (" + DB.SQLString(_PropiedadesListado["id"]) + "," + DB.SQLString(tlIdList) + "," + DB.SQLString(_PropiedadesListado["pantalla"]) +
                        "," + DB.SQLString(_PropiedadesListado["nombre"]) + "," + DB.SQLString(lcUsuario) + "," + DB.SQLString(lcFiltros) + "," + DB.SQLString(lcOpciones) + ")";
                }
                else
                {
                    // The update matches on report id, idlist, user and pantalla. The result of
                    // SQLExec alone decides between returning the id and returning 0.
                    lcQuery = "update " + DB.SQLDatabase("COMUNES", "list_user") + " set filtros=" + DB.SQLString(lcFiltros) + ", opciones=" + DB.SQLString(lcOpciones) +
                        " where id=" + DB.SQLString(_PropiedadesListado["id"]) + " and idlist=" + DB.SQLString(tlIdList) + " and usuario=" + DB.SQLString(lcUsuario) +
                        " and pantalla = " + DB.SQLString(_PropiedadesListado["pantalla"]);
                }
                if (DB.SQLExec(lcQuery))
                {
                    return tlIdList;
                }
            }

            return 0;
        }

        /// <summary>
        /// Carga Filtros y Opciones de la BD asociada con su ID de Listado correspondiente
        /// </summary>
        /// <param name="tlIdList">ID del Listado</param>
        /// <returns>0 si no ha sido posible, el ID del Listado cargado si ha ido bien</returns>
        public int _LoadFiltersOptions(int tlIdList = 0)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => LoadFiltersOptions en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            String lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            String lcQuery = String.Empty;

            // A positive id loads exactly that row. Otherwise the newest saved set, with the
            // highest idlist, for this report, user and screen is loaded.
            if (tlIdList > 0)
            {
                lcQuery = "select * from " + DB.SQLDatabase("COMUNES", "list_user") + " where id=" + DB.SQLString(_PropiedadesListado["id"]) +
                    " and usuario=" + DB.SQLString(lcUsuario) + " and idlist=" + DB.SQLString(tlIdList) + " and pantalla = " + DB.SQLString(_PropiedadesListado["pantalla"]);
            }
            else
            {
                lcQuery = "select top 1 * from " + DB.SQLDatabase("COMUNES", "list_user") + " where id=" + DB.SQLString(_PropiedadesListado["id"]) + " and usuario=" + DB.SQLString(lcUsuario) +
                    " and pantalla = " + DB.SQLString(_PropiedadesListado["pantalla"]) + " order by IDLIST desc";
            }

            DataTable ClDatos = new DataTable();
            DB.SQLExec(lcQuery, ref ClDatos);
            if (ClDatos != null && ClDatos.Rows.Count > 0)
            {
                // The deserialize result is ignored, so the row's idlist is returned even when
                // both stored strings are blank.
                _DeserializeFiltrosOpciones(ClDatos.Rows[0]["filtros"].ToString(), ClDatos.Rows[0]["opciones"].ToString());

                return Convert.ToInt32(ClDatos.Rows[0]["idlist"].ToString());
            }
            return 0;
        }

        /// <summary>
        /// Borra un Filtro y Opciones en la BD asociada con su ID de Listado correspondiente
        /// </summary>
        /// <param name="tlIdList">ID del Listado</param>
        /// <returns>false si no ha sido posible, true si ha ido bien</returns>
        public Boolean _DeleteFiltersOptions(int tlIdList = 0)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, String.Format("Listado ({0}) => DeleteFiltersOptions en thread {1}", this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            DataTable ClUid = new DataTable();

            String lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            // Checks first that the row exists, so a missing row gets its own error message,
            // separate from a failed DELETE.
            DB.SQLExec("select idlist from " + DB.SQLDatabase("COMUNES", "list_user") + " where id=" + DB.SQLString(_PropiedadesListado["id"]) +
                " and usuario=" + DB.SQLString(lcUsuario) + " and idlist=" + DB.SQLString(tlIdList) + " and pantalla = " + DB.SQLString(_PropiedadesListado["pantalla"]), ref ClUid);

            if (ClUid != null && ClUid.Rows.Count > 0)
            {
                if (DB.SQLExec("DELETE from " + DB.SQLDatabase("COMUNES", "list_user") + " where id=" + DB.SQLString(_PropiedadesListado["id"]) +
                        " and usuario=" + DB.SQLString(lcUsuario) + " and idlist=" + DB.SQLString(tlIdList) + " and pantalla = " + DB.SQLString(_PropiedadesListado["pantalla"])))
                {
                    return true;
                }
            }
            else
            {
                // Only this path sets a message. A failed DELETE returns false and leaves
                // _Error_Message as it was.
                this._Error_Message = "No se ha encontrado el registro de configuración del listado con id " + tlIdList + " que se quiere borrar.";
            }
            return false;
        }
        #endregion
    }
}
