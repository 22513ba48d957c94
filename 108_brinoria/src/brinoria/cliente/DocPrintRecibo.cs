/*
 * Prints customer receipts through the DocPrint pipeline. _Print attaches the export-finished
 * handler, prepares the report, runs _PrintNET and then offers to open the exported file. The
 * receipt kind stored in _oTipoRecibo decides which company-configured report name _GetReportName
 * returns, and the document's own _ReportBase is the fallback. _CrearReport builds a ReportTPV:
 * its paths come from global session variables, and its data and filters come from the
 * IDocumentoImprimible being printed. The three subclasses only fix the receipt kind in their
 * constructors. DocPrintReciboEspecial also asks the document to confirm before printing and
 * builds its report without fetching data rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.@global;
using brinoria.enumerations;

using brinoria.ewbase.Clases;
using System.ComponentModel;


namespace brinoria.cliente
{
    public class DocPrintRecibo : DocPrint
	{
        //Si es recibo especial debe usar otro report
        public enum TipoRecibo
        {
            [Description("Recibo normal")]
            Normal = 0,
            [Description("Recibo cuota")]
            Cuota = 1,
            [Description("Recibo especial")]
            ReciboEspecial = 2,
            [Description("Letra de cambio")]
            LetraCanvio = 3,
        }

        /// <summary>
        /// Receipt kind. The base constructor sets Normal, and each subclass constructor overwrites
        /// it after the base constructor has run. _GetReportName and _Print read it through the
        /// virtual _TipoRecibo property.
        /// </summary>
        protected TipoRecibo _oTipoRecibo;

        /// <summary>
        /// No constructor shown here sets this flag, so it starts false. While it is false,
        /// _PresentarFichero does nothing after a successful print, so there is no missing-file
        /// warning and no prompt to open the file.
        /// </summary>
        private bool _lPresentarPantallaImpresion;
        public bool _PresentarPantallaImpresion
        {
            get
            {
                return _lPresentarPantallaImpresion;
            }
            set
            {
                _lPresentarPantallaImpresion = value;
            }
        }

        public virtual TipoRecibo _TipoRecibo
        {
            get
            {
                return _oTipoRecibo;
            }
            set
            {
                _oTipoRecibo = value;
            }
        }


        /// <summary>
        /// Maps the receipt kind to a report name held in the company settings. Any kind other than
        /// Cuota, ReciboEspecial or LetraCanvio, including Normal, uses _Recibo.
        /// </summary>
        protected override string _GetReportName()
        {
            string lcresult;
            switch (this._TipoRecibo)
            {
                case TipoRecibo.Cuota:
                    lcresult = _Empresa._Reccuota;
                    break;
                case TipoRecibo.ReciboEspecial:
                    lcresult = _Empresa._Rec_Espe;
                    break;
                case TipoRecibo.LetraCanvio:
                    lcresult = _Empresa._Letracnv;
                    break;
                default:
                    lcresult = _Empresa._Recibo;
                    break;
            }
            // A blank or whitespace-only company setting falls back to the document's base report.
            // Example: a ReciboLetraCnv printed while _Letracnv is empty resolves to LETRACNV.
            if (string.IsNullOrEmpty(lcresult.Trim()))
            {
                lcresult = _Documento._ReportBase;
            }

            return lcresult.Trim();
        }


        public override bool _Print() 
        {
            // Removing the handler first stops repeated _Print calls from attaching it more than
            // once. It is attached again only when exporting, so only exports update _cPDF_File.
            _Evento_Exportacion_Finalizada -= _Evento_Exportacion_Completada_Archivo_finalizada;
            if (_Exportar)
            {
                _Evento_Exportacion_Finalizada += _Evento_Exportacion_Completada_Archivo_finalizada;
            }

            //[INI] 2026/07/06 Compatibilidad de nuevo tipo de funcion 'TRANSFORM' (CTRANS 'P') con crystal
            // Cuando en el informe con variables se compara con una cadena vacía con la función TRANSFORM, en el informe base (Crystal)
            // no nos permite hacer comparaciones de ese tipo por lo que hay que pre-tratarlo antes de mostrar el informe porque si no,
            // el informe quedara vacio, aun cuando la variable tenga datos.
            if (this._TipoRecibo != TipoRecibo.ReciboEspecial)
            {
                // Receipts of kind ReciboEspecial skip this TRANSFORM pre-processing and go
                // straight to _PrintNET.
                TransformReport._TransformReportToLabel(_Report);
            }
            //[FIN] 2026/07/06 Compatibilidad de nuevo tipo de funcion 'TRANSFORM' (CTRANS 'P') con crystal

            if (this._PrintNET())
            {
                // The file prompt runs only after _PrintNET reports success. A failed print
                // returns false without offering any file.
                this._PresentarFichero();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs three things: the presentation flag, an export, and a path captured by the
        /// export-finished handler. If the file is missing, a warning is shown and the method
        /// stops. Otherwise the user is asked whether to open it, and answering Yes passes the path
        /// to Process.Start, which opens it with the program associated with that file type.
        /// </summary>
        protected virtual void _PresentarFichero()
        {
            if (this._PresentarPantallaImpresion)
            {
                if (this._Exportar && !string.IsNullOrWhiteSpace(this._cPDF_File))
                {
                    // 30 is passed to _Existe_Fichero as its limit while checking that the
                    // exported file is present.
                    if (!FUNCTIONS._Existe_Fichero(this._cPDF_File, 30))
                    {
                        FUNCTIONS._MessageBox("No se ha encontrado el documento " + this._cPDF_File, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (FUNCTIONS._MessageBox("¿ Desea ver el documento " + this._cPDF_File + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        Process.Start(this._cPDF_File);
                    }
                }
            }
        }

        /// <summary>
        /// Preview is on by default. Subclasses call this constructor first and then replace the
        /// receipt kind.
        /// </summary>
        public DocPrintRecibo(IDocumentoImprimible loDocumentoImprimible)
		{
			_Documento=loDocumentoImprimible;
            _oTipoRecibo = TipoRecibo.Normal;
			_Vista_Preliminar=true;
		}

		/// <summary>
		/// The parameters filled by _Configurar_obtencion_filtros are built before both _GetFilters
		/// and the data query, so both use the same values. The report's server, company, user and
		/// till path come from the global variables wc_iniservidor, wc_empresa, wc_usuario and
		/// wc_cajatpv.
		/// </summary>
		public override Report _CrearReport()
		{
			// The empty table only satisfies the ReportTPV constructor. When a document is
			// present, _ReportData is replaced further down with the document's data.
			DataTable loTable=new DataTable();			

			ReportTPV loReport=null;

			List<FilterReportBase> loFiltros=new List<FilterReportBase>();

			loReport = new ReportTPV(this._Documento._Nombre, this._GetReportFileName(), loTable, null, null, Report.TipoReport.Normal, false);
            
            loReport._ReportTitlePreview = this._Documento._ReportTitlePreview; //DocPrint tiene que quedar limpio. No se pueden guardar variables de instancia

			loReport._Name = _Documento._Nombre;
            loReport._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            ((ReportPath)loReport._Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loReport._Path._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            ((ReportPath)loReport._Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

            if (_Documento != null)
            {
                Dictionary<string, object> loParametros = new Dictionary<string, object>();

                _Configurar_obtencion_filtros(ref loParametros);

                _GetFilters(_Documento, loParametros, ref loFiltros);

                DataTable loTablaDatosInforme = null;
                loTablaDatosInforme = _Documento._Obtener_Datos_SageReports(loParametros);

                // Se concatenan las filas de la tabla obtenida si el Documento es de tipo ISageReportsEditDataProvider
                if (_Documento is ISageReportsEditDataProvider)
                {
                    // Documents implementing ISageReportsEditDataProvider receive the fetched
                    // table and the same parameters, and the table they return is the one printed.
                    loTablaDatosInforme = ((ISageReportsEditDataProvider)this._Documento)._Modificar_Datos_SageReports(loTablaDatosInforme, loParametros);
                }

                loReport._ReportData = loTablaDatosInforme;
                loReport._WorksWithDivisa = this._DivisaActiva;
            }
            loReport._Filtros = loFiltros;
            // Every report built by this method gets the table name RECIBO, whether or not data
            // was attached.
            loReport._TableName = "RECIBO";

            return loReport;
		}

        /// <summary>
        /// Path of the last exported file. The export-finished handler fills it and
        /// _PresentarFichero reads it. _Print never clears it, so it keeps its value until a later
        /// export event overwrites it.
        /// </summary>
        public string _cPDF_File;
        /// <summary>
        /// Stores the exported path taken from the event arguments. Events with a null sender are
        /// ignored.
        /// </summary>
        private void _Evento_Exportacion_Completada_Archivo_finalizada(object sender, DocPrint.ExportEventArgs e)
        {
            if (sender != null)
            {
                _cPDF_File = e._Path;
            }
        }
    }

    /// <summary>
    /// Fixes the kind to Cuota, so _GetReportName reads the company setting _Reccuota.
    /// </summary>
    public class DocPrintReciboCuota : DocPrintRecibo
	{
        public DocPrintReciboCuota(IDocumentoImprimible loDocumentoImprimible):base(loDocumentoImprimible)
		{
			_Documento=loDocumentoImprimible;
            _oTipoRecibo = TipoRecibo.Cuota;
		}
	}

	/// <summary>
	/// Fixes the kind to LetraCanvio, so _GetReportName reads _Letracnv. ReciboLetraCnv creates
	/// this printer for its documents.
	/// </summary>
	public class DocPrintLetraCanvio: DocPrintRecibo
	{
		public DocPrintLetraCanvio(IDocumentoImprimible loDocumentoImprimible):base(loDocumentoImprimible)
		{
			_Documento=loDocumentoImprimible;
			_oTipoRecibo = TipoRecibo.LetraCanvio;
		}
	}

	/// <summary>
	/// Fixes the kind to ReciboEspecial. That selects _Rec_Espe and makes the base _Print skip the
	/// TRANSFORM pre-processing.
	/// </summary>
	public class DocPrintReciboEspecial: DocPrintRecibo
	{
		public DocPrintReciboEspecial(IDocumentoImprimible loDocumentoImprimible):base(loDocumentoImprimible)
		{
			_Documento=loDocumentoImprimible;
            _oTipoRecibo = TipoRecibo.ReciboEspecial;
		}

        public override bool _Print()
        {
            // The && chain short-circuits. If there is no document, or _Show_Print(1) returns
            // false, base printing never runs and false is returned.
            return _Documento != null && _Documento._Show_Print(1)
                    && base._Print();
        }

        /// <summary>
        /// Builds the report like the base version but without a data table. No data is fetched
        /// from the document, and neither _ReportData nor _TableName is set. Only the paths, the
        /// currency flag and the filters are filled.
        /// </summary>
        public override Report _CrearReport()
        {
            DataTable loTable = new DataTable();

            ReportTPV loReport = null;

            List<FilterReportBase> loFiltros = new List<FilterReportBase>();

            loReport = new ReportTPV(this._Documento._Nombre, this._GetReportFileName(), null, null, Report.TipoReport.Normal, false);

            loReport._ReportTitlePreview = this._Documento._ReportTitlePreview; //DocPrint tiene que quedar limpio. No se pueden guardar variables de instancia

            loReport._Name = _Documento._Nombre;
            loReport._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            ((ReportPath)loReport._Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loReport._Path._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            ((ReportPath)loReport._Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

            if (_Documento != null)
            {
                Dictionary<string, object> loParametros = new Dictionary<string, object>();

                _Configurar_obtencion_filtros(ref loParametros);

                _GetFilters(_Documento, loParametros, ref loFiltros);

                loReport._WorksWithDivisa = this._DivisaActiva;
            }
            loReport._Filtros = loFiltros;

            return loReport;
        }

    }
}
