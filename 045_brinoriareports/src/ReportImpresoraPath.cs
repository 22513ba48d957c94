namespace brinoria.reports
{
	using System.IO;


	/*
	* Report que tiene que estar en una carpeta para una impresora en concreto.
	*/
	public class ReportImpresoraPath : BaseReportPath
	{
		/// <summary>
		/// Printer code selecting a customized subfolder; empty means the root customized folder.
		/// </summary>
		private string _lcCodigoImpresora;

		public ReportImpresoraPath()
		{
			_CodigoImpresora = "";
		}

		public string _CodigoImpresora
		{
			get { return _lcCodigoImpresora; }
			set { _lcCodigoImpresora = value; }
		}

		public override string _BaseReportStoredPath
		{
			get { return @"reports\brinoria.reports\impresoras\base\"; }
		}

		public override string _IniPamReportStoredPath
		{
			get { return @"reports\brinoria.reports\impresoras\personalizados\"; }
		}

		public override string _PathFolder
		{
			get
			{
				if (string.IsNullOrEmpty(_cPathFolder))
				{
					// Primero: cogemos el path del report personalizado de la impresora
					string lcPath = Path.Combine(_PathServer, (!string.IsNullOrEmpty(_CodigoImpresora) ? Path.Combine(_IniPamReportStoredPath, _CodigoImpresora) : _IniPamReportStoredPath));
					if (File.Exists(Path.Combine(lcPath, _ReportFile)))
					{
						_cPathFolder = lcPath;
					}
					else
					{
						// Returned even if the report is not in the base folder.
						_cPathFolder = Path.Combine(_PathServer, _BaseReportStoredPath);
					}
				}

				return _cPathFolder;
			}
			set {}
		}
	}
}
