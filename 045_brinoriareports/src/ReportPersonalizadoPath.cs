/*
 * Resolves reports saved per _GrupoEmpresa and configuration, such as factura.G1.3.report for
 * factura.report with group G1 and configuration 3. These files sit in a publico or per-user
 * subfolder of the personalized folder. Folder roots and the ordinary search come from an inner
 * ReportPath, or a ReportModuloPath when _Modulo is set. A configuration-specific file found on
 * disk takes precedence over that search.
 */
namespace brinoria.reports
{
	using System;
	using System.IO;


	public class ReportPersonalizadoPath : BaseReportPath
	{
		private string _cModulo = "";
		private BaseReportPath _oBase;
		private string _cGrupoEmpresa;
		protected int _nConfiguracion;
		protected bool _lConfiguracionPublica;

		public ReportPersonalizadoPath()
		{}

		public string _Modulo 
		{
			get { return _cModulo; } 
			// Clearing _oBase makes the inner resolver be rebuilt for the new module on next
			// access.
			set { _cModulo = value; _oBase = null; } 
		}
		public string _GrupoEmpresa
		{
			get { return _cGrupoEmpresa; }
			set { _cGrupoEmpresa = value; }
		}
		public int _Configuracion
		{
			get { return _nConfiguracion; }
			set { _nConfiguracion = value; }
		}
		private BaseReportPath _Base
		{
			get
			{
				if (_oBase == null)
				{
					if (string.IsNullOrEmpty(_Modulo))
					{
						_oBase = new ReportPath();
					}
					else
					{
						_oBase = new ReportModuloPath();
						((ReportModuloPath)_oBase)._Modulo = _Modulo;
					}
					// File, user and server are copied only when the inner resolver is built, so
					// later changes do not reach it unless _Modulo is set again.
					_oBase._ReportFile = _ReportFile;
					_oBase._Usuario = _Usuario;
					_oBase._PathServer = _PathServer;
				}
				return _oBase;
			}
		}
		public bool _ConfiguracionPublica
		{
			get { return _lConfiguracionPublica; }
			set { _lConfiguracionPublica = value; }
		}

		public override string _BaseReportStoredPath
		{
			get { return _Base._BaseReportStoredPath; }
		}

		public override string _IniPamReportStoredPath
		{
			get { return _Base._IniPamReportStoredPath; }
		}

		public override string _PathFolder
		{
			get
			{
				string lcPath = _GetPathByConf();
				if (!string.IsNullOrEmpty(lcPath))
				{
					return lcPath;
				}
				return _Base._PathFolder;
			}
			set
			{
				_Base._PathFolder = value;
			}
		}

		private string _GetReportFile()
		{
			string lcReportFile = string.Format(".{0}.{1}.report", _GrupoEmpresa, _Configuracion);
			// The suffix is added once: factura.report becomes factura.G1.3.report, and a name
			// already ending in it is returned unchanged. base._ReportFile avoids recursing
			// through the override below.
			if (!base._ReportFile.EndsWith(lcReportFile))
				{ return base._ReportFile.Replace(".report", lcReportFile); }
			return base._ReportFile;
		}

		private string _GetPathByConf()
		{
			string lcSubFolder;
			string lcPath = "";
			lcSubFolder = Path.Combine(_IniPamReportStoredPath, (_ConfiguracionPublica ? "publico" : _Usuario));
			if (File.Exists(Path.Combine(Path.Combine(_PathServer, lcSubFolder), _GetReportFile())))
			{
				lcPath = Path.Combine(_PathServer, lcSubFolder);
			}
			return lcPath;
		}

		public bool _ChangePublicoPrivado()
		{
			bool lcReturn = false;
			// Moves only when the file exists in the source subfolder and not in the target; any
			// exception makes the result false.
			try {
				string lcDirPublico = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, "publico"));
				string lcDirPrivado = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _Usuario));
				string lcPublico = Path.Combine(lcDirPublico, _GetReportFile());
				string lcPrivado = Path.Combine(lcDirPrivado, _GetReportFile());
				//valida que sea uno u otro el fichero.
				if (!_ConfiguracionPublica && File.Exists(lcPublico) && !File.Exists(lcPrivado))
				{
					if (!Directory.Exists(lcPrivado)) { Directory.CreateDirectory(lcDirPrivado); }
					File.Move(lcPublico, lcPrivado);
					lcReturn = true;
				}
				else if (_ConfiguracionPublica && File.Exists(lcPrivado) && !File.Exists(lcPublico))
				{
					if (!Directory.Exists(lcDirPublico)) { Directory.CreateDirectory(lcDirPublico); }
					File.Move(lcPrivado, lcPublico);
					lcReturn = true;
				}
			}
			catch(Exception) { lcReturn = false; }
			return lcReturn;
		}

		public override bool _PersonalizarFichero()
		{
			// True when the file exists and is either inside the base folder or not yet a
			// configuration-specific copy.
			return (File.Exists(_PathFile) 
				&& (_PathFile.Contains(_BaseReportStoredPath)
					|| !_PathFile.Contains(string.Format(".{0}.{1}.report", _GrupoEmpresa, _Configuracion))));
		}

		protected override bool _CanDelete()
		{
			return (base._CanDelete()
				&& _PathFile.Contains(string.Format(".{0}.{1}.report", _GrupoEmpresa, _Configuracion)));
		}

		public override string _GetPathFicheroPersonalizado()
		{
			string lcNewFichero;
			// A positive configuration targets the publico or user subfolder file; otherwise the
			// base folder segment of _PathFile is swapped for the personalized one.
			if (_Configuracion > 0)
			{
				lcNewFichero = Path.Combine(_IniPamReportStoredPath, (_ConfiguracionPublica ? "publico" : _Usuario));
				lcNewFichero = Path.Combine(Path.Combine(_PathServer, lcNewFichero), _GetReportFile());
			}
			else
			{
				lcNewFichero = _PathFile;
				if (File.Exists(_PathFile) && _PathFile.Contains(_BaseReportStoredPath))
				{
					lcNewFichero = _PathFile.Replace(_BaseReportStoredPath, _IniPamReportStoredPath);
				}
			}
			return lcNewFichero;
		}

		public override string _ReportFile
		{
			get
			{
				// The configuration-specific name is returned only when that file exists;
				// otherwise the plain name is used.
				if (!string.IsNullOrEmpty(_GetPathByConf()))
				{
					return this._GetReportFile();
				}

				return base._ReportFile;
			}
			set
			{
				base._ReportFile = value;
			}
		}
	}
}
