/*
 * Resolves reports stored per caja, empresa and user beneath the root personalizados folder,
 * falling back to the root base folder. ReportDinamicoPath instead takes its file path exactly as
 * the caller sets it.
 */
namespace brinoria.reports
{
	using System;
	using System.IO;


	public partial class ReportPath : BaseReportPath
	{
		public ReportPath()
		{
		}

		private string _lcCaja;
		private string _lcEmpresa;
		public const string _lcPamReportStoredPath = @"cajas\{0}\empresas\{1}\{2}";

		public string _Caja
		{
			get { return _lcCaja; }
			set { _lcCaja = value; }
		}

		public string _Empresa
		{
			get { return _lcEmpresa; }
			set { _lcEmpresa = value; }
		}

		public override string _BaseReportStoredPath
		{
			get { return @"reports\brinoria.reports\base"; }
		}

		public override string _IniPamReportStoredPath
		{
			get { return @"reports\brinoria.reports\personalizados"; }
		}

		public override string _PathFolder
		{
			get
			{
				bool lcFolderFind = false;

				if (string.IsNullOrEmpty(_cPathFolder))
				{
					// The search starts at the deepest folder and drops one segment per miss. For
					// caja C1, empresa E1 and user U1 it checks ...\cajas\C1\empresas\E1\U1, then
					// ...\E1, ...\empresas, ...\C1, ...\cajas and finally personalizados itself.
					// The length test stops once trimming goes above that root.
					string lcFolder = Path.Combine(_IniPamReportStoredPath, string.Format(_lcPamReportStoredPath, _Caja, _Empresa, _Usuario));
					while (lcFolder.Length >= _IniPamReportStoredPath.Length && !lcFolderFind)
					{
						if (File.Exists(Path.Combine(_PathServer, Path.Combine(lcFolder, _ReportFile))))
						{
							_cPathFolder = Path.Combine(_PathServer, lcFolder);
							lcFolderFind = true;
						}
						else { lcFolder = lcFolder.Substring(0, lcFolder.LastIndexOf(@"\")); }
					}

					if (!lcFolderFind)
					{
						_cPathFolder = Path.Combine(_PathServer, _BaseReportStoredPath);
					}
				}

				return _cPathFolder;
			}
			set
			{
				string lcPath = value.Trim().ToLower();
				// A value is kept only if _ReportFile exists inside it; otherwise the field
				// becomes empty and the next read searches again.
				_cPathFolder = (!string.IsNullOrEmpty(lcPath) && File.Exists(Path.Combine(_PathServer, Path.Combine(lcPath, _ReportFile))) ? Path.Combine(_PathServer, lcPath) : string.Empty);
			}
		}
	}

	/*
	* Report que tiene que estar en cualquier sitio
	*/
	public class ReportDinamicoPath : ReportPath
	{
		private string _cPathFile;
		public override string _PathFile
		{
			get { return _cPathFile; }
			set { _cPathFile = value; }
		}
	}
}
