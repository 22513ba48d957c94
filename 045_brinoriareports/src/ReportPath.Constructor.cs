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
		// The override of _PersonalizarFichero this piece carried (another version's, copying to Settings'
		// folders) is left out: the first commit's ReportPath.cs keeps BaseReportPath's.
	}
}
