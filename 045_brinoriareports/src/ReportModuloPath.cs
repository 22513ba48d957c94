/*
 * Resolves report folders that belong to a module by probing several module directory layouts
 * under _PathServer, and falls back to the root folders inherited from ReportPath. _PathFolder
 * checks four candidate folders for _ReportFile and caches the first hit in _cPathFolder.
 * _CreateNewReport copies a vertical or horizontal template from those folders into the temp
 * directory. Each read checks the disk, so _Modulo and _PathServer must be set before any of these
 * members are read.
 */
namespace brinoria.reports
{
	using System;
	using System.IO;


	/*
	* Report que tiene que estar en el modulo <Modulo>
	*/
	public class ReportModuloPath : ReportPath
	{
		private string _lcModulo;

		public string _Modulo
		{
			get { return _lcModulo; }
			set { _lcModulo = value; }
		}

		public override string _BaseReportStoredPath
		{
			get
			{
				// Candidates are checked in order and the first existing directory is kept:
				// modulos\M\reports, modulos\M, modulos\M\M\reports, then the root reports tree.
				// If none exists, the first module layout is returned even though it is missing.
				string lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\base\", _Modulo);
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\brinoria.reports\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\{0}\reports\brinoria.reports\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"reports\brinoria.reports\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\base\", _Modulo);
				}
				return lcPath;
			}
		}

		public override string _IniPamReportStoredPath
		{
			get
			{
				string lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\personalizados\", _Modulo);
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\brinoria.reports\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\{0}\reports\brinoria.reports\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath =  string.Format(@"reports\brinoria.reports\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath =  string.Format(@"modulos\{0}\reports\brinoria.reports\personalizados\", _Modulo);
				}
				
				return lcPath;
			}
		}

		public override string _PathFolder
		{
			get
			{
				// The search runs only while _cPathFolder is empty. After a hit, later reads
				// return the cached folder even if _Modulo or _ReportFile change, and the setter
				// ignores values.
				if (string.IsNullOrEmpty(_cPathFolder))
				{
					// Primero: cogemos el path del report personalizado del modulo
					string lcPath = Path.Combine(_PathServer, _IniPamReportStoredPath);
					if (File.Exists(Path.Combine(lcPath, _ReportFile)))
					{
						_cPathFolder = lcPath;
					}
					else
					{
						// Segundo path: cogemos el path del report base del modulo
						lcPath = Path.Combine(_PathServer, _BaseReportStoredPath);
						if (File.Exists(Path.Combine(lcPath, _ReportFile)))
						{
							_cPathFolder = lcPath;
						}
						else
						{
							// Tercer path: cogemos el path del report personalizado del report
							lcPath = Path.Combine(_PathServer, base._IniPamReportStoredPath);
							if (File.Exists(Path.Combine(lcPath, _ReportFile)))
							{
								_cPathFolder = lcPath;
							}
							else
							{
								// Cuarto path: cogemos el path del report base del report
								lcPath = Path.Combine(_PathServer, base._BaseReportStoredPath);
								if (File.Exists(Path.Combine(lcPath, _ReportFile)))
								{
									_cPathFolder = lcPath;
								}
								else
								{
									// The module base folder is returned whether or not the report
									// file exists there.
									lcPath = Path.Combine(_PathServer, string.Format(_BaseReportStoredPath, _Modulo));
									_cPathFolder = lcPath;
								}
							}
						}
					}
				}

				return _cPathFolder;
			}
			set {}
		}

		public override string _CreateNewReport(string tcReportFile, Report.TipoVerticalHorizontal toTipoVerticalHorizontal)
		{
			string lcNuevoReport = string.Empty;

			//Primero copiar el report base de los reports personalizados del modulo
			string lcPathFileOrigen;
			string lcPath;
			string lcBaseReport = toTipoVerticalHorizontal == Report.TipoVerticalHorizontal.Vertical ? ReportTemplate : ReportTemplateHorizontal;

			// The template is looked up in the module's personalized folder first, then in the
			// root base folder; module base folders are not tried.
			lcPath = Path.Combine(_PathServer, _IniPamReportStoredPath);
			lcPathFileOrigen = Path.Combine(lcPath, lcBaseReport);
			if (!File.Exists(lcPathFileOrigen))
			{
				lcPath = Path.Combine(_PathServer, base._BaseReportStoredPath);
				lcPathFileOrigen = Path.Combine(lcPath, lcBaseReport);
			}
			if (!File.Exists(lcPathFileOrigen))
			{
				throw new Exception("No se ha podido crear el nuevo report \"" + _ReportFile + "\" en \"" + lcPath + "\"." + Environment.NewLine + "El fichero base \"" + lcPathFileOrigen + "\" no existe."); 
			}
			else
			{
				lcNuevoReport = Path.Combine(Path.GetTempPath(), tcReportFile);
				try
				{
					// An existing temp file with the same name is deleted first, because File.Copy
					// without overwrite fails when the destination exists.
					if (File.Exists(lcNuevoReport)) { File.Delete(lcNuevoReport); }
					File.Copy(lcPathFileOrigen, lcNuevoReport);
					File.SetAttributes(lcNuevoReport, FileAttributes.Normal);
				}
				catch(Exception ex)
				{
					// Failures while replacing the temp copy surface as a plain Exception that
					// carries only the inner message.
					throw new Exception("No se ha podido crear el nuevo report." + Environment.NewLine + ex.Message);
				}
			}
			return lcNuevoReport;
		}
	}
}
