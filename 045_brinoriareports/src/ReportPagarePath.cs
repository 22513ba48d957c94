/*
 * Resolves pagares report folders in the root pagares tree, falling back to the default file
 * pagare.report. _PathFolder tries the requested file in the personalized folder, then the default
 * file there, then the requested file in the base folder. Otherwise it uses pagare.report in the
 * base folder.
 */
namespace brinoria.reports
{
	using System.IO;


	/*
	* Report que tiene que estar en la carpeta base
	*/
	public class ReportPagarePath : BaseReportPath
	{
		private string _cReportFileDefecto = "pagare.report";

		public override string _BaseReportStoredPath
		{
			get { return @"reports\brinoria.reports\pagares\base\"; }
		}

		public override string _IniPamReportStoredPath
		{
			get { return @"reports\brinoria.reports\pagares\personalizados\"; }
		}

		public override string _GetPathFicheroPersonalizado()
		{
			return Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath,  _ReportFile));
		}

		public override string _PathFolder
		{
			get
			{
				// Taking a default branch also overwrites _cReportFile, so later reads of
				// _ReportFile give pagare.report instead of the requested name.
				if (string.IsNullOrEmpty(_cPathFolder))
				{
					// Primero: cogemos el path del report personalizado
					if (File.Exists(Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile))))
						{ _cPathFolder = Path.Combine(_PathServer, _IniPamReportStoredPath); }
					else if (File.Exists(Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _cReportFileDefecto))))
						{ _cReportFile = _cReportFileDefecto; _cPathFolder = Path.Combine(_PathServer, _IniPamReportStoredPath); }
							// Segundo path: cogemos el path del report base del report
					else if (File.Exists(Path.Combine(_PathServer, Path.Combine(_BaseReportStoredPath, _ReportFile))))
						{ _cPathFolder = Path.Combine(_PathServer, _BaseReportStoredPath); }
					else
						{ _cReportFile = _cReportFileDefecto; _cPathFolder = Path.Combine(_PathServer, _BaseReportStoredPath); }
				}
				return _cPathFolder;
			}
			set {}
		}

		public override bool _PersonalizarFichero()
		{
			// Returns true when no personalized copy of _ReportFile exists yet.
			return (File.Exists(Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath,  _ReportFile))) ? false : true);
		}
	}
}
