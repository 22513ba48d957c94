using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.objetos;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.ewbase.Clases;
using brinoria.reports;
using brinoria.enumerations;
using brinoria.cliente;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.ewbase
{
	public class ReportTemplate : ewMante
	{
		object _oLink ;
		bool _bIsNew ;

		ITipoReport _oTipoReport;
		string _cIdioma;
		string _cEmpresa;
		ReportTemplate _oTemplateBase;
		static string _cGrupoEmpresa;
		static BaseReportPath _oReportPath;
		private IConfigReportTemplates _oConfigReportTemplates;
		/// <summary>
		/// Interfaz conteniendo la configuración y manipulación de plantillas
		/// </summary>
		public IConfigReportTemplates _ConfigReportTemplates 
		{ get 
			{
				return _oConfigReportTemplates;
			}
			private set
			{
				_oConfigReportTemplates = value;
				// The report path is shared statically across instances.
				_oReportPath = _oConfigReportTemplates._GetReportPath();
				_DataBase = _oConfigReportTemplates != null ? _oConfigReportTemplates._DB : "COMUNES";
			}
		}

		/// <summary>
		/// Abre la plantilla seleccionada para editarla
		/// </summary>
		protected void _OpenTemplate()
		{
			ReportTPV loReportTPV = null;
			DataTrasp loDataTrasp = new DataTrasp();
			// Prefers the configured report; otherwise builds one from the base report and this
			// file.
			loReportTPV = _ConfigReportTemplates._GetReportTPV(_TipoReport._Codigo, _Fichero, _Documento);
			if (loReportTPV == null)
			{
				loReportTPV = new ReportTPV(_ReportBase, _Fichero + ".report", null, null, Report.TipoReport.Informe, false);
				loDataTrasp._GlobalVar = EW_GLOBAL._GetAllVariable();
				loReportTPV._DataTrasp = loDataTrasp;
				loReportTPV._Path = _ReportPath;
				loReportTPV._Path._ReportFile = _Fichero + ".report";
			}
			if (loReportTPV._Path != null)
			{
				// Missing server root or file name is filled in before opening the editor.
				if (string.IsNullOrEmpty(loReportTPV._Path._PathServer))
					loReportTPV._Path._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
				if (string.IsNullOrEmpty(loReportTPV._Path._ReportFile))
					loReportTPV._Path._ReportFile = _Fichero + ".report";
				loReportTPV._OpenEditor();
			}
		}

		/// <summary>
		/// Listado de los tipos
		/// </summary>
		public List<ITipoReport> _ListadoTiposReport
		{
			get 
			{ 
				
				return _ConfigReportTemplates._ListadoTiposReport; 
			}
		}

		/// <summary>
		/// Plantilla base de la plantilla actual (padre)
		/// </summary>
		public ReportTemplate _TemplateBase
		{
			get
			{ 
				if (_oTemplateBase == null)
					_oTemplateBase = _ObtenerBase();
				return _oTemplateBase; 
			}
			set { _oTemplateBase = value; }
		}

		/// <summary>
		/// Indica si el tipo de la plantilla es Base, por Idoma o por Agente
		/// </summary>
		public TipoBase _TipoBase { get; set; } = TipoBase.Idioma;

		/// <summary>
		/// Código del grupo de a empresa
		/// </summary>
		private string _GrupoEmpresa 
		{
			get { return _cGrupoEmpresa; }
		}

		/// <summary>
		/// Optional link to client
		/// </summary>
		public	object		_Link
		{
			get{ return _oLink;}
			set{ _oLink=value;}
		}


		/// <summary>
		/// Indica si se trata de un nuevo registro
		/// </summary>
		public bool _IsNew
		{
			get { return _bIsNew; }
			set { _bIsNew = value; }
		}

		/// <summary>
		/// Código de la plantilla
		/// </summary>
		public override string _Codigo
		{
			get { return base._Codigo; }
			set 
			{ 
				base._Codigo = value;
				// Setting the code also sets the numeric ID, so the code must parse as an integer.
				if (!string.IsNullOrWhiteSpace(value))
					_Id = Convert.ToInt32(value);
			}
		}
		 
		public int _Id
		{
			get
			{
				// Missing or non-positive IDs read as 0.
				if (_lisCampos.ContainsKey("ID") && Convert.ToInt32(_lisCampos["ID"]._NewVal) > 0)
					return Convert.ToInt32(_lisCampos["ID"]._NewVal);
				return 0;
			}
			set
			{
				if (_lisCampos.ContainsKey("ID"))
					_lisCampos["ID"]._NewVal = value;
			}
		}

		/// <summary>
		/// Indica si es una plantilla para todas las empresas o no
		/// </summary>
		public bool _TodasEmp
		{
			get
			{ 
				if (!_lisCampos.ContainsKey("TODASEMP"))
					return false;
				return Convert.ToBoolean(_lisCampos["TODASEMP"]._NewVal); 
			}
			set
			{
				if (_lisCampos.ContainsKey("TODASEMP"))
					_lisCampos["TODASEMP"]._NewVal = value;
			}
		}

		/// <summary>
		/// Código de la plantilla padre
		/// </summary>
		public	int		_Parent
		{
			get
			{
				if (_lisCampos.ContainsKey("ID_PARENT") && Convert.ToInt32(_lisCampos["ID_PARENT"]._NewVal) > 0)
					return Convert.ToInt32(_lisCampos["ID_PARENT"]._NewVal);
				return 0;
			}
			set
			{
				if (_lisCampos.ContainsKey("ID_PARENT"))
					_lisCampos["ID_PARENT"]._NewVal = value;
			}
		}


		/// <summary>
		/// Nombre de la plantilla
		/// </summary>
		public override string _Nombre 
		{
			get 
			{
				if (!_lisCampos.ContainsKey("NOMBRE"))
					return string.Empty;

				return Convert.ToString(_lisCampos["NOMBRE"]._NewVal); 
			}
			set 
			{
				if (_lisCampos.ContainsKey("NOMBRE"))
					_lisCampos["NOMBRE"]._NewVal = value;
			}
		}

		/// <summary>
		/// Cadena del archivo de la plantilla con la extensión del report
		/// </summary>
		public string _FicheroExt
		{
			get { return _Fichero + ".report"; }
		}

		/// <summary>
		/// Código del archivo de la plantilla
		/// </summary>
		public string _Fichero
		{
			get 
			{
				// With no stored file, the generated name is returned, so the file is never empty
				// once a type is set.
				if (_lisCampos.ContainsKey("FICHERO") && !string.IsNullOrWhiteSpace(Convert.ToString(_lisCampos["FICHERO"]._NewVal)))
					return Convert.ToString(_lisCampos["FICHERO"]._NewVal).Trim();
				else
					return _GetNameFichero(_Empresa, _Idioma);
			}
			set 
			{
				if (_lisCampos.ContainsKey("FICHERO"))
					_lisCampos["FICHERO"]._NewVal = value;
			}
		}

		/// <summary>
		/// Observaciones de la plantilla
		/// </summary>
		public string _Observaciones
		{
			get 
			{
				if (_lisCampos.ContainsKey("OBSERVA") && !string.IsNullOrWhiteSpace(Convert.ToString(_lisCampos["OBSERVA"]._NewVal)))
					return Convert.ToString(_lisCampos["OBSERVA"]._NewVal).Trim();
				else
					return string.Empty;
			}
			set 
			{
				if (_lisCampos.ContainsKey("OBSERVA"))
					_lisCampos["OBSERVA"]._NewVal = value;
			}
		}

		/// <summary>
		/// Indica si es una plantilla por defecto
		/// </summary>
		public bool _Predet
		{
			get 
			{
				if (!_lisCampos.ContainsKey("PREDET"))
					return false;
				return Convert.ToBoolean(_lisCampos["PREDET"]._NewVal); 
			}
			set 
			{
				if (_lisCampos.ContainsKey("PREDET"))
					_lisCampos["PREDET"]._NewVal = value;
			}
		}
		/// <summary>
		/// Código del idioma de la plantilla
		/// </summary>
		public string _Idioma
		{
			get
			{
				if (!_lisCampos.ContainsKey("IDI_PLAN"))
					return string.Empty;
				return Convert.ToString(_lisCampos["IDI_PLAN"]._NewVal).Trim(); 
			}
			set
			{
				if (_lisCampos.ContainsKey("IDI_PLAN"))
					_lisCampos["IDI_PLAN"]._NewVal = value;
				_cIdioma = value;
			}
		}

		/// <summary>
		/// Código d ela empresa de la plantilla
		/// </summary>
		public string _Empresa
		{
			get 
			{
				if (_lisCampos.ContainsKey("EMPRESA") && !string.IsNullOrWhiteSpace(Convert.ToString(_lisCampos["EMPRESA"]._NewVal)))
					return Convert.ToString(_lisCampos["EMPRESA"]._NewVal);
				// An empty company falls back to the global current company.
				return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			}
			set 
			{
				if (_lisCampos.ContainsKey("EMPRESA"))
						_lisCampos["EMPRESA"]._NewVal = value;
					_cEmpresa = value;
			}
		}

		/// <summary>
		/// Código del tipo de reprot
		/// </summary>
		public ITipoReport _TipoReport
		{
			get
			{
				// An unknown type code leaves the last resolved type in place.
				if (_lisCampos.ContainsKey("TIPO") && _ValidaTipoReport(Convert.ToInt32(_lisCampos["TIPO"]._NewVal)))
					_oTipoReport = _GetTipoReport(Convert.ToInt32(_lisCampos["TIPO"]._NewVal));
				return _oTipoReport;
			}
			set
			{
				// Unknown types are ignored rather than rejected.
				if (_ValidaTipoReport(value._Codigo))
				{
					_oTipoReport = value;
					if (_lisCampos.ContainsKey("TIPO"))
						_lisCampos["TIPO"]._NewVal = _oTipoReport._Codigo;
				}
			}
		}
		/// <summary>
		/// Dado un código de tipo de documento retorna el tipo
		/// </summary>
		/// <param name="tnCodigo"></param>
		/// <returns></returns>
		private ITipoReport _GetTipoReport(int tnCodigo)
		{
			// First() throws if no type matches; callers validate first.
			return _ConfigReportTemplates._ListadoTiposReport.Where(f => f._Codigo == tnCodigo).First();
		}

		/// <summary>
		/// Indica si el código pasado pertenece a un tipo de plantilla conocido
		/// </summary>
		/// <param name="tnCodigo"></param>
		/// <returns></returns>
		private bool _ValidaTipoReport(int tnCodigo)
		{
			return _ConfigReportTemplates._ListadoTiposReport.Where(f => f._Codigo == tnCodigo).Count() > 0;
		}

		/// <summary>
		/// Indica si la plantilla tiene un fichero asignado
		/// </summary>
		public bool _IsCustomFileCreated
		{
			// True only if the physical file exists in the template store.
			get { return File.Exists(Path.Combine(_cPathServer, _ReportPath._IniPamReportStoredPath, _FicheroExt)); }
		}

		/// <summary>
		/// Indica si el fichero que se ha asiganado es un fichero base
		/// </summary>
		public bool _IsFileBase
		{
			get
			{
				return IsFileBase(this._Fichero);
			}
		}
		/// <summary>
		/// Indica si el fichero que se ha asiganado es un fichero base
		/// </summary>
		public bool IsFileBase(string tcFileName)
		{
			tcFileName = tcFileName.ToUpper().Trim();
			return _ConfigReportTemplates._ListadoTiposReport.Any(f => f._ReportBase.ToUpper().Trim() == tcFileName);
		}

		public bool _IsFileBaseParent
		{
			// True when the template still shares its parent's file.
			get { return _TemplateBase._Fichero == this._Fichero; }
		}
		/// <summary>
		/// Elimina el archivo de la plantilla
		/// </summary>
		/// <returns></returns>
		public bool _RemoveFile()
		{
			// Shared files are never deleted through the instance overload.
			if (!_FileCanBeRemoved())
				return false;
			return _RemoveFile(_ReportPath._IniPamReportStoredPath, _Fichero);
		}
		/// <summary>
		/// Elimina el archivo de la plantilla
		/// </summary>
		/// <returns></returns>
		public bool _RemoveFile(string tcFileName)
		{
			return _RemoveFile(_ReportPath._IniPamReportStoredPath, tcFileName);
		}
		/// <summary>
		/// Elimina el archivo de la plantilla
		/// </summary>
		/// <returns></returns>
		public static bool _RemoveFile(string tcInitPathServer, string tcFileName)
		{
			// The extension is added here, so callers pass the file name without ".report". A
			// missing file counts as success; only an I/O error returns false.
			string tcPathDestino = Path.Combine(_cPathServer, tcInitPathServer, tcFileName.Trim() + ".report");
			try 
			{
				if (File.Exists(tcPathDestino))
					File.Delete(tcPathDestino);
			}
			catch 
			{ 
				return false; 
			}
			return true;
		}
		/// <summary>
		/// Acciones y comprobaciones previas a realizar un guardado
		/// </summary>
		/// <returns></returns>
		public override bool _Save_Before()
		{
			// The name is required only while creating or editing; other states save without
			// checking it.
			if (_Estado == _EstadosMantenimiento.EntrandoNuevo || _Estado == _EstadosMantenimiento.EditandoRegistro)
			{
				if (ValidarCampoNombre && string.IsNullOrWhiteSpace(this._Nombre))
				{
					_Error_Message = "Es obligatorio cumplimentar el campo Nombre.";
					if (_FormMante != null)
					{
                        _FormMante._SetError_OnControl("_Nombre", _Error_Message);
                    }
					return false;
				}
			}
			return true;
		}

		public bool _ReadOnly
		{
			// Base rows (ID_PARENT 0) that have a code are read-only; only children can be edited.
			get { return !string.IsNullOrEmpty(_Codigo) && _Parent == 0; }
		}

		//-------------------------------------------------------------------------------
		/// <summary>
		/// Inicializa los campos del registro.
		/// </summary>
		public override void _Load()
		{
			base._Load();
			_oTemplateBase = null;
			_TipoBase = TipoBase.Idioma;
			// The browser is filtered to the current company and language.
			_Browser_Condicion = "EMPRESA = " + DB.SQLString(_Empresa) + " AND IDI_PLAN = " + DB.SQLString(_Idioma) + " ";
		}

		/// <summary>
		///  Modifica el registro del padre con los nuevos datos
		/// </summary>
		public override bool _Save()
		{
			if (!this._Save_Before()) return false;
			// Only name, notes, file and TODASEMP are updated. The copy to other
			// companies/languages runs only if the update succeeds; a failed update returns
			// false and leaves _IsNew as it was.
			if (DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + " SET NOMBRE = " + DB.SQLString(this._Nombre) + ", OBSERVA = " + DB.SQLString(this._Observaciones) + ", " +
				string.Format("      FICHERO = {0}, TODASEMP = {1} ", DB.SQLString(_Fichero), Convert.ToInt16(this._TodasEmp)) +
				"WHERE ID = " + _Codigo + " "))
			{
				_CopyTemplates();
			}
			else
				return false;
			_bIsNew = false;
			return true;
		}

		private bool _SaveFileName()
		{
			return DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + " SET FICHERO = " + DB.SQLString(this._Fichero) + " WHERE ID = " + _Codigo + " ");
		}

		/// <summary>
		/// Copia los registros de la plantilla a las empresas y/o idiomas correspondientes
		/// </summary>
		public void _CopyTemplates()
		{
			DataTable lTable = new DataTable();
			// New IDs are MAX(ID)+1, +2, … taken once before the loop. For example, with
			// MAX(ID)=40 and three missing pairs, the inserts get 41, 42 and 43.
			int lnIndex = _ObtenerCodigoMax();

			string lcSql;
			// Only a language-based template whose base template is itself a child copies each
			// target's existing FICHERO from the base's copies; otherwise every new row starts
			// with an empty file name.
			if (_TipoBase == TipoBase.Idioma && _TemplateBase != null && _TemplateBase._Parent > 0)
			{
				// Lists every company/language pair from IDIOMA that has no row under this parent
				// yet. The COLLATE makes the join accent-insensitive and case-sensitive, and the
				// INNER JOIN keeps only pairs where the base parent already has a row.
				lcSql = string.Format("SELECT i.EMPRESA, i.CODIGO, fic.FICHERO FROM {0} i LEFT JOIN " +
				"(SELECT r.ID, r.EMPRESA  COLLATE Modern_Spanish_CS_AI as EMPRESA , r.IDI_PLAN  COLLATE Modern_Spanish_CS_AI as IDI_PLAN, r.ID_PARENT " +
				"FROM {1} r WHERE r.ID_PARENT = {3}) as f ON i.CODIGO  = f.IDI_PLAN AND i.EMPRESA = f.EMPRESA AND f.ID_PARENT = {3} " +
				"INNER JOIN {1} fic ON i.CODIGO = fic.IDI_PLAN AND fic.ID_PARENT = {4} AND i.EMPRESA = fic.EMPRESA " +
				"WHERE f.ID is null {5} ",
				DB.SQLDatabase("GESTION", "IDIOMA"), DB.SQLDatabase(_DataBase, _Tabla), _Empresa, this._Parent, _TemplateBase._Parent, _TodasEmp ? string.Empty : string.Format(" AND i.EMPRESA = {0} ", DB.SQLString(_Empresa)));
				// UNION con empresa
				lcSql = lcSql + " UNION ";
				lcSql = lcSql + string.Format("SELECT e.CODIGO as 'EMPRESA', '' as 'CODIGO', fic.FICHERO FROM {0} e LEFT JOIN " +
				"(SELECT r.ID, r.EMPRESA as EMPRESA , r.IDI_PLAN as IDI_PLAN, r.ID_PARENT " +
				" FROM {1} r WHERE IDI_PLAN = '' AND r.ID_PARENT = {2}) as f ON e.CODIGO  = f.EMPRESA AND f.IDI_PLAN = '' AND f.ID_PARENT = {2} " +
				" INNER JOIN {1} fic ON e.CODIGO = fic.EMPRESA AND fic.ID_PARENT = {3} AND fic.IDI_PLAN = '' " +
				"WHERE  f.ID is null {4} ",
				DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLDatabase(_DataBase, _Tabla), this._Parent, _TemplateBase._Parent, _TodasEmp ? string.Empty : string.Format(" AND e.CODIGO = {0} ", DB.SQLString(_Empresa)));
			}
			else
			{
				lcSql = string.Format("SELECT i.EMPRESA, i.CODIGO, '' as FICHERO FROM {0} i LEFT JOIN " +
				"(SELECT r.ID, r.EMPRESA  COLLATE Modern_Spanish_CS_AI as EMPRESA , r.IDI_PLAN  COLLATE Modern_Spanish_CS_AI as IDI_PLAN, r.ID_PARENT " +
				"FROM {1} r WHERE r.ID_PARENT = {2}) as f ON i.CODIGO  = f.IDI_PLAN AND i.EMPRESA = f.EMPRESA AND f.ID_PARENT = {2} " +
				"WHERE f.ID is null {3} ",
				DB.SQLDatabase("GESTION", "IDIOMA"), DB.SQLDatabase(_DataBase, _Tabla), this._Parent, _TodasEmp ? string.Empty : string.Format(" AND i.EMPRESA = {0} ", DB.SQLString(_Empresa)));
				// UNION con empresa
				lcSql = lcSql + " UNION ";
				lcSql = lcSql + string.Format("SELECT e.CODIGO as 'EMPRESA', '' as 'CODIGO',  '' as FICHERO FROM {0} e LEFT JOIN " +
				"(SELECT r.ID, r.EMPRESA as EMPRESA , r.IDI_PLAN as IDI_PLAN, r.ID_PARENT " +
				" FROM {1} r WHERE IDI_PLAN = '' AND r.ID_PARENT = {2}) as f ON e.CODIGO  = f.EMPRESA AND f.IDI_PLAN = '' AND f.ID_PARENT = {2} " +
				"WHERE  f.ID is null {3} ",
				DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLDatabase(_DataBase, _Tabla), this._Parent, _TodasEmp ? string.Empty : string.Format(" AND e.CODIGO = {0} ", DB.SQLString(_Empresa)));
			}
			DB.SQLExec(lcSql, ref lTable);

			string lcFichero;
			string lcIdioma;
			string lcEmpresa;
			foreach (DataRow dr in lTable.Rows)
			{
				// The index is incremented before use so that the first insert does not reuse the
				// current maximum ID.
				lnIndex++;
				lcIdioma = Convert.ToString(dr["CODIGO"]);
				lcEmpresa = Convert.ToString(dr["EMPRESA"]);
				// A format-based copy reuses this template's own file for every target; a
				// language-based copy takes the file found by the query, which may be empty, and
				// _CopyTemplate then falls back to _Fichero.
				lcFichero = _TipoBase == ReportTemplate.TipoBase.Formato ? _Fichero : Convert.ToString(dr["FICHERO"]);
				_CopyTemplate(lcEmpresa, lnIndex, lcIdioma, lcFichero);
			}
		}


		/// <summary>
		/// Se redefine _Delete, pues solamente pueden borrarse registros con ID_PARENT mayor que 0
		/// </summary>
		/// <returns></returns>
		public override bool _Delete()
		{
			bool llRetorno;
			string lcMensajeError = "";
			// Comprobamos si existen registros para el ID_PADRE que no tienen registros relacionados con otro ID_PARENT
			// Esto lo hacemos cara a controlar si se ha creado algún registro a partir de la plantilla base
			// con posterioridad para una determinada empresa e idioma. En este casoi dicho archivo no estaria contemplado 
			// como fichero a eliminar, pues se entiende que podfria alterar la plantilla base
			DataTable lTable = new DataTable();
			// The files are collected before the rows are deleted. A file is kept if any row
			// outside this parent still points to it, because deleting it would break that other
			// template.
			DB.SQLExec(string.Format("SELECT DISTINCT a.FICHERO FROM  {0} a LEFT JOIN " +
				" {0} b ON a.FICHERO = b.FICHERO AND a.ID <> b.ID AND b.ID_PARENT <> {1}" +
				" WHERE a.ID_PARENT = {1} AND a.ID_PARENT > 0 AND b.ID is null", DB.SQLDatabase(_DataBase, _Tabla), this._Parent), ref lTable);

			// The wizard/series rows and files are only removed if the base delete succeeds; a
			// failed delete leaves everything as it was.
			if (llRetorno = base._Delete())
			{
				// ELIMINAMOS LOS DATOS DE SERIES Y WIZARD
				DB.SQLExec(string.Format("DELETE w FROM {0} w INNER JOIN {1} e ON e.ID = w.ID_REPLAN WHERE e.ID_PARENT = {2} ", DB.SQLDatabase(_DataBase, "SAGEREPORTS"), DB.SQLDatabase(_DataBase, _Tabla), _Parent));
				// BORRAMOS LOS ARCHIVOS ASOCIADOS
				foreach (DataRow dr in lTable.Rows)
					if (!_RemoveFile(_ReportPath._IniPamReportStoredPath, Convert.ToString(dr["FICHERO"])))
						lcMensajeError += string.Format("{1}Se ha producido un error al eliminar el fichero {0}", Convert.ToString(dr["FICHERO"]).Trim(), string.IsNullOrEmpty(lcMensajeError) ? string.Empty : Environment.NewLine);

				// ELIMINAMOS LAS PLANTILLAS RELACIONADAS
				DB.SQLExec(string.Format("DELETE FROM {0} WHERE ID_PARENT = {1} AND ID_PARENT > 0 ", DB.SQLDatabase(_DataBase, _Tabla), this._Parent));
			}

			// Se incluye como mensaje en el padre para que lo recoja el browser
			_Error_Message = lcMensajeError;
			return llRetorno;
		}
		/// <summary>
		/// Realiza la copia de un registro a otra empresa o idioma 
		/// </summary>
		/// <param name="tcEmpresa"></param>
		/// <param name="tnCodigo"></param>
		/// <param name="tcCodigoIdioma"></param>
		/// <param name="tcFichero">Indicar Archivo distinto a lo parametrizado</param>
		private void _CopyTemplate(string tcEmpresa, int tnCodigo, string tcCodigoIdioma="", string tcFichero="")
		{
			DB.SQLExec(string.Format("INSERT INTO {0} (EMPRESA, TIPO, IDI_PLAN, NOMBRE, FICHERO, ID, ID_PARENT, OBSERVA , GRUPO, TODASEMP) VALUES ({1},{2},{3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}); ",
				new object[]{
					DB.SQLDatabase(_DataBase, _Tabla),
					DB.SQLString(tcEmpresa),
					_TipoReport._Codigo,
					DB.SQLString(tcCodigoIdioma),
					DB.SQLString(_Nombre),
					DB.SQLString(string.IsNullOrEmpty(tcFichero) ? _Fichero : tcFichero),
					tnCodigo,
					_Codigo,
					DB.SQLString(_Observaciones),
					DB.SQLString(_cGrupoEmpresa),
					Convert.ToInt16(_TodasEmp)
				}));
		}


		private static int ultimoCodigoReport = -1;

		/// <summary>
		/// Configuración de los valores que tendrá por defecto un pre-control de reportes
		/// </summary>
		public ReportTemplate(IConfigReportTemplates toConfig) 
		: this ()
		{
			// Database set from config; the setter is bypassed, so the path loads lazily.
			_DataBase = toConfig._DB;
			_oConfigReportTemplates = toConfig;
		}
		/// <summary>
		/// Configuración de los valores que tendrá por defecto un pre-control de reportes
		/// </summary>
		public ReportTemplate()
		{
			_Clave = "ID";
			_DataBase = "COMUNES";
			_Tabla = "REPLAN";
			_TituloMantenimiento = "Mantenimiento de plantillas de reports";
			_Pantalla = "REPLAN";
			_Browser_Titulos_Campos = "Nombre";
			_Browser_Campos = "NOMBRE";
			_Browser_Clave = "ID";
			_Browser_Campos_No_Visibles = "ID";
			_Browser_Condicion = "EMPRESA = " + DB.SQLString(_Empresa) + " AND IDI_PLAN = " + DB.SQLString(_Idioma) + " ";
			_FormManteBaseType = typeof(frmReplan);
			// The group code is the four characters at positions 4–7 of the common database name.
			// It is stored statically and shared by all instances, including static helpers.
			_cGrupoEmpresa = DB.DbComunes.Substring(4, 4);
		}

		/// <summary>
		/// Crea los registros en el maestro de plantillas
		/// </summary>
		public override void _New(string tcCodigo = "")
		{	
			string lcFicheroBase;
			int lnIndex;

			lnIndex = _ObtenerCodigoMax() + 1;
			// _TemplateBase is resolved before the insert; if no base row exists for this company,
			// language and type, this throws.
			lcFicheroBase = _TemplateBase._Fichero;

			// ID and ID_PARENT both get the new index, which makes the new row the parent of its
			// own copies. Its file starts as the base template's file until it is edited.
			DB.SQLExec(string.Format("INSERT INTO {0} (EMPRESA, TIPO, IDI_PLAN, ID, ID_PARENT, FICHERO, GRUPO) VALUES ({1},{2},{3},{4}, {4}, {5}, {6}); ",	
				new object[] {
					DB.SQLDatabase(_DataBase, _Tabla),
					DB.SQLString(string.IsNullOrEmpty(_cEmpresa) ? _Empresa : _cEmpresa), 
					_TipoReport._Codigo, 
					DB.SQLString(string.IsNullOrEmpty(_cIdioma) ? _Idioma : _cIdioma), 
					lnIndex,
					DB.SQLString(lcFicheroBase),
					DB.SQLString(_cGrupoEmpresa)
				}));
			_Codigo = Convert.ToString(lnIndex);
			_bIsNew = true;
		}

		/// <summary>
		/// Retorna la plantilla base para la empresa e idioma en curso
		/// </summary>
		/// <returns></returns>
		private ReportTemplate _ObtenerBase()
		{
			DataTable lTable = new DataTable();
			ReportTemplate loRetorno=null;
			if (_TipoReport == null)
				return null;

			DB.SQLExec(string.Format("SELECT ID FROM {0} WHERE EMPRESA = {1} AND IDI_PLAN = {2} AND TIPO = {3} AND ID_PARENT = 0 ",
				DB.SQLDatabase(_DataBase, _Tabla),
				DB.SQLString(_Empresa),
				DB.SQLString(_Idioma),
				_TipoReport._Codigo), ref lTable);
			if (lTable.Rows.Count > 0)
				loRetorno = new ReportTemplate(_ConfigReportTemplates){ _Codigo = Convert.ToString(lTable.Rows[0][0])};
			return loRetorno;
		}

		/// <summary>
		/// Retorna el código máximo del idn de la plantilla
		/// </summary>
		/// <returns></returns>
		private int _ObtenerCodigoMax()
		{
			DataTable lTable = new DataTable();

			DB.SQLExec("SELECT MAX(ID) FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " ", ref lTable);
			if (lTable.Rows.Count > 0 && !lTable.Rows[0].IsNull(0))
				return Convert.ToInt32(lTable.Rows[0][0]);
			return 0;
		}

		/// <summary>
		/// Retorna el id con la parte grupo empresa >> wc_iniservidor + wc_tipGrupo + Codigo Empresa + IDI_PLAN + ID
		/// </summary>
		/// <param name="tcEmpresa"></param>
		/// <param name="tcIdioma"></param>
		/// <param name="tnCodigo"></param>
		/// <returns></returns>
		private string _GetNameFichero(string tcEmpresa, string tcIdioma, int tnCodigo = 0)
		{
			int lnCodigoRelacional = tnCodigo > 0 ? tnCodigo : this._Id;
			// The file name is the group, then the company, the base report, the language and the
			// ID, all joined with no separators. For example, group "G001", company "01", base
			// "FACT", language "" and ID 7 give "G00101FACT7".
			return string.Format("{0}{1}{2}{3}{4}", _cGrupoEmpresa, tcEmpresa, _ReportBase, tcIdioma, lnCodigoRelacional);
		}

		/// <summary>
		/// Elimina los registros por defecto asociados a una emrpesa y/o idioma
		/// </summary>
		/// <param name="tcCodigoEmpresa"></param>
		/// <param name="tcCodigoIdioma"></param>
		public static void _RemoveRegistrosDefecto(IConfigReportTemplates toConfig, string tcCodigoEmpresa, string tcCodigoIdioma)
		{
			string lcDataBase, lcEmpresa, lcIdioma;
			DataTable lTable = new DataTable();
			BaseReportPath loPath = toConfig._GetReportPath();

			lcDataBase = toConfig._DB;

			// Borramos los If De los subinformes
			lcIdioma = string.IsNullOrEmpty(tcCodigoIdioma) ? "EMPRESA" : "IDI_PLAN";
			// With no language given, the rows of the company are deleted; otherwise the rows of
			// the language in every company are deleted. Despite its name, lcEmpresa then holds
			// the language code.
			lcEmpresa = string.IsNullOrEmpty(tcCodigoIdioma) ? tcCodigoEmpresa : tcCodigoIdioma;

			DB.SQLExec(string.Format("DELETE w FROM {0} w INNER JOIN {1} e ON e.ID = w.ID_REPLAN WHERE w.{2} = {3} ", 
				new object[] {	DB.SQLDatabase(lcDataBase, "SAGEREPORTS"), 
								DB.SQLDatabase(lcDataBase, "REPLAN"),
								string.IsNullOrEmpty(tcCodigoIdioma) ? "EMPRESA" : "IDIOMA",
								DB.SQLString(lcEmpresa)}));

			// As in _Delete, a file is removed only if no row outside the deleted set points to
			// it, and only for child rows; base rows keep the shared base file.
			DB.SQLExec(string.Format("SELECT DISTINCT a.FICHERO FROM {0} a " + 
				" LEFT JOIN  {0} b ON a.FICHERO = b.FICHERO AND a.ID <> b.ID " + 
				" AND b.{1} <> {2} WHERE  a.{1} = {2} AND a.ID_PARENT > 0 AND b.ID is null", 
				DB.SQLDatabase(lcDataBase, "REPLAN"), lcIdioma, DB.SQLString(lcEmpresa)), ref lTable);
			foreach (DataRow dr in lTable.Rows)
				_RemoveFile(loPath._IniPamReportStoredPath, Convert.ToString(dr["FICHERO"]));
			// The REPLAN rows go last, after the file query, which needs them to find the files.
			DB.SQLExec("DELETE FROM " + DB.SQLDatabase(lcDataBase, "REPLAN") + " WHERE " + lcIdioma + " = " + DB.SQLString(lcEmpresa) + " ");
		}

		/// <summary>
		/// Comprueba que existan todas las plantillas por defecto y actualiza las de grupos que hayan comunes no
		/// </summary>
		/// <param name="tcCodigoEmpresa"></param>
		/// <param name="tcCodigoIdioma"></param>
		public static void _ValidaTemplates(IConfigReportTemplates toConfig, string tcCodigoEmpresa, string tcCodigoIdioma)
		{

			string lcDataBase;
			DataTable lTable = new DataTable();

			// Si el grupo de empresa es común no lo toca, en caso contrario actualiza el path de ficheros para que no de error
			
			lcDataBase = toConfig._DB;
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(lcDataBase, "REPLAN") + " WHERE EMPRESA = " + DB.SQLString(tcCodigoEmpresa) + " AND IDI_PLAN = " + DB.SQLString(tcCodigoIdioma) + " AND ID_PARENT = 0 ", ref lTable);
			foreach (ITipoReport loTipoReport in toConfig._ListadoTiposReport.Where(f => f._CrearRegistroDefecto).ToList())
			{
				if (lTable.Select(string.Format("TIPO = {0} AND FICHERO = '{1}'", loTipoReport._Codigo, loTipoReport._ReportBase)).Length == 0)
					_CreaRegistroDefecto(toConfig, tcCodigoEmpresa, tcCodigoIdioma, loTipoReport);
			}

			// Cambio del path físico de los ficheros agente a si es común
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(lcDataBase, "REPLAN") + " WHERE GRUPO = '' AND ID_PARENT > 0 ", ref lTable);
			if (lTable.Rows.Count > 0)
			{
				foreach (DataRow dr in lTable.Rows)
				{
					ReportTemplate loPlan = new ReportTemplate(toConfig) { _Codigo = Convert.ToString(dr["ID"]) };
					// Child rows with an empty GRUPO get the group prefix added to their file
					// name, and the file is copied under the new name before GRUPO is filled in,
					// so the record and the file stay matched.
					if (!Convert.ToString(dr["FICHERO"]).StartsWith(_cGrupoEmpresa))
						loPlan._UpdateFile(string.Format("{0}{1}", _cGrupoEmpresa, dr["FICHERO"]));
				}
				// GRUPO is set only after every file has been renamed; this keeps these rows
				// selected if the loop is interrupted.
				DB.SQLExec("UPDATE " + DB.SQLDatabase(lcDataBase, "REPLAN") + " SET GRUPO = " + DB.SQLString(_cGrupoEmpresa) + " WHERE GRUPO = '' AND ID_PARENT > 0 ", ref lTable);
			}

			// Comprobamos que los grupos existentes estén correctamente asignados a las plantillas del idioma
			DB.SQLExec(string.Format("SELECT MIN(a.ID) as ID, a.NOMBRE, a.TIPO FROM {0} a " +
				"INNER JOIN {0} b ON a.ID_PARENT = b.ID AND b.ID_PARENT = 0 GROUP BY a.NOMBRE, a.TIPO",
				DB.SQLDatabase(lcDataBase, "REPLAN")),
				ref lTable);
			foreach (DataRow dr in lTable.Rows)
				DB.SQLExec(string.Format("UPDATE {0} SET ID_PARENT = {1} WHERE NOMBRE = {2} AND TIPO = {3} ",
					DB.SQLDatabase(lcDataBase, "REPLAN"),
					dr["ID"],
					DB.SQLString(Convert.ToString(dr["NOMBRE"])),
					dr["TIPO"]));
		}

		/// <summary>
		/// Comprueba que existan todas las plantillas por defecto y actualiza las de grupos que hayan comunes no
		/// </summary>
		/// <param name="tcCodigoEmpresa"></param>
		public static void _ValidaTodasTemplates(IConfigReportTemplates toConfig, string tcCodigoEmpresa)
		{

			string lcDataBase;
			DataTable lTable = new DataTable();

			// Si el grupo de empresa es común no lo toca, en caso contrario actualiza el path de ficheros para que no de error

			lcDataBase = toConfig._DB;
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(lcDataBase, "REPLAN") + " WHERE EMPRESA = " + DB.SQLString(tcCodigoEmpresa) + " AND ID_PARENT = 0 ", ref lTable);
			List<ITipoReport> lToTipoReport = toConfig._ListadoTiposReport.Where(f => f._CrearRegistroDefecto).ToList();
			List<string> loCodigosIdiomas = brinoria.cliente.Idiomas._GetIdiomas(string.Format("EMPRESA = {0}", DB.SQLString(tcCodigoEmpresa)), "CODIGO").AsEnumerable().Select(loRow => Convert.ToString(loRow["CODIGO"])).ToList();
			// Agregar el lenguaje por defecto
			if (!loCodigosIdiomas.Contains(string.Empty))
				loCodigosIdiomas.Add(string.Empty);


			foreach(string lcCodigoIdioma in loCodigosIdiomas)
			{
				foreach (ITipoReport loTipoReport in lToTipoReport)
				{
					// A default row counts as present only when its type, base file and language
					// all match; any other row for that type does not count.
					if (lTable.Select(string.Format("TIPO = {0} AND FICHERO = '{1}' AND IDI_PLAN = '{2}' ", loTipoReport._Codigo, loTipoReport._ReportBase, lcCodigoIdioma)).Length == 0)
						_CreaRegistroDefecto(toConfig, tcCodigoEmpresa, lcCodigoIdioma, loTipoReport);
				}
			}
			// Cambio del path físico de los ficheros agente a si es común
			DB.SQLExec(string.Format("SELECT * FROM {0} WHERE GRUPO = '' AND ID_PARENT > 0 ", DB.SQLDatabase(lcDataBase, "REPLAN")), ref lTable);
			if (lTable.Rows.Count > 0)
			{
				foreach (DataRow dr in lTable.Rows)
				{
					ReportTemplate loPlan = new ReportTemplate(toConfig) { _Codigo = Convert.ToString(dr["ID"]) };
					if (!Convert.ToString(dr["FICHERO"]).StartsWith(_cGrupoEmpresa))
						loPlan._UpdateFile(string.Format("{0}{1}", _cGrupoEmpresa, dr["FICHERO"]));
				}
				DB.SQLExec(string.Format("UPDATE {0} SET GRUPO = {1} WHERE GRUPO = '' AND ID_PARENT > 0 ", DB.SQLDatabase(lcDataBase, "REPLAN"), DB.SQLString(_cGrupoEmpresa)), ref lTable);
			}

			// Comprobamos que los grupos existentes estén correctamente asignados a las plantillas del idioma
			DB.SQLExec(string.Format("SELECT MIN(a.ID) as ID, a.NOMBRE, a.TIPO FROM {0} a " +
				"INNER JOIN {0} b ON a.ID_PARENT = b.ID AND b.ID_PARENT = 0 GROUP BY a.NOMBRE, a.TIPO",
				DB.SQLDatabase(lcDataBase, "REPLAN")),
				ref lTable);
			foreach (DataRow dr in lTable.Rows)
				DB.SQLExec(string.Format("UPDATE {0} SET ID_PARENT = {1} WHERE NOMBRE = {2} AND TIPO = {3} ",
					DB.SQLDatabase(lcDataBase, "REPLAN"),
					dr["ID"],
					DB.SQLString(Convert.ToString(dr["NOMBRE"])),
					dr["TIPO"]));
		}

		private static void _CreaRegistro(IConfigReportTemplates toConfig, string tcCodigoEmpresa, string tcCodigoIdioma, TiposReport toTipo, string tcFichero)
		{
			int lnCodigoMaximo;
			string lcDataBase, lcNombre, lcObservaciones, lcFichero;
			DataTable lTable = new DataTable();
			BaseReportPath loPath = toConfig._GetReportPath();

			if (!string.IsNullOrEmpty(tcFichero.Trim()))
			{
				lcDataBase = toConfig._DB;
				lcFichero = string.Format("{0}{1}{2}{3}", _cGrupoEmpresa, tcCodigoEmpresa, tcFichero.Trim(), tcCodigoIdioma);
				// _ExistsFile uses a prefix wildcard, so any existing file starting with this
				// name, such as one ending in an ID, stops a new record being created.
				if (!_ExistsFile(loPath._IniPamReportStoredPath, lcFichero))
				{
					// Clears PREDET on the existing templates first, so the inserted row is the
					// only default for this company, language and type.
					DB.SQLExec(string.Format("UPDATE {0} SET PREDET = 0 WHERE EMPRESA = {1} AND IDI_PLAN = {2} AND TIPO = {3} ",
						DB.SQLDatabase(lcDataBase, "REPLAN"),
						DB.SQLString(tcCodigoEmpresa),
						DB.SQLString(tcCodigoIdioma),
						Convert.ToInt32(toTipo)));

					DB.SQLExec(string.Format("SELECT MAX(ID) FROM {0} ", DB.SQLDatabase(lcDataBase, "REPLAN")), ref lTable);
					lnCodigoMaximo = (lTable.Rows.Count > 0 && !lTable.Rows[0].IsNull(0) ? Convert.ToInt32(lTable.Rows[0][0]) : 0) + 1;

					lcNombre = string.Format("{0} personalizada", toTipo.__GetDescription());
					lcObservaciones = string.Format("Plantilla personalizada de {0} generada automáticamente", toTipo.__GetDescription());
					// The stored file name adds the new ID to the prefix checked above. The file
					// is then copied from the base report named after the enum value.
					lcFichero = string.Format("{0}{1}{2}{3}{4}", _cGrupoEmpresa, tcCodigoEmpresa, tcFichero.Trim(), tcCodigoIdioma, lnCodigoMaximo);

					DB.SQLExec(string.Format("INSERT INTO {0} (EMPRESA, TIPO, IDI_PLAN, ID, ID_PARENT, PREDET, NOMBRE , OBSERVA, FICHERO, GRUPO) VALUES " +
						"({1},{2},{3},{4}, {4}, 1, {5}, {6}, {7}, {8}); ",
						new object[] {	DB.SQLDatabase(lcDataBase, "REPLAN"),
										DB.SQLString(tcCodigoEmpresa), 
										Convert.ToInt32(toTipo), 
										DB.SQLString(tcCodigoIdioma), 
										lnCodigoMaximo++, 
										DB.SQLString(lcNombre), 
										DB.SQLString(lcObservaciones),
										DB.SQLString(lcFichero),
										DB.SQLString(_cGrupoEmpresa)}));

					// Si no copiamos el fihcero probamos si existe en el la ruta y sino copiamos el de base
					_CreateFile(loPath, lcFichero, toTipo);

					// Ahora buscamos los que tienen el IDI_PLAN/EMPRESA en blanco y los generamos en función del código de lrr empresa/idioma
					lTable = new DataTable();
					// Finds the self-parented rows of this type and re-runs their copy, so every
					// company/language gets a row for the new template. With a language given,
					// only this company's rows are used.
					DB.SQLExec(string.Format("SELECT ID FROM {0} WHERE ID = ID_PARENT {1} AND TIPO = {2} ", DB.SQLDatabase(lcDataBase, "REPLAN"),
						(string.IsNullOrEmpty(tcCodigoIdioma) ? string.Empty : string.Format(" AND EMPRESA = {0}", DB.SQLString(tcCodigoEmpresa))),
						Convert.ToInt32(toTipo)), ref lTable);
					foreach (DataRow dr in lTable.Rows)
					{
						ReportTemplate loPlan;
						loPlan = new ReportTemplate(toConfig) { _Codigo = Convert.ToString(dr["ID"]) };
						loPlan._CopyTemplates();
					}
				}
			}
		}


		/// <summary>
		/// Crea todos los registros por defecto de una plantillas para una empresa concreta
		/// </summary>
		/// <param name="tcCodigoEmpresa"></param>
		/// <param name="tcCodigoIdioma"></param>
		public static void _CreaRegistrosDefecto(IConfigReportTemplates toConfig, string tcCodigoEmpresa, string tcCodigoIdioma)
		{
			string lcDataBase;
			DataTable lTable = new DataTable();

			lcDataBase = toConfig._DB;
			DB.SQLExec(string.Format("SELECT * FROM {0} WHERE GRUPO = {1} AND EMPRESA = {2} AND IDI_PLAN = {3} AND ID_PARENT = 0 ",
			 DB.SQLDatabase(lcDataBase, "REPLAN"), DB.SQLString(System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_grupo"))), DB.SQLString(tcCodigoEmpresa), DB.SQLString(tcCodigoIdioma)), ref lTable);
			// Creamos no existentes que tengan valor en el fichero
			foreach (ITipoReport loTipoReport in toConfig._ListadoTiposReport.Where(f => f._CrearRegistroDefecto).ToList())
			{
				if (lTable.Select(string.Format("TIPO = {0} AND FICHERO = '{1}'", loTipoReport._Codigo, loTipoReport._ReportBase)).Length == 0)
					_CreaRegistroDefecto(toConfig, tcCodigoEmpresa, tcCodigoIdioma, loTipoReport);
			}

			// Ahora buscamos los que tienen el IDI_PLAN/EMPRESA en blanco y los generamos en función del código de lrr empresa/idioma
			lTable = new DataTable();
			// With a language given, parents from other companies are re-copied; with no language
			// given, every parent is.
			DB.SQLExec(string.Format("SELECT ID FROM {0} WHERE ID = ID_PARENT {1} ", DB.SQLDatabase(lcDataBase, "REPLAN"),
				(string.IsNullOrEmpty(tcCodigoIdioma) ? string.Empty : string.Format(" AND EMPRESA <> {0}", DB.SQLString(tcCodigoEmpresa)))), ref lTable);
			foreach (DataRow dr in lTable.Rows)
			{
				ReportTemplate loPlan;
				loPlan = new ReportTemplate(toConfig) { _Codigo =  Convert.ToString(dr["ID"]) };
				loPlan._CopyTemplates();
			}
		}

		/// <summary>
		/// Crea el registro por defecto de una plantilla con los datos por defecto
		/// </summary>
		/// <param name="tcCodigoEmpresa"></param>
		/// <param name="tcCodigoIdioma"></param>
		/// <param name="toTipo"></param>
		public static void _CreaRegistroDefecto(IConfigReportTemplates toConfig, string tcCodigoEmpresa, string tcCodigoIdioma, ITipoReport toTipo)
		{
			int lnCodigoMaximo;
			string lcDataBase, lcNombre, lcObservaciones, lcFichero;
			DataTable lTable = new DataTable();

			lcDataBase = toConfig._DB;

			DB.SQLExec("SELECT MAX(ID) FROM " + DB.SQLDatabase(lcDataBase, "REPLAN") + " ", ref lTable);
			lnCodigoMaximo = (lTable.Rows.Count > 0 && !lTable.Rows[0].IsNull(0) ? Convert.ToInt32(lTable.Rows[0][0]) : 0) + 1;

			lcNombre = toTipo._Descripcion;
			lcObservaciones = "Plantilla de " + lcNombre + " generada automáticamente";
			lcFichero = toTipo._ReportBase;

			// Default rows are base rows: ID_PARENT 0, PREDET 1, an empty GRUPO, and the type's
			// base report as the file.
			DB.SQLExec(string.Format("INSERT INTO {0} (EMPRESA, TIPO, IDI_PLAN, ID, ID_PARENT, PREDET, NOMBRE , OBSERVA, FICHERO, GRUPO) VALUES " +
				"({1},{2},{3},{4}, 0, 1, {5}, {6}, {7}, ''); ",
				new object[] {	DB.SQLDatabase(lcDataBase, "REPLAN"),
										DB.SQLString(tcCodigoEmpresa), 
										toTipo._Codigo, 
										DB.SQLString(tcCodigoIdioma), 
										lnCodigoMaximo++, 
										DB.SQLString(lcNombre), 
										DB.SQLString(lcObservaciones),
										DB.SQLString(lcFichero)}));
			
			// Ahora buscamos los que tienen el IDI_PLAN/EMPRESA en blanco y los generamos en función del código de lrr empresa/idioma
			lTable = new DataTable();
			DB.SQLExec(string.Format("SELECT ID FROM {0} WHERE ID = ID_PARENT {1} AND TIPO = {2} ", DB.SQLDatabase(lcDataBase, "REPLAN"),
				(string.IsNullOrEmpty(tcCodigoIdioma) ? string.Empty : " AND EMPRESA = " + DB.SQLString(tcCodigoEmpresa)),
				toTipo._Codigo), ref lTable);
			foreach (DataRow dr in lTable.Rows)
			{
				ReportTemplate loPlan;
				loPlan = new ReportTemplate(toConfig) { _Codigo = Convert.ToString(dr["ID"]) };
				loPlan._CopyTemplates();
			}
		}

		/// <summary>
		/// Indica si el fichero puede o no ser eliminado
		/// </summary>
		/// <returns></returns>
		public bool _FileCanBeRemoved()
		{
			DataTable lTable = new DataTable();
			lTable = new DataTable();
			// The file can be deleted only if no other row references it. Rows sharing a file
			// reuse the same physical report.
			DB.SQLExec(string.Format("SELECT * FROM {0} WHERE ID <> {1} AND FICHERO = {2} ", DB.SQLDatabase(_DataBase, _Tabla), this._Id, DB.SQLString(this._Fichero)), ref lTable);
			return lTable.Rows.Count == 0;
		}

		/// <summary>
		/// Cambia el fichero de una plantilla
		/// </summary>
		/// <param name="toFile"></param>
		public bool _ChangeFile(FileInfo toFile)
		{
			string lcFile;

			// The chosen file is copied under this template's own generated name, overwriting any
			// existing file, so the original file is never referenced directly.
			lcFile = _GetNameFichero(_Empresa, _Idioma, Convert.ToInt32(this._Codigo));
			// Intentamos copiar el archivo elegido
			if (_CopyFile(toFile.FullName, Path.Combine(_cPathServer, _ReportPath._IniPamReportStoredPath, lcFile + ".report"), true))
			{
				_Fichero = lcFile;
				this._SaveFileName();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Cambia el nombre del archivo y propaga la palicación por todas las TEMPLATES
		/// </summary>
		private void _UpdateFile(string tcNewFile)
		{
			tcNewFile = tcNewFile.Trim();
			if (!string.IsNullOrEmpty(tcNewFile))
			{
				this._CreateFile(tcNewFile, _Fichero, false);
				_Fichero = tcNewFile;
				this._SaveFileName();
			}
		}

		protected string _ReportBase
		{
			get 
			{
				return _TipoReport._ReportBase;
			}
		}

		/// <summary>
		/// Indica si el nombre del fichero actual es diferente al fichero base
		/// </summary>
		public bool _IsFileChanged
		{
			get { return _Fichero != this._GetNameFichero(_Empresa, _Idioma); }
		}
		/// <summary>
		/// Edita la plantilla
		/// </summary>
		public bool _EditTemplate(bool tlMantenerFichero)
		{
			bool llEsNuevo = false;
			string lcNombreNuevo;
			string lcFicheroOri = string.Empty;

			// Obtenemos el idenfificador del archivo en caso de que tenga que estar anclado a un padre
			lcNombreNuevo = this._GetNameFichero(_Empresa, _Idioma);
			// A file name that differs from the generated one means the template still points to a
			// shared or inherited file. Unless it is kept, the template switches to its own name
			// and the old file becomes the copy source.
			if (_Fichero != lcNombreNuevo)
			{
				lcFicheroOri = _Fichero;
				if (!tlMantenerFichero)
				{
					_Fichero = lcNombreNuevo;
					this._SaveFileName();
				}
			}
			else if (this._IsNew && _oTemplateBase != null)
				lcFicheroOri = _oTemplateBase._Fichero;

			// The file is created only when missing. An existing file is opened as it is.
			if (!this._ExistsFile())
                llEsNuevo = this._CreateFile(this._Fichero, lcFicheroOri);
			_OpenTemplate();
			return llEsNuevo;
		}

		/// <summary>
		/// Obtiene la configuración del path de un report
		/// </summary>
		public BaseReportPath _ReportPath
		{
			get
			{
				// The path is cached in a static field shared by every instance, so it is reloaded
				// whenever this instance's report type differs from the last type resolved by any instance;
				// ultimoCodigoReport starts at -1 so the first read always reloads.
				if (_oReportPath == null || !this._TipoReport._Codigo.Equals(ultimoCodigoReport))
				{
					ReportTPV loReportTpv = null;
					try
					{
						loReportTpv = _ConfigReportTemplates._GetReportTPV(_TipoReport._Codigo, _Fichero, _Documento);
						if (loReportTpv != null)
						{
							_oReportPath = loReportTpv._Path;
							ultimoCodigoReport = _TipoReport._Codigo;
						}
					}
					catch (Exception ex)
					{
						DB.Registrar_Error(ex);
					}
					finally
					{
						// Runs when the report lookup threw or returned null. It falls back to the
						// generic report path with the server root from wc_iniservidor, and resets
						// the cached type to -1 so the next read tries the lookup again.
						if (loReportTpv == null)
						{
							_oReportPath = _ConfigReportTemplates._GetReportPath();
							_oReportPath._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
							ultimoCodigoReport = -1;
						}
					}
				}
				return _oReportPath;
			}
		}


		/// <summary>
		/// Comprueba si el archivo declarado tiene fichero asociado
		/// </summary>
		/// <returns></returns>
		private bool _ExistsFile()
		{
			string lcFileName;
			string lcIniPamReportStoredPath = _ReportPath._IniPamReportStoredPath;

			if (!string.IsNullOrEmpty(_Fichero))
			{
				lcFileName = string.Format("{0}.report", _Fichero);
				return File.Exists(Path.Combine(_cPathServer, lcIniPamReportStoredPath, lcFileName));
			}
			// Empty file name counts as existing so nothing is created.
			return true;
		}
		/// <summary>
		/// Comprueba si el archivo declarado tiene fichero asociado
		/// </summary>
		/// <returns></returns>
		private static bool _ExistsFile(string tcniPamReportStoredPath, string tcFile)
		{
			if (!string.IsNullOrEmpty(tcFile))
			{
				string lcFilter = string.Format("{0}*.report",tcFile);
				return Directory.GetFiles(Path.Combine(_cPathServer, tcniPamReportStoredPath), lcFilter).Length > 0;
			}
			return true;
		}
		/// <summary>
		/// Crea un archivo report asociindolo a la plantilla
		/// </summary>
		/// <param name="tcFileName"></param>
		private bool _CreateFile(string tcFileName, string tcFileOri, bool tlValidateFile = false)
		{
			bool llEliminaExistente = false;
			string lcFicheroBase = string.Empty;
			string lcPathDestino = string.Empty;
			string lcPathOrigen = string.Empty;
			string lcIniPamReportStoredPath = string.Empty;
			string lcBaseReportStoredPath = string.Empty;
			string lcMensajeConfirmacion = string.Empty;

			lcFicheroBase = string.Format("{0}.report", tcFileName);
			lcIniPamReportStoredPath = _ReportPath._IniPamReportStoredPath;
			lcBaseReportStoredPath = _ReportPath._BaseReportStoredPath;

			// Source order: the template's own stored file, then a special base file, then the
			// type's base report.
			if (!string.IsNullOrEmpty(tcFileOri))
			{
				lcPathOrigen = Path.Combine(_cPathServer, lcIniPamReportStoredPath, string.Format("{0}.report", tcFileOri));
				// Si no existe el fichero propio en /reportnm/ intentamos localizarlo en la de base
				// como pueden darf especialidades en cada report, será el programador el que tenga que indicar el valor en 
				// el procedimiento _CreateFileEspecial
				if (!File.Exists(lcPathOrigen))
				{
					string lcFileEspecial = _CreateFileEspecial(tcFileOri);
					if (!string.IsNullOrWhiteSpace(lcFileEspecial))
						lcPathOrigen = Path.Combine(_cPathServer, lcBaseReportStoredPath, string.Format("{0}.report", lcFileEspecial));
					else
						lcPathOrigen = Path.Combine(_cPathServer, lcBaseReportStoredPath, string.Format("{0}.report", this._ReportBase));
				}
					
			}
			else
				lcPathOrigen = Path.Combine(_cPathServer, lcBaseReportStoredPath, string.Format("{0}.report", this._ReportBase));
			lcPathDestino = Path.Combine(_cPathServer, lcIniPamReportStoredPath, lcFicheroBase);

			llEliminaExistente = File.Exists(lcPathDestino);
			// When the destination exists and a form is linked, the user decides. "Yes" keeps the
			// file, and the method then returns false without copying.
			if (llEliminaExistente && (this._LinkForm))
			{
				lcMensajeConfirmacion = string.Format("Se ha detectado que el fichero {0} ya existe. ¿ Desea mantener el fichero ?", lcFicheroBase);
				llEliminaExistente = System.Windows.Forms.DialogResult.Yes == FUNCTIONS._MessageBox(lcMensajeConfirmacion, "Información", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2,null);
			}

			// Si el archivo existe o no seleccionamos que mantenerlo no tenemos que crearlo;
			if (llEliminaExistente)
				return false;
			else
				return _CopyFile(lcPathOrigen, lcPathDestino);
		}
		/// <summary>
		/// Este procedimiento con el fin de proporcionar personalizacions a activaciones especiales 
		/// del report base, por ejemplo las plantillas de los informes de las facturas, se sacan 1 o 2 de negocio
		/// los demás son iguales, por tanto se ofrece la posibilidad declarando la llamada a esta función
		/// </summary>
		/// <param name="tcFileOri"></param>
		private string _CreateFileEspecial(string tcFileOri)
		{
			// Only this report has a special base file.
			if (tcFileOri == "FACTUVEN2")
				return "FACTUVEN2";
			return string.Empty;
		}
		/// <summary>
		/// Crea un archivo a partir de uno previamente existente
		/// </summary>
		/// <param name="tcFileName"></param>
		private static bool _CreateFile(BaseReportPath toReportPath, string tcFileName, TiposReport toTipo)
		{
			string lcFicheroBase;
			string lcPathDestino;
			string lcPathOrigen;
			string lcIniPamReportStoredPath = toReportPath._IniPamReportStoredPath;
			string lcBaseReportStoredPath = toReportPath._BaseReportStoredPath;


			lcFicheroBase = string.Format("{0}.report", tcFileName);
			lcPathDestino = Path.Combine(_cPathServer, lcIniPamReportStoredPath, lcFicheroBase);
			// The base file name comes from the enum's text.
			lcPathOrigen = Path.Combine(_cPathServer, lcBaseReportStoredPath, string.Format("{0}.report", toTipo));
			// Si el archivo existe no tenemos que crearlo;
			if (File.Exists(lcPathDestino))
				return false;
			else
				return _CopyFile(lcPathOrigen, lcPathDestino);
		}

			/// <summary>
		/// Copia un archivo en el server
		/// </summary>
		/// <param name="tcPathOrigen"></param>
		/// <param name="tcPathDestino"></param>
		/// <param name="tlForze"></param>
		private static bool _CopyFile(string tcPathOrigen, string tcPathDestino, bool tlForze = false)
		{
			try
			{
				// Ponemos los archivos en lower - just in case 
				if (tcPathOrigen.ToLower() != tcPathDestino.ToLower())
				{
					FileInfo lofile = new FileInfo(tcPathDestino);
					if (!lofile.Directory.Exists)
						Directory.CreateDirectory(lofile.Directory.FullName);

					// The non-short-circuit | is harmless here since both sides are plain
					// booleans. An existing destination is overwritten only when forced.
					if (!File.Exists(tcPathDestino) | tlForze)
					{
						File.Copy(tcPathOrigen, tcPathDestino, true);
						FileAttributes attributes = File.GetAttributes(tcPathDestino);

						// Copied base reports may keep the read-only flag, which is cleared so the
						// editor can save the file.
						if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						{
							File.SetAttributes(tcPathDestino, attributes & ~FileAttributes.ReadOnly);
						}
					}
				}
			}
			catch (Exception)
			{ return false; }

			return true;
		}

		/// <summary>
		/// Read once when the type loads, so a later change to wc_iniservidor does not affect file
		/// paths built with it.
		/// </summary>
		private static string _cPathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

		/// <summary>
		/// Tipo de plantilla base
		/// </summary>
		public enum TipoBase : int
		{
			Formato = 1,
			Idioma = 2,
		}
	}
}
