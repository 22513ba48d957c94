/*
 * Resolves where a report file lives and manages copies of it. Subclasses supply the base folder,
 * the customized folder and the folder lookup, and this class combines them with a server root and
 * the file name. _ReadOnly, _PersonalizarFichero and _CanDelete compare the current full path with
 * the base folder to tell a shipped report from a customized one. _CreateNewReport copies a
 * vertical or horizontal template, taken from the customized folder or else the base folder, into
 * the temp directory and returns that path. Setting _ReportFile clears the cached folder, so the
 * next _PathFolder read resolves it again.
 */
using System;
using System.IO;

namespace brinoria.reports {

	/// <summary>
	/// Summary description for BaseReportPath.
	/// </summary>
	public abstract class BaseReportPath {


		/// <summary>
		/// _CreateNewReport picks one of these two template names according to the requested
		/// orientation.
		/// </summary>
		protected const String ReportTemplate = "template.template";
		protected const String ReportTemplateHorizontal = "template_horizontal.template";

		/// <summary>
		/// Ruta original del report (base) cargado
		/// </summary>
		public abstract	String _BaseReportStoredPath{get;}
		
		/// <summary>
		/// Ruta de los informes personalizados
		/// </summary> 
		public abstract	String _IniPamReportStoredPath{get;}
		
		protected string _cPathFolder = String.Empty;
		public abstract string _PathFolder{get;set;}
		
		/// <summary>
		/// The setter lowercases the value, so reads always return lowercase text.
		/// </summary>
		protected string _cUsuario = "";
		public string _Usuario{
			get{ return _cUsuario;}
			set{ _cUsuario = value.ToLower();}
		}

		protected string _cReportFile = String.Empty;
		/// <summary>
		/// The path is always derived from _PathFolder and _ReportFile, so assigning to this
		/// property has no effect.
		/// </summary>
		public virtual string _PathFile{
			get{
				return Path.Combine(_PathFolder, _ReportFile);
			}
			set{
			}
		}
		public virtual string _ReportFile{
			get{ return _cReportFile;}
			set{ 
				_cReportFile = value;
				// Clearing the cached folder makes the subclass's _PathFolder resolve the location
				// again for the new file name.
				_cPathFolder = "";
			}
		}
		
		public bool _ReadOnly{
			get{ 
				// True only when the file exists in the base folder and the current folder
				// resolves to that same base location, that is, when the shipped report is the one
				// open.
				string lcPathTextFile=Path.Combine(_PathServer, Path.Combine(_BaseReportStoredPath, _ReportFile));
				string lcPathFile=Path.Combine(_PathServer, Path.Combine(_PathFolder, _ReportFile));
				return (File.Exists(lcPathTextFile) && lcPathTextFile == lcPathFile);
			}
		}
		
		protected string _cPathServer = String.Empty;
		public string _PathServer{
			get{ return _cPathServer;}
			set{ _cPathServer = value;}
		}
		
		/// <summary>
		/// Crea un nuevo report copiando el report base especificado
		/// </summary>
		/// <param name="tcReportFile">el nombre del fichero para el report</param>
		/// <returns>true si se ha podido crear, false si no</returns>
		public virtual string _CreateNewReport(string tcReportFile, Report.TipoVerticalHorizontal toTipoVerticalHorizontal ){
			string lcTemplateReport, lcPathSource;
			string lcReport=string.Empty;

				lcTemplateReport = (toTipoVerticalHorizontal==(int)Report.TipoVerticalHorizontal.Vertical?ReportTemplate:ReportTemplateHorizontal);
				string lcPathFolderCustom = Path.Combine(_PathServer, _IniPamReportStoredPath);
				lcPathSource = Path.Combine(lcPathFolderCustom, lcTemplateReport);
				
				// If the customized folder has no template, _GetPathBase() with its empty default
				// file name gives the server's base folder instead.
				if (!File.Exists(lcPathSource)){
					lcPathFolderCustom=_GetPathBase();
					lcPathSource=Path.Combine(lcPathFolderCustom, lcTemplateReport);
				}
			
				// If neither folder holds the template, this throws with a message naming the
				// report and the folder that was searched.
				if (File.Exists(Path.Combine(lcPathFolderCustom, (toTipoVerticalHorizontal==(int)Report.TipoVerticalHorizontal.Vertical?ReportTemplate:ReportTemplateHorizontal)))){
					// Every '/' in the combined temp path becomes a space.
					lcReport = Path.Combine(Path.GetTempPath(), tcReportFile).Replace("/", " ");
					try{
						// The old copy is deleted first because File.Copy without the overwrite
						// flag throws when the target exists.
						if(File.Exists(lcReport)){
							File.Delete(lcReport);
						}
						File.Copy(lcPathSource, lcReport);
						// Resetting the attributes to Normal keeps the copy from inheriting a
						// read-only flag from the template.
						File.SetAttributes(lcReport, FileAttributes.Normal);
					}
					catch(Exception toException){
						throw new Exception("No se ha podido crear el nuevo report." + Environment.NewLine + toException.Message);
					}
				}
				else{
					throw new Exception("No se ha podido crear el nuevo report \"" + _ReportFile + "\" en \"" + lcPathFolderCustom +"\"." + Environment.NewLine + "El fichero base \"" + lcTemplateReport + "\" no existe.");
				}
			
			return lcReport;
		}

		
		public virtual bool _PersonalizarFichero(){
			bool lbResult=false;
			
			// Customizing is needed when the current path contains the base folder text or when
			// the file does not exist yet.
			if (_PathFile.Contains(_BaseReportStoredPath) || !File.Exists(_PathFile)){
				lbResult=true;
			}
			return lbResult;
		}
		
		public virtual string _GetPathFicheroPersonalizado(){ 
			// The base folder text is replaced by the customized folder text wherever it occurs in
			// the path.
			return _PathFile.Replace(_BaseReportStoredPath, _IniPamReportStoredPath);
		}
		
		public virtual string _GetPathBase(string tcReportBaseFile=""){
			return Path.Combine(_PathServer, Path.Combine(_BaseReportStoredPath, tcReportBaseFile));
		}
		
		protected virtual bool _CanDelete(){
			// Only an existing file outside the base folder may be deleted, so shipped reports are
			// kept.
			return (File.Exists(_PathFile) && !_PathFile.Contains(_BaseReportStoredPath));
		}
		
		/// <summary>
		/// Returns true even when nothing was deleted; it returns false only if File.Delete throws.
		/// </summary>
		public virtual bool _Delete(){
			bool lbResult=true;
			try {
				if (_CanDelete()) {
					File.Delete(_PathFile);
				}
			}
			catch(Exception) {
				lbResult=false;
			}
			
			return lbResult;
		}		
	}
}
