/*
 * Finds label reports that belong to a module, with _TipoEtiqueta as a subfolder of the module's
 * etiquetas folders. Both stored-path getters probe several module directory layouts under
 * _PathServer. _PathFolder then tries the module folders before the root folders inherited from
 * ReportPath. _CreateNewReport copies an orientation-specific template from those folders into the
 * temp directory. Every read checks the disk, so _Modulo and _PathServer must be set first.
 */
namespace brinoria.reports
{
	using System;
	using System.IO;


	public class ReportModuloEtiquetaPath : ReportPath
	{
		private string _cModulo = "";
		private string _cTipoEtiqueta = "";

		public string _Modulo
		{
			get { return _cModulo; }
			set { _cModulo = value; }
		}

		public string _TipoEtiqueta
		{
			get { return _cTipoEtiqueta; }
			set { _cTipoEtiqueta = value; }
		}

		public override string _BaseReportStoredPath
		{
			get
			{
				// Layouts are tried in order: modulos\M\reports, modulos\M, modulos\M\M\reports,
				// then the root reports tree, and the first existing directory wins. If none
				// exists, the first module layout is returned anyway. For module ventas with only
				// modulos\ventas\ventas\reports present, the third candidate is returned.
				string lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\etiquetas\base\", _Modulo);
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\brinoria.reports\etiquetas\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\{0}\reports\brinoria.reports\etiquetas\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					// This candidate has no placeholder, so Format returns it unchanged and
					// _Modulo is ignored.
					lcPath = string.Format(@"reports\brinoria.reports\etiquetas\base\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\etiquetas\base\", _Modulo);
				}

				return lcPath;
			}
		}

		public override string _IniPamReportStoredPath
		{
			get
			{
				string lcPath = string.Format(@"modulos\{0}\reports\brinoria.reports\etiquetas\personalizados\", _Modulo);
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\brinoria.reports\etiquetas\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath = string.Format(@"modulos\{0}\{0}\reports\brinoria.reports\etiquetas\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					// The root fallback keeps personalizados under etiquetas, the same order as
					// the module layouts above.
					lcPath =  string.Format(@"reports\brinoria.reports\etiquetas\personalizados\", _Modulo);
				}
				if (!Directory.Exists(Path.Combine(_PathServer, lcPath)))
				{
					lcPath =  string.Format(@"modulos\{0}\reports\brinoria.reports\etiquetas\personalizados\", _Modulo);
				}
				
				return lcPath;
			}
		}

		public override string _PathFolder
		{
			get
			{
				// The search runs only while _cPathFolder is empty, so a folder found once is
				// reused by later reads until that field is cleared.
				if (string.IsNullOrEmpty(_cPathFolder))
				{
					// Primero: cogemos el path del report personalizado de la etiqueta
					string lcPath = Path.Combine(Path.Combine(_PathServer, _IniPamReportStoredPath), _TipoEtiqueta);
					if (File.Exists(Path.Combine(lcPath, _ReportFile)))
					{
						_cPathFolder = lcPath;
					}
					else
					{
						// Segundo path: cogemos el path del report base de la etiqueta
						lcPath = Path.Combine(Path.Combine(_PathServer, _BaseReportStoredPath), _TipoEtiqueta);
						if (File.Exists(Path.Combine(lcPath, _ReportFile)))
						{
							_cPathFolder = lcPath;
						}
						else
						{
							// Tercer path: cogemos el path del report personalizado del report
							lcPath = Path.Combine(Path.Combine(_PathServer, base._IniPamReportStoredPath), _TipoEtiqueta);
							if (File.Exists(Path.Combine(lcPath, _ReportFile)))
							{
								_cPathFolder = lcPath;
							}
							else
							{
								// Cuarto path: cogemos el path del report base del report
								lcPath = Path.Combine(Path.Combine(_PathServer, base._BaseReportStoredPath), _TipoEtiqueta);
								if (File.Exists(Path.Combine(lcPath, _ReportFile)))
								{
									_cPathFolder = lcPath;
								}
								else
								{
									// Path de la etiqueta base
									lcPath = Path.Combine(Path.Combine(_PathServer, string.Format(_BaseReportStoredPath, _Modulo)), _TipoEtiqueta);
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

			//Primero copiar el report base de los reports personalizados
			string lcPathFileOrigen;
			string lcPath;
			// The template is chosen by orientation and looked for in the module's personalized
			// label folder, then in the root base folder plus label type.
			string lcBaseReport = toTipoVerticalHorizontal == Report.TipoVerticalHorizontal.Vertical ? ReportTemplate : ReportTemplateHorizontal;

			lcPath = Path.Combine(Path.Combine(_PathServer, _IniPamReportStoredPath), _TipoEtiqueta);
			lcPathFileOrigen = Path.Combine(lcPath, lcBaseReport);
			if (!File.Exists(lcPathFileOrigen))
			{
				lcPath = Path.Combine(Path.Combine(_PathServer, base._BaseReportStoredPath), _TipoEtiqueta);
				lcPathFileOrigen = Path.Combine(lcPath, lcBaseReport);
			}

			if (File.Exists(lcPathFileOrigen))
			{
				lcNuevoReport = Path.Combine(Path.GetTempPath(), tcReportFile);
				try
				{
					if (File.Exists(lcNuevoReport)) { File.Delete(lcNuevoReport); }
					File.Copy(lcPathFileOrigen, lcNuevoReport);
					// Resetting to Normal clears any read-only flag carried over from the source,
					// so the temp copy can be written.
					File.SetAttributes(lcNuevoReport, FileAttributes.Normal);
				}
				catch(Exception ex)
				{
					// Delete, copy or attribute failures are rethrown as a plain Exception that
					// keeps only the inner message.
					throw new Exception("No se ha podido crear el nuevo report." + Environment.NewLine + ex.Message);
				}
			}
			else { throw new Exception("No se ha podido crear el nuevo report \"" + _ReportFile + "\" en \"" + lcPath + "\"." + Environment.NewLine + "El fichero base \"" + lcPathFileOrigen + "\" no existe."); }
			
			return lcNuevoReport;
		}
	}
}
