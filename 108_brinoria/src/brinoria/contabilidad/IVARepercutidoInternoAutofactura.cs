/*
 * Prints an internal self-billed invoice for supplier VAT (IVA or IGIC) entries and feeds its
 * header fields and detail rows to a report. The print object's `_Configurar_obtencion_filtros`
 * turns the selected invoice row into a parameter dictionary. `_Obtener_Filtros_SageReports` uses
 * those parameters to query the tax rows, the carriage costs and lookup values, and builds the
 * header fields and totals. It also stores the tax rows and the first invoice number in fields
 * that `_Obtener_Datos_SageReports` and `QueryArticulos` read later, so it must run before them.
 * `_Show_Print` shows the print-options dialog and copies the user's choices back onto the print
 * object.
 */
namespace brinoria.contabilidad
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;

	using brinoria.db;
	using brinoria.@global;
	using brinoria.ewbase;
	using brinoria.enumerations;
	using brinoria.formul.Forms;
	using brinoria.functions;
	using brinoria.interficies;

	/// <summary>
	/// Document side of the pair. It supplies report parameters and data, while
	/// `DocPrintAutorepercutidas` holds the print settings and the source invoice row.
	/// </summary>
	public class IVARepercutidoInternoAutofactura : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
	{
		/// <summary>
		/// Print object that owns the number masks and output settings. Several methods read this
		/// field directly instead of going through `_DocPrint`, so the object must already exist
		/// through the `_DocPrint` getter or setter before they run.
		/// </summary>
		private DocPrintAutorepercutidas _oDocPrint;
		/// <summary>
		/// Captured once when the instance is built and never refreshed, so `_Fecha` keeps showing
		/// the creation day even if the object lives past midnight.
		/// </summary>
		private readonly DateTime _privateFecha = DateTime.Today;
		public string _Fecha => string.Format("{0:dd/MM/yy}", this._privateFecha);
		/// <summary>
		/// First `numfra` read from the tax rows in `_Obtener_Filtros_SageReports`;
		/// `QueryArticulos` filters delivery notes by it.
		/// </summary>
		private string _cNumFra = string.Empty;

		/// <summary>
		/// Tax rows kept from `_Obtener_Filtros_SageReports`; `_Obtener_Datos_SageReports` turns
		/// each one into a tax line. The field stays null until the filters have been built.
		/// </summary>
		private DataRowCollection _rowIvaSoportadoList;

		private string _privateEmpresa = "";
		public string _Empresa
		{
			get => this._privateEmpresa;
			set => this._privateEmpresa = value;
		}

		private string _privateNombre = "FA";
		public string _Nombre
		{
			get => this._privateNombre;
			set => this._privateNombre = value;
		}

		private string _privateReportBase = "Autofactura";
		public string _ReportBase
		{
			get => this._privateReportBase;
			set => this._privateReportBase = value;
		}

		private string _privateReportTitlePreview = "Factura interna autorepercutida";
		public string _ReportTitlePreview
		{
			get => this._privateReportTitlePreview;
			set => this._privateReportTitlePreview = value;
		}
		/// <summary>
		/// Created lazily with this document as the constructor argument, so the print object can
		/// call back into `_Show_Print`. The setter casts, so only a `DocPrintAutorepercutidas` can
		/// be assigned.
		/// </summary>
		public IDocPrint _DocPrint
		{
			get
			{
				if (this._oDocPrint == null)
					this._oDocPrint = (DocPrintAutorepercutidas)Activator.CreateInstance(typeof(DocPrintAutorepercutidas), this);
				return this._oDocPrint;
			}
			set => this._oDocPrint = (DocPrintAutorepercutidas)value;
		}

		/// <summary>
		/// Reads and writes the printer on the print object and creates that object on first use
		/// through `_DocPrint`.
		/// </summary>
		public string _Printer
		{
			get => ((DocPrint)this._DocPrint)._Printer;
			set => ((DocPrint)this._DocPrint)._Printer = value;
		}

		/// <summary>
		/// Chooses which tax query `QueryIVASoportado` builds. `_Obtener_Filtros_SageReports`
		/// overwrites it from the supplier record before that query is built.
		/// </summary>
		private bool privateProveedorComunitario = true;
		public bool _ProveedorCumunitario
		{
			get => this.privateProveedorComunitario;
			set => this.privateProveedorComunitario = value;
		}

		public IVARepercutidoInternoAutofactura()
		{
		}

		/// <summary>
		/// Builds the report header fields from the parameter dictionary. Every key that
		/// `_Configurar_obtencion_filtros` adds must be present, or the indexer throws. The method
		/// also fills the two fields that the data side depends on.
		/// </summary>
		public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
		{
			var diccionario = new Dictionary<string, object>
			{
				{ "wc_direccion_empresa", EW_GLOBAL._GetVariable("wc_empdireccion").ToString() },
				{ "wc_nombre_empresa", EW_GLOBAL._GetVariable("wc_empnombre1").ToString().TrimEnd() },
				{ "wc_cif_empresa", EW_GLOBAL._GetVariable("wc_empcif").ToString() },
				{ "wc_nombre_proveedor", tdicParametros["nombre"].ToString().TrimEnd() },
				{ "wc_direccion_proveedor", tdicParametros["direccion"].ToString().TrimEnd() },
				{ "wc_cif_proveedor", tdicParametros["cif"].ToString().TrimEnd() },
				{ "wc_poblacion_proveedor", tdicParametros["codigo_postal"].ToString().TrimEnd() +
				                    " "  + tdicParametros["poblacion"].ToString().TrimEnd() +
				                    " "  + tdicParametros["provincia"].ToString().TrimEnd() },
				{ "wc_autofactura", tdicParametros["autofactura"].ToString().Trim() },
				{ "wc_factura", tdicParametros["factura"].ToString() },
				{ "wc_num_registro", tdicParametros["numero_registro_iva"].ToString() },
				{ "wc_fecha", Convert.ToDateTime(tdicParametros["fecha_recepcion"]).ToString("dd/MM/yyyy") }
			};

			// Looks up the currency name for the code in "divisa".
			var cNombreMoneda = DB.SQLValor("MONEDA", "CODIGO", tdicParametros["divisa"].ToString(), "NOMBRE", "GESTION").ToString().TrimEnd();

			diccionario.Add("wc_nombremoneda", cNombreMoneda);
			diccionario.Add("wc_cambio", tdicParametros["cambio"].ToString());

			// The `NUMFRA` key is matched right-aligned in ten characters, so an autofactura of
			// "123" is searched as seven spaces followed by "123".
			var cConcepto = Convert.ToString(DB.SQLValor("FRACEE", new[] { "EMPRESA", "PROVEEDOR", "NUMFRA" }, new object[] { EW_GLOBAL._GetVariable("wc_empresa").ToString(), tdicParametros["cuenta"].ToString(), tdicParametros["autofactura"].ToString().PadLeft(10, ' ') }, "CONCEPTO", "GESTION"));
			diccionario.Add("wc_concepto", cConcepto);

			// True only when the supplier's `COMUNITARI` value is exactly 2. It must be set here,
			// before the tax query below is built, because that query branches on it.
			var ProveedorComunitario = Convert.ToUInt32(DB.SQLValor("PROVEED", "CODIGO", tdicParametros["cuenta"].ToString(), "COMUNITARI", "GESTION")) == 2;
			this._ProveedorCumunitario = ProveedorComunitario;

			var lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));

			var nTotalBaseDivisa = 0m;
			var nTotalBase = 0m;
			var nTotalContra = 0m;
			var nTotalContraDivisa = 0m;
			var cTipoIvaIgic = string.Empty;

			DataTable dtIvaSoportado = new DataTable();
			var cNumFra = string.Empty;

			// Loads the tax rows for this supplier and autofactura. Their order and content depend
			// on the branch chosen in `QueryIVASoportado`.
			DB.SQLExec(QueryIVASoportado(tdicParametros), ref dtIvaSoportado, 0, false);

			cTipoIvaIgic = lIgic ? "IGIC" : "IVA";
			// Kept even when empty, so `_Obtener_Datos_SageReports` then adds no tax lines.
			this._rowIvaSoportadoList = dtIvaSoportado.Rows;

			// With rows, the dates come from the first tax row. Without rows, they fall back to
			// the dates passed in the parameters.
			if (dtIvaSoportado.Rows.Count > 0)
			{
				diccionario.Add("wc_fecha_recepcion", Convert.ToDateTime(dtIvaSoportado.Rows[0]["fecha"]).ToString("dd/MM/yyyy"));
				diccionario.Add("wc_fecha_deduccion", Convert.ToDateTime(dtIvaSoportado.Rows[0]["fecha_asi"]).ToString("dd/MM/yyyy"));

				// Only the first row's `numfra` is captured. The amounts, however, add up over
				// every row.
				foreach (DataRow row in dtIvaSoportado.Rows)
				{
					if (string.IsNullOrEmpty(cNumFra))
					{
						cNumFra = Convert.ToString(row["numfra"]);
						this._cNumFra = cNumFra;
					}
					// The currency total and the currency invoice total both start as the summed
					// currency bases. Only the invoice total later gains the carriage amount.
					nTotalBaseDivisa += Convert.ToDecimal(row["basediv"]);
					nTotalContraDivisa += Convert.ToDecimal(row["basediv"]);
					nTotalBase += Convert.ToDecimal(row["bimpo"]);
					// The settlement total adds base, surcharge and tax per row. For example, rows
					// with base 100 and 50, tax 21 and 10.5 and no surcharge give a base total of
					// 150 and a settlement total of 181.5.
					nTotalContra += Convert.ToDecimal(row["bimpo"]) + Convert.ToDecimal(row["recargo"]) + Convert.ToDecimal(row["IVA"]);

				}

				// Replaces the "factura" parameter with the invoice number found in the tax rows.
				if (!string.IsNullOrEmpty(cNumFra))
				{
					diccionario["wc_factura"] = cNumFra;
				}

				// Carriage costs are added only when the first grouped carriage row has `INC_PP`
				// false and `IVA_INC` true. Any further albaran rows are not examined.
				var strSqlPortes = this.QueryPortes(tdicParametros);
				var portesDT = new DataTable();
				DB.SQLExec(strSqlPortes, ref portesDT,0, false);
				if (portesDT.Rows.Count > 0 && !Convert.ToBoolean(portesDT.Rows[0]["INC_PP"]) && Convert.ToBoolean(portesDT.Rows[0]["IVA_INC"]))
				{
					nTotalContraDivisa += Convert.ToDecimal(portesDT.Rows[0]["ImporteDiv"]);
					nTotalBase += Convert.ToDecimal(portesDT.Rows[0]["Importe"]);
					nTotalContra += Convert.ToDecimal(portesDT.Rows[0]["Importe"]);
				}
			}
			else
			{
				// No tax rows were found, so the reception and booking dates are taken from the
				// invoice parameters.
				diccionario.Add("wc_fecha_recepcion", Convert.ToDateTime(tdicParametros["fecha_recepcion"]).ToString("dd/MM/yyyy"));
				diccionario.Add("wc_fecha_deduccion", Convert.ToDateTime(tdicParametros["fecha_asiento"]).ToString("dd/MM/yyyy"));
			}

			// Field captions follow the tax kind chosen by `wl_igic`, for example "NUM. IDENTIF.
			// IGIC:" when that flag is on.
			var lCaptionsXTipoIVa = "NUM. IDENTIF. " + cTipoIvaIgic + ":";
			diccionario.Add("wc_titulo_cif_empresa", lCaptionsXTipoIVa);
			diccionario.Add("wc_titulo_cif_proveedor", lCaptionsXTipoIVa);

			lCaptionsXTipoIVa = "NUM. REGISTRO " + cTipoIvaIgic + ":";
			diccionario.Add("wc_titulo_num_registro", lCaptionsXTipoIVa);

			// All four totals are formatted with the print object's amount mask through the field,
			// so `_oDocPrint` must not be null here.
			diccionario.Add("wc_importe", nTotalBaseDivisa.ToString(_oDocPrint._Mascara_Importes._Mascara_Net));
			diccionario.Add("wc_total_factura", nTotalContraDivisa.ToString(_oDocPrint._Mascara_Importes._Mascara_Net));
			diccionario.Add("wc_total_contravalor", nTotalBase.ToString(_oDocPrint._Mascara_Importes._Mascara_Net));
			diccionario.Add("wc_total_liquidacion", nTotalContra.ToString(_oDocPrint._Mascara_Importes._Mascara_Net));

			return diccionario;
		}

		/// <summary>
		/// Builds the detail table: the delivery-note lines from `QueryArticulos`, then one tax
		/// line per stored tax row. It depends on `_Obtener_Filtros_SageReports` having already set
		/// `_rowIvaSoportadoList` and `_cNumFra`.
		/// </summary>
		public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
		{
			var dtReturn = new DataTable();
			DB.SQLExec(this.QueryArticulos(tdicParametros), ref dtReturn, 0, false);

			dtReturn.Columns["articulo"].Caption = "Nombre del artículo";
			dtReturn.Columns["cuota"].Caption = "Cuota";
			dtReturn.Columns["unidades"].Caption = "Unidades";

			// Passes the unit mask to the report through the column's extended properties. Each
			// call builds a new table, so the key is added only once.
			dtReturn.Columns["unidades"].ExtendedProperties.Add("Mascara", this._oDocPrint._Mascara_Unidades._Mascara_Net);

			Decimal nRecargo;
			nRecargo = 0m;

			String cCuota = string.Empty;
			String cIvaRecargo = string.Empty;
			String cTipo = string.Empty;

			var cTipoIvaIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) ? "IGIC" : "IVA";

			// Each tax row becomes one line with `numero` 0. The text names the tax and its
			// percentage, and the `cuota` column holds the formatted amount.
			foreach (DataRow tcRow in _rowIvaSoportadoList)
			{
				DataRow rowReturn = dtReturn.NewRow();
				nRecargo = Convert.ToDecimal(tcRow["recargo"]);
				cCuota = Convert.ToDecimal(tcRow["Iva"]).ToString(this._oDocPrint._Mascara_Importes._Mascara_Net);
				// With a surcharge, the amount reads as the tax and the surcharge joined by " - ".
				// For tax 21 and surcharge 5.2 that is both values in the amount mask separated by
				// " - ".
				if (nRecargo != 0m)
				{
					cCuota = cCuota + " - " + nRecargo.ToString(this._oDocPrint._Mascara_Importes._Mascara_Net);
				}
				// The label adds " - Rec." and the surcharge percentage only when the surcharge
				// amount is nonzero, then always ends with " s/Total contra:".
				cTipo = "Cuota de " + cTipoIvaIgic + " " + this._oDocPrint._Mascara_Porcentajes.StringFormatNet(Convert.ToDecimal(tcRow["porcen_iva"]));
				if (nRecargo != 0m)
				{
					cTipo = cTipo + " - Rec. " + this._oDocPrint._Mascara_Porcentajes.StringFormatNet(Convert.ToDecimal(tcRow["porcen_rec"]));
				}

				cTipo += " s/Total contra:";

				rowReturn["numero"] = 0;
				rowReturn["articulo"] = cTipo;
				rowReturn["cuota"] = cCuota;
				dtReturn.Rows.Add(rowReturn);
			}

			// An empty result still gets one blank row, so the report always has at least one
			// detail row.
			if (dtReturn.Rows.Count == 0)
			{
				dtReturn.Rows.Add(dtReturn.NewRow());
			}

			return dtReturn;
		}

		/// <summary>
		/// Returns true without showing anything when the print screen is turned off. Otherwise it
		/// returns true only when the dialog closes with OK, and false on cancel or when no report
		/// file is set.
		/// </summary>
		public bool _Show_Print(int tnAbrirEn = 1)
		{
			// This getter rereads the `wl_sage50` setting on every access, so a value assigned
			// earlier does not survive.
			if (this._oDocPrint._PresentarPantallaImpresion)
			{
				if (!string.IsNullOrEmpty(this._oDocPrint._GetReportFileName()))
				{
					// Resolves and, if needed, creates the export folder before the dialog opens,
					// so the dialog starts with an existing path.
					var cRuta = this._ExportFolder(this._DocPrint);
					var oFrmReportAction = new frmReportAction()
					{
						_ReportBase = this._oDocPrint._ReportBase,
						_Nombre = this._Nombre,
						_Printer = this._Printer,
						_FilePath = cRuta,
						_ImpresionNormalMultiple = this._oDocPrint._ImpresionNormalMultiple,
						_UserControlAdicional = this._oDocPrint._UserControlAdicional,
						_PrinterCopies = 0,
						_MostrarExportacionCSV = false,
						_MostrarOpcionColores = false,
						_CargaValoresSageReports = false,
						_ShowEditMode = false,
						_ShowVistaPreliminar = (this._oDocPrint._ImpresionNormalMultiple == ImpresionNormalMultiple.Normal),
						_ShowExport = true
					};

					oFrmReportAction._ShowDialog();
					// On OK, the user's copies, path, preview flag, printer, edit mode and colour
					// option are all written back onto the print object for the later print step.
					if (oFrmReportAction.DialogResult == DialogResult.OK)
					{
						this._oDocPrint._Numero_Copias = oFrmReportAction._PrinterCopies;
						this._oDocPrint._Ruta_Fichero = oFrmReportAction._FilePath;
						this._oDocPrint._Vista_Preliminar = (oFrmReportAction._Action == brinoria.reports.Report.ReportAction.preview);
						this._oDocPrint._Printer = oFrmReportAction._Printer;
						// Export is on only outside edit mode and for actions other than none,
						// Email, edit, preview and htmlPrn, which leaves the file formats and prn.
						this._oDocPrint._Exportar = (!oFrmReportAction._EditMode && oFrmReportAction._Action != brinoria.reports.Report.ReportAction.none && oFrmReportAction._Action != brinoria.reports.Report.ReportAction.Email && oFrmReportAction._Action != brinoria.reports.Report.ReportAction.edit && oFrmReportAction._Action != brinoria.reports.Report.ReportAction.preview && oFrmReportAction._Action != brinoria.reports.Report.ReportAction.htmlPrn);
						this._oDocPrint._EditMode = oFrmReportAction._EditMode;
						this._oDocPrint._FieldRandomBackColor = oFrmReportAction._FieldRandomBackColor;

						// Pdf is the default, so the pdf, prn and rtf actions, and any action not
						// listed, keep it.
						var eFormatoExportac = DocPrint.eFormato_exportacion.Pdf;
						switch (oFrmReportAction._Action)
						{
							case brinoria.reports.Report.ReportAction.xls:
								eFormatoExportac = DocPrint.eFormato_exportacion.Excel;
								break;

							case brinoria.reports.Report.ReportAction.xlsx:
								eFormatoExportac = DocPrint.eFormato_exportacion.Excel_xlsx;
								break;
							case brinoria.reports.Report.ReportAction.html:
								eFormatoExportac = DocPrint.eFormato_exportacion.Html;
								break;
							case brinoria.reports.Report.ReportAction.xml:
								eFormatoExportac = DocPrint.eFormato_exportacion.Xml;
								break;
							case brinoria.reports.Report.ReportAction.txt:
								eFormatoExportac = DocPrint.eFormato_exportacion.txt;
								break;
							case brinoria.reports.Report.ReportAction.csv:
							case brinoria.reports.Report.ReportAction.delimited:
								eFormatoExportac = DocPrint.eFormato_exportacion.CSV;
								break;
							case brinoria.reports.Report.ReportAction.pdf:
								break;
							case brinoria.reports.Report.ReportAction.prn:
								break;
							case brinoria.reports.Report.ReportAction.rtf:
								break;
						}
						this._oDocPrint._Formato_exportacion = eFormatoExportac;

						return true;
					}
				}
				else
				{
					FUNCTIONS._MessageBox("No se ha establecido el fichero del Report",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
						MessageBoxDefaultButton.Button1, DialogResult.OK, true);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the print object's file path when it is not blank, otherwise the global document
		/// export path. It creates the directory if it does not exist and returns the path without
		/// trimming it.
		/// </summary>
		private string _ExportFolder(IDocPrint toDocPrintConfig)
		{
			var p = (DocPrint)toDocPrintConfig;
			var cRuta = string.IsNullOrEmpty(p._Ruta_Fichero.Trim()) ? EW_GLOBAL._Ruta_Exportacion_Docs() : p._Ruta_Fichero;

			if (!System.IO.Directory.Exists(cRuta))
			{
				System.IO.Directory.CreateDirectory(cRuta);
			}
			return cRuta;
		}

		#region Queries
		/// <summary>
		/// Sums carriage amounts per albaran for the supplier's delivery notes whose `FACTURA`
		/// equals the autofactura. `_Consolida` supplies the company filter in both the outer query
		/// and the subquery.
		/// </summary>
		private String QueryPortes(Dictionary<String, object> tdicParametros)
		{
			return "SELECT EMPRESA, " + Environment.NewLine +
			       "		      PROVEEDOR, " + Environment.NewLine +
			       "		      ALBARAN, " + Environment.NewLine +
			       "		      INC_PP, " + Environment.NewLine +
			       "		      IVA_INC," + Environment.NewLine +
			       "              SUM(IMPORTE) AS IMPORTE, " + Environment.NewLine +
			       "		      SUM(IMPORTEDIV) AS IMPORTEDIV" + Environment.NewLine +
			       "      FROM " + DB.SQLDatabase("GESTION", "PORTESC") + Environment.NewLine +
			       "      WHERE " + EW_GLOBAL._Consolida("Empresa", false) + " " + Environment.NewLine +
			       "          AND PROVEEDOR = " + DB.SQLString(tdicParametros["cuenta"].ToString()) +
			       "		  AND ALBARAN IN (SELECT NUMERO " +
			       "			                  FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " " +
			       "			                  WHERE FACTURA = " + DB.SQLString(tdicParametros["autofactura"].ToString()) +
			       "                                  AND " + EW_GLOBAL._Consolida("Empresa", false) + "  " +
			       "			                      AND PROVEEDOR = " + DB.SQLString(tdicParametros["cuenta"].ToString()) +
			       ")" + Environment.NewLine +
			       "      GROUP BY EMPRESA, PROVEEDOR, ALBARAN, INC_PP, IVA_INC ";
		}

		/// <summary>
		/// Selects the supplier's tax rows whose `ORDEN` equals the autofactura.
		/// </summary>
		private String QueryIVASoportado(Dictionary<String, object> tdicParametros)
		{
			var cRtn = string.Empty;

			// This branch reads `IVASOPOR` with no join and no `ORDER BY`, so which row comes
			// first, and therefore supplies the dates and `numfra`, is left to the database.
			if (this._ProveedorCumunitario)
			{
				cRtn = "SELECT * " + Environment.NewLine +
				       " FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") + Environment.NewLine +
				       " WHERE " + EW_GLOBAL._Consolida("IVASOPOR.Empresa", false) + " " + Environment.NewLine +
				       "     AND CUENTA = " + DB.SQLString(tdicParametros["cuenta"].ToString()) + " " + Environment.NewLine +
				       "     AND ORDEN = " + DB.SQLString(tdicParametros["autofactura"].ToString());
			}
			else
			{
				// The inner join keeps only rows whose `TIPO_IVA` matches some `IVA_CEE` in
				// `TIPO_IVA`, ordered by tax type and then `ORDEN`.
				cRtn = "SELECT A.* " + Environment.NewLine +
				       " FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") + " A " + Environment.NewLine +
				       " INNER JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " B ON A.TIPO_IVA = B.IVA_CEE" + Environment.NewLine +
				       " WHERE " + EW_GLOBAL._Consolida("A.Empresa", false) + " " + Environment.NewLine +
				       "     AND A.CUENTA = " + DB.SQLString(tdicParametros["cuenta"].ToString()) + " " + Environment.NewLine +
				       "     AND A.ORDEN = " + DB.SQLString(tdicParametros["autofactura"].ToString()) + Environment.NewLine +
				       " ORDER BY A.TIPO_IVA, A.ORDEN";
			}

			return cRtn;
		}

		/// <summary>
		/// Lists the delivery-note lines for the supplier invoice, numbered by `ROW_NUMBER`. The
		/// empty `cuota` column keeps the shape shared with the tax lines that
		/// `_Obtener_Datos_SageReports` appends.
		/// </summary>
		private String QueryArticulos(Dictionary<String, object> tdicParametros)
		{
			var len = System.Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
			// Used when `_Obtener_Filtros_SageReports` captured no invoice number. It is a run of
			// "!" as long as the purchase-invoice field, for example ten characters when that
			// length is 10.
			var fraProveedor = new string('!', len);
			if(!string.IsNullOrWhiteSpace(this._cNumFra))
			{
				fraProveedor = this._cNumFra;
			}
			return "SELECT ROW_NUMBER() OVER (ORDER BY albcomC.Empresa, albcomC.proveedor) as numero, " + Environment.NewLine +
			       "              albcomD.definicion as articulo, " + Environment.NewLine +
			       "	          albcomD.unidades," + Environment.NewLine +
			       "              '' as cuota" + Environment.NewLine +
			       "       FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " albcomC" + Environment.NewLine +

			       "       LEFT JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " albcomD ON albcomC.EMPRESA = albcomD.EMPRESA AND albcomC.PROVEEDOR = albcomD.PROVEEDOR AND albcomC.NUMERO = albcomD.NUMERO" + Environment.NewLine +

			       "       LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " art ON albcomD.ARTICULO = art.CODIGO" + Environment.NewLine +

			       "       WHERE albcomC.FACTURA = " + DB.SQLString(fraProveedor) + " " + Environment.NewLine +
			       "                AND " + EW_GLOBAL._Consolida("albcomC.empresa", false) + " " + Environment.NewLine +
			       "	            AND albcomC.PROVEEDOR = " + DB.SQLString(tdicParametros["cuenta"].ToString()) + Environment.NewLine +
			       "       ORDER BY albcomC.EMPRESA, albcomC.PROVEEDOR";
		}
		#endregion
	}

	/// <summary>
	/// Print settings for the self-billed invoice. It carries the source invoice row and sends its
	/// dialog requests back to the owning document.
	/// </summary>
	public class DocPrintAutorepercutidas : DocPrint
	{
		private bool _lPresentarPantallaImpresion;

		public DocPrintAutorepercutidas(IDocumentoImprimible loDocumentoImprimible)
		{
			this._Documento = loDocumentoImprimible;
		}

		/// <summary>
		/// The getter assigns through its own setter from the global `wl_sage50` setting before
		/// returning, so every read reflects that setting.
		/// </summary>
		public bool _PresentarPantallaImpresion
		{
			get
			{
				this._PresentarPantallaImpresion = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"));
				return this._lPresentarPantallaImpresion;
			}
			set => this._lPresentarPantallaImpresion = value;
		}

		/// <summary>
		/// The company's `_Autofactura` report name, trimmed, takes precedence. A null or blank
		/// name falls back to `_ReportBase`.
		/// </summary>
		protected override string _GetReportName()
		{
			string cNombreReport = EW_GLOBAL._Empresa._Autofactura?.Trim();
			if (!string.IsNullOrWhiteSpace(cNombreReport))
				return cNombreReport;
			return this._ReportBase;
		}

		/// <summary>
		/// Source invoice row. `_Configurar_obtencion_filtros` reads its columns, so it must be set
		/// before the filters are requested.
		/// </summary>
		private DataRow _oRowInvoice;
		public DataRow _RowInvoice
		{
			get => this._oRowInvoice;
			set => this._oRowInvoice = value;
		}

		public override bool _Print()
		{
			return this._PrintNET();
		}

		/// <summary>
		/// Returns false unless the owning document is an `IVARepercutidoInternoAutofactura`.
		/// Otherwise it delegates to that document's dialog, which uses the default open mode
		/// whatever `tnAbrirEn` is.
		/// </summary>
		public override bool _Show_Print(int tnAbrirEn = 1)
		{
			if (!(this._Documento is IVARepercutidoInternoAutofactura))
				return false;

			return this._Documento._Show_Print();
		}

		/// <summary>
		/// After the base clone, also copies the number of copies onto the target.
		/// </summary>
		public override DocPrint _Clonar(DocPrint toDocPrint)
		{
			toDocPrint = base._Clonar(toDocPrint);
			toDocPrint._Numero_Copias = this._Numero_Copias;
			return toDocPrint;
		}

		/// <summary>
		/// Maps invoice row columns to the keys that `_Obtener_Filtros_SageReports` reads. It uses
		/// `Add`, so a dictionary that already holds any of these keys throws.
		/// </summary>
		protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
		{
			toDiccionario.Add("cuenta", System.Convert.ToString(this._RowInvoice["cuenta"]));
			toDiccionario.Add("nombre", System.Convert.ToString(this._RowInvoice["nombre"]));
			toDiccionario.Add("cif", System.Convert.ToString(this._RowInvoice["cif"]));
			toDiccionario.Add("direccion", System.Convert.ToString(this._RowInvoice["direccion"]));
			toDiccionario.Add("codigo_postal", System.Convert.ToString(this._RowInvoice["codigo_postal"]));
			toDiccionario.Add("poblacion", System.Convert.ToString(this._RowInvoice["poblacion"]));
			toDiccionario.Add("provincia", System.Convert.ToString(this._RowInvoice["provincia"]));
			toDiccionario.Add("divisa", System.Convert.ToString(this._RowInvoice["divisa"]));
			toDiccionario.Add("cambio", System.Convert.ToString(this._RowInvoice["cambio"]));
			// The row's `numfra` becomes "autofactura", the key that every query in the document
			// filters on.
			toDiccionario.Add("autofactura", System.Convert.ToString(this._RowInvoice["numfra"]));
			toDiccionario.Add("factura", System.Convert.ToString(this._RowInvoice["factura"]));
			toDiccionario.Add("fecha_recepcion", System.Convert.ToString(this._RowInvoice["fecha_recepcion"]));
			toDiccionario.Add("fecha_asiento", System.Convert.ToString(this._RowInvoice["fecha_asiento"]));
			toDiccionario.Add("numero_registro_iva", System.Convert.ToString(this._RowInvoice["numero_registro_iva"]));
		}
	}
}
