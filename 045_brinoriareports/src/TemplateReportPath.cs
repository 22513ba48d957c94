using System;
using System.Linq;
using System.IO;

using brinoria.reports.Properties;

namespace brinoria.reports {
	/// <summary>
	/// Path handling for template files: any report name is turned into a ".template" name, and
	/// masters come from the template master folder.
	/// </summary>
	public class TemplateReportPath : BaseReportPath {
		#region Propiedades
		/// <summary>
		/// Ruta original del report (base) cargado
		/// </summary>
		public override string _BaseReportStoredPath {
			get {
				return Settings.Default.DirectorioTemplateReportsMaster;
			}
		}

		/// <summary>
		/// Ruta de los informes personalizados
		/// </summary> 
		public override string _IniPamReportStoredPath {
			get {
				return Settings.Default.DirectorioReportsPersonalizado;
			}
		}

		/// <summary>
		/// Nombre del fichero de plantilla
		/// </summary>
		public override string _ReportFile {
			get { return _cReportFile; }
			set {
				// Every assigned name is converted to its template name, and the cached folder is
				// cleared.
				_cReportFile = TemplateReportPath._GetNameTemplate(value);
				_cPathFolder = "";
			}
		}

		/// <summary>
		/// Ruta completa de informes personalizados
		/// </summary>
		public override string _PathFolder {
			get {
				if (string.IsNullOrEmpty(_cPathFolder)) {
					if (File.Exists(Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile)))) {
						_cPathFolder = _IniPamReportStoredPath;
					} else {
						_cPathFolder = _BaseReportStoredPath;
					}
				}
				return Path.Combine(_PathServer, _cPathFolder);
			}
			set {
				_cPathFolder = value.Replace(_PathServer, "");
			}
		}
		#endregion

		#region Constructor
		public TemplateReportPath(String tcReportFile, string tcPathServer) {
			_ReportFile = tcReportFile;
			_PathServer = tcPathServer;
		}
		#endregion

		/// <summary>
		/// Replaces only the last extension; e.g. "a.b.srptpl" gives "a.b.template", and "informe"
		/// gives "informe.template".
		/// </summary>
		public static string _GetNameTemplate(String tcReport) {
			string lcNameTemplate = tcReport;
			if (tcReport.Contains(".")){
				lcNameTemplate = tcReport.Substring(0, tcReport.LastIndexOf(".")) + ".template";
			}
			else{
				lcNameTemplate = tcReport + ".template";
			}
			return lcNameTemplate;
		}

		/// <summary>
		/// Comprueba el fichero.
		/// 1. Si existe lo duplica en el directorio raíz con el nombre del usuario.
		/// 2. para que no machaque los ficheros stándard
		/// </summary>
		/// <returns>El nuevo fichero</returns>
		public override bool _PersonalizarFichero() {
			bool lbResult = false;

			if (base._PersonalizarFichero()) {
				try {
					string lcPath = _PathFile.Replace(_BaseReportStoredPath, Settings.Default.DirectorioReportsPersonalizado);

					// Requires a backslash in the path; otherwise Substring receives -1 and
					// throws.
					string lcCarpeta = lcPath.Substring(0, lcPath.LastIndexOf(@"\")) + @"\";
					DirectoryInfo loDir = new DirectoryInfo(lcCarpeta);
					if (!loDir.Exists) {
						loDir.Create();
					}

					String lcNewReport, lcReportBase;
					lcNewReport = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile));
					// A read-only "(BASE)" copy of the template is kept beside the customised one
					// so the original can be recovered.
					lcReportBase = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile.Replace(".template", "(BASE).template")));
					byte[] lbContent = File.ReadAllBytes(_PathFile);
					//Si no existe el nuevo fichero lo creamos
					if (!File.Exists(lcNewReport)) {
						File.WriteAllBytes(lcNewReport, lbContent);
						// XOR toggles the read-only flag rather than setting it, depending on the
						// attributes the new file already has.
						File.SetAttributes(lcNewReport, File.GetAttributes(lcNewReport) ^ FileAttributes.ReadOnly);	//Activamos attributo readnly
					}
					//Si no existe el fichero base lo guardamos para que si el usuario lo borra, en el siguiente open se recupere el original
					if (!File.Exists(lcReportBase)) {
						File.WriteAllBytes(lcReportBase, lbContent);
						File.SetAttributes(lcReportBase, FileAttributes.ReadOnly);
					}
					// From now on the template resolves to the customised folder.
					_cPathFolder = _IniPamReportStoredPath;
					lbResult = true;
				}
				catch (Exception toException) {
					throw new Exception("No se ha podido copiar el report base a una ruta personalizada." + Environment.NewLine + toException.Message);
				}
			}

			return lbResult;
		}
	}
}
