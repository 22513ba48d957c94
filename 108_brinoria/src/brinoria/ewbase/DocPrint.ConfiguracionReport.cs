/*
 * Builds a Sage Reports report for the current document, picks what to do with it (print, preview,
 * export or edit) and which printer to use, and checks that the job can run. _CrearReport creates
 * the report from the report base name and sets its paths. It then collects filters from an
 * overridable parameter hook, from the document and from the TPV defaults. It fetches the document
 * data, sorts it by the selected fields, and lets the document adjust it if it can.
 * ValidatePrinting uses Obtener_accion to word its error messages. A failed validation resets the
 * export state. Mail bodies can come from a cached communication template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using brinoria.objetos;
using brinoria.usuario;
using brinoria.@global;
using brinoria.functions;
using brinoria.ewbase.Clases;
using brinoria.empresa;
using brinoria.tpv;
using brinoria.tpv.Clases;
using CallaBex.S50.Comunicados.Negocio.Clases;
using System.IO;
using System.Linq;
using Sage.O365Management;

namespace brinoria.ewbase
{
	public partial class DocPrint : brinoria.interficies.IDocPrint, brinoria.interficies.ISageReportDataSorteable
	{
		/// <summary>
		/// Event arguments that carry a single path. The parameterless constructor sets it to an
		/// empty string.
		/// </summary>
		public class ExportEventArgs : EventArgs
		{
			public string _Path { get; set; }

			public ExportEventArgs()
			{
				this._Path = "";
			}

			public ExportEventArgs(string TcPath)
			{
				this._Path = TcPath;
			}
		}

		public DocPrint()
		{
		}

		protected virtual string _GetBodyExtra()
		{
			return _Empresa._Mensaje_FactElec_Cuerpo.Trim();
		}
		public virtual void _ConfigureSendMail(SendMail sendmail)
		{

		}
		/// <summary>
		/// Order matters: the paths are set before the document is checked, so even a report with
		/// no document gets its paths and an empty filter list. Data is sorted before the edit
		/// provider sees it.
		/// </summary>
		public virtual Report _CrearReport()
		{
			var dt = new DataTable();
			Report r = null;
			System.Collections.Generic.List<FilterReportBase> filtros = new List<FilterReportBase>();
			// The file name is the report base lowercased plus ".report", e.g. "Factura" gives
			// "factura.report".
			r = new Report(_GetReportFileName(), dt);
			r._TableName = r._ReportTitle = _GetReportBase();
			r._ReportTitlePreview = _Documento?._ReportTitlePreview; //se necesita esta opción por si el titulo a maquillar quieres que se muestre distinto y no el nombre de la base de datos.
			r._Name = _Documento?._Nombre;
			r._FieldNameOnAutosizeForze = "descripcion";
			_ConfigurePath(r);
			if (_Documento != null)
			{
				r._TipoDocumento = _GetTipoDocumento();
				var dicFiltros = new System.Collections.Generic.Dictionary<string, object>();
				// The same dictionary filled by the hook goes to both the filter extraction and
				// the data query, so filters and data see the same parameters.
				_ConfigurarObtencionFiltros(ref dicFiltros);
				_GetFilters(_Documento, dicFiltros, ref filtros);
				var dtDatos = _Documento._Obtener_Datos_SageReports(dicFiltros);
				dtDatos = _OrdenarDatosSageReports(_GetCamposOrdenacion(), dtDatos);
				if (_Documento is ISageReportsEditDataProvider)
				{
					// Only documents that implement ISageReportsEditDataProvider get a last chance
					// to change the sorted table, with the same parameters.
					dtDatos = ((ISageReportsEditDataProvider)_Documento)._Modificar_Datos_SageReports(dtDatos, dicFiltros);
				}
				r._ReportData = dtDatos;
				r._WorksWithDivisa = _DivisaActiva;
			}
			r._Filtros = filtros;
			return r;
		}

		/// <summary>
		/// Leaves the mail as it is when no template code is set or the code matches no template
		/// row.
		/// </summary>
		private void ConfigurarPlantillaComunicado(SendMail loSendMail, string tcCliente, string tcProveedor, string tcClientePotencial)
		{
			if (string.IsNullOrWhiteSpace(_PlantillaComunicado))
			{
				return;
			}

			var row = ConfigurarPlantillaComunicadoCodigo(_PlantillaComunicado);
			if (row == null)
			{
				return;
			}

			var tcAsunto = Convert.ToString(row["asunto"]);
			var tcCuerpo = Convert.ToString(row["cuerpo"]);

			// The template subject replaces the current one only when it is not blank.
			loSendMail._Subject = !string.IsNullOrWhiteSpace(tcAsunto) ? tcAsunto : loSendMail._Subject;

			string tcCodigoNumeral = string.Empty;
			ComunicadosGenerar.ComunicaTipoFigura eFigura = ComunicadosGenerar.ComunicaTipoFigura.Cliente;

			// A potential client takes priority over a client, and a client over a supplier. If
			// all three are blank, an empty code is simulated with the Cliente figure.
			if (!string.IsNullOrWhiteSpace(tcClientePotencial))
			{
				tcCodigoNumeral = tcClientePotencial;
				eFigura = ComunicadosGenerar.ComunicaTipoFigura.ClientePotencial;
			}
			else if (!string.IsNullOrWhiteSpace(tcCliente))
			{
				tcCodigoNumeral = tcCliente;
				eFigura = ComunicadosGenerar.ComunicaTipoFigura.Cliente;
			}
			else if (!string.IsNullOrWhiteSpace(tcProveedor))
			{
				tcCodigoNumeral = tcProveedor;
				eFigura = ComunicadosGenerar.ComunicaTipoFigura.Proveedor;
			}
			ComunicadosGenerar laGeneradorComunicados = new ComunicadosGenerar(false);
			// Automatic email turns one-to-one template sending off; manual sending turns it on.
			laGeneradorComunicados._EnvioDocumentoEmailPorPlantillaUnoAUno = !_EmailAut;
			// The body is replaced only when the simulation reports success. Otherwise the
			// existing body is kept.
			if (laGeneradorComunicados._Simular(tcCodigoNumeral, eFigura, tcCuerpo))
			{
				loSendMail._Body = laGeneradorComunicados._ResultHtml;
			}
			laGeneradorComunicados = null;
		}

		/// <summary>
		/// Loads the templates once with _GetPlantillas(4) and caches them in
		/// _dtPlantillasComunicados for later calls. It returns the first row whose "codigo" equals
		/// the current _PlantillaComunicado, or null.
		/// </summary>
		private DataRow ConfigurarPlantillaComunicadoCodigo(string tcCodigo)
		{
			DataRow row = null;
			if (_dtPlantillasComunicados == null)
			{
				using (PlantillasComunicados loPlantillasComunicados = new PlantillasComunicados())
				{
					_dtPlantillasComunicados = loPlantillasComunicados._GetPlantillas(4);
				}
			}
			if (_dtPlantillasComunicados != null)
			{
				row = _dtPlantillasComunicados.AsEnumerable().Where(x => x.Field<string>("codigo") == _PlantillaComunicado).ToList().FirstOrDefault();
			}
			return row;
		}

		/// <summary>
		/// The custom path hook runs first; the server path from wc_iniservidor is always set
		/// afterwards.
		/// </summary>
		private void _ConfigurePath(Report toReport)
		{
			_ConfigureCustomPath(toReport);
			toReport._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
		}

		/// <summary>
		/// Copies the company, user and TPV till global variables into the report's path object,
		/// cast to ReportPath.
		/// </summary>
		protected virtual void _ConfigureCustomPath(Report toReport)
		{
			((ReportPath)toReport._Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			((ReportPath)toReport._Path)._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
			((ReportPath)toReport._Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
		}

		/// <summary>
		/// The first matching type check wins. Documents that match none get a default
		/// TipoDocumento.
		/// </summary>
		protected virtual brinoria.reports.TipoDocumento _GetTipoDocumento()
		{
			TipoDocumento oTipoDoc;

			if (_Documento is brinoria.docscompra.ewDocCompraPEDIDO) //Pedido de compra
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Pedicom);
			else if (_Documento is brinoria.docscompra.ewDocCompraALBARAN) //Albaran de compra
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Albacom);
			else if (_Documento is brinoria.docscompra.ewDocCompraFACTURA) //Factura de compra
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Factucom);

			else if (_Documento is brinoria.docscompra.ewDocCompraDEPOSITO)
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Depocom);
			else if (_Documento is brinoria.docscompra.ewDocCompraPROPUESTA)
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Precom);

			else if (_Documento is brinoria.docsven.obveVanDEPOSITO)
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Depoven);
			else if (_Documento is brinoria.docsven.obveVanPRESUP) //Presupuesto de venta
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Presuven);
			else if (_Documento is brinoria.docventatpv.obveVanTPV) //Cabecera Tiket TPV
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Ticket);
			else if (_Documento is brinoria.docsven.obveVanFRA) //Factura de venta
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Factuven);
			else if (_Documento is brinoria.docsven.obveVanPED) //Pedido de venta
				oTipoDoc = new TipoDocumento(TipoDocumento.eTipoDocumento.Pediven);
			else
				oTipoDoc = new TipoDocumento();

			return oTipoDoc;
		}

		/// <summary>
		/// Keeps only fields that are selected and have a non-empty name. A null list gives an
		/// empty list, not null.
		/// </summary>
		private List<CampoOrdenacion> _GetCamposOrdenacion()
		{
			var result = new List<CampoOrdenacion>();
			if (_CamposOrdenacion != null)
			{
				result = _CamposOrdenacion.Where(loCampo => loCampo._Seleccionado && !string.IsNullOrEmpty(loCampo._Campo)).ToList();
			}
			return result;

		}

		protected virtual string _GetReportBase()
		{
			return _Documento?._ReportBase;
		}

		public string _ReportBase
		{
			get { return _GetReportBase(); }
		}

		public System.Collections.Generic.List<FiltroImpresion> _FiltrosDocumentosImpresion
		{
			get
			{
				return _oFiltrosDocumentosImpresion;
			}
			set
			{
				_oFiltrosDocumentosImpresion = value;
			}
		}

		/// <summary>
		/// Starts from preview or direct print. Export, or any email recipient, switches to the
		/// chosen format, with PDF for any format not listed. Edit mode overrides everything.
		/// Example: preview on, recipient set, format Html gives html.
		/// </summary>
		protected virtual Report.ReportAction Obtener_accion()
		{
			var eAccion = (_Vista_Preliminar) ? Report.ReportAction.preview : Report.ReportAction.prn;
			//Exportamos dependiendo del tipo elegido
			if (_Exportar || (!String.IsNullOrEmpty(_Destinatario_Email)))
			{
				switch (_Formato_exportacion)
				{
					case eFormato_exportacion.Excel:
						eAccion = Report.ReportAction.xls;
						break;

					case eFormato_exportacion.Excel_xlsx:
						eAccion = Report.ReportAction.xlsx;
						break;

					case eFormato_exportacion.Html:
						eAccion = Report.ReportAction.html;
						break;

					case eFormato_exportacion.Xml:
						eAccion = Report.ReportAction.xml;
						break;

					case eFormato_exportacion.txt:
						eAccion = Report.ReportAction.txt;
						break;

					case eFormato_exportacion.CSV:
						eAccion = Report.ReportAction.csv;
						break;

					default:
						eAccion = Report.ReportAction.pdf;
						break;
				}
			}
			if (_EditMode)
			{
				eAccion = Report.ReportAction.edit;
			}

			return eAccion;
		}

		/// <summary>
		/// The printer is resolved in order: the TPV printer linked to the terminal, then the
		/// terminal's IMPRESORA column, then the user's per-report setting. An empty string means
		/// none was found.
		/// </summary>
		protected string Obtener_impresora()
		{

			string cPrinter = "";
			string cRutaReport = "";
			System.Data.DataTable ldtBD = new System.Data.DataTable();

			if (_Terminal._ExisteRegistro)
			{
				//Miramos si el directorio esta configurado
				if (!string.IsNullOrEmpty(_ReportBaseEW))
					cRutaReport = _ReportBaseEW;
				else if (_Documento != null)
					cRutaReport = _Documento._ReportBase;

				if (string.IsNullOrEmpty(cPrinter))
				{
					//Obtencion de impresora para tpv
					var cImpresoraTpv = "";
					// With HERCONFTPV set, the printer is the IMPRESORA2 of the current till
					// (wc_cajatpv). Otherwise it is the printer coded in IMPNORM. Single quotes
					// are doubled so the value stays inside the SQL literal.
					if (Convert.ToBoolean(_Terminal._Campo("HERCONFTPV")))
					{
						cImpresoraTpv = $"SELECT  i.GUID_ID FROM {DB.SQLDatabase("TPV", "IMPRESOR")} i INNER JOIN {DB.SQLDatabase("TPV", "CAJAS")} c ON i.CODIGO = c.IMPRESORA2 WHERE c.CODIGO = '{Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Replace("'", "''")}' ";
					}
					//sino es hacer instalación de impresora primero
					else if (!string.IsNullOrEmpty(_Terminal._Campo("IMPNORM").ToString().Trim()))
					{
						cImpresoraTpv = $"SELECT  i.GUID_ID FROM {DB.SQLDatabase("TPV", "IMPRESOR")} i WHERE i.CODIGO = '{Convert.ToString(_Terminal._Campo("IMPNORM")).Replace("'", "''")}' ";
					}

					if (!string.IsNullOrEmpty(cImpresoraTpv))
					{
						ldtBD = new System.Data.DataTable();
						brinoria.db.DB.SQLExec(cImpresoraTpv, ref ldtBD);

						if (ldtBD.Rows.Count > 0)
						{
							Impresora oImpresora = new Impresora();
							// Only the first GUID found is used. The driver name is derived from
							// the printer's local name when that name is not empty.
							oImpresora._Load(Convert.ToString(ldtBD.Rows[0][0]));

							if (!string.IsNullOrEmpty(oImpresora._Nombre_Local))
							{
								cPrinter = brinoria.functions.FUNCTIONS._GetPrinterDriver(oImpresora._Nombre_Local);
							}
						}
					}

					// Falls back to the terminal's own printer column, with trailing spaces
					// removed.
					if (string.IsNullOrEmpty(cPrinter))
					{
						//Terminal
						cPrinter = Convert.ToString(_Terminal._Campo("IMPRESORA")).TrimEnd();
					}
				}
			}

			// Reached when the terminal yields nothing or does not exist. The SAGEREPORTS lookup
			// is keyed by user and template id when a template is set, otherwise by user and
			// lowercased report file name.
			if (string.IsNullOrWhiteSpace(cPrinter))
			{
				//USUARIO
				object obj;
				string cPrinterUsuario = "";
				if (!string.IsNullOrEmpty(_Template))
				{
					obj = DB.SQLValor("SAGEREPORTS", new string[] { "USUARIO", "ID_REPLAN" }, new object[] { Usuario._This._Codigo, _Template }, "IMPRESORA", "COMUNES");
					cPrinterUsuario = Convert.ToString(obj);
				}
				else
				{
					obj = DB.SQLValor("SAGEREPORTS", new string[] { "USUARIO", "LOWER(REPORT)" }, new object[] { Usuario._This._Codigo, _GetReportFileName() }, "IMPRESORA", "COMUNES");
					cPrinterUsuario = Convert.ToString(obj);
				}

				if (!string.IsNullOrWhiteSpace(cPrinterUsuario))
				{
					cPrinter = cPrinterUsuario.TrimEnd();
				}
			}

			return cPrinter;
		}

		/// <summary>
		/// Looks up the printer in IMP_REPS by terminal code, comparing tcDocumento against the
		/// upper-cased INFORME column.
		/// </summary>
		public string _ObtenerImpresoraRes(string tcDocumento)
		{
			return Convert.ToString(DB.SQLValor("IMP_REPS", new string[] { "TERMINAL", "UPPER(INFORME)" }, new object[] { _Terminal._Codigo, tcDocumento }, "IMPRESORA", "COMUNES")); ;
		}

		/// <summary>
		/// Document filters are added first. Because keys already present are skipped, a document
		/// filter wins over a TPV default with the same key. The result comes from the second call.
		/// </summary>
		protected bool _GetFilters(ISageReportsFilterProvider toOrigen, Dictionary<string, object> toParams, ref List<FilterReportBase> tlisFiltros)
		{
			var ldiFiltros = toOrigen._Obtener_Filtros_SageReports(toParams);
			_AddFiltersFromDicctionary(ldiFiltros, ref tlisFiltros);

			var ldiFiltrosDefecto = ReportTPV._ObtenerFiltrosDefecto();

			return _AddFiltersFromDicctionary(ldiFiltrosDefecto, ref tlisFiltros);
		}

		/// <summary>
		/// Null values and keys already in the list are skipped. The key list is taken once, before
		/// the loop. Ready-made FilterReportBase values are added as they are. Strings, Int32,
		/// Int16 and bool become Normal filters with their string form (true gives "True"). Any
		/// other type, such as decimal or DateTime, throws ArgumentException. The result is always
		/// true.
		/// </summary>
		protected bool _AddFiltersFromDicctionary(Dictionary<string, object> toDiccionario, ref List<FilterReportBase> toFiltros)
		{
			bool lbFiltros = true;

			var aFiltrosClave = toFiltros.Select(loFiltro => loFiltro._Key).ToList();
			foreach (var item in toDiccionario)
			{
				if (!aFiltrosClave.Contains(item.Key) && item.Value != null)
				{
					Type tipoDatos = item.Value.GetType();
					if (item.Value is FilterReportBase)
					{
						toFiltros.Add((FilterReportBase)item.Value);
					}
					else if (tipoDatos == typeof(String) || tipoDatos == typeof(System.Int32) || tipoDatos == typeof(System.Int16) || tipoDatos == typeof(bool))
					{
						toFiltros.Add(new FilterReport(item.Key, Convert.ToString(item.Value), FilterReportBase.TypeFilter.Normal));
					}
					else
					{
						throw new System.ArgumentException(string.Format("Tipo de datos del filtro {0}  no soportado. Tipo: {1}", item.Key, tipoDatos.ToString()));
					}
				}
			}

			return lbFiltros;
		}

		/// <summary>
		/// Public entry to the overridable hook that fills the parameters used for both filters and
		/// data.
		/// </summary>
		public void _ConfigurarObtencionFiltros(ref Dictionary<string, object> toDiccionario)
		{
			_Configurar_obtencion_filtros(ref toDiccionario);
		}

		protected virtual void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
		{

		}

		/// <summary>
		/// Gives an empty name without a document, so the file name becomes ".report".
		/// </summary>
		protected virtual string _GetReportName()
		{
			if (_Documento == null) return "";
			return _Documento._ReportBase;
		}

		public virtual string _GetReportFileName()
		{
			return string.Format("{0}.report", _GetReportName().ToLower());
		}

		public virtual void _ObtenerConfigurarionOpcionesImpresionMultiple()
		{

		}

		/// <summary>
		/// Only Excel, HTML and XML have their own mapping. Every other export type becomes PDF.
		/// </summary>
		public eFormato_exportacion _Obtener_formato_exportacion(ewTiposExportacion teTipo)
		{
			eFormato_exportacion teFormato;
			switch (teTipo)
			{
				case ewTiposExportacion.Excel:
					teFormato = eFormato_exportacion.Excel;
					break;

				case ewTiposExportacion.HTML:
					teFormato = eFormato_exportacion.Html;
					break;

				case ewTiposExportacion.XML:
					teFormato = eFormato_exportacion.Xml;
					break;

				default:
					teFormato = eFormato_exportacion.Pdf;
					break;
			}

			return teFormato;
		}
		/// <summary>
		/// These flags are read from global variables when each instance is created.
		/// </summary>
		protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
		protected bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
		protected bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
		protected bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
		protected bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
		private string _cPrinter = "";
		private String _cRutaFichero = "";
		private String _cDestinatario_Email = "";
		private string _cPlantillaComunicado = "";
		private bool _lIVA_Desglosado = true;
		private bool _lValorado = true;
		protected String xoe = "";

		private System.Collections.Generic.List<FiltroImpresion> _oFiltrosDocumentosImpresion = new System.Collections.Generic.List<FiltroImpresion>();
		protected string _cReportBaseEW = "";

		/// <summary>
		/// Number masks are built from the global mask dictionary at construction, one for each
		/// kind of quantity.
		/// </summary>
		private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
		private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
		protected ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
		protected ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
		protected ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
		protected ewMascara _oMascaraCajas = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));

		/// <summary>
		/// On failure the report, template code and export flag are cleared so the next attempt
		/// starts fresh. _ErrorMessage keeps the reason.
		/// </summary>
		public bool _ValidatePrinting()
		{
			if (!ValidatePrinting())
			{
				_Reset();
				return false;
			}
			return true;
		}

		protected virtual void _Reset()
		{
			_oReport = null;
			_PlantillaComunicado = "";
			_Exportar = false;
		}
		private string _cErrorMessage = "";
		/// <summary>
		/// Checks run in order and stop at the first problem: Sage Reports is installed, the report
		/// file exists, then, only when exporting, the target path.
		/// </summary>
		protected virtual bool ValidatePrinting()
		{
			_ErrorMessage = "";
			if (!Report.IsSageReportInstaled())
			{
				_ErrorMessage = "No se puede realizar " + GetAccion() + "." + System.Environment.NewLine + "Sage Reports no está intalado.";
			}
			else if (!System.IO.File.Exists(_Report?._Path?._PathFile))
			{
				_ErrorMessage = "No se puede realizar " + GetAccion() + ", el fichero del report " + _Report?._ReportFile?.ToUpper() + " no existe.";
			}
			else if (_Exportar)
			{
				// When the target folder is missing but an email recipient is set, the file is
				// moved to the company export folder with the same name. Example: a missing folder
				// with "fact.pdf" becomes the export folder plus "fact.pdf".
				if (!String.IsNullOrEmpty(_Ruta_Fichero) && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(_Ruta_Fichero)))
				{
					if (!String.IsNullOrEmpty(_Destinatario_Email))
					{
						if (System.IO.Directory.Exists(EW_GLOBAL._Ruta_Exportacion_Docs()))
						{
							//Si falta la ruta del fichero durante la exportación por mail(los documentos enviados por mail son sin papel y hay que poner su ruta por defecto 
							_Ruta_Fichero = System.IO.Path.Combine(EW_GLOBAL._Ruta_Exportacion_Docs(), System.IO.Path.GetFileName(_Ruta_Fichero));
						}
						else
						{
							_ErrorMessage = "La ruta de exportación configurada en el mantenimiento de empresa es incorrecta.";
						}
					}
					else
					{
						_ErrorMessage = "No se puede realizar " + GetAccion() + ", el path del fichero de exportación " + System.IO.Path.GetDirectoryName(_Ruta_Fichero) + " no existe.";
					}
				}
				else if (string.IsNullOrEmpty(_Ruta_Fichero))
				{
					// An empty path is rejected only when exporting. A non-empty path whose folder
					// exists passes.
					_ErrorMessage = "La ruta de exportación no puede estar vacia.";
				}
			}

			// Validation succeeds exactly when no message was set.
			return string.IsNullOrEmpty(_ErrorMessage);
		}

		/// <summary>
		/// Gives the Spanish noun phrase used in error messages. prn and PRINT_DIALOG share "la
		/// impresión", and every export action falls to "la exportación".
		/// </summary>
		private string GetAccion()
		{
			string accion;
			switch (Obtener_accion())
			{
				case Report.ReportAction.prn:
				case Report.ReportAction.PRINT_DIALOG:
					accion = "la impresión";
					break;

				case Report.ReportAction.preview:
					accion = "la previsualización";
					break;

				case Report.ReportAction.edit:
					accion = "la edición";
					break;

				default:
					accion = "la exportación";
					break;
			}
			return accion;
		}
	}
}
