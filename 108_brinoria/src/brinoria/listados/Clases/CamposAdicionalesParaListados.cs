/*
 * Adds user-defined extra field values to a listing DataTable and can drop rows that fail filters
 * on those fields. The constructor reads the field definitions for the chosen mode from an MCAMPOS
 * table and turns each row into a FiltroCampoAdicional, kept in one shared list that the other
 * methods reach through GetFiltros. IncorporarInformacionDeCamposAdicionales adds one string
 * column per field and copies the listing's code column into a temporary SQL table. It then
 * queries MULTICAM values restricted by the selected filters, removes unmatched rows when a filter
 * is selected and writes the values into the remaining rows. Filter state can be snapshotted and
 * restored through mementos, and saved to or loaded from XML.
 */
using brinoria.db;
using static brinoria.ewbase.Clases.CamposAdicionales;
using brinoria.lote.Clases;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using System.Threading;
using brinoria.@global;

namespace brinoria.listados.Clases
{	
	/// <summary>
	/// Subclasses supply the concrete listing. The virtual hooks PrepararDatosListado,
	/// _ObtenerDataTableDefinicionesCamposAdicionales, QueryObtenerValoresDatosAdicionales and
	/// ObtenerWhereFiltradoPorCamposAdicionales let them change the input rows and the SQL.
	/// </summary>
	public abstract class CamposAdicionalesParaListados: brinoria.interficies.IInfoAdicionalListados
	{
	#region "Declaraciones"
		/// <summary>
		/// Constant key for this provider of extra listing information; subclasses may override it.
		/// </summary>
		public virtual string _Key
		{
			get{ 
				return "CamposAdicionales"; 
			}
		}
		/// <summary>
		/// Name of the code column in the listing DataTable and in _tabla. It links listing rows,
		/// the temp table and MULTICAM.codigo, so it must exist in every listing passed in.
		/// </summary>
		protected readonly string _campoCodigo = string.Empty;
		protected readonly string _tabla = string.Empty;
		protected readonly string _database = string.Empty;
		/// <summary>
		/// Compared with MULTICAM.fichero, so only values stored for this kind of record are read.
		/// </summary>
		protected readonly string _fichero = string.Empty;
		private readonly ModoCampos _modoCampos;
		/// <summary>
		/// Single list shared by all methods. The constructor rebuilds it, and GetFiltros recreates
		/// it if it is null.
		/// </summary>
		private List<FiltroCampoAdicional> _filtrosCamposaAdicionales = new List<FiltroCampoAdicional>();

		public string ErrorMessage { get; set; } = string.Empty;

		#endregion

		#region "Constructores"
		private CamposAdicionalesParaListados() : base()
		{
		}

		/// <summary>
		/// Loads the field definitions at once, so the database must be reachable when the object
		/// is built. The load calls a virtual method from the base constructor, so an override runs
		/// before the subclass constructor body has set any of its own fields.
		/// </summary>
		public CamposAdicionalesParaListados(ModoCampos modo, string database, string tabla, string codigo, string fichero) : this()
		{
			_modoCampos = modo;
			_database = database;
			_tabla = tabla;
			_campoCodigo = codigo;
			_fichero = fichero;
			ObtenerDefinicionesCamposAdicionales();
		}
		#endregion

		public void Load()
		{ }

		#region "Métodos"

		#region "Métodos sobrescritos"
		/// <remarks>
		/// Se guardan los datos de los filtros, para poder recuperarlos posteriormente de las configuraciones 
		/// </remarks>
		public void MementoSave()
		{
			// Each filter's MementoSave first copies DesdeAsignado/HastaAsignado into Desde/Hasta.
			// Values typed into Desde/Hasta without being assigned are therefore replaced before
			// the snapshot is taken.
			foreach (FiltroCampoAdicional oFiltro in GetFiltros()) {
				oFiltro.MementoSave();
			}
		}
		/// <remarks>
		/// Se recuperan los datos de los filtros 
		/// </remarks>
		public void MementoRestore()
		{
			// Restores every value the snapshot holds, which excludes Familia and the raw type
			// letter. A filter always has a snapshot because its constructor takes one.
			foreach (FiltroCampoAdicional oFiltro in GetFiltros()) {
				oFiltro.MementoRestore();
			}
		}
		/// <remarks>
		/// Trae los filtros 
		/// </remarks>
		public virtual IEnumerable<FiltroCampoAdicional> GetFiltros()
		{
			if (_filtrosCamposaAdicionales == null) {
				_filtrosCamposaAdicionales = new List<FiltroCampoAdicional>();
			}
			return _filtrosCamposaAdicionales;
		}

		/// <remarks>
		/// Trae los nombres de columna 
		/// </remarks>
		public IEnumerable<string> GetNombresColumnas()
		{
			// Lazy: each enumeration walks the current list. It yields "@"-prefixed names in list
			// order, matching GetCodigosColumnas position by position.
			foreach (FiltroCampoAdicional oFiltro in GetFiltros()) {
				yield return oFiltro.ObtenerDescripcionParaColumna();
			}
		}
		/// <remarks>
		/// Trae los códigos de columna 
		/// </remarks>
		public IEnumerable<string> GetCodigosColumnas()
		{
			foreach (FiltroCampoAdicional oFiltro in GetFiltros()) {
				yield return oFiltro.ObtenerCodigoParaColumna();
			}
		}

		public ModoCampos GetModoCampos()
		{
			return _modoCampos;
		}
		#endregion

		#region "Métodos extra"
		/// <remarks>
		/// Realiza todas las llamadas para la logica de Incorporar valores de los campos adicionales al datatable 
		/// </remarks>
		public DataTable IncorporarInformacionDeCamposAdicionales(DataTable dtDatosListado)
		{
			// Stays empty until _CreateTableTmp returns, so the finally block drops the table only
			// once it has been created and named.
			string lcTableName = "";
			try {
				// A null or empty listing is returned untouched, without adding columns or
				// touching the database.
				if (dtDatosListado != null && dtDatosListado.Rows.Count > 0) {
					// Preparation runs before the filter count check, so an override takes effect
					// even when no extra fields are defined.
					dtDatosListado = PrepararDatosListado(dtDatosListado);
					if (GetFiltros().Count() > 0) {
						// Columns are added before the temp table is built; _CreateTableTmp strips
						// every column except the code, so these columns never reach SQL.
						CrearColumnasParaDatosAdicionales(ref dtDatosListado);
						lcTableName = _CreateTableTmp(dtDatosListado);
						List<ValoresCampoAdicionalDTO> lisValores = CargarValoresDeCamposAdicionales(lcTableName);
						if (lisValores.Count() > 0) {
							// With a selected filter, rows whose code has no returned value are
							// removed first, so values are then written only onto kept rows.
							if (_filtrosCamposaAdicionales.Where(f => f.Seleccionado).Count() > 0) {
								dtDatosListado = FiltraPorDatosAdicionales(lisValores, dtDatosListado);
							}
							dtDatosListado = IncorporarDatosAdicionales(lisValores, dtDatosListado);
						} else {
							//si no me han cogido ningún registro y hay filtros por campos adicionales...
							if (_filtrosCamposaAdicionales.Where(f => f.Seleccionado).Count() > 0) {
								//...tengo que enviar en el datatable 0 filas, porque si no me cogería los registros sin contar con los filtros por campos adicionales
								dtDatosListado.Clear();
							}
						}
					}
				}
			} finally {
				//[Eliminar table]
				if (!string.IsNullOrEmpty(lcTableName)) {
					// Runs in finally, so the temp table is removed even when a later step throws.
					db.DB.SQLExec(string.Format("IF EXISTS (SELECT TOP 1 * from {0}) DROP TABLE {0}", lcTableName));
				}
			}
			return dtDatosListado;
		}
		/// <remarks>
		/// Creación de la tabla temporal solo con el campo codigo de los registros del datatable para añadir campos adicionales 
		/// </remarks>
		protected string _CreateTableTmp(DataTable toDt)
		{
			string lcTablaTemp = "";

			//Crear la tabla con los canpos del select
			DataTable loCloneDt = new DataTable();
			// Copies rows and columns, then removes every column whose name differs from
			// _campoCodigo (compared case-insensitively). This leaves a one-column table of codes.
			loCloneDt = toDt.Copy();
			foreach (DataColumn loCol in toDt.Columns) {
				if (loCol.ColumnName.ToLower() != this._campoCodigo.ToLower()) {
					loCloneDt.Columns.Remove(loCol.ColumnName);
				}
			}
			// Zero columns means the listing had no code column, and the plain exception stops the
			// process before a table name is built.
			if (loCloneDt.Columns.Count == 0) {
				throw new Exception();
			}

			//Obtener el nombre de la tabla temporal
			lcTablaTemp = brinoria.db.DB.SQLDatabase("ZALLAVIASYS",
								 string.Format("[{0}{1}{2}{3}{4}]",
											   Convert.ToString(Thread.CurrentThread.ManagedThreadId),
											   Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")),
											   DateTime.Now.Hour,
											   DateTime.Now.Second,
											   DateTime.Now.Millisecond)
								);
			//Crear la tabla
			if (!DB._GetCreateTableSql(loCloneDt, lcTablaTemp)) {
				// A false return from either DB helper ends in a plain exception. The caller's
				// name variable is still empty in that case, so its finally block issues no drop.
				throw new Exception();
			}
			//Añadir registros
			if (!DB._SQLVolcadoMasivo(loCloneDt, lcTablaTemp, 2700)) {
				throw new Exception();
			}

			// Returns the bracketed name built from the thread id, the wc_usuario global and the
			// current hour, second and millisecond, qualified through SQLDatabase with
			// ZALLAVIASYS.
			return lcTablaTemp;
		}
		/// <remarks>
		/// Por defecto devuelve el datatable sin hacerle cambios pero puede ser necesario sobrescribir el método en una clase hija si queremos hacer un tratamiento previo a los datos del listado. Ej : Obtener IdCliente del lote para poder incorporar los valores de los campos adicionales [codigo + cliente] van ligados.
		/// </remarks>
		protected virtual DataTable PrepararDatosListado(DataTable dtDatosListado)
		{
			return dtDatosListado;
		}
		/// <remarks>
		/// Comprueba si hay algún campo adicional
		/// </remarks>
		public bool ExistenCampos()
		{
			// True when at least one definition was loaded, whether or not it is selected.
			return _filtrosCamposaAdicionales != null && _filtrosCamposaAdicionales.Count > 0;
		}
		/// <remarks>
		/// Inicializa la lista de filtros con los campos adicionales de un fichero concreto
		/// </remarks>
		private void ObtenerDefinicionesCamposAdicionales()
		{
			// The overridable query supplies the definitions, and FiltroCampoAdicional reads
			// Selec, Desde, Hasta and both Asignado columns. Each is added only when missing. The
			// third Add argument is a column expression, so an added Selec is computed as 0, which
			// is false, on every row.
			DataTable loDt = _ObtenerDataTableDefinicionesCamposAdicionales();
			if (!loDt.Columns.Contains("Selec")) { loDt.Columns.Add("Selec", typeof(bool), "0"); }
			if (!loDt.Columns.Contains("Desde")) { loDt.Columns.Add("Desde", typeof(string), ""); }
			if (!loDt.Columns.Contains("Hasta")) { loDt.Columns.Add("Hasta", typeof(string), ""); }
			if (!loDt.Columns.Contains("DesdeAsignado")) { loDt.Columns.Add("DesdeAsignado", typeof(string), ""); }
			if (!loDt.Columns.Contains("HastaAsignado")) { loDt.Columns.Add("HastaAsignado", typeof(string), ""); }

			// Replaces the list, so each filter corresponds to one definition row, in query order.
			_filtrosCamposaAdicionales = new List<FiltroCampoAdicional>();
			if (loDt != null) {
				if (loDt.Rows.Count > 0) {
					foreach (DataRow loFila in loDt.Rows) {
						// A Tipo letter outside L, C, N, M, D and H makes this constructor throw,
						// which aborts construction of the whole object.
						_filtrosCamposaAdicionales.Add(new FiltroCampoAdicional(loFila, _database));
					}
				}
			}
		}
		/// <remarks>
		/// Obtiene los registros de la tabla mcampos para obtener los datos de los campos adicionales 
		/// </remarks>
		protected virtual DataTable _ObtenerDataTableDefinicionesCamposAdicionales()
		{
			DataTable loDt = new DataTable();

			string lcTablaCampos = string.Empty;

			// Client, supplier and article modes share one query on GESTION MCAMPOS, which the
			// inner switch narrows to the flag for that mode. Lots read MCAMPOS from the LOTES
			// database instead.
			switch (_modoCampos)
			{
				case ModoCampos.clientes:
				case ModoCampos.proveedores:
				case ModoCampos.artículos:
					lcTablaCampos = "SELECT cast(0 as bit) as Selec, Codigo, Nombre, Cliente, Proveedor, Articulo, cast(0 as bit) as Lotes, Longitud, Familia, ' ' as Desde, ' ' as Hasta, ' ' as DesdeAsignado, ' ' as HastaAsignado, Tipo  "
						+ " FROM " + db.DB.SQLDatabase("GESTION", "MCAMPOS");

					switch (_modoCampos)
					{
						case ModoCampos.clientes:
							lcTablaCampos += " WHERE cliente = 1 ";
							break;
						case ModoCampos.proveedores:
							lcTablaCampos += " WHERE proveedor = 1 ";
							break;
						case ModoCampos.artículos:
							lcTablaCampos += " WHERE articulo = 1 ";
							break;
					}
					break;
				case ModoCampos.lotes:
					// Lot definitions report false for the three owner flags, have no Familia
					// column (FiltroCampoAdicional checks for it) and exclude link-type 'H'
					// fields.
					lcTablaCampos = "SELECT cast(0 as bit) as Selec, Codigo, Nombre, cast(0 as bit) as Cliente, cast(0 as bit) as Proveedor, cast(0 as bit) as Articulo, Lotes, Longitud, ' ' as Desde, ' ' as Hasta, ' ' as DesdeAsignado, ' ' as HastaAsignado, Tipo  "
									 + " FROM " + db.DB.SQLDatabase("LOTES", "MCAMPOS")
									+ " WHERE tipo != 'H'  ";
					break;
				default:
					// Any other mode fails here. Since this runs from the constructor, the object
					// cannot be created for that mode.
					throw new NotImplementedException("Tipo de campo adicional no contemplado");
			}

			db.DB.SQLExec(lcTablaCampos, ref loDt);

			return loDt;
		}
		private bool ExistenFiltrosParaCamposAdicionales()
		{
			return _filtrosCamposaAdicionales != null && _filtrosCamposaAdicionales.Count() > 0;
		}
		public IEnumerable<FiltroCampoAdicional> ObtenerFiltrosActivos()
		{
			// Deferred: selection is read when the caller enumerates, not when the method is
			// called.
			foreach (var oFiltro in _filtrosCamposaAdicionales)
			{
				if (oFiltro.Seleccionado) {
					yield return oFiltro;
				}
			}
		}
		private void CrearColumnasParaDatosAdicionales(ref DataTable dtDatos)
		{
			foreach (var oFiltro in GetFiltros())
			{
				string codigo = oFiltro.ObtenerCodigoParaColumna();
				if (dtDatos.Columns.Contains(codigo))
				{
					// An existing column with the same name is dropped, so the added column is
					// always string-typed with the default below.
					dtDatos.Columns.Remove(codigo);
				}
				// Logical fields default to "False" and others to empty, so rows with no stored
				// value still show something. For example, field code 07 becomes column a07.
				DataColumn oColumna = new DataColumn(codigo, typeof(string)){ DefaultValue = oFiltro.EsDeTipoLogico() ? "False" : "" };
				// NoSeleccionada marks the columns of unselected fields for whatever consumes the
				// table; FiltraPorDatosAdicionales sets the same property on its copy.
				oColumna.ExtendedProperties.Add("NoSeleccionada", !oFiltro.Seleccionado);
				dtDatos.Columns.Add(oColumna);
			}
		}
		private List<ValoresCampoAdicionalDTO> CargarValoresDeCamposAdicionales(string tcTableTmp)
		{
			DataTable loDtValores = new DataTable();
			List<ValoresCampoAdicionalDTO> loValores = new List<ValoresCampoAdicionalDTO>();
			// The alias " mc" must match the MULTICAM alias in
			// QueryObtenerValoresDatosAdicionales. The filter text is embedded in that query and
			// evaluated against its mc row.
			string lcWhere = ObtenerWhereFiltradoPorCamposAdicionales(tcTableTmp, " mc");

			//Obtener un datatable con la tabla de maestro, la del campo adicional y la de los valores de los camaps adicionales
			if (db.DB.SQLExec(QueryObtenerValoresDatosAdicionales(lcWhere), ref loDtValores) && loDtValores.Rows.Count > 0)
			{
				foreach (DataRow loRow in loDtValores.Rows)
				{
					// Each row of the value query becomes one DTO, so a code with three stored
					// fields yields three entries.
					loValores.Add(new ValoresCampoAdicionalDTO(loRow));
				}
			}
			return loValores;
		}
		protected virtual string QueryObtenerValoresDatosAdicionales(string tcWhere)
		{
			string lcSql = string.Empty;
			// Qualified with the datos alias because the joined MULTICAM and MCAMPOS also have a
			// codigo column.
			string codigo = "datos." + this._campoCodigo;
			// Returns one row per stored value: the record code, field code, field name from
			// MCAMPOS, raw value and type letter. These are the five columns the DTO reads.
			lcSql = " SELECT " + codigo + " as codigo, mc.CAMPO, cam.NOMBRE as nombrecampo, mc.valor, cam.tipo " 
					+ " FROM " + DB.SQLDatabase(this._database, this._tabla) + " datos "
					+ " INNER JOIN " + DB.SQLDatabase(this._database, "MULTICAM") + " mc ON " + codigo + " = mc.codigo "
					+ " INNER JOIN " + DB.SQLDatabase(this._database, "MCAMPOS") + " cam ON mc.campo = cam.codigo "
					+ " WHERE mc.fichero = " + DB.SQLString(this._fichero);

			if (!string.IsNullOrWhiteSpace(tcWhere))
			{
				// tcWhere is a complete SELECT of codes used as a subquery. The base
				// ObtenerWhereFiltradoPorCamposAdicionales always returns such a SELECT, so with
				// it this clause is always added.
				lcSql += " AND " + codigo + " IN(" + tcWhere + ") ";
			}

			return lcSql;
		}
		/// <remarks>
		/// Eliminar del datatable los registros que no cumplen los filtros  
		/// </remarks>
		private DataTable FiltraPorDatosAdicionales(List<ValoresCampoAdicionalDTO> lisValores, DataTable dtDatosListado)
		{
			// Codes present in the values, possibly repeated, since the DTO list has one entry per
			// stored field value.
			List<string> codigos = lisValores.Select(v => v.Codigo).ToList();
			// The empty clone keeps the schema, so when nothing matches the caller gets all
			// columns and zero rows.
			DataTable dtFiltrado = dtDatosListado.Clone();
			if (codigos.Any())
			{
				// A row is kept when its code, with trailing spaces removed, is among the value
				// codes. For example, listing code "C01  " matches value code C01. Field<string>
				// requires the code column to hold strings.
				var oDatosFiltrados = dtDatosListado
									.AsEnumerable()
									.Cast<DataRow>()
									.Where(r => codigos.Contains(r.Field<string>(_campoCodigo).TrimEnd()));
				if (oDatosFiltrados.Any())
				{
					// Only matched rows are copied into the returned table.
					dtFiltrado = ExtensionesListados.__CopyToDataTable(oDatosFiltrados);
					foreach (FiltroCampoAdicional oFiltro in GetFiltros())
					{
						if (dtFiltrado.Columns.Contains(oFiltro.ObtenerCodigoParaColumna()))
						{
							// The flag is set again on the copy's columns, with the same value
							// CrearColumnasParaDatosAdicionales gave the original columns.
							dtFiltrado.Columns[oFiltro.ObtenerCodigoParaColumna()].ExtendedProperties.Add("NoSeleccionada", !oFiltro.Seleccionado);
						}
					}
				}
			}
			return dtFiltrado;
		}
		/// <remarks>
		/// Añadir al datatable del listado los datos obtenidos de campos adicionales
		/// </remarks>
		private DataTable IncorporarDatosAdicionales(List<ValoresCampoAdicionalDTO> lisValores, DataTable dtDatosListado)
		{
			if (lisValores == null || lisValores.Count == 0)
			{
				return dtDatosListado;
			}

			// Blank values are skipped, leaving the column default. Logical values are never blank
			// here, because the DTO turns them into No or Sí.
			var lisValoresFiltrados = lisValores.Where(ca => !string.IsNullOrWhiteSpace(ca.Valor));

			if (lisValoresFiltrados.Any()) {
				//Usamos un diccionario para evitar recorrer todas las filas del dataTable

				// 1. Diccionario:
				// - Clave: campo id
				// - Valor: lista de filas que tienen ese id
				// Asi solo tendremos que recorrer los elemntos 
				// que tengan datos en los campos adicionales.
				var diccionarioFilas = dtDatosListado.AsEnumerable()
					.Cast<DataRow>()
					.GroupBy(r => r.Field<string>(_campoCodigo).TrimEnd())  // Clave
					.ToDictionary(g => g.Key, g => g.ToList());          // Valor = lista de filas

				// 2. Recorrer solo los campos adicionales con valor
				foreach (var campoAdic in lisValoresFiltrados)
				{
					// buscar el id en el diccionario
					if (diccionarioFilas.TryGetValue(campoAdic.Codigo, out var filas))
					{
						// filas que tienen el id y el campo adicional
						foreach (var fila in filas)
						{
							// actualizar el campo adicional en el datatable
							fila.SetField(campoAdic.CodigoCampo, campoAdic.Valor);
						}
					}
				}
			}

			// The same DataTable instance is modified in place and returned.
			return dtDatosListado;
		}
		/// <param name="tcTableTmp">Table de objetos temporales solo con el campo codigo</param>
		/// <param name="alias">Alias de la tabla multicam para añadir a los campos</param>
		/// <remarks>
		/// Crea la condicion where para las queries a partir de los filtros rellenos por el usuario
		/// </remarks>
		protected virtual string ObtenerWhereFiltradoPorCamposAdicionales(string tcTableTmp, string alias)
		{
			string lcCondicion = string.Empty;
			// A field filters only when it is selected and it is logical or Hasta is non-blank.
			// Selected non-logical fields with only Desde or no range add no condition here.
			var campos = GetFiltros().Where((loCampo) =>
											loCampo.Seleccionado
											&& (loCampo.EsDeTipoLogico()
											|| !string.IsNullOrEmpty(loCampo.Hasta?.Trim()))
											).ToList();
			foreach (FiltroCampoAdicional campo in campos)
			{
				if (!string.IsNullOrEmpty(lcCondicion)) { lcCondicion += " OR "; }
				// CrearFiltro can rewrite the filter's Desde and Hasta, so the stored range may
				// change each time this runs. Conditions are joined with OR.
				lcCondicion += " ( " + campo.CrearFiltro(alias) + " ) ";
			}
			// A whitespace-only result becomes empty, so no WHERE is added. The subquery then
			// keeps every temp-table code that has any MULTICAM row.
			if (string.IsNullOrWhiteSpace(lcCondicion)) { lcCondicion = string.Empty; }

			// The conditions use the alias passed in, not m. Inside
			// QueryObtenerValoresDatosAdicionales they therefore test the outer query's mc row,
			// while m and the temp table only restrict which codes qualify.
			return
				string.Format(
					"SELECT DISTINCT m.CODIGO FROM {0} m INNER JOIN {1} t ON m.CODIGO = t.{2} {3}",
					 db.DB.SQLDatabase(_database, "multicam"), tcTableTmp, _campoCodigo,
					string.IsNullOrEmpty(lcCondicion) ? "" : string.Format(" WHERE {0} ", lcCondicion)
				);
		}
		#endregion
		#endregion

		#region "Metodos para exportar a configuraciones"
		public virtual List<XElement> _ToXElement()
		{
			List<XElement> loElements = new List<XElement>();
			List<XElement> loElementsCampAdi = new List<XElement>();
			foreach (var campo in GetFiltros())
			{
				// The buffer is cleared and reused for each field; ToArray copies its current five
				// elements into each CampoAdicional.
				loElements.Clear();
				loElements.Add(new XElement("Seleccionado", campo.Seleccionado));
				loElements.Add(new XElement("TipoDeDatos", Convert.ToString(campo.TipoDeDatos)));
				loElements.Add(new XElement("Desde", campo.Desde));
				loElements.Add(new XElement("Hasta", campo.Hasta));
				loElements.Add(new XElement("Codigo", campo.Codigo));

				loElementsCampAdi.Add(new XElement("CampoAdicional", loElements.ToArray()));
			}

			// One CampoAdicional element per filter, in list order. _FromXElement reads them as
			// the direct children of the element it receives.
			return loElementsCampAdi;
		}

		public virtual bool _FromXElement(XElement toElement)
		{
			// Filters are matched by the Codigo and TipoDeDatos text of the direct children. A
			// child missing either element throws, and the catch turns that into false after
			// earlier filters may already have been updated.
			try
			{
				//Recorrer los filtros de campos adicionales
				foreach (FiltroCampoAdicional loFiltro in this.GetFiltros())
				{
					//Recuperar el xml correspondiente al campo adicional
					XElement xCampo = toElement.Elements().Where(loEle => loEle.Element("Codigo").Value == loFiltro.Codigo && loEle.Element("TipoDeDatos").Value == Convert.ToString(loFiltro.TipoDeDatos)).FirstOrDefault();
					// Filters with no matching element keep their current values.
					if (xCampo != null)
					{
						bool lbTemp;
						if (xCampo.Element("Seleccionado") != null &&
							bool.TryParse(xCampo.Element("Seleccionado").Value, out lbTemp))
						{
							// Seleccionado changes only when the text parses as a Boolean; Desde
							// and Hasta are taken as they are.
							loFiltro.Seleccionado = lbTemp;
						}
						if (xCampo.Element("Desde") != null)
						{
							loFiltro.Desde = xCampo.Element("Desde").Value;
						}
						if (xCampo.Element("Hasta") != null)
						{
							loFiltro.Hasta = xCampo.Element("Hasta").Value;
						}
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region "Clases"

		/// <summary>
		/// Holds one field definition plus the user's selection and range. Desde/Hasta are the
		/// working range; DesdeAsignado/HastaAsignado are the range MementoSave copies into them.
		/// </summary>
		public sealed class FiltroCampoAdicional
		{
		    #region "Declaraciones"
			/// <summary>
			/// Set by every MementoSave, including the one in the constructor, so MementoRestore
			/// always finds a snapshot.
			/// </summary>
			private FiltroCampoAdicionalMemory _memoria;
			private string _cDataBase = "";
			public string Codigo { get; set; } = string.Empty;
			public string Nombre { get; set; } = string.Empty;
			public string Desde { get; set; } = string.Empty;
			public string Hasta { get; set; } = string.Empty;
			public string DesdeAsignado { get; set; } = string.Empty;
			public string HastaAsignado { get; set; } = string.Empty;
			private ValoresDefecto _oValoresDefecto;
			public bool Seleccionado { get; set; }
			public ValoresDefecto.TipoValores TipoDeDatos { get; set; }
			string _cTipoDeDatos = string.Empty;
			/// <summary>
			/// Raw type letter as read from the definition; the constructor derives TipoDeDatos
			/// from it once.
			/// </summary>
			public string Tipo { get { return _cTipoDeDatos; } }
			public bool Cliente { get; set; }
			public bool Proveedor { get; set; }
			public bool Articulo { get; set; }
			public bool Lote { get; set; }
			public int Longitud { get; set; }
			public string Familia { get; set; }
			/// <summary>
			/// Loaded on first access from this field's Codigo and the database, then cached for
			/// the filter's lifetime.
			/// </summary>
			public ValoresDefecto _ValoresDefecto
			{
				get
				{
					if (_oValoresDefecto == null)
					{
						_oValoresDefecto = new ValoresDefecto(this.Codigo, this._cDataBase);
						_oValoresDefecto._Load();
					}
					return _oValoresDefecto;
				}
			}
			#endregion

			#region "Constructores"
			private FiltroCampoAdicional(string tcDataBase) : base()
			{
				_cDataBase = tcDataBase;
			}
			public FiltroCampoAdicional(DataRow row, string tcDataBase)
				: this(tcDataBase)
			{
				// Every column read here must exist in the row. Only familia is optional, since
				// lot definitions don't include it.
				this.Seleccionado = Convert.ToBoolean(row["Selec"]);
				this.Codigo = Convert.ToString(row["Codigo"]).ToString().Trim();
				this.Nombre = Convert.ToString(row["Nombre"]).ToString().Trim();
				this.Desde = Convert.ToString(row["Desde"]).ToString().Trim();
				this.Hasta = Convert.ToString(row["Hasta"]).ToString().Trim();
				this.DesdeAsignado = Convert.ToString(row["DesdeAsignado"]).ToString().Trim();
				this.HastaAsignado = Convert.ToString(row["HastaAsignado"]).ToString().Trim();
				this.Cliente = Convert.ToBoolean(row["Cliente"]);
				this.Proveedor = Convert.ToBoolean(row["Proveedor"]);
				this.Articulo = Convert.ToBoolean(row["Articulo"]);
				this.Lote = Convert.ToBoolean(row["Lotes"]);
				this.Longitud = Convert.ToInt32(row["Longitud"]);
				if (row.Table.Columns.Contains("familia"))
				{
					this.Familia = Convert.ToString(row["familia"]).ToString().Trim();
				}
				_cTipoDeDatos = Convert.ToString(row["Tipo"]).ToString().Trim();
				this.TipoDeDatos = DeterminarTipoDeDatos(_cTipoDeDatos);
				// Snapshotting here copies the assigned range into Desde/Hasta, replacing the
				// trimmed Desde/Hasta values just read.
				MementoSave();
			}
			/// <summary>
			/// Determina si el filtro será mostrado en la pantalla de filtros
			/// Los campos de tipo link (h) no se muestran en el formulario de
			/// filtros.
			/// </summary>
			public bool _MostrarEnFiltros {
				get {
					// Only link-type fields are hidden; the lot query already excludes them.
					return _cTipoDeDatos != "H";
				}
			}
			#endregion
			public void MementoSave()
			{
				// Resets the working range to the assigned range before snapshotting, so a fresh
				// snapshot always has Desde equal to DesdeAsignado and Hasta equal to
				// HastaAsignado.
				this.Desde = this.DesdeAsignado;
				this.Hasta = this.HastaAsignado;
				this._memoria = new FiltroCampoAdicionalMemory{ _Memento = new MementoFiltroCampoAdicional(this) };
			}
			public void MementoRestore()
			{
				// Familia and the raw Tipo letter are not in the snapshot and keep their current
				// values.
				this.Seleccionado = this._memoria._Memento.Seleccionado;
				this.Codigo = this._memoria._Memento.Codigo;
				this.Nombre = this._memoria._Memento.Nombre;
				this.Desde = this._memoria._Memento.Desde;
				this.DesdeAsignado = this._memoria._Memento.DesdeAsignado;
				this.Hasta = this._memoria._Memento.Hasta;
				this.HastaAsignado = this._memoria._Memento.HastaAsignado;
				this.TipoDeDatos = this._memoria._Memento.TipoDeDatos;
				this.Cliente = this._memoria._Memento.Cliente;
				this.Proveedor = this._memoria._Memento.Proveedor;
				this.Articulo = this._memoria._Memento.Articulo;
				this.Lote = this._memoria._Memento.Lote;
				this.Longitud = this._memoria._Memento.Longitud;
			}
			public bool EsDeTipoFecha()
			{
				return this.TipoDeDatos == ValoresDefecto.TipoValores.Fechas;
			}
			public bool EsDeTipoTexto()
			{
				return this.TipoDeDatos == ValoresDefecto.TipoValores.Caracter;
			}
			public bool EsDeTipoLogico()
			{
				return this.TipoDeDatos == ValoresDefecto.TipoValores.Logico;
			}
			public bool EsParaClientes()
			{
				return Cliente;
			}
			public bool EsParaProveedor()
			{
				return Proveedor;
			}
			public bool EsParaArticulos()
			{
				return Articulo;
			}
			public bool EsParaLotes()
			{
				return Lote;
			}
			/// <remarks>
			/// Crea la condicion where para las queries a partir de los filtros rellenos por el usuario
			/// </remarks>
			public string CrearFiltro(string aliasTabla)
			{
				// Trailing spaces and one trailing dot are removed, so "mc." and "mc " both become
				// "mc"; leading spaces stay.
				aliasTabla = aliasTabla.TrimEnd();
				if (aliasTabla.EndsWith(".")) { aliasTabla = aliasTabla.Substring(0, aliasTabla.Length - 1); }

				// Every condition starts by restricting MULTICAM rows to this field's code.
				string lcFiltro = aliasTabla + ".campo IN (" + db.DB.SQLString(this.Codigo) + ")";
				
				if (EsDeTipoLogico()) {
					// Logical bounds are normalised to False or True, where anything other than
					// empty or No counts as True. Both empty means the whole range.
					if (string.IsNullOrEmpty(this.Desde) && string.IsNullOrEmpty(this.Hasta)) {
						this.Desde = "False";
						this.Hasta = "True";
					} else {
						this.Desde = (string.IsNullOrEmpty(this.Desde) || this.Desde == "No") ? "False" : "True";
						this.Hasta = (string.IsNullOrEmpty(this.Hasta) || this.Hasta == "No") ? "False" : "True";
					}
					// False–False accepts empty or False; False–True accepts empty, False or True;
					// True–True accepts only True; any other pair accepts all three. For example,
					// Desde "Sí" with Hasta empty gives True–False.
					if (this.Desde == "False" && this.Hasta == "False") {
						lcFiltro += " AND (" + aliasTabla + ".valor = '' OR " + aliasTabla + ".valor = " + db.DB.SQLString(this.Desde) + ")";
					}
					else if (this.Desde == "False" && this.Hasta == "True") {
						lcFiltro += " AND (" + aliasTabla + ".valor = '' OR " + aliasTabla + ".valor = " + db.DB.SQLString(this.Desde) + " OR " + aliasTabla + ".valor = " + db.DB.SQLString(this.Hasta) + ")";
					}
					else if(this.Desde == "True" && this.Hasta == "True") {
						lcFiltro += " AND (" + aliasTabla + ".valor = " + db.DB.SQLString(this.Desde) + ")";
					}
					else {
						lcFiltro += " AND (" + aliasTabla + ".valor = " + db.DB.SQLString(this.Desde) + " OR " + aliasTabla + ".valor = '' OR " + aliasTabla + ".valor = " + db.DB.SQLString(this.Hasta) + " )";
					}
				}
				else {
					// A 10-character bound is parsed with the current culture and rewritten as
					// dd/MM/yy, overwriting the filter's own Desde/Hasta. Shorter text is left as
					// is.
					if (EsDeTipoFecha()) {
						if (!string.IsNullOrEmpty(this.Desde) && this.Desde.Length == 10) {
							DateTime ldFecha = Convert.ToDateTime(this.Desde);
							this.Desde = ldFecha.ToString("dd/MM/yy");
						}
						if (!string.IsNullOrEmpty(this.Hasta) && this.Hasta.Length == 10) {
							DateTime ldFecha = Convert.ToDateTime(this.Hasta);
							this.Hasta = ldFecha.ToString("dd/MM/yy");
						}
					}
					// With both bounds the value must lie between them inclusively. For date
					// fields, values ISDATE rejects become null and fail the comparison.
					if (!string.IsNullOrEmpty(this.Desde) && !string.IsNullOrEmpty(this.Hasta))
					{
						if (TipoDeDatos == ValoresDefecto.TipoValores.Fechas)
						{
							lcFiltro += " AND (CASE WHEN ISDATE(" + aliasTabla + ".valor) = 1 THEN CONVERT(datetime, " + aliasTabla + ".valor) ELSE null END >= " + db.DB.SQLString(this.Desde) + " AND CASE WHEN ISDATE(" + aliasTabla + ".valor) = 1 THEN CONVERT(datetime, " + aliasTabla + ".valor) ELSE null END <= " + db.DB.SQLString(this.Hasta) + ")";
						}
						else
						{
							lcFiltro += " AND (" + aliasTabla + ".valor >= " + db.DB.SQLString(this.Desde) + " AND " + aliasTabla + ".valor <= " + db.DB.SQLString(this.Hasta) + ")";
						}
					}
					else
					{
						// An upper bound alone adds <= Hasta. A lower bound alone adds nothing,
						// leaving only the field match.
						if (string.IsNullOrEmpty(this.Desde) && !string.IsNullOrEmpty(this.Hasta))
						{
							if (TipoDeDatos == ValoresDefecto.TipoValores.Fechas)
							{
								lcFiltro += " AND (CASE WHEN ISDATE(" + aliasTabla + ".valor) = 1 THEN CONVERT(datetime, " + aliasTabla + ".valor) ELSE null END <= " + db.DB.SQLString(this.Hasta) + ")";
							}
							else
							{
								lcFiltro += " AND (" + aliasTabla + ".valor <= " + db.DB.SQLString(this.Hasta) + ")";
							}
						}
					}
				}
				return lcFiltro;
			}
			/// <remarks>
			/// Crea la key para añadir la columna al dataTable
			/// </remarks>
			public string ObtenerCodigoParaColumna()
			{
				// Must equal the DTO's CodigoCampo ("a" + campo), since IncorporarDatosAdicionales
				// writes values into the column of that name.
				return "a" + this.Codigo;
			}
			/// <remarks>
			/// Obtiene el nombre del campo adicional para mostrar en la columna del DataTable
			/// </remarks>
			public string ObtenerDescripcionParaColumna()
			{
				// Example: Nombre Color gives @Color, while a name already starting with @ is
				// returned unchanged.
				if (!this.Nombre.StartsWith("@"))
				{
					return string.Format("@{0}", this.Nombre);
				}
				else
				{
					return this.Nombre;
				}
			}
			public DataTable ValoresPosibles()
			{
				return ValoresCamposAdicionales._Valores(this.Codigo, this._cTipoDeDatos);
			}
			private ValoresDefecto.TipoValores DeterminarTipoDeDatos(string tipo)
			{
				// Unknown letters, including an empty one, fall to default and throw
				// NotSupportedException.
				tipo = tipo.TrimEnd();
				ValoresDefecto.TipoValores loTipo = ValoresDefecto.TipoValores.Caracter;
				switch (tipo)
				{
					case "L":
						loTipo = ValoresDefecto.TipoValores.Logico;
						break;
					case "C":
						loTipo = ValoresDefecto.TipoValores.Caracter;
						break;
					case "N":
						loTipo = ValoresDefecto.TipoValores.Numerico;
						break;
					case "M":
						loTipo = ValoresDefecto.TipoValores.NumericoDecimales;
						break;
					case "D":
						loTipo = ValoresDefecto.TipoValores.Fechas;
						break;
					case "H":
						loTipo = ValoresDefecto.TipoValores.Link;
						break;
					default:
						throw new NotSupportedException("Tipo de datos del campo no soportado");
				}
				return loTipo;
			}
		}

		/// <summary>
		/// Plain snapshot of a filter's state at one moment, taken by
		/// FiltroCampoAdicional.MementoSave.
		/// </summary>
		internal class MementoFiltroCampoAdicional {

			public bool Seleccionado { get; set; }

			public string Codigo { get; set; } = string.Empty;

			public string Nombre { get; set; } = string.Empty;

			public string Desde { get; set; } = string.Empty;

			public string Hasta { get; set; } = string.Empty;

			public string DesdeAsignado { get; set; } = string.Empty;

			public string HastaAsignado { get; set; } = string.Empty;

			public ValoresDefecto.TipoValores TipoDeDatos { get; set; }

			public bool Cliente { get; set; }

			public bool Proveedor { get; set; }

			public bool Articulo { get; set; }

			public bool Lote { get; set; }

			public int Longitud { get; set; }

			public MementoFiltroCampoAdicional(FiltroCampoAdicional filtro)
			{
				this.Seleccionado = filtro.Seleccionado;
				this.Codigo = filtro.Codigo;
				this.Nombre = filtro.Nombre;
				this.Desde = filtro.Desde;
				this.DesdeAsignado = filtro.DesdeAsignado;
				this.Hasta = filtro.Hasta;
				this.HastaAsignado = filtro.HastaAsignado;
				this.TipoDeDatos = filtro.TipoDeDatos;
				this.Cliente = filtro.Cliente;
				this.Proveedor = filtro.Proveedor;
				this.Articulo = filtro.Articulo;
				this.Lote = filtro.Lote;
				this.Longitud = filtro.Longitud;
			}

			/// <summary>
			/// True when any of the thirteen copied values differs. Strings are compared with
			/// string.Compare, which is case-sensitive and treats two nulls as equal.
			/// </summary>
			public bool HayCambiosRespectoA(MementoFiltroCampoAdicional toOtro)
			{
				return ! (
					true
					&& this.Seleccionado.Equals(toOtro.Seleccionado) 
					&& string.Compare(Codigo, toOtro.Codigo) == 0 
					&& string.Compare(Nombre, toOtro.Nombre) == 0
					&& string.Compare(Desde, toOtro.Desde) == 0
					&& string.Compare(DesdeAsignado, toOtro.DesdeAsignado) == 0
					&& string.Compare(Hasta, toOtro.Hasta) == 0
					&& string.Compare(HastaAsignado, toOtro.HastaAsignado) == 0
					&& this.TipoDeDatos == toOtro.TipoDeDatos
					&& this.Cliente.Equals(toOtro.Cliente)
					&& this.Proveedor.Equals(toOtro.Proveedor)
					&& this.Articulo.Equals(toOtro.Articulo)
					&& this.Lote.Equals(toOtro.Lote)
					&& this.Longitud.Equals(toOtro.Longitud)
				);
			}
		}
		
		/// <summary>
		/// Holds the latest snapshot of one filter.
		/// </summary>
		internal class FiltroCampoAdicionalMemory
		{
			MementoFiltroCampoAdicional _oMemento;
			public MementoFiltroCampoAdicional _Memento
			{
				get { return _oMemento; }
				set { _oMemento = value; }
			}
			public FiltroCampoAdicionalMemory()
			{ }
		}

		/// <summary>
		/// One stored value of one field for one record, already formatted for display.
		/// </summary>
		public class ValoresCampoAdicionalDTO
		{
			public string Codigo { get; set; }
			public string CodigoCampo { get; set; }
			public string NombreCampo { get; set; }
			public string Valor { get; set; }
			public string Tipo { get; set; }
			private ValoresCampoAdicionalDTO() : base() { }
			public ValoresCampoAdicionalDTO(DataRow row) : this()
			{
				this.Codigo = Convert.ToString(row["codigo"].ToString().Trim());
				// Both names get the "a" prefix, so CodigoCampo names the listing column created
				// for the field.
				this.NombreCampo = "a" + Convert.ToString(row["nombrecampo"].ToString().Trim());
				this.CodigoCampo = "a" + Convert.ToString(row["campo"].ToString().Trim());
				this.Tipo = Convert.ToString(row["tipo"].ToString().Trim());

				string lcvalor = Convert.ToString(row["valor"].ToString().Trim());

				// Logical values display as No when empty or False, and as Sí otherwise. A
				// non-empty date is parsed with the current culture and shown as dd/MM/yyyy, which
				// throws if the text can't be parsed.
				if (Tipo == "L"){
					if (string.IsNullOrEmpty(lcvalor) || lcvalor == "False"){
						this.Valor = "No";
					} else {
						this.Valor = "Sí";
					}
				} else if (Tipo == "D" && !string.IsNullOrEmpty(lcvalor)) {
					DateTime ldFecha = Convert.ToDateTime(lcvalor);
					this.Valor = ldFecha.ToString("dd/MM/yyyy");
				} else {
					this.Valor = lcvalor;
				}
			}
		}
		#endregion
	}
}
