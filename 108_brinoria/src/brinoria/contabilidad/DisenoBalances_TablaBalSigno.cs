namespace brinoria.contabilidad {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Data;
	using brinoria.db;
	using brinoria.@global;
	using brinoria.ewbase;
	using brinoria.functions;

	/// <summary>
	/// Diseño de balances. Tabla de signos de los valores por fichero y plantilla.
	/// </summary>
	public class DisenoBalances_TablaBalSigno {

		private IEnumerable<DisenoBalances_Signo> _SignoAnuales;

		/// <summary>
		/// Lista de entidades cargadas de la tabla BALSIGNO
		/// </summary>
		public IEnumerable<DisenoBalances_Signo> _Signo {
			get {	
				// Loading is lazy and happens once. After that the held list, and anything added
				// through SignoCrear, is returned until _Signo is assigned again.
				if(_SignoAnuales == null) {
					_SignoAnuales = Load();
				}
				return _SignoAnuales;
			}
			set {
				_SignoAnuales = value;
			}
		}

		/// <summary>
		/// Código para huella de base de datos
		/// </summary>
		public string _Fitxer { get; set; } = string.Empty;

		/// <summary>
		/// Archivo para explotación contable
		/// </summary>
		public string _Pb { get; set; } = string.Empty;



		private DisenoBalances_TablaBalSigno() { }

		public DisenoBalances_TablaBalSigno(string fitxer, string pb) {
			_Fitxer = fitxer;
			_Pb = pb;
		}



		/// <summary>
		/// Carga la tabla de datos de signos "BALSIGNO" donde el "fichero" y plantilla corresponden
		/// y lo guardar retorna en una lista de "Signos".
		/// </summary>
		/// <returns>Enumerable de entidades cargadas</returns>
		public IEnumerable<DisenoBalances_Signo> Load() {
			string tcSql = string.Empty;
			DataTable dtRes = new DataTable();
			List<DisenoBalances_Signo> listaAnualesItems = new List<DisenoBalances_Signo>();

			// The inner join keeps only sign rows whose column key still exists in ANUALES for the
			// same file and template. Rows whose column was removed are never loaded, so the next
			// save drops them.
			tcSql += $" SELECT A.*, B.DEFINICIO FROM {DB.SQLDatabase("GESTION", "BALSIGNO")} A ";
			tcSql += $" INNER JOIN {DB.SQLDatabase("GESTION", "ANUALES")} B ON A.FICHERO = B.FITXER AND A.PB = B.PB AND A.CLAVECOL = B.CLAU ";
			tcSql += $" WHERE A.FICHERO = {DB.SQLString(_Fitxer)}";
			tcSql += $" AND A.PB = {DB.SQLString(_Pb)}";
			// A failed query or an empty result both yield an empty list, never null.
			if(DB.SQLExec(tcSql, ref dtRes) && dtRes.Rows.Count > 0) {
				dtRes.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => {
					listaAnualesItems.Add(new DisenoBalances_Signo(this, r));
				});
			}
			return listaAnualesItems;
		}

		/// <summary>
		/// Grava todas las entidades cargadas "Signos"
		/// </summary>
		/// <returns>Si se ha grabado correctamente</returns>
		public bool _Save() {
			bool lbResult = true;

			// Existing BALSIGNO rows for this file and template are removed first and every held
			// entity is then reinserted. An empty list therefore leaves the table with no rows for
			// the pair. The delete result is not checked, so a failed delete still goes on to the
			// inserts.
			// Evaluating _Signo loads from the database when nothing is held yet, so it is read
			// before the delete. A save before any edit rewrites exactly what was just read.
			IEnumerable<DisenoBalances_Signo> loSignos = _Signo;
			_Delete();

			if(loSignos.Count() > 0) {
				StringBuilder strBuild = new StringBuilder();
				foreach(DisenoBalances_Signo oSigno in loSignos) {
					strBuild.AppendLine(oSigno.GetInsertQuery());
				}
				// All inserts go out as one batch separated by line breaks. The result reflects
				// this single call, and with no entities the method returns true without touching
				// the database.
				lbResult = DB.SQLExec(strBuild.ToString());
			}
			return lbResult;
		}

		/// <summary>
		/// Borrado de todos las entidades cargadas "Signos"
		/// </summary>
		/// <returns>Si se ha borrado correctamente</returns>
		public bool _Delete() {
			string tcSql = string.Empty;
			tcSql += $"{" DELETE FROM " + DB.SQLDatabase("GESTION", "BALSIGNO")}";
			tcSql += $" WHERE FICHERO = {DB.SQLString(_Fitxer)}";
			tcSql += $" AND PB = {DB.SQLString(_Pb)}";
			return DB.SQLExec(tcSql);
		}

		/// <summary>
		/// Duplicar codito de nodo
		/// </summary>
		internal bool Duplicar(string nuevoCodigo) {
			StringBuilder strBuild = new StringBuilder();
			// One duplicate statement is built per held entity, so an empty list sends an empty
			// batch to the database.
			foreach(DisenoBalances_Signo oSigno in _Signo) {
				strBuild.AppendLine(oSigno.GetDuplicarQuery(nuevoCodigo));
			}
			return DB.SQLExec(strBuild.ToString());
		}

		/// <summary>
		/// Crear objeto "Signo" con valores por defecto ()
		/// </summary>
		/// <returns>Objeto "Signo" con los valores por defecto</returns>
		internal DisenoBalances_Signo SignoCrear(string tcClau, string tcColumna) {
			string tcTabla = "ANUALES";
			string[] tcWhereFields = new string[] { "FITXER", "PB", "CLAU" };
			object[] tcWhereValues = new string[] { this._Fitxer, this._Pb, tcColumna };
			// The column definition is read from ANUALES by file, template and column key. A
			// missing row gives an empty or null description.
			string valor = Convert.ToString(DB.SQLValor(tcTabla, tcWhereFields, tcWhereValues, "DEFINICIO", "GESTION"));

			// Creamos objeto anualItem con valores por defecto
			DisenoBalances_Signo anualItem = new DisenoBalances_Signo(this) {
				_Clau = tcClau,
				_Columna = tcColumna,
				_DefColumna = valor,
				_Valor = string.Empty
			};

			// The list is copied, extended and reassigned because _Signo is exposed as
			// IEnumerable. The new item lives only in memory until _Save.
			List<DisenoBalances_Signo> listaAnualItems = _Signo.ToList();
			listaAnualItems.Add(anualItem);
			_Signo = listaAnualItems;

			return anualItem;
		}



		/// <summary>
		/// Metodo obsoleto para la obtención de un nuevo código.
		/// Lo mantengo por si se llega a usar en algún punto todavia que no he localizado.
		/// </summary>
		/// <param name="tcValorInicial"></param>
		/// <returns></returns>
		private string ObtenerNuevoCodigoDeNodo(string tcValorInicial = "AA") {
			string nuevoCodigo = string.Empty;
			int ntry = 0;
			nuevoCodigo = tcValorInicial.ToUpper();
			while(true) {
				nuevoCodigo = FUNCTIONS._SumarCarRecursivo(nuevoCodigo);
				// Retries while the candidate code already exists, up to 1000 attempts, and then
				// returns an empty string. It reads _SignoAnuales directly, so it needs the list
				// to be loaded first.
				if(!_SignoAnuales.All(i => i._Clau.CompareTo(nuevoCodigo) != 0)) {
					ntry++;
					if(ntry <= 1000) {
						continue;
					}
					nuevoCodigo = string.Empty;
				}
				break;
			}
			return nuevoCodigo;
		}

	}
}
