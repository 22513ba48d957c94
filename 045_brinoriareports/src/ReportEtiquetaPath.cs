/*
 * Resolves label report folders under the root etiquetas tree, with _TipoEtiqueta appended as a
 * subfolder to both the personalized and base paths. _PathFolder prefers the personalized folder
 * when it holds _ReportFile, and otherwise returns the base folder without checking it.
 */
namespace brinoria.reports
{
	using System.IO;


	public class ReportEtiquetaPath : BaseReportPath
	{
		private readonly string _baseReportStoredPath = @"reports\brinoria.reports\etiquetas\base\";
		private readonly string _iniPamReportStoredPath = @"reports\brinoria.reports\etiquetas\personalizados\";

		public string _TipoEtiqueta { get; set; }

		public ReportEtiquetaPath()
		{
			_TipoEtiqueta = "";
		}

		public override string _BaseReportStoredPath
		{
			get { return Path.Combine(_baseReportStoredPath, _TipoEtiqueta); }
		}

		public override string _IniPamReportStoredPath
		{
			get { return Path.Combine(_iniPamReportStoredPath, _TipoEtiqueta); }
		}

		/// <summary>
		/// This getter searches again on every read instead of reusing _cPathFolder, and the setter
		/// discards any assigned value.
		/// </summary>
		public override string _PathFolder
		{
			get
			{
					// Primero: cogemos el path del report personalizado del report
					string lcPath = Path.Combine(_PathServer, _IniPamReportStoredPath);
					 if (File.Exists(Path.Combine(lcPath, _ReportFile)))
					{
						_cPathFolder = lcPath;
					}
					else 
					{
							// Segundo path: cogemos el path del report base del report
							_cPathFolder = Path.Combine(_PathServer, _BaseReportStoredPath);
					}
				return _cPathFolder;
			}
			set {}
		}
	}
}
