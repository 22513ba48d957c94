/*
 * Sends the service report by email as a PDF, reads sales delivery-note totals from the database,
 * builds a one-row cost summary grouped by expense group, and works out which sales document is
 * linked to the service so it can be opened. EnviarEmail relies on ComprobacionesEnvioEmail for
 * the report type and the recipient entity, configures the shared print service, and clears
 * _oDocPrint when it finishes. _RecalculoLineas gets its column names from
 * _NombreGrupoSegunTipoGasto, which caches type-to-group names in _TipoCoste_NombreGrupo.
 * _Documento_show saves first, asks _TipoDocumentoGenerado which form to open, and reloads the
 * service after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

using scg = System.Collections.Generic;

using brinoria.ewbase;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.global;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;

using gardenix.services.Visual.Forms;
using gardenix.services.Negocio.Mantes;
using brinoria.reports;
using brinoria.cliente;
using brinoria.docsven.Forms;
using brinoria.perfiles.Forms;
using gardenix.services.Negocio.Clases;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        /// <summary>
        /// Returns true only when the report had data and the print service reported no error
        /// message. Every false return after the initial checks leaves the reason in
        /// _Error_Message.
        /// </summary>
        private bool EnviarEmail(bool showVentanaEmail, Services.DestinoEmail destino, string codigo)
        {
            // lcImp stays empty and is passed as the printer. lcExp starts empty, so the export
            // name is built from the letter and number below.
            string lcImp = "";
            string lcExp = "";
            int lnTipoReport = 2;
            bool lbSendOk = true;

            _Error_Message = "";
            IMante _cliOProv = null;

            // ComprobacionesEnvioEmail returns the report type code and fills _cliOProv by ref. A
            // result of 0 stops here with false, before the print service is touched and without
            // clearing _oDocPrint.
            lnTipoReport = ComprobacionesEnvioEmail(destino, codigo, ref _cliOProv);
            if (lnTipoReport == 0)
            {
                return false;
            }

            // The report data checked below comes from the same print service object that is
            // configured and printed afterwards.
            Clases.DocPrintService oDocPr = (Clases.DocPrintService)_DocPrint;
            oDocPr._Path = _NombreAddon;
            Report rAux = oDocPr._Report;

            // Sending needs both a base report name and at least one data row. The else branch
            // tells these two failures apart in its message.
            if (!string.IsNullOrEmpty(_ReportBase) && rAux._ReportData != null && rAux._ReportData.Rows.Count > 0)
            {
                ReportTemplatesServicios r;
                // Customer mails use a template in the customer's _Idioma when one is set. Every
                // other destination uses the default language. In each subject the {servicio}
                // placeholder is replaced, ignoring case, with letter plus number, so letter "SV"
                // and number "123" give "SV123".
                if (destino == DestinoEmail.Cliente)
                {
                    if (!string.IsNullOrWhiteSpace(((Cliente)_cliOProv)._Idioma))
                    {
                        r = new ReportTemplatesServicios("01", ((Cliente)_cliOProv)._Idioma, false);
                    }
                    else
                    {
                        r = new ReportTemplatesServicios("01", false);
                    }
                    oDocPr._EmailSubject = Regex.Replace(SERVICES._ServicesConfig._TextoEmailCliente.Trim(), "{servicio}", _Letra.Trim() + _Numero.Trim(), RegexOptions.IgnoreCase);
                }
                else
                {
                    r = new ReportTemplatesServicios("01", false);
                    if (destino == DestinoEmail.TecnicoAviso)
                    {
                        oDocPr._EmailSubject = Regex.Replace(SERVICES._ServicesConfig._TextoEmailTecnico.Trim(), "{servicio}", _Letra.Trim() + _Numero.Trim(), RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        oDocPr._EmailSubject = Regex.Replace(SERVICES._ServicesConfig._TextoEmailTecnicoDestino.Trim(), "{servicio}", _Letra.Trim() + _Numero.Trim(), RegexOptions.IgnoreCase);
                    }
                }

                // These settings give an export with no preview and zero copies. The output format
                // is PDF.
                oDocPr._Vista_Preliminar = false;
                oDocPr._Numero_Copias = 0;
                oDocPr._Printer = lcImp;
                oDocPr._Exportar = true;
                oDocPr._EditMode = false;
                oDocPr._FieldRandomBackColor = false;
                oDocPr._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;

                // First() throws InvalidOperationException if the configured report types hold no
                // entry whose code matches the one chosen by ComprobacionesEnvioEmail.
                oDocPr._TipoReport = r._ConfigReportTemplates._ListadoTiposReport.Where(a => a._Codigo == lnTipoReport).First();
                oDocPr._Idioma = r._Idioma;
                // The default template for that report type is assigned before _GetReportFileName
                // is called.
                oDocPr._Template = r._GetPredet(lnTipoReport);
                oDocPr._ReportFile = oDocPr._GetReportFileName();

                oDocPr._UserControlAdicional = null;
                rAux._TableName = oDocPr._ReportBase;

                // With lcExp empty, the name becomes "Servicio_" plus letter and number, for
                // example "Servicio_SV123".
                if (string.IsNullOrEmpty(lcExp) || string.IsNullOrWhiteSpace(lcExp))
                {
                    lcExp = "Servicio_" + _Letra.Trim() + _Numero.Trim();
                }

                lcExp = lcExp.Trim();
                // A bare name, a name equal to the preview title, or a path whose folder does not
                // exist is placed under the export folder. "Servicio_SV123" has no backslash, so
                // it becomes that folder plus the name, and ChangeExtension then gives
                // "Servicio_SV123.pdf".
                if (lcExp == _ReportTitlePreview || !lcExp.Contains("\\") ||
                    (lcExp.Contains("\\") && !Directory.Exists(lcExp.Substring(0, lcExp.LastIndexOf("\\")))))
                {
                    lcExp = Path.Combine(EW_GLOBAL._Ruta_Exportacion_Docs(), lcExp);
                }

                oDocPr._Ruta_Fichero = Path.ChangeExtension(lcExp, "pdf");

                // The cash-sale customer's email takes precedence when those data exist. Otherwise
                // _Email is read through dynamic, so the member is resolved at run time on
                // whatever entity ComprobacionesEnvioEmail returned.
                if (_DatosContado != null && _DatosContado._Existe)
                {
                    oDocPr._Destinatario_Email = _DatosContado._Email;
                }
                else
                {
                    oDocPr._Destinatario_Email = ((dynamic)_cliOProv)._Email;
                }

                oDocPr._Email = true;
                // _EmailAut is the inverse of showVentanaEmail.
                oDocPr._EmailAut = (!showVentanaEmail);

                oDocPr._Print();

                // Errors from the print service reach the caller only through its _ErrorMessage,
                // which is copied into this document's _Error_Message.
                if (!string.IsNullOrWhiteSpace(oDocPr._ErrorMessage))
                {
                    _Error_Message = oDocPr._ErrorMessage;
                    lbSendOk = false;
                }
            }
            else
            {
                if (rAux._ReportData == null || rAux._ReportData.Rows.Count == 0)
                {
                    _Error_Message = "No se puede enviar un informe vacío.";
                }
                else
                {
                    _Error_Message = "No se ha establecido el fichero del report.";
                }
                lbSendOk = false;
            }

            // Runs on both the success and failure paths after the initial checks.
            _oDocPrint = null;

            return lbSendOk;
        }

        /// <summary>
        /// The "Documento" button orders by company, letter and number. The "Cliente" button orders
        /// by company, customer, letter and number. The third ordering button is hidden.
        /// </summary>
        public void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Articulo, _NavegacionOrdenCampo _Otro)
        {
            _Documento._AliasCamp = "Empresa, Letra, Numero";
            _Documento._TitolBoto = "Documento";
            _Documento._Visible = true;

            _Articulo._AliasCamp = "Empresa, Cliente, Letra, Numero";
            _Articulo._TitolBoto = "Cliente";
            _Articulo._Visible = true;

            _Otro._Visible = false;
        }

        /// <summary>
        /// Para calcular la descripción del problema.
        /// </summary>
        public string _GetProblema(string codigoProblema)
        {
            // Each call constructs a new Problema from the code, so nothing is cached between
            // calls.
            Problema problema = new Problema(codigoProblema);
            return problema._Problema;
        }

        /// <summary>
        /// Para calcular la descripción de la solución.
        /// </summary>
        public string _GetSolucion(string codigoSolución)
        {
            Solucion solucion = new Solucion(codigoSolución);
            return solucion._Solucion;
        }

        /// <summary>
        /// Reads TOTALDOC from C_ALBVEN in the database aliased for the delivery note's fiscal
        /// year. If the query fails or finds no row, the previous _TotalDocumento is returned
        /// unchanged.
        /// </summary>
        public decimal _CalcularTotalDocumento()
        {
            DataTable dt;
            dt = new DataTable();
            if (brinoria.db.DB.SQLExec(string.Format("SELECT TOTALDOC FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3}", DB._oAliasDBEjer[this._AlbaranEjercicio] + "C_ALBVEN", DB.SQLString(_Empresa, 0), DB.SQLString(_Albaran), DB.SQLString(_AlbaranLetra))
                , ref dt, 0) && dt.Rows.Count > 0)
            {
                this._TotalDocumento = Convert.ToDecimal(dt.Rows[0][0]);
            }
            return this._TotalDocumento;
        }

        /// <summary>
        /// Stores IMPORTE from C_ALBVEN for the service's _Ejercicio rather than the delivery
        /// note's fiscal year. An empty delivery-note number queries number "0", and an empty year
        /// queries year 0. Unlike _CalcularTotalDocumento, a missing row resets the total to zero.
        /// </summary>
        public void _CalcularTotalIngresos()
        {
            DataTable dt; dt = new DataTable();
            string numerodocu = string.IsNullOrEmpty(_Albaran) ? "0" : _Albaran;
            // Convert.ToInt32 throws FormatException if _Ejercicio is not numeric.
            int ejercicio = string.IsNullOrEmpty(_Ejercicio) ? 0 : Convert.ToInt32(_Ejercicio);

            DB.SQLExecEjer(string.Format("SELECT IMPORTE FROM {0} WHERE EMPRESA = {1} AND LETRA = {2} AND NUMERO = {3}",
                    DB.SQLDatabase("GESTION", "C_ALBVEN"), DB.SQLString(_Empresa.Trim()), DB.SQLString(_AlbaranLetra.Trim()), DB.SQLString(numerodocu)), ref dt, ejercicio.ToString());

            if (dt != null && dt.Rows.Count != 0)
            {
                _TotalIngresos = Convert.ToDecimal(dt.Rows[0][0]);
            }
            else
            {
                _TotalIngresos = decimal.Zero;
            }
        }

        /// <summary>
        /// Builds _dtResumenPorTipoCoste as a single row with one decimal column per expense group.
        /// Each detail line adds its _CosteTotal to its group's column, and each sum is rounded
        /// with _oMascaraImport. With actualizar true, _SumaCosteTotal is rebuilt from zero; with
        /// false it keeps its old value. For example, two lines of group "Obra" costing 10.00 and
        /// 5.50 and one ungrouped line of 3 give "Obra" = 15.50 and "-" = 3.
        /// </summary>
        public void _RecalculoLineas(bool actualizar)
        {
            if (actualizar)
            {
                _SumaCosteTotal = 0;
            }

            //Cargamos las columnas de la tabla que vamos a utilizar en el reporte DetalleCoste
            _dtResumenPorTipoCoste = new DataTable();
            scg.List<string> lstColumnas = new scg.List<string>();

            foreach (ServicesDetalle.Linia linea in detalleDocumento)
            {
                // Lines with zero units are skipped entirely. Their cost is neither shown in the
                // summary nor added to _SumaCosteTotal.
                if (linea._Unidades != decimal.Zero)
                {
                    string nombreColumna = _NombreGrupoSegunTipoGasto(linea._Tipogasto).Trim();

                    if (!_dtResumenPorTipoCoste.Columns.Contains(nombreColumna))
                    {
                        _dtResumenPorTipoCoste.Columns.Add(nombreColumna, typeof(decimal)).DefaultValue = 0;
                        lstColumnas.Add(nombreColumna);
                    }
                    //Comprobamos que por lo menos exista una linea
                    if (_dtResumenPorTipoCoste.Rows.Count == 0)
                    {
                        DataRow dr = _dtResumenPorTipoCoste.NewRow();
                        _dtResumenPorTipoCoste.Rows.Add(dr);
                    }
                    // A column added after the row already exists leaves that row holding DBNull,
                    // not the column default. The value is therefore set to 0 before the addition.
                    if (_dtResumenPorTipoCoste.Rows[0][nombreColumna] == DBNull.Value)
                    {
                        _dtResumenPorTipoCoste.Rows[0][nombreColumna] = 0;
                    }
                    _dtResumenPorTipoCoste.Rows[0][nombreColumna] = _oMascaraImport.Redondeo(Convert.ToDecimal(_dtResumenPorTipoCoste.Rows[0][nombreColumna]) + linea._CosteTotal);
                    if (actualizar)
                    {
                        _SumaCosteTotal += linea._CosteTotal;
                    }
                }
            }

            //Agregamos los materiales a la lista del Txt
            if (_FormMante != null)
            {
                decimal lTotalMat = 0;

                foreach (Clases.ServiceMateriales.Linia lineaMaterial in _oMateriales)
                {
                    // Each material adds its rounded cost times units, so a cost of 2.5 with 4
                    // units adds 10.00.
                    lTotalMat += _oMascaraImport.Redondeo(Convert.ToDecimal(lineaMaterial._Coste) * Convert.ToDecimal(lineaMaterial._Unidades));
                }

                if (lTotalMat != decimal.Zero)
                {
                    string cNom = "Material";

                    // The "Material" column is added only when missing, so an expense group of the
                    // same name shares its column with the materials.
                    if (!_dtResumenPorTipoCoste.Columns.Contains(cNom))
                    {
                        _dtResumenPorTipoCoste.Columns.Add(cNom, typeof(decimal)).DefaultValue = 0;
                        lstColumnas.Add(cNom);
                    }

                    //Comprobamos que por lo menos exista una linea
                    if (_dtResumenPorTipoCoste.Rows.Count == 0)
                    {
                        DataRow dr = _dtResumenPorTipoCoste.NewRow();
                        _dtResumenPorTipoCoste.Rows.Add(dr);
                    }
                    // Applies the same DBNull guard inline before the material total is added to
                    // the column.
                    _dtResumenPorTipoCoste.Rows[0][cNom] = _oMascaraImport.Redondeo((_dtResumenPorTipoCoste.Rows[0][cNom] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(_dtResumenPorTipoCoste.Rows[0][cNom])) + Convert.ToDecimal(lTotalMat));
                }

                // Materials count toward _SumaCosteTotal only when a form is attached, because
                // this whole block is skipped without one.
                if (actualizar)
                {
                    _SumaCosteTotal += lTotalMat;
                }

             ((frmServices)_FormMante)._Refrescar_ewgridResumenPorTipoCoste();
            }

            // Sorts the column names with the default culture-sensitive string comparison and
            // applies that order to the table after the grid refresh.
            lstColumnas.Sort();

            _dtResumenPorTipoCoste.SetColumnsOrder(lstColumnas.ToArray());
        }

        /// <summary>
        /// Saca el nombre del grupo del tipo de gasto pasado por parámetro, en caso que no exista devolverá '-'
        /// </summary>
        /// <param name="tipoGasto">código del tipo de gasto a buscar grupo</param>
        /// <returns>Nombre del grupo del tipo de gasto pasado por parámetro</returns>
        private string _NombreGrupoSegunTipoGasto(string tipoGasto)
        {
            // On a cache miss, the whole expense-type-to-group map is reloaded and replaces the
            // dictionary. A code still absent after the reload returns "-", and such a code
            // triggers a reload on every call. Blank codes return "-" without querying.
            string lNombre = "-";

            if (!string.IsNullOrWhiteSpace(tipoGasto))
            {
                if (_TipoCoste_NombreGrupo == null || !_TipoCoste_NombreGrupo.ContainsKey(tipoGasto))
                {
                    TipoGastos _tipogastos = new TipoGastos();
                    GrupTipGas _grupTipoGas = new GrupTipGas();
                    DataTable dt = new DataTable();

                    _TipoCoste_NombreGrupo = new Dictionary<string, string>();

                    // The LEFT JOIN keeps expense types that have no group. For these CODIGOG is
                    // null, and the next step maps them to "-".
                    DB.SQLExec(string.Format("SELECT TG.CODIGO AS CODIGOT, GTG.CODIGO AS CODIGOG, GTG.NOMBRE AS NOMBREG FROM {1} AS TG " +
                        "LEFT JOIN {0} AS GTG ON TG.{2} = GTG.CODIGO",
                        DB.SQLDatabase(_grupTipoGas._DataBase, _grupTipoGas._Tabla), DB.SQLDatabase(_tipogastos._DataBase, _tipogastos._Tabla), _tipogastos._GetFieldName("_Grupo")), ref dt, 0);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Uses the group name, or the group code when the name is blank, or "-"
                        // when the type has no group.
                        string sNom = (string.IsNullOrWhiteSpace(dr["CODIGOG"].ToString()) ? "-" : (string.IsNullOrWhiteSpace(dr["NOMBREG"].ToString()) ? dr["CODIGOG"].ToString() : dr["NOMBREG"].ToString()));
                        _TipoCoste_NombreGrupo.Add(dr["CODIGOT"].ToString(), sNom);
                    }
                }

                if (_TipoCoste_NombreGrupo != null && _TipoCoste_NombreGrupo.ContainsKey(tipoGasto))
                {
                    lNombre = _TipoCoste_NombreGrupo[tipoGasto];
                }
            }

            return lNombre;
        }

        /// <summary>
        /// Looks first for TIPO_DOC in the TPV database's C_ALBVEN, matching company, number,
        /// letter and fiscal year. If no row is found, it checks FACTURA in the year-aliased
        /// C_ALBVEN: a blank value gives 2 (delivery note) and a filled value gives 3 (invoice).
        /// Without a delivery-note number, or with no match, the id stays 0.
        /// </summary>
        public eTipoDocumento _TipoDocumentoGenerado()
        {
            int id = 0;
            eTipoDocumento tipoDoc;
            if (!string.IsNullOrWhiteSpace(this._Albaran))
            {
                DataTable _lDtResultado = new DataTable();
                if (brinoria.db.DB.SQLExec(string.Format("SELECT TIPO_DOC FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3} AND EJERCICIO = {4} ",
                    DB.SQLDatabase("TPV", "C_ALBVEN"), DB.SQLString(this._Empresa), DB.SQLString(this._Albaran), DB.SQLString(this._AlbaranLetra), DB.SQLString(this._AlbaranEjercicio))
                    , ref _lDtResultado) && _lDtResultado.Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for values outside the Int16 range.
                    // A TIPO_DOC other than 1, 2 or 3 falls into the default branch.
                    id = System.Convert.ToInt16(_lDtResultado.Rows[0][0]);
                }
                else
                {
                    _lDtResultado = new DataTable();
                    if (brinoria.db.DB.SQLExec(string.Format("SELECT FACTURA FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3}",
                        DB._oAliasDBEjer[this._AlbaranEjercicio] + "C_ALBVEN", DB.SQLString(_Empresa), DB.SQLString(this._Albaran), DB.SQLString(this._AlbaranLetra))
                        , ref _lDtResultado) && _lDtResultado.Rows.Count > 0)
                    {
                        if (string.IsNullOrWhiteSpace(_lDtResultado.Rows[0][0].ToString()))
                        {
                            id = 2;
                        }
                        else
                        {
                            id = 3;
                        }
                    }
                }
            }

            switch (id)
            {
                case 1: tipoDoc = eTipoDocumento.Ticket; break;
                case 2: tipoDoc = eTipoDocumento.AlbaranVenta; break;
                case 3: tipoDoc = eTipoDocumento.Factura; break;
                default://Por defecto lo abrimos o generamos en su tipologia de Presupuesto o Factura
                    // Without a linked sales document, a service with _Presuven set is treated as
                    // a quote, and any other service as Indeterminado.
                    if (!string.IsNullOrWhiteSpace(this._Presuven))
                    {
                        tipoDoc = eTipoDocumento.PresupuestoVenta;
                    }
                    else
                    {
                        tipoDoc = eTipoDocumento.Indeterminado;
                    }
                    break;
            }

            return tipoDoc;
        }

        /// <summary>
        /// Once these fields are cleared, _TipoDocumentoGenerado no longer queries the database,
        /// and _Documento_show does nothing.
        /// </summary>
        public void _DesAsociarDocumentoVenta()
        {
            this._Albaran = "";
            this._AlbaranLetra = "";
            this._AlbaranEjercicio = "";
        }

        /// <summary>
        /// Opens the linked document only after a successful _Save. A failed save returns without
        /// showing anything.
        /// </summary>
        public void _Documento_show(int tipodocumento = -1)
        {
            if (!string.IsNullOrWhiteSpace(this._Albaran))
            {
                if (!this._Save())
                {
                    return;
                }

                if (_TipoDocumentoGenerado() == eTipoDocumento.Factura)
                {
                    frmDocVentaFra FrmFacRec = new frmDocVentaFra();
                    FrmFacRec._Mantener_Ejecucion = true;

                    string numeroFr = numeroFactura();
                    // The string from numeroFactura is split so that its first two characters are
                    // the letter and the rest is the number.
                    FrmFacRec._Documento._Load(this._Empresa, numeroFr.Substring(2), numeroFr.Substring(0, 2), this._AlbaranEjercicio);

                    FrmFacRec._ShowDialog();
                }
                else
                {
                    frmDocVentaTpv frm;

                    // _TipoDocumentoGenerado runs its queries again here, choosing the ticket form
                    // for tickets and the delivery-note form for everything else.
                    if (this._TipoDocumentoGenerado() == eTipoDocumento.Ticket)
                    {
                        frm = new frmDocVentaTpv(true);
                    }
                    else
                    {
                        frm = new frmDocVentaAlbaran();
                    }

                    frm._Mantener_Ejecucion = true;
                    ((obveVanTPV)frm._Documento)._Solo_Lectura_disabled = true;
                    frm._Documento._Load(this._Empresa, this._Albaran, this._AlbaranLetra, this._AlbaranEjercicio);

                    frm._ShowDialog();
                }

                // Reloads the service after the modal dialog closes, so its fields match what the
                // dialog may have saved.
                this._Load();
            }
        }
    }
}
