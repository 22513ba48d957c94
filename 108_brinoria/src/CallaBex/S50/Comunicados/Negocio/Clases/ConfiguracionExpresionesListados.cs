/*
 * Links a communication to a listing and resolves the communication's label expressions against
 * that listing's data. The listing code, selected presentation id, serialized filters, options and
 * currency, and the key column are kept as state. The form and listing are built lazily from that
 * state. Changing the code throws away the form, listing and recipient cache. Expressions resolve
 * through ResolverSQL, which runs embedded SQLVALOR/SQLEXEC calls or passes bracketed labels to
 * _GetLabelValue and ListadoData. ListadoData reads the current row, aggregates the rows of one
 * code, or asks the generator. JavaScriptSerializer round-trips the configuration, and
 * _RefreshDestinatarios copies listing codes into a Comunicados record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static brinoria.listados.Clases.Listados;

using db = brinoria.db.DB;
using func = brinoria.functions.FUNCTIONS;
using _comunicadoLabel = CallaBex.S50.Comunicados.Negocio.Clases.ComunicadosGenerar._ComunicadoLabel;
using _estadoLabel = CallaBex.S50.Comunicados.Negocio.Clases.ComunicadosGenerar.ComunicaEstadoLabel;
using _tipoLabel = CallaBex.S50.Comunicados.Negocio.Clases.ComunicadosGenerar.ComunicaTipoLabel;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class ConfiguracionExpresionesListados
    {
        /// <summary>
        /// Cached listing, built on first read of _Listado and set back to null whenever
        /// _CodigoListado is assigned.
        /// </summary>
        private brinoria.listados.Clases.IListados _oListado;
        private string _cCodigoListado = default;
        /// <summary>
        /// Form that owns the cached listing. It is disposed and dropped when the listing code
        /// changes.
        /// </summary>
        private CallaBex.S50.Comunicados.Visual.Forms.FormListadoComunicados _oFormListado = null;
        /// <summary>
        /// Recipient codes from the key column; null means the next read of _DestinatariosListado
        /// rebuilds them.
        /// </summary>
        private List<string> _oChacheDestinatarios = null;
        private List<ExpresionComunicado> _oExpresionComunicado = new List<ExpresionComunicado>();
        private bool _bPresentarFiltros = true;

        /// <summary>
        /// Properties marked ScriptIgnore are left out of the JSON written by ToString and read by
        /// _GetConfiguracion.
        /// </summary>
        [ScriptIgnore]
        public brinoria.interficies.IMante _Mante { get; set; }
        public List<ExpresionComunicado> _ExpresionesComunicado { get { return _oExpresionComunicado; } set { _oExpresionComunicado = value; } }
        public bool _ListadoAgrupado { get; set; }
        public bool _PresentarFiltros
        {
            get
			{
				// Without a listing code there is nothing to filter, so this reports false
				// whatever flag was stored.
				if (string.IsNullOrEmpty(_CodigoListado)) { return false; }
				return _bPresentarFiltros;
			}
			set { _bPresentarFiltros = value; }
		}
		public brinoria.interficies.IListadoComunicado _ListadoComunicado { get; set; }


		public string _CodigoListado
		{
			get { return this._cCodigoListado; }
			set
			{
				// Every derived value is reset here so the next _Listado read builds a fresh form
				// with no saved presentation (-1) and empty filters, options and currency.
				this._cCodigoListado = value;
				this._oListado = null;

				// The form is disposed only if it is still alive, which avoids disposing twice.
				if (_oFormListado != null && !_oFormListado.IsDisposed) { _oFormListado.Dispose(); }
				_oFormListado = null;
				_oChacheDestinatarios = null;
				_ConfiguracionListado = -1;
				_ConfiguracionFiltrosListado = "";
				_ConfiguracionOpcionesListado = "";
				_ConfiguracionDivisaListado = "";
			}
		}
		/// <summary>
		/// Name of the listing column holding recipient codes. When empty, recipients are not
		/// filtered by the listing (see _ExisteDestinatarioListado and _ListadoIsValid).
		/// </summary>
		public string _KeyCampoListado { get; set; }
		[ScriptIgnore]
		public string _ConfiguracionListadoNombre { get; set; }
		public string _ConfiguracionListadoUsuario { get; set; }
		public bool _ConfiguracionListadoPublico { get; set; }

		[ScriptIgnore]
		public brinoria.listados.Clases.IListados _Listado
		{
			get
			{
				// The listing is built only when none is cached and a code exists. If form
				// creation fails, _oListado stays null and the next read tries again.
				if (_oListado == null && !string.IsNullOrEmpty(_cCodigoListado))
				{
					this._oFormListado = _GetFormListado();
					this._oListado = _oFormListado?._Listado;
					// A saved presentation is loaded only for an id of 0 or more. Its name, user
					// and public flag are copied only if the load reports success.
					if (_ConfiguracionListado >= 0 && this._oListado != null && this._oListado._LoadUserPresentacion(_ConfiguracionListado))
					{
						_ConfiguracionListadoNombre = Convert.ToString(this._oListado._SelectedConfig[ListadoMaePresentacion.Campo.nombre.ToString()]).Trim();
						_ConfiguracionListadoUsuario = Convert.ToString(this._oListado._SelectedConfig[ListadoMaePresentacion.Campo.usuario.ToString()]);
						_ConfiguracionListadoPublico = Convert.ToBoolean(this._oListado._SelectedConfig[ListadoMaePresentacion.Campo.publico.ToString()]);
					}
				}
				return _oListado;
			}
			set
			{
				// Adopting an external listing writes the code field directly, so the reset in the
				// _CodigoListado setter does not run and the listing just assigned is kept.
				this._oListado = value;
				if (value != null)
				{
					string lcOpciones = "", lcFiltros = "";
					this._cCodigoListado = value._Pantalla;
					// _Listado returns the cached object here because it was assigned above, so no
					// form is built.
					this._Listado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones);
					if (this._Listado._SelectedConfig != null)
					{
						_ConfiguracionListado = Convert.ToInt32(this._Listado._SelectedConfig[ListadoMaePresentacion.Campo.id.ToString()]);
						_ConfiguracionListadoNombre = Convert.ToString(this._Listado._SelectedConfig[ListadoMaePresentacion.Campo.nombre.ToString()]).Trim();
						_ConfiguracionListadoUsuario = Convert.ToString(this._Listado._SelectedConfig[ListadoMaePresentacion.Campo.usuario.ToString()]);
						_ConfiguracionListadoPublico = Convert.ToBoolean(this._Listado._SelectedConfig[ListadoMaePresentacion.Campo.publico.ToString()]);
					}
					_ConfiguracionFiltrosListado = lcFiltros;
					_ConfiguracionOpcionesListado = lcOpciones;
					_ConfiguracionDivisaListado = this._Listado._DivisaConfig._ToJson();
					// New filters or presentation can change the rows, so recipients are
					// recomputed on the next read.
					_oChacheDestinatarios = null;
				}
			}
		}
		/// <summary>
		/// -1 means no saved presentation is chosen; the setter of _CodigoListado restores this
		/// value.
		/// </summary>
		public int _ConfiguracionListado { get; set; } = -1;
        public string _ConfiguracionFiltrosListado { get; set; } = "";
        public string _ConfiguracionOpcionesListado { get; set; } = "";
		public string _ConfiguracionDivisaListado { get; set; } = "";


		/// <summary>
		/// Builds the listing form from the code and the serialized configuration. Any exception is
		/// logged through db.Registrar_Error and the method returns null, which leaves _Listado
		/// null.
		/// </summary>
		private CallaBex.S50.Comunicados.Visual.Forms.FormListadoComunicados _GetFormListado()
		{
			CallaBex.S50.Comunicados.Visual.Forms.FormListadoComunicados loF = null;
			try
			{
				loF = new CallaBex.S50.Comunicados.Visual.Forms.FormListadoComunicados(_cCodigoListado, this._ConfiguracionFiltrosListado, this._ConfiguracionOpcionesListado, this._ConfiguracionListado, this._ConfiguracionDivisaListado);
			}
			catch (Exception ex)
			{
				loF = null;
				db.Registrar_Error(ex);
			}
			return loF;
		}

		[ScriptIgnore]
		public string _ErrorMessage { get; internal set; }

		[ScriptIgnore]
		public List<string> _DestinatariosListado
		{
			get
			{
				// The cache is set to an empty list before loading, so a missing key column or
				// missing data yields a cached empty list instead of null. For example, values "
				// A", "A " and "" give the list ["A"].
				if (_oChacheDestinatarios == null)
				{
					DataTable loDatos = null;
					this._oChacheDestinatarios = new List<string>();
					if (!string.IsNullOrEmpty(_KeyCampoListado))
					{
						loDatos = _GetDataTable(_KeyCampoListado);
						if (loDatos != null)
						{
							this._oChacheDestinatarios = loDatos.AsEnumerable().Where<DataRow>(
								loRow => !string.IsNullOrEmpty(Convert.ToString(loRow[_KeyCampoListado]).Trim())
								).Select(loRow => Convert.ToString(loRow[_KeyCampoListado]).Trim()).Distinct().ToList();
						}
					}
				}
				return _oChacheDestinatarios;
			}
		}

		/// <summary>
		/// Runs the listing if needed, then returns the first result table that has the requested
		/// column. The order is _Resultados, _ResultadoOriginal, _ResultadoOriginalCombinado. An
		/// empty column name always picks _Resultados, and null means no table has the column.
		/// </summary>
		private DataTable _GetDataTable(string tcKeyCampoListado)
		{
			DataTable loDatos = null;
			brinoria.listados.Clases.IListados loListado = null;

			// Reading _Listado may build the form and listing; the field is then passed on
			// directly.
			if (!string.IsNullOrEmpty(_CodigoListado) && _Listado != null)
			{
				loListado = _ExecuteListado(_oListado, this._ConfiguracionListado);
				if (loListado != null)
				{
					if (string.IsNullOrEmpty(tcKeyCampoListado) || loListado._Resultados != null && loListado._Resultados.Columns.Contains(tcKeyCampoListado))
					{
						loDatos = loListado._Resultados;
					}
					else if (loListado._ResultadoOriginal != null && loListado._ResultadoOriginal.Columns.Contains(tcKeyCampoListado))
					{
						loDatos = loListado._ResultadoOriginal;
					}
					else if (loListado._ResultadoOriginalCombinado != null && loListado._ResultadoOriginalCombinado.Columns.Contains(tcKeyCampoListado))
					{
						loDatos = loListado._ResultadoOriginalCombinado;
					}
				}
			}

			return loDatos;
		}

		public bool _ExisteDestinatarioListado(string tcCodigo)
		{
			// An unusable listing or an empty key column accepts every code. Otherwise the trimmed
			// code must be among the trimmed recipients; tcCodigo must not be null.
			if (!_ListadoIsValid("") || string.IsNullOrEmpty(_KeyCampoListado)) { return true; }
			return _DestinatariosListado.Contains(tcCodigo.Trim());
		}

		/// <summary>
		/// Rebuilds a configuration from JSON. Null, empty or whitespace text, and any
		/// deserialization error, all give a default instance.
		/// </summary>
		public static ConfiguracionExpresionesListados _GetConfiguracion(string tcConfig)
		{
			ConfiguracionExpresionesListados oConfig = new ConfiguracionExpresionesListados();
			try
			{
				if (!string.IsNullOrEmpty(tcConfig.Trim()))
				{
					var serializer = new JavaScriptSerializer();
					oConfig = serializer.Deserialize<ConfiguracionExpresionesListados>(tcConfig);
				}
			}
			catch { }
			return oConfig;
		}

		public override string ToString()
		{
			string lcConfiguracion = "";
			try
			{
                // Entries flagged _IsNew are removed from the live list before serializing, so
                // calling ToString changes this object. Any serialization error returns "".
                _ExpresionesComunicado.RemoveAll(f => f._IsNew);
				var serializer = new JavaScriptSerializer();
				lcConfiguracion = serializer.Serialize(this);
			}
			catch (Exception) { }
			return lcConfiguracion;
		}

		/// <summary>
		/// Valid means a code and listing exist, the listing has results, and, when a key column is
		/// set, a table containing the requested column (or the key column) was found. Calling this
		/// may execute the listing.
		/// </summary>
		public bool _ListadoIsValid(string tcColumnName = "")
		{
			DataTable loData = null;
			
			if (!string.IsNullOrEmpty(_CodigoListado) && _Listado != null)
			{
				loData = this._GetDataTable(string.IsNullOrEmpty(tcColumnName) ? _KeyCampoListado : tcColumnName);
				return _Listado._Resultados != null && (string.IsNullOrEmpty(_KeyCampoListado) || loData != null);
			}
			return false;
		}

		public bool _Validate()
		{
			this._ErrorMessage = "";
            // Flagged new entries are dropped first, so they never cause a validation error.
            _ExpresionesComunicado.RemoveAll(f => f._IsNew);
            // Only one message is kept: a missing name is reported before an empty expression.
            if (_ExpresionesComunicado.Where(f => string.IsNullOrEmpty(f._Nombre)).Count() > 0)
			{
				this._ErrorMessage = "Hay expresiones con la etiqueta no informada.";
			}
			else if (_ExpresionesComunicado.Where(f => string.IsNullOrEmpty(f._Expresion)).Count() > 0)
			{
				this._ErrorMessage = "Hay etiquetas con la expresión vacía.";
			}
			
			return string.IsNullOrEmpty(this._ErrorMessage);
		}

		public _comunicadoLabel _GetValueExpresion(_comunicadoLabel toComunicadoLabel, ComunicadosGenerar toGenerador, string tcCodigo)
		{
			ListadoData loData = new ListadoData(toGenerador, _KeyCampoListado, this._GetDataTable(_KeyCampoListado), tcCodigo);
			// The stored label is trimmed, but the incoming label is compared as it is.
			ExpresionComunicado loExpresion = _ExpresionesComunicado.Find(f => f._Etiqueta.Trim() == toComunicadoLabel._Etiqueta);

			if (loExpresion != null)
			{
				// The state is set before resolution because _GetValue fills only the value and
				// error. A label with no matching expression is returned unchanged.
				toComunicadoLabel._Procesado = _estadoLabel.EncontradoSinValor;
				toComunicadoLabel = _GetValue(loExpresion._Expresion, loData, toComunicadoLabel);
			}

			return toComunicadoLabel;
		}

		/// <summary>
		/// Expands a [FOREACH]…[ENDFOREACH] block. The value is set only when the listing is valid
		/// and the markers match. Without RegexOptions.Singleline, ".*" does not cross line breaks,
		/// so both markers must sit on one line.
		/// </summary>
		public _comunicadoLabel _GetValueForEach(string tcForEach, string tcCodigo, ComunicadosGenerar toGenerador)
		{
			MatchCollection loMatches;
			StringBuilder loCadena = new StringBuilder();
			_comunicadoLabel loLabel = null;

			ListadoData loData = new ListadoData(toGenerador, _KeyCampoListado, this._GetDataTable(_KeyCampoListado), tcCodigo);

			string lcCadena;
			Match loMatch = Regex.Match(tcForEach, @"\[FOREACH\](?<content>.*)\[ENDFOREACH\]");
			loLabel = new _comunicadoLabel(tcForEach, "", "", "", "GESTION");

			if (_ListadoIsValid("") && loMatch.Success)
			{
				// Each <tr>…</tr> is matched lazily, and [\w\W] lets a row span lines.
				loMatches = Regex.Matches(loMatch.Value, @"<tr>(?<content>[\w\W]*?)<\/tr>");
				lcCadena = loMatch.Groups["content"].Value;

				foreach (Match loMatchTr in loMatches)
				{
					string lcLinea = loMatchTr.Value;
					// Rows with aggregate tokens such as [SUM([T.F])] get those tokens resolved
					// once, in both the block text and the row text, before other tokens are
					// handled.
					if (IsFunction(lcLinea))
					{
						loMatches = Regex.Matches(lcLinea, @"\[(?<func>COUNT|MAX|MIN|AVG|SUM|CONCAT)\(\[(?<table>[A-Z_0-9]+)\.(?<field>[A-Z_0-9]+)\]\)\]");
						loMatches.Cast<Match>().ToList().ForEach(f =>
						{
							string lcNewString = CreateRow(f.Value, loMatches, loData);
							lcCadena = Regex.Replace(lcCadena, Regex.Escape(f.Value), lcNewString);
							lcLinea = Regex.Replace(lcLinea, Regex.Escape(f.Value), lcNewString);
						});
					}
					// After the aggregate pass, every remaining bracketed token in the row is
					// collected for CreateRow.
					loMatches = Regex.Matches(lcLinea, @"\[(?<key>[\w\W]*?)\]");

					if (loMatches.Count > 0)
					{
						if (!IsFunction(loMatchTr.Value))
						{
							// A row without aggregates is repeated for each data row whose key
							// equals tcCodigo. For example, with listing code FAC and two matching
							// rows where NUM is 1 and 2, "<tr><td>[FAC.NUM]</td></tr>" becomes two
							// rows showing 1 and 2.
							loData._GetRows(tcCodigo).ForEach(f =>
							{
								// Setting Row makes _GetRowValue read this row instead of
								// searching by code.
								loData.Row = f;
								loCadena.Append(CreateRow(loMatchTr.Value, loMatches, loData));
							});
						}
						else
						{
							loCadena.Append(CreateRow(loMatchTr.Value, loMatches, loData));
						}
						// The block's table row is replaced by the rows built for it, using
						// literal matching through Regex.Escape.
						lcCadena = Regex.Replace(lcCadena, Regex.Escape(loMatchTr.Value), loCadena.ToString());
						// The builder is emptied so the next table row starts with no text.
						loCadena.Clear();
					}
				}
				loLabel._Valor = lcCadena;
			}
			return loLabel;
		}

		/// <summary>
		/// Makes the listing show the requested presentation and have results. A different
		/// presentation is loaded only for an id above 0, so 0 and -1 keep the current one. The
		/// caller passes the same object as _oListado, which is the one reloaded.
		/// </summary>
		private brinoria.listados.Clases.IListados _ExecuteListado(brinoria.listados.Clases.IListados toListado, int tnConfiguracionListado)
		{
			if (toListado._SelectedConfig == null || Convert.ToInt32(toListado._SelectedConfig[ListadoMaePresentacion.Campo.id.ToString()]) != tnConfiguracionListado)
			{
				if (tnConfiguracionListado > 0)
				{
					this._oListado._LoadUserPresentacion(tnConfiguracionListado);
				}
			}

			// Para el caso que no se haya ejecutado.
			if (toListado != null && toListado._Resultados == null) { toListado._Execute(); }

			return toListado;
		}

		/// <summary>
		/// Case-sensitive: only uppercase function, table and field names count as aggregates here.
		/// </summary>
		private bool IsFunction(string tcExpression)
		{
			return Regex.IsMatch(tcExpression, @"\[(?<func>COUNT|MAX|MIN|AVG|SUM|CONCAT)\(\[(?<table>[A-Z_0-9]+)\.(?<field>[A-Z_0-9]+)\]\)\]");
		}

		/// <summary>
		/// Replaces each matched token with its resolved value. A token whose trimmed text equals a
		/// configured label uses that label's expression; otherwise the token itself is resolved. A
		/// token whose resolution reports an error is left in the text as it is.
		/// </summary>
		private string CreateRow(string tcCadena, MatchCollection toMatches, ListadoData toData)
		{
			ExpresionComunicado loExpresion;
			string lcExpresion;

			foreach (Match loMatch in toMatches)
			{
				_comunicadoLabel loCL;
				loExpresion = _ExpresionesComunicado.Find(f => f._Etiqueta.Trim() == loMatch.Value.Trim());
				lcExpresion = loExpresion != null ? loExpresion._Expresion : loMatch.Value;
				loCL = new _comunicadoLabel(lcExpresion, "", "", "", "GESTION");

				loCL = _GetValue(lcExpresion, toData, loCL);

				if (string.IsNullOrEmpty(loCL._MsgError))
				{
					tcCadena = Regex.Replace(tcCadena, Regex.Escape(loMatch.Value), loCL._Valor);
				}
			}
			return tcCadena;
		}

		private _comunicadoLabel _GetValue(string tcExpresion, ListadoData toData, _comunicadoLabel toComunicadoLabel)
		{
			// Item1 is the resolved text and Item2 the error message, which is empty on success.
			Tuple<string, string> loTu = ResolverSQL(tcExpresion, toData);

			toComunicadoLabel._Valor = loTu.Item1;
			toComunicadoLabel._MsgError = loTu.Item2;

			return toComunicadoLabel;
		}

		/// <summary>
		/// If the text has SQLEXEC(…) or SQLVALOR(…), the inside is resolved first with tbSQL set,
		/// so label values arrive SQL-quoted. That result is put back, and the SQL is run. Any
		/// other text goes to ResolverExpresion. When a SQL call fails, the result is empty text
		/// plus the database error.
		/// </summary>
		private Tuple<string, string> ResolverSQL(string tcExpresion, ListadoData toData, bool tbSQL = false)
		{
			string lcValor, lcError = "";
			Tuple<string, string> loTu;
			DataTable loDatos = new DataTable();

			// The content group is greedy: it runs from the first keyword's parenthesis to the
			// last ")" on the line.
			Match loMatchSQL = Regex.Match(tcExpresion, @"(SQLEXEC|SQLVALOR)\((?<content>.*)\)");

			if (loMatchSQL.Success)
			{
				// Resolvemos las funciones o etiquetas
				loTu = ResolverSQL(loMatchSQL.Groups["content"].Value, toData, true);

				// Reemplazamos en la cadena
				tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(loMatchSQL.Groups["content"].Value), loTu.Item1);

				// SQLVALOR needs exactly five arguments: table, field, code (which may be empty),
				// key field and database. Each argument is word characters, optionally in single
				// quotes.
				Match loMatchSQLValor = Regex.Match(tcExpresion, @"SQLVALOR\(\s*'?(?<tabla>\w+)'?\s*,\s*'?(?<campo>\w+)'?\s*,\s*'?(?<codigo>\w*)'?\s*,\s*'?(?<campom>\w+)'?\s*,\s*'?(?<database>\w+)'?\s*\)");
				if (loMatchSQLValor.Success)
				{
					// Ejecutar el SQLValor
					db.Error_Message = "";
					lcValor = Convert.ToString(db.SQLValor(loMatchSQLValor.Groups["tabla"].Value, loMatchSQLValor.Groups["campo"].Value, loMatchSQLValor.Groups["codigo"].Value,
						loMatchSQLValor.Groups["campom"].Value, loMatchSQLValor.Groups["database"].Value));

					if (string.IsNullOrEmpty(db.Error_Message))
					{
						// Reemplazamos en la cadena
						tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(loMatchSQLValor.Value), lcValor);
					}
					else
					{
						tcExpresion = "";
						lcError = db.Error_Message;
					}
				}
				else
				{
					// The greedy content also takes a closing double quote, so the optional quote
					// in the pattern never matches it; the next line strips that quote instead.
					Match loMatchSQLExec = Regex.Match(tcExpresion, @"SQLEXEC\(\s*[""]?(?<content>.*)[""]?\s*\)");
					if (loMatchSQLExec.Success)
					{
						var lcSQL = loMatchSQLExec.Groups["content"].Value.EndsWith("\"") ? loMatchSQLExec.Groups["content"].Value.Substring(0, loMatchSQLExec.Groups["content"].Value.Length - 1) : loMatchSQLExec.Groups["content"].Value;

						// Ejecutar el SQLEXEC
						if (db.SQLExec(_ResolverDataBases(lcSQL), ref loDatos,0, false))
						{
							// Only the first column of the first row is used; no rows gives "".
							lcValor = loDatos.Rows.Count > 0 ? Convert.ToString(loDatos.Rows[0][0]) : "";
							// Reemplazamos en la cadena
							tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(loMatchSQLExec.Value), lcValor);
						}
						else
						{
							tcExpresion = "";
							lcError = brinoria.db.DB.Error_Message;
						}
					}
				}
			}
			else
			{
				loTu = ResolverExpresion(tcExpresion, toData, tbSQL);
				// The whole expression is replaced by its resolved form, so the result is just
				// Item1.
				tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(tcExpresion), loTu.Item1);
				lcError = loTu.Item2;
			}
			return new Tuple<string, string>(tcExpresion, lcError);
		}

		/// <summary>
		/// Replaces each "database!table" reference with the name returned by db.SQLDatabase. The
		/// match is trimmed before replacing, so the spaces around it stay.
		/// </summary>
		private string _ResolverDataBases(string tcExpresion)
		{
			MatchCollection loCollection = Regex.Matches(tcExpresion, @"\s*(?<DATABASE>\w*)!(?<TABLE>\w*)\s*");
			foreach (Match item in loCollection)
			{
				tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(item.Value.Trim()), db.SQLDatabase(item.Groups["DATABASE"].Value, item.Groups["TABLE"].Value));
			}

			return tcExpresion;
		}

		/// <summary>
		/// Resolves bracketed labels. A function label gives its table and field from the inner
		/// [table.field]. A plain [table.field] gives them directly. Anything else is passed on
		/// with no table or field. The returned error is the one ListadoData kept from its last
		/// generator lookup.
		/// </summary>
		private Tuple<string, string> ResolverExpresion(string tcExpresion, ListadoData toData, bool tbSQL = false)
		{
			Match loMatch;
			string lcFrom, lcKeyCampo, lcKeyTable;
			_comunicadoLabel loCL;

			// "\[(.*)\]" is greedy, so two bracketed labels on one line form a single match from
			// the first "[" to the last "]".
			foreach (Match m in Regex.Matches(tcExpresion, @"\[(.*)\]", RegexOptions.IgnoreCase))
			{
				if (Regex.IsMatch(m.Value, @"\[(?<func>COUNT|MAX|MIN|AVG|SUM|CONCAT|DATE|DATETIME|IMPORTE|PRECIO)\(\[(?<table>[\w ]+)\.(?<field>[\w ]+)\]\)\]", RegexOptions.IgnoreCase))
				{
					loMatch = Regex.Match(m.Value, @"\[(?<func>COUNT|MAX|MIN|AVG|SUM|CONCAT|DATE|DATETIME|IMPORTE|PRECIO)\(\[(?<table>[\w ]+)\.(?<field>[\w ]+)\]\)\]", RegexOptions.IgnoreCase);

					lcFrom = m.Value;
					lcKeyTable = loMatch.Success ? loMatch.Groups["table"].Value : "";
					lcKeyCampo = loMatch.Success ? loMatch.Groups["field"].Value : "";

				}
				else if (Regex.IsMatch(m.Value, @"\[(?<table>[\w ]+)\.(?<field>[\w ]+)\]", RegexOptions.IgnoreCase))
				{
					loMatch = Regex.Match(m.Value, @"\[(?<table>[\w ]+)\.(?<field>[\w ]+)\]", RegexOptions.IgnoreCase);

					lcFrom = m.Value;
					lcKeyTable = loMatch.Success ? loMatch.Groups["table"].Value : "";
					lcKeyCampo = loMatch.Success ? loMatch.Groups["field"].Value : "";

				}
				else
				{
					lcFrom = m.Value;
					lcKeyTable = lcKeyCampo = "";
				}

				loCL = new _comunicadoLabel(lcFrom, lcKeyTable, lcKeyCampo, "", "GESTION");
				if (tbSQL)
				{
					// Marks labels resolved inside SQLEXEC/SQLVALOR.
					loCL._TipoLabel = _tipoLabel.FuncionSqlExec;
				}

				// Inside SQL, values go through db.SQLString before substitution; elsewhere the
				// raw value is used. A label that fails to resolve stays in the text.
				if (_GetLabelValue(loCL, toData)) { tcExpresion = Regex.Replace(tcExpresion, Regex.Escape(m.Value), tbSQL ? db.SQLString(loCL._Valor, 0, ' ', false) : loCL._Valor); }
			}

			return new Tuple<string, string>(tcExpresion, toData._MsgError);
		}

		private bool _GetLabelValue(_comunicadoLabel loLabel, ListadoData toData)
		{
			// Labels of the listing's own table read listing data when the listing is valid. For
			// example, with code FAC, [SUM([FAC.TOTAL])] is aggregated, [FAC.TOTAL] is read from a
			// row, and [CLI.NOMBRE] goes to the generator.
			bool lbOk = _ListadoIsValid("") && loLabel._Tabla == _CodigoListado;
			if (lbOk && IsFunction(loLabel._Etiqueta)) { return toData._GetFunctionValue(loLabel); }
			else if (lbOk) { return toData._GetRowValue(loLabel); }

			return toData._GetLabelValue(loLabel);
		}

		public bool _AddExpresionComunicado(List<ExpresionComunicado> toListExpresions)
		{
			bool lbOk = true;
			// Every entry is tried even after a failure; the result is true only if all were
			// added.
			toListExpresions.ForEach(
				f => lbOk &= _AddExpresionComunicado(f));
			return lbOk;
		}
		public bool _AddExpresionComunicado(brinoria.interficies.IExpresionComunicado toExpresions)
		{
			// Only the name and expression are copied into a new ExpresionComunicado.
			ExpresionComunicado oExp = new ExpresionComunicado();
			oExp._Nombre = toExpresions._Nombre;
			oExp._Expresion = toExpresions._Expresion;
            return _AddExpresionComunicado(oExp);
		}
		public bool _AddExpresionComunicado(ExpresionComunicado toExpresion)
		{
            // Names compare trimmed and upper-cased, so "Total " and "TOTAL" count as duplicates
            // and the second is rejected. A null name throws.
            if (_ExpresionesComunicado.Where(f => f._Nombre.Trim().ToUpper() == toExpresion._Nombre.Trim().ToUpper()).Count() == 0)
            {
                _ExpresionesComunicado.Add(toExpresion);
                return true;
            }
            else { return false; }
		}

		public void _ShowFiltros()
        {
			// Shows the filter dialog modally on this configuration. The dialog is marked as a
			// template when _Mante is a PlantillasComunicados.
			using (var oF = new Visual.Forms.FormListadoComunicados(this))
            {
				oF._IsPlantilla = _Mante is PlantillasComunicados;
				oF._ShowDialog();
			}
		}

        

		/// <summary>
		/// Acts only when _Mante is a Comunicados and the table has the key column. Codes from the
		/// table are end-trimmed and made distinct, then compared with the communication's
		/// end-trimmed recipients. If both lists have codes and they differ, the user confirms,
		/// with No as the default button. If the communication has none, every table code is added
		/// without asking. The record is then saved unless it is being edited.
		/// </summary>
		public void _RefreshDestinatarios(DataTable toDt)
		{
			// Yes by default, so the branches that do not ask still apply their lists, which are
			// empty when nothing differs.
			DialogResult loResul = DialogResult.Yes;
			if (_Mante is Comunicados && toDt != null && toDt.Columns.Contains(_KeyCampoListado))
			{
				List<string> lcDestinatariosForm = toDt.AsEnumerable().Where<DataRow>(
								loRow => !string.IsNullOrEmpty(Convert.ToString(loRow[_KeyCampoListado]))
								).Select(loRow => Convert.ToString(loRow[_KeyCampoListado]).TrimEnd()).Distinct().ToList();

				List<string> lcEliminar = new List<string>();
				List<string> lcAgregar = new List<string>();
				Dictionary<string, bool> loErrores = new Dictionary<string, bool>();

				Comunicados loComunicado = _Mante as Comunicados;

				loComunicado._SeleccionarManteTRel();
				List<string> lcDestinatariosComunicado = loComunicado._ManteTRelDestinatarios._ListaCodigos();
				lcDestinatariosComunicado = lcDestinatariosComunicado.Select(f => f.TrimEnd()).ToList();

				if (lcDestinatariosComunicado.Count > 0 && lcDestinatariosForm.Count > 0)
				{
					lcAgregar = _GetCodigos(lcDestinatariosForm, lcDestinatariosComunicado);
					lcEliminar = _GetCodigos(lcDestinatariosComunicado, lcDestinatariosForm);

					if (lcAgregar.Count > 0 || lcEliminar.Count > 0)
					{
						loResul = brinoria.functions.FUNCTIONS._MessageBox("Se ha detectado que los destinatarios del filtro son diferentes a los existentes en el comunicado." + Environment.NewLine + Environment.NewLine + "¿Desea cambiarlos?", "Actualización de destinatarios", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null);
					}
				}
				else if (lcDestinatariosForm.Count > 0)
				{
					// The communication's code list is empty in this branch. Existing records are
					// cleared and then every table code is added.
					loComunicado._ManteTRelDestinatarios._BorrarRegistros();
					lcAgregar = lcDestinatariosForm;
				}

				if (loResul == DialogResult.Yes)
				{
					// This flag is on for the whole batch of adds and removes and is turned off
					// afterwards.
					loComunicado._DesactivarEvento_Error_Message_LineaDestinatario_After = true;
					lcAgregar.ForEach(
								f =>
								{
									// Cleared before each add, so any message left afterwards
									// belongs to this code.
									loComunicado._Error_Message_LineaDestinatario = "";//Reseteamos el mensaje de errores 
									loComunicado._ManteTRelDestinatarios._NewItem(f);

									if (!string.IsNullOrEmpty(loComunicado._Error_Message_LineaDestinatario))
									{
										// The codes are distinct, so Add never meets a duplicate
										// key. True means client-exclusion is on and the code is a
										// dropped client; false means any other failure.
										loErrores.Add(f, loComunicado._ExcluirClientesBaja && brinoria.functions.FUNCTIONS._BajaCliente(f, out DateTime? ldFechaBaja));
									}
								});
					lcEliminar.ForEach(
								f =>
								{
									loComunicado._Error_Message_LineaDestinatario = "";//Reseteamos el mensaje de errores 
									loComunicado._ManteTRelDestinatarios._BorrarRegistro(f);
								});

					loComunicado._DesactivarEvento_Error_Message_LineaDestinatario_After = false;

					if (loErrores.Count > 0)
					{
						if (loErrores.Any(f => f.Value == false)) // existen mensajes de errores
						{
							brinoria.functions.FUNCTIONS._MessageBox(
								"Los siguientes códigos de destinatarios no fueron añadidos puesto que se encuentran bloqueados para envío de comunicados tipo '" + brinoria.functions.FUNCTIONS._Proper(loComunicado._TipoEnvio.ToString()) + "':" +
								Environment.NewLine + Environment.NewLine + string.Join(", ", loErrores.Where(f => f.Value == false).Select(f => f.Key))
								, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
						}

						if (loErrores.Any(f => f.Value == true)) // Añadido un cliente de baja
						{
							brinoria.functions.FUNCTIONS._MessageBox(
								"Los siguientes códigos de clientes no fueron añadidos por que están dados de baja:" +
								Environment.NewLine + Environment.NewLine + string.Join(", ", loErrores.Where(f => f.Value == true).Select(f => f.Key)),
								"Clientes de baja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
						}

					}
				}
				if (loComunicado._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
				{
					loComunicado._Save();
				}
			}
		}
		/// <summary>
		/// Returns the codes of the first list missing from the second, in order and with exact
		/// case-sensitive matching. For example, ["A","B"] against ["B"] gives ["A"].
		/// </summary>
		private List<string> _GetCodigos(List<string> toCodigos1, List<string> toCodigos2)
		{
			return toCodigos1.Where(f => !toCodigos2.Contains(f)).ToList();
		}

		public string _GetCodigoAleatorio(TipoDestinatarios toTipoDestinatarios, bool tbMail)
		{
			string lcCodigo = "";
			brinoria.interficies.IListadoComunicado loListadoComunicado = null;

			// Picks the listing class for the recipient type. Any other type leaves it null and
			// the method returns "".
			switch (toTipoDestinatarios)
			{
				case TipoDestinatarios.Clientes:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoClientes();
					break;
				case TipoDestinatarios.Proveedores:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoProveedores();
					break;
				case TipoDestinatarios.ClientesPotenciales:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoClientesPotenciales();
					break;
				case TipoDestinatarios.CuentasContables:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoCuentasContables();
					break;
				case TipoDestinatarios.Vendedores:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoVendedores();
					break;
				case TipoDestinatarios.Usuarios:
					loListadoComunicado = new brinoria.listados.Clases.ComunicadoUsuarios();
					break;
			}

			if (loListadoComunicado != null) { lcCodigo = loListadoComunicado._GetCodigoAleatorio(tbMail); }

			return lcCodigo;
		}


		/// <summary>
		/// Data context for one resolution: generator, key column, result table and trimmed code.
		/// It also holds the current Row used by FOREACH and a cached row set for aggregates.
		/// </summary>
		internal class ListadoData
        {
			private string _cError, _cCodigo;
			private DataTable _oData;
			private string _cKeyCampoListado;
			private ComunicadosGenerar _oGenerador;
			/// <summary>
			/// Filled on the first aggregate and reused, so every aggregate in this context uses
			/// the constructor's code.
			/// </summary>
			private List<DataRow> _oRows;

			/// <summary>
			/// Amount and price masks are read from the global mask dictionary when the context is
			/// created.
			/// </summary>
			private brinoria.ewbase.ewMascara _oMascaraImporte = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
			private brinoria.ewbase.ewMascara _oMascaraPrecio = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven));

			public string _MsgError { get { return _cError; } }
			public DataRow Row { get; internal set; }

			public ListadoData(ComunicadosGenerar toGenerador, string tcKeyCampoListado, DataTable toData, string tcCodigo)
            {
				this._oGenerador = toGenerador;
				this._cKeyCampoListado = tcKeyCampoListado;
				this._oData = toData;
				// tcCodigo must not be null, because it is trimmed here.
				this._cCodigo = tcCodigo.Trim();
			}

            internal bool _GetLabelValue(_comunicadoLabel loLabel)
			{
				_cError = "";
				// Generator labels are formatted without a type, so only DATE, IMPORTE and PRECIO
				// formatting can apply; booleans are left as they are.
				if (!_oGenerador._GetLabelValue(loLabel)) { _cError = _oGenerador._MsgError; }
				else if (!string.IsNullOrWhiteSpace(loLabel._Valor)) { loLabel._Valor = _FormatFunction(loLabel._Etiqueta, loLabel._Valor, null); }

				return string.IsNullOrEmpty(_cError);
			}

            /// <summary>
            /// An empty argument falls back to the constructor's code.
            /// </summary>
            internal List<DataRow> _GetRows(string tcCodigo = "")
			{
				tcCodigo = string.IsNullOrEmpty(tcCodigo) ? this._cCodigo : tcCodigo.Trim();

				// With no key column every row counts. Otherwise the trimmed cell text must equal
				// the trimmed code.
				return _oData.AsEnumerable().Where<DataRow>(
								loRow => string.IsNullOrEmpty(_cKeyCampoListado) || !string.IsNullOrEmpty(_cKeyCampoListado) && Convert.ToString(loRow[_cKeyCampoListado]).Trim() == tcCodigo
								).ToList();
			}

			internal bool _GetRowValue(_comunicadoLabel loLabel, string tcCodigo = "")
			{
				try
				{
					// Without a current row, the first row whose trimmed key equals the code is
					// looked up and kept in Row, so later labels reuse it.
					if (Row == null)
					{
						tcCodigo = string.IsNullOrEmpty(tcCodigo) ? _cCodigo : tcCodigo.Trim();
						Row = _oData.AsEnumerable().Where<DataRow>(loRow => Convert.ToString(loRow[_cKeyCampoListado]).Trim() == tcCodigo.Trim()).FirstOrDefault();
					}

					// If no row is found the method still returns true and the value is not
					// changed.
					if (Row != null)
					{
						loLabel._Valor = _FormatFunction(loLabel._Etiqueta, Row[loLabel._Campo], Row.Table.Columns[loLabel._Campo].DataType);
					}
					return true;
				}
				catch (Exception ex)
				{
					db.Registrar_Error(ex);
					loLabel._MsgError = ex.Message;
				}
				return false;
			}
			/// <summary>
			/// DATE gives a short date, IMPORTE and PRECIO apply the amount or price mask, and
			/// boolean columns show "Sí" or "No". Values that cannot be parsed are returned
			/// unchanged.
			/// </summary>
			internal string _FormatFunction(string tcExpresion, object toValue, Type toType)
			{
				string lcValor = Convert.ToString(toValue);
				Match loMatch;

				if (Regex.IsMatch(tcExpresion, @"\[(?<func>DATE|IMPORTE|PRECIO)\(\[(?<table>[A-Z_0-9]+)\.(?<field>[A-Z_0-9]+)\]\)\]", RegexOptions.IgnoreCase))
				{
					loMatch = Regex.Match(tcExpresion, @"\[(?<func>DATE|IMPORTE|PRECIO)\(\[(?<table>[A-Z_0-9]+)\.(?<field>[A-Z_0-9]+)\]\)\]", RegexOptions.IgnoreCase);

					// The switch compares the function name exactly, so only upper-case names are
					// formatted.
					switch (loMatch.Groups["func"].Value)
					{
						case "DATE":
							if (DateTime.TryParse(lcValor, out DateTime ldFecha)) { lcValor = ldFecha.ToShortDateString(); }//De momento no tenemos funciones con mascaras en fecha.
							break;
						case "IMPORTE":
						case "PRECIO":
							if (decimal.TryParse(lcValor, out decimal lnValue))
							{
								lcValor = loMatch.Groups["func"].Value == "IMPORTE" ? _oMascaraImporte.StringFormatNet(lnValue) : _oMascaraPrecio.StringFormatNet(lnValue);
							}
							break;
					}
				}
				else if (toType != null && toType == typeof(bool) && !string.IsNullOrEmpty(lcValor) && bool.TryParse(lcValor, out bool lbValue))
				{
					lcValor = lbValue ? "Sí" : "No";
				}

				return lcValor;
			}
			internal bool _GetFunctionValue(_comunicadoLabel toLabel)
			{
				var loMatch = Regex.Match(toLabel._Etiqueta, @"\[(?<func>COUNT|MAX|MIN|AVG|SUM|CONCAT)\(\[(?<table>[A-Z_0-9]+)\.(?<field>[A-Z_0-9]+)\]\)\]");
				decimal lnTotal = 0;

				// Rows are taken once per context, for the constructor's code.
				if (_oRows == null) { _oRows = _GetRows(); }
				try
				{
					// With no matching rows the method returns true without setting a value.
					if (loMatch.Success && _oRows.Count > 0)
					{
						// The column type comes from the first row's table and decides how SUM
						// converts the values.
						Type loType = _oRows.First().Table.Columns[toLabel._Campo].DataType;
						switch (loMatch.Groups["func"].Value)
						{
							case "COUNT":
								lnTotal = _oRows.Count;
								toLabel._Valor = Convert.ToString(lnTotal);
								break;
							case "SUM":
								// Decimal, float or double columns are summed as decimals and masked as
								// amounts. Any other type is converted to Int32. For example, 1.5
								// and 2.25 give 3.75 through the amount mask.
								if (loType == typeof(decimal) || loType == typeof(float) || loType == typeof(double))
								{
									lnTotal = _oRows.Select(f => Convert.ToDecimal(f[toLabel._Campo])).Sum();
									toLabel._Valor = _oMascaraImporte.StringFormatNet(lnTotal);
								}
								else
								{
									// Other column types are converted to Int32. For example, 2
									// and 3 give "5" with no mask.
									lnTotal = _oRows.Select(f => Convert.ToInt32(f[toLabel._Campo])).Sum();
									toLabel._Valor = Convert.ToString(lnTotal);
								}
								break;
							case "AVG":
								// The average is always taken as decimal and shown with the amount
								// mask; for example, 1 and 2 give 1.5 masked.
								lnTotal = _oRows.Select(f => Convert.ToDecimal(f[toLabel._Campo])).Average();
								toLabel._Valor = _oMascaraImporte.StringFormatNet(lnTotal);
								break;
							case "MIN":
								// MIN and MAX compare the raw cell objects with the default
								// comparer.
								toLabel._Valor = Convert.ToString(_oRows.Select(f => f[toLabel._Campo]).Min());
								break;
							case "MAX":
								toLabel._Valor = Convert.ToString(_oRows.Select(f => f[toLabel._Campo]).Max());
								break;
							case "CONCAT":
								toLabel._Valor = string.Join(", ", _oRows.Select(f => Convert.ToString(f[toLabel._Campo])));
								break;
							default:
								return false;
						}
					}
				}
				catch (Exception ex)
				{
					// Conversion or comparison errors are put on the label, and false is returned.
					toLabel._MsgError = ex.Message;
					return false;
				}
				
				return true;
			}
		}
    }
}
