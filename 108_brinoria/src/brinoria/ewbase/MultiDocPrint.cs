/*
 * Merges several printable documents of type T into one report. A single T instance, created on
 * demand, supplies the report layout and print settings, while each item in _Items contributes its
 * data rows once per copy. _CrearReport builds the report from that template's file name and
 * global path variables, then fills it through _ObtenerDatosSageReports. _Print converts the
 * report to a label layout and hands it to _PrintNET, which runs the chosen action and handles the
 * output file, the export event and the e-mail. _ErrorMessages records failures from both stages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;

namespace brinoria.ewbase
{
    public class MultiDocPrint<T> : DocPrint where T : IDocumentoImprimible
    {
        /// <summary>
        /// Documents whose data is merged into the one report; rows are appended in list order.
        /// </summary>
        public List<T> _Items = new List<T>();

        private IDocPrint _oDocPrint;

        private string _cReportTitlePreview;
        private string _cNombre;
        /// <summary>
        /// Overwritten by _ObtenerDatosSageReports with one line per item that threw, or by
        /// _PrintNET when the report file is missing.
        /// </summary>
        public string _ErrorMessages = "";
        #region PRINT VARIABLES

        public override Report _CrearReport()
        {

            DataTable dsnNuevoDS = new DataTable();

            Report rptResult = null;

            List<FilterReportBase> lstfiltros = new List<FilterReportBase>();

            // Instanciar report
            rptResult = new Report(((DocPrint)_DocPrint)._GetReportFileName(), dsnNuevoDS, null, Report.TipoReport.Informe, false);

            // Asignar el titulo de la ventana y el nombre del report    
            rptResult._TableName = ((DocPrint)_DocPrint)._ReportBase;
            rptResult._ReportTitle = ((DocPrint)_DocPrint)._ReportBase;
            // A lone item with its own non-blank preview title overrides this object's title; with
            // zero or several items, _ReportTitlePreview is used. The report name below follows
            // the same rule.
            rptResult._ReportTitlePreview = (_Items.Count == 1 && !String.IsNullOrWhiteSpace(_Items[0]._ReportTitlePreview)) ? _Items[0]._ReportTitlePreview : _ReportTitlePreview;
            rptResult._Name = (_Items.Count == 1 && !String.IsNullOrWhiteSpace(_Items[0]._Nombre)) ? _Items[0]._Nombre : _Nombre;


            // Parametrizar el path del servidor y de la empresa , hay que script
            rptResult._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            ((ReportPath)rptResult._Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            rptResult._Path._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            ((ReportPath)rptResult._Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

            // Asignar los datos al report (dataset o objeto).
            if (_Items.Count > 0)
            {
                // Passed empty, so the items' data calls get no query parameters from here.
                Dictionary<string, object> dicQueryParameters = new Dictionary<string, object>();

                _AddFiltersFromDicctionary(ewbase.Clases.ReportTPV._ObtenerFiltrosDefecto(), ref lstfiltros);

                // Holds every item's rows, or null if every item failed; currency mode comes from
                // this object, not from the items.
                DataTable dt = _ObtenerDatosSageReports(dicQueryParameters);
                rptResult._ReportData = dt;
                rptResult._WorksWithDivisa = this._DivisaActiva;
            }

            // Asignar filtros
            rptResult._Filtros = lstfiltros;

            return rptResult;

        }// <-- CrearReport
        public string _ReportTitlePreview
        {
            get
            {
                return _cReportTitlePreview;
            }
            set
            {
                _cReportTitlePreview = value;
            }
        }


        public string _Nombre
        {
            get
            {
                return _cNombre;
            }
            set
            {
                _cNombre = value;
            }
        }
        #endregion
        #region PROPIEDADES

        public IDocPrint _DocPrint
        {
            get
            {
                if (this._oDocPrint is null)
                {
                    // Built with non-public constructors allowed and stored in _Documento, so
                    // _Documento is only set once this getter has run.
                    this._Documento = (IDocumentoImprimible)Activator.CreateInstance(typeof(T), true);
                    this._oDocPrint = _Documento._DocPrint;
                }
                return this._oDocPrint;
            }
        }

        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            // Reading _DocPrint here also creates _Documento on first use, which the next lines
            // depend on.
            if (this._DocPrint != null)
            {
                ((DocPrint)this._Documento._DocPrint)._ImpresionNormalMultiple = _ImpresionNormalMultiple;
                // The template document shows the print dialog; only when it reports success is
                // this object passed to its _Clonar and true returned.
                if (_Documento._Show_Print(tnAbrirEn))
                {
                    ((DocPrint)_Documento._DocPrint)._Clonar(this);
                    return true;
                }
            }
            return false;
        }

        public override void _MarcaDocumentoImpreso()
        {
            if (this._Items.Count > 0)
            {
                foreach (T item in this._Items)
                {
                    // Items that do not implement IMarcaImpreso are left unmarked.
                    if (item is IMarcaImpreso)
                    {
                        ((IMarcaImpreso)item)._Printed();
                    }
                }
            }
        }

        #endregion

        #region CREACION DE INFORME

        private DataTable _ObtenerDatosSageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable dt = null;
            DataTable dtFinal = null;
            StringBuilder sbldErrors = new StringBuilder();

            int cont = 0;

            // Negative copy counts are clamped so that each item still contributes once.
            if (_Numero_Copias < 0) _Numero_Copias = 0;

            foreach (T item in _Items)
            {
                IDocumentoImprimible documento = item;

                try
                {
                    // Copias a nivel de documento
                    documento._DocPrint._Numero_Copias = _Numero_Copias;

                    // Each item's own copy count is set to the shared value before its data is
                    // requested; a provider may then rewrite the table.
                    dt = documento._Obtener_Datos_SageReports(tdicParametros);

                    if (documento is ISageReportsEditDataProvider)
                    {
                        dt = ((ISageReportsEditDataProvider)documento)._Modificar_Datos_SageReports(dt, tdicParametros);
                    }

                    // Runs _Numero_Copias + 1 times. The first table produced is copied whole and
                    // gives the result its schema; later passes import rows. Example: with 2
                    // copies and a first item of 3 rows, one copy plus two imports give 9 rows.
                    while (cont <= _Numero_Copias)
                    {
                        if (dtFinal != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                foreach (DataRow row in dt.Rows)
                                {
                                    dtFinal.ImportRow(row);
                                }
                            }
                        }
                        else
                        {
                            dtFinal = dt.Copy();
                        }

                        cont += 1;

                    }
                    cont = 0;
                }
                catch (Exception ex)
                {
                    // A failing item is skipped and its message kept, and the remaining items are
                    // still processed.
                    sbldErrors.AppendLine(ex.Message);
                }
            }

            // The copy count is reset after use, so a later call starts from zero unless it is set
            // again.
            _Numero_Copias = 0;
            _ErrorMessages = sbldErrors.ToString();

            return dtFinal;
        }

        #endregion



        #region IMPRIMIR
        protected override bool _PrintNET()
        {
            bool lbResult = true;

            bool bFileCopy = false; // indica si hace una copia del report para tratarlo en el ruta temporal

            // A missing report file stops before any action runs and leaves the reason in
            // _ErrorMessages.
            if (!File.Exists(this._Report._Path._PathFile))
            {
                this._ErrorMessages = string.Format("El report {0} no existe", this._Report._ReportFile);
                return false;
            }

            Report.ReportAction action = base.Obtener_accion();
            string rutaFichero = this._Ruta_Fichero;

            // En NET si la ruta es un webdav no podemos imprimir usarlo directamente en el report
            // por lo que lo descargamos a la ubicación temporal y eso es lo que le pasamos al report
            bFileCopy = false;
            if (_FileDialog._IsPath(rutaFichero))
            {
                // When _FileDialog treats the target as such a path, the report writes to a local
                // temporary file that keeps the original extension, and that file is uploaded
                // afterwards.
                rutaFichero = Path.GetTempFileName() + rutaFichero.Substring(rutaFichero.LastIndexOf("."));
                bFileCopy = true;
            }


            this._Report._FieldRandomBackColor = this._FieldRandomBackColor;
            this._AsignarEventoImpresionVistaPreviaAfter(action);

            // The unlock is in a finally block so the lock for this action is released even when
            // the report action throws.
            this._Lock(action);
            try
            {
                this._Report._ExecuteAction(ref rutaFichero, action, this._Printer);
            }
            finally
            {
                this._UnLock(action);
            }

            // Cuando se esta qobre report designer no hay que mostrar el error de que no se pudo exportar
            // por que en determinados directorios no se puede

            if (action != Report.ReportAction.edit)
            {
                // Mensaje de error de fichero
                if (action != Report.ReportAction.preview
                    && action != Report.ReportAction.PreViewReportServerPdf
                    && action != Report.ReportAction.PreViewExcel
                    && action != Report.ReportAction.FaxReport
                    && action != Report.ReportAction.ExcelFile)
                {

                    // En este caso le hemos trarlo en la ruta temporal volvemos a dejar el report en la ruta original
                    // para ello usamos esta función
                    if (bFileCopy == true)
                    {
                        // Previews, fax and Excel actions skip this block; for the other non-edit
                        // actions, the temporary file is uploaded to the original destination
                        // before the event is raised with the local path.
                        _FileDialog._UploadFile(rutaFichero, this._Ruta_Fichero);
                    }
                    // Evento disparar el resultado de exportacion
                    _LanzarEvento_ExportacionCompletada(rutaFichero);
                }
                // E-mail goes out for any non-edit action when a recipient is set, but only if the
                // output exists at the local path.
                if (!string.IsNullOrWhiteSpace(_Destinatario_Email))
                {
                    if (File.Exists(rutaFichero))
                    {
                        _SendEmail(rutaFichero);
                    }
                }
            }

            // Once the report file exists, the result is true; the outcome of the action itself is
            // not reflected here.
            return lbResult;
        }


        /// <summary>
        ///     Imprime una factura sin mostrar ninguna ventana
        ///     Devuelve True si el report se ha exportado o imprimido o preview correctamente.
        /// </summary>
        /// <returns></returns>
        public override bool _Print()
        {
            bool lbResult = false;


            // The report is printed only if the label transformation succeeds; otherwise false is
            // returned without running any action.
            if (TransformReport._TransformReportToLabel(this._Report))
            {

                lbResult = this._PrintNET();
            }


            return lbResult;


        }



        #endregion
    }
}
