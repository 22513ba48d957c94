using System;
using System.IO;

using brinoria.reports.Properties;

namespace brinoria.reports{

	/// <summary>
	/// Summary description for ReportPath.
	/// </summary>
	public partial class ReportPath : BaseReportPath{
		/// <summary>
		/// The file name is set before the server path, and setting it clears the cached folder.
		/// </summary>
		public ReportPath(String tcReportFile, string tcPathServer){
			_ReportFile=tcReportFile;
			_PathServer=tcPathServer;
		}
		/// <summary>
		/// Comprueba el fichero.
		/// 1. Si existe lo duplica en el directorio raíz con el nombre del usuario.
		/// 2. para que no machaque los ficheros stándard
		/// </summary>
		/// <returns>El nuevo fichero</returns>
		public override bool _PersonalizarFichero(){
			bool lbResult=false;
			
			if (base._PersonalizarFichero()){
				try{
					//Si no existe la carpeta de destino, la creamos. 
					string lcPath=_PathFile.Replace(_BaseReportStoredPath, Settings.Default.DirectorioReportsPersonalizado);

					// Takes everything up to the last backslash, so the path must contain one.
					string lcCarpeta = lcPath.Substring(0,lcPath.LastIndexOf(@"\")) + @"\";
					DirectoryInfo loDir = new DirectoryInfo(lcCarpeta);
					if (!loDir.Exists){
						loDir.Create();
					}

					String lcNewReport, lcReportBase;

					lcNewReport = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile));
					// A read-only "(BASE)" copy is kept next to the customised one so the original
					// can be restored if the user deletes it.
					lcReportBase = Path.Combine(_PathServer, Path.Combine(_IniPamReportStoredPath, _ReportFile.Replace(".srptpl", "(BASE).srptpl")));
					byte[] lbContent = File.ReadAllBytes(_PathFile);
					//Si no existe el nuevo fichero lo creamos
					if (!File.Exists(lcNewReport)){
						File.WriteAllBytes(lcNewReport, lbContent);
						// XOR toggles the read-only flag, so the result depends on the attributes
						// the new file already has.
						File.SetAttributes(lcNewReport, File.GetAttributes(lcNewReport)^FileAttributes.ReadOnly);	//Activamos attributo readnly
					}
					//Si no existe el fichero base lo guardamos para que si el usuario lo borra, en el siguiente open se recupere el original
					if (!File.Exists(lcReportBase)){
						File.WriteAllBytes(lcReportBase, lbContent);
						File.SetAttributes(lcReportBase, FileAttributes.ReadOnly);
					}
					// After copying, the report resolves to the customised folder.
					_cPathFolder =_IniPamReportStoredPath;
					lbResult = true;
				}
				catch(Exception toException){
					throw new Exception("No se ha podido copiar el report base a una ruta personalizada." + Environment.NewLine + toException.Message);
				}
			}
			
			return lbResult;
		}
	}
}
