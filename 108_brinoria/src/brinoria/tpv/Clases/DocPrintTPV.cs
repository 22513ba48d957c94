/*
 * Prints point-of-sale documents either through the report engine or through a legacy routine that
 * each subclass supplies. _Print picks the path. The report path builds a Report from the
 * document's data and filters, then sends it to a printer chosen from the till's ticket or normal
 * printer code, which the terminal's own settings can replace. Four subclasses cast the document
 * to their own type, pass its fields to a named legacy function, log any exception and return
 * false. The print kind (ticket or normal) should be set before printing, because it drives the
 * printer choice, the report path's printer code and the report's copy flag.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.images;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.reports;

using brinoria.@global;
using brinoria.functions;


namespace brinoria.tpv.Clases
{
    public class DocPrintTPV : brinoria.ewbase.DocPrint
    {

        #region Enumeraciones

        /// <summary>
        /// Ticket picks the till's ticket printer code and any other value picks the normal one.
        /// Ticket also sets the report's _UnDocumentoCopia flag in _PrintNET.
        /// </summary>
        public enum TipoImpresion : int
        {
            Ticket = 0,
            Normal = 1
        }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// The report path kind. It defaults to Impresora, and _CrearReport's switch reads it to
        /// decide which fields of the report path to fill.
        /// </summary>
        Report.TipoReport _oTipoReport = Report.TipoReport.Impresora;

        public Boolean _ImprimirSageReport { get { return this._lImprimirSageReport; } set { this._lImprimirSageReport = value; } }
        private Boolean _lImprimirSageReport = true;

        public Report.TipoReport _TipoPathReport { get { return this._oTipoReport; } set { this._oTipoReport = value; } }

        private TipoImpresion _oTipo;
        public TipoImpresion _TipoImpresion { get { return this._oTipo; } set { this._oTipo = value; } }



        private CajaVenta _oCaja;
        /// <summary>
        /// Built on first read from the global variable wc_cajatpv and cached afterwards, so later
        /// changes to that variable are not seen by this instance.
        /// </summary>
        public CajaVenta _Caja
        {
            get
            {
                if (this._oCaja == null)
                    this._oCaja = new CajaVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
                return this._oCaja;
            }
        }

        /// <summary>
        /// The printer is always recomputed from the current print kind, and the setter discards
        /// the value, so assigning _Printer has no effect.
        /// </summary>
        public override String _Printer
        {
            get
            {
                return this._ObtenerImpresora(this._oTipo);
            }
            set { }
        }

        #endregion


        #region CONSTRUCTORES

        public DocPrintTPV(IDocumentoImprimible loDocumentoImprimible)
        {
            this._Documento = loDocumentoImprimible;
        }
        #endregion

        #region METODOS PÚBLICOS

        /// <summary>
        /// The kind is stored before printing so that _Printer and _CrearReport see it. It stays
        /// set for later calls to the parameterless _Print.
        /// </summary>
        public Boolean _Print(TipoImpresion loTipo)
        {
            this._oTipo = loTipo;
            return this._Print();
        }

        public override Boolean _Print()
        {
            // The report engine is used when the global flag is on together with _lTorbetro, or when
            // _lSage50 is set; otherwise the subclass's legacy routine runs.
            bool lImprimirSage50 = _lTorbetro && EW_GLOBAL._Empresa._ImprimirSageReports;

            if (lImprimirSage50 || this._lSage50 )
            {
                return this._PrintNET();
            }
            else
            {
                return this._PrintVFP();
            }
        }

        /// <summary>
        /// The default legacy path prints nothing and returns false. A subclass without an
        /// override, such as DocPrintArqueo, gets false whenever this path is chosen.
        /// </summary>
        protected virtual Boolean _PrintVFP()
        { return false; }

        /// <summary>
        /// The printer and file path are read before the report is built. The lock is taken with
        /// the same action that is executed and is released after the report call. The method
        /// returns true whenever it returns normally.
        /// </summary>
        protected override bool _PrintNET()
        {
            Boolean lReturn = true;
            String lsImpresora = this._Printer;
            String lsFichero = this._Ruta_Fichero;
            Report loReport = this._CrearReport();
            loReport._Name = this._Documento._Nombre;

            Report.ReportAction loAccion = this._ObtenerAccion();
            this._Lock(loAccion);

            loReport._UnDocumentoCopia = this._oTipo == TipoImpresion.Ticket;
            // lsFichero is passed by ref, so the report call can hand back a different file path.
            // The copy count is narrowed to Int16.
            loReport._ExecuteAction(ref lsFichero, loAccion, lsImpresora, Convert.ToInt16(this._Numero_Copias), 0, 0, true);//el true es para que imprima el lote dde documentos del mísmo job de informes
            this._UnLock(loAccion);

            return lReturn;
        }

        /// <summary>
        /// The default action sends the report to a printer. Subclasses can override this to return
        /// another ReportAction, which is also the action passed to _Lock and _UnLock.
        /// </summary>
        protected virtual Report.ReportAction _ObtenerAccion()
        {
            return Report.ReportAction.prn;
        }

        #endregion

        #region METODOS


        /// <summary>
        /// The loTipo argument is not read; the choice follows the instance's _oTipo. The till's
        /// ticket or normal code is tried first, and a non-blank local name is preferred over
        /// _Nombre. The result is finally mapped through FUNCTIONS._GetPrinterDriver.
        /// </summary>
        protected String _ObtenerImpresora(TipoImpresion loTipo)
        {
            String lsImpresora;
            Impresora oImpresora = new Impresora();
            oImpresora._Codigo = this._oTipo == DocPrintTPV.TipoImpresion.Ticket ? this._Caja._Impresora_Ticket : this._Caja._Impresora_Normal;

            if (!String.IsNullOrWhiteSpace(oImpresora._Nombre_Local))
                lsImpresora = oImpresora._Nombre_Local;
            else
                lsImpresora = oImpresora._Nombre;

            // Suppose a terminal record exists, its HERCONFTPV field is false and the kind is
            // Ticket. Then the terminal's IMPTICK code replaces the till's code, and if that
            // printer's local name is blank, its _Nombre is used instead.
            if (_Terminal._ExisteRegistro && !Convert.ToBoolean((this._Terminal._Campo("HERCONFTPV"))))
            {
                oImpresora = new Impresora();
                oImpresora._Codigo = this._oTipo == DocPrintTPV.TipoImpresion.Ticket ? Convert.ToString(this._Terminal._Campo("IMPTICK")) : Convert.ToString(this._Terminal._Campo("IMPNORM"));

                lsImpresora = oImpresora._Nombre_Local;
                if (!String.IsNullOrWhiteSpace(oImpresora._Nombre_Local))
                    lsImpresora = oImpresora._Nombre_Local;
                else
                    lsImpresora = oImpresora._Nombre;
            }

            // The chosen name is turned into the name the printer is installed under.
            lsImpresora = FUNCTIONS._GetPrinterDriver(lsImpresora);
            return lsImpresora;
        }

        #endregion        

        #region "MÉTODOS PÚBLICOS"

        /// <summary>
        /// The report file name is _GetReportName in lower case plus ".report", so a name of
        /// "Ticket" becomes "ticket.report". The report starts with an empty DataTable, which is
        /// replaced once the document's data is loaded.
        /// </summary>
        public override Report _CrearReport()
        {
            System.Data.DataTable loDataTable = new System.Data.DataTable();
            Report loReport = null;
            String lsNombre = "";
            List<FilterReportBase> loFilters = new List<FilterReportBase>();

            lsNombre = this._GetReportName();
            loReport = new Report(String.Format("{0}.report", lsNombre.ToLower()), loDataTable, null, this._TipoPathReport, false);

            // Table name and report title both take the document's _ReportBase.
            loReport._TableName = loReport._ReportTitle = this._Documento._ReportBase;
            loReport._ReportTitlePreview = this._Documento._ReportTitlePreview;
            loReport._Name = this._Documento._Nombre;
            loReport._FieldNameOnAutosizeForze = "descripcion";

            loReport._PathServer = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"));

            // Each case casts _Path to the path class that matches its kind, so it relies on
            // Report having built a path of that type for _TipoPathReport. Any kind other than
            // Etiqueta or Impresora fills company, user and till from global variables.
            switch (this._oTipoReport)
            {
                case Report.TipoReport.Etiqueta:
                    ((ReportEtiquetaPath)loReport._Path)._TipoEtiqueta = "tpv";
                    break;
                case Report.TipoReport.Impresora:
                    ((ReportImpresoraPath)loReport._Path)._CodigoImpresora = this._oTipo == DocPrintTPV.TipoImpresion.Ticket ? this._Caja._Impresora_Ticket : this._Caja._Impresora_Normal;
                    break;
                default:
                    ((ReportPath)loReport._Path)._Empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                    ((ReportPath)loReport._Path)._Usuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
                    ((ReportPath)loReport._Path)._Caja = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"));
                    break;
            }




            // es obligatorio recuperar los datos
            if (this._Documento != null)
            {
                //siempre recuperamos los datos por si acaso el documento sigue utilizandolos
                
                Dictionary<String, Object> doFilters = new Dictionary<String, Object>();
                // Subclasses add filter keys here; DocPrintTPVDatafonoPayTef adds the keys for its
                // payment line. The same dictionary then feeds both the filter list and the data
                // query.
                this._Configurar_obtencion_filtros(ref doFilters);

                this._GetFilters(this._Documento, doFilters, ref loFilters);
                System.Data.DataTable loData = this._Documento._Obtener_Datos_SageReports(doFilters);

                // Documents that implement this interface can reshape the loaded table, using the
                // same filters, before it is attached to the report.
                if (this._Documento is ISageReportsEditDataProvider)
                {
                    loData = ((ISageReportsEditDataProvider)this._Documento)._Modificar_Datos_SageReports(loData, doFilters);
                }
                loReport._ReportData = loData;
            }

            // When there is no document, this assigns the empty list created at the start.
            loReport._Filtros = loFilters;

            return loReport;
        }

        #endregion

    }
	
	/// <summary>
	/// Sets the Impresora path kind and the Normal print kind at construction. Because there is no
	/// _PrintVFP override, the legacy path returns false.
	/// </summary>
	public class DocPrintArqueo : DocPrintTPV
    {
        public DocPrintArqueo(IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {  
            this._TipoPathReport = Report.TipoReport.Impresora;
            this._TipoImpresion = DocPrintTPV.TipoImpresion.Normal;
        }
    }
	
	public class DocPrintTPVReposicionLinea : DocPrintTPV
    {
        public DocPrintTPVReposicionLinea(IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {  
        }

        protected override Boolean _PrintVFP()
        {
            Boolean lbRetorno = true;
            try
            {                
                // The arguments go in a fixed order: trimmed till, date, line. If the document is
                // of another type, the cast throws, and the catch below turns that into false.
                Object[] loParam = new Object[] {
                    ((ReposicionLinea)this._Documento)._Reposicion._Caja.ToString().Trim(), 
                    ((ReposicionLinea)this._Documento)._Reposicion._Fecha,
                    ((ReposicionLinea)this._Documento)._Linea };
                NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_REPOSICION_NET", loParam, false);
            }
            catch (Exception loEx)
            {
                // Exceptions are logged and reported as false rather than propagated to the
                // caller.
                DB.Registrar_Error(loEx);
                lbRetorno = false;
            }
            return lbRetorno;
        }

    }
	
	public class DocPrintTPVRetiroLinea : DocPrintTPV
    {
        public DocPrintTPVRetiroLinea(IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {
        }

        protected override Boolean _PrintVFP()
        {
            Boolean lbRetorno = true;
            try
            {
                // The arguments go in the same order as the replenishment variant: trimmed till,
                // date, line. They are taken from the withdrawal that owns the line.
                Object[] loParam = new Object[] {
                    ((RetirosLinea)this._Documento)._Retiro._Caja.ToString().Trim(), 
                    ((RetirosLinea)this._Documento)._Retiro._Fecha,
                    ((RetirosLinea)this._Documento)._Linea };
                NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_RETIRO", loParam, false);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                lbRetorno = false;
            }
            return lbRetorno;
        }
    }
	
	public class DocPrintTPVCobrosPrevision : DocPrintTPV

    {
        public DocPrintTPVCobrosPrevision(IDocumentoImprimible loDocumentoImprimible)

            : base(loDocumentoImprimible) 

        {       
        }

        protected override Boolean _PrintVFP()

        {
            Boolean lbRetorno = true;

            try
            {              
                CobrosPrevision loPrevision = (CobrosPrevision)this._Documento;

                String lsConcepto = loPrevision._Devolver_Concepto();
                String lsDivisa = "";
                String lsformaCob = "";

                // The last detail line with a non-zero amount sets both values. With amounts 0, 10
                // (EUR, cash) and 5 (USD, card), the result is USD and card. If every amount is
                // zero, both stay empty.
                foreach (MovCajaLinea item in loPrevision._lisDetalleMov)
                {
                    if (item._Importe != 0)
                    {
                        lsDivisa = item._Divisa;
                        lsformaCob = item._Forma_Cob;
                    }
                }
             

                // When the concept is blank, nothing is printed, yet the method still returns
                // true.
                if (!String.IsNullOrWhiteSpace(lsConcepto))
                {
                    Object[] loParam = new Object[] {
                         loPrevision._Importe,
                         loPrevision._Fecha,
                         lsformaCob,
                         loPrevision._Operario,
                         lsDivisa,
                         loPrevision._Numero,
                         lsConcepto
                     };
                    NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_ENTREGA_FRA_NET", loParam, false);
                }
            }
            catch (Exception loEx)

            {
                DB.Registrar_Error(loEx);
                lbRetorno = false;
            }

            return lbRetorno;
        }

    }

    public class DocPrintTPVVales : DocPrintTPV
    {

        public DocPrintTPVVales(IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {
        }

        protected override Boolean _PrintVFP()
        {
            Boolean lbRetorno = true;
            try
            {                
                // The fourth argument encodes the print kind: 2 for Normal and 1 for Ticket.
                Object[] loParam = new Object[] {
                    ((Vales)this._Documento)._Ticket,
                    ((Vales)this._Documento)._Letra, 
                    ((Vales)this._Documento)._Orden,
                    this._TipoImpresion == TipoImpresion.Normal ? 2 : 1, 
                    ((Vales)this._Documento)._Ejercicio };
                
    			NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_VALE", loParam, false);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                lbRetorno = false;
            }
            return lbRetorno;
        }
    }







}
