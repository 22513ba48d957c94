/*
 * Runs the whole transfer into the SERVICES database as one transaction. Run queues the steps in a
 * fixed order, opens a transaction and calls Import on each with the shared _Params dictionary.
 * The first failing step rolls everything back and supplies the error message; otherwise the work
 * is committed and the SERVEIS module row is switched off. Setting _TextStep advances a percentage
 * reported to an optional BackgroundWorker, and both _TextStep and EscribirLog raise
 * _Mostrar_Progreso_Async with the text. The other public methods query ORDRES and the company
 * list for choosing series letters.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.services.Negocio.DTS
{
    public class DTSManager
    {
        /// <summary>
        /// Built lazily by the _Params getter. It is the one dictionary passed to every step's
        /// Import, so each step sees the same entries.
        /// </summary>
        private Dictionary<string, object> _oParams;

          

        /// <summary>
        /// Raised synchronously on the thread that sets _TextStepDetalle. When Run executes inside
        /// a BackgroundWorker, handlers run on the worker thread.
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;
        protected internal delegate void _Mostrar_Progreso(string message);
        private string _cErrorMessage;
        private BackgroundWorker _oWorker;
        private int _TotalSteps;
        private int _StepActual;
        

        public string _Mensaje_Error { get { return _cErrorMessage; } 
            set { _cErrorMessage = value; } }

        private string _cTextStep = "";

        /// <summary>
        /// A non-empty value counts one step toward the progress bar and is also passed to
        /// _TextStepDetalle. Null or empty values change neither the step count nor the message.
        /// </summary>
        public string _TextStep {    get { return _cTextStep; } 
            set {
                if(!string.IsNullOrEmpty(value))
                {
                    _cTextStep = value;
                    ActualizarBarraProgreso();
                    _TextStepDetalle = value;
                }
            } 
        }
        private string _cTextStepDetalle = "";
        public string _TextStepDetalle {
            get { return _cTextStepDetalle; }
            set {
                if(!string.IsNullOrEmpty(value))
                {
                    _cTextStepDetalle = value;
                    ActualizarProgresoDetalle();
                }
            }}

        /// <summary>
        /// The getter builds default parameters on first use. The setter adds only SERIES_ORDENES
        /// when it is missing, so a caller's dictionary without LETRAS stays without it. Setting
        /// null makes the next get rebuild the defaults.
        /// </summary>
        public Dictionary<string, object> _Params
        {
            get {
                if(_oParams == null)
                {

                    _oParams = new Dictionary<string, object>();
                    // LETRAS is a table with the LETRA_SERV and LETRA_ORDRES columns that the
                    // steps name in their _GetCaseLetras calls.
                    _oParams.Add("LETRAS", _GetTMPLetras());
                    _oParams.Add("SERIES_ORDENES", _GetSeriesOrdenes());
                    
                }
                return _oParams; }
            set { _oParams = value;
                if(_oParams != null)
                {
                    if(!_oParams.ContainsKey("SERIES_ORDENES"))
                    {
                        _oParams.Add("SERIES_ORDENES",_GetSeriesOrdenes());
                    }
                    
                }
                
            }
        }

        private DataTable _GetSeriesOrdenes()
        {
            DataTable loDT = new DataTable();
            // GROUP BY yields each company and letter pair once. RTRIM makes letters of only
            // spaces count as blank, so they are left out.
            DB.SQLExec(string.Format("SELECT CODEMP, LETRA FROM {0} WHERE RTRIM(LETRA) <> '' GROUP BY CODEMP, LETRA ",DB.SQLDatabase("SERVEIS","ORDRES")), ref loDT);
            return loDT;
        }

        /// <summary>
        /// Default letters for two fixed companies: '01' uses SS and SO, '02' uses ZS and ZO. Any
        /// other company has no row here.
        /// </summary>
        private DataTable _GetTMPLetras()
        {
            DataTable loDT = new DataTable();
            loDT.Columns.Add("EMPRESA");
            loDT.Columns.Add("LETRA_SERV");
            loDT.Columns.Add("LETRA_ORDRES");
            DataRow loDR = loDT.NewRow();
            loDR["EMPRESA"] = "01";
            loDR["LETRA_SERV"] = "SS";
            loDR["LETRA_ORDRES"] = "SO";
            loDT.Rows.Add(loDR);
            loDR = loDT.NewRow();
            loDR["EMPRESA"] = "02";
            loDR["LETRA_SERV"] = "ZS";
            loDR["LETRA_ORDRES"] = "ZO";
            loDT.Rows.Add(loDR);
            return loDT;
        }

        public string _ErrorMessage { get { return _cErrorMessage; } }

        /// <summary>
        /// Progress is counted only when a worker was passed to Run and there is at least one step.
        /// That worker must have WorkerReportsProgress enabled, or ReportProgress throws
        /// InvalidOperationException.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if(_oWorker != null && _TotalSteps > 0)
            {
                _StepActual++;
                // Integer division truncates. With the 11 steps queued in Run, the first step
                // reports 100 / 11 = 9 and the eleventh reports 1100 / 11 = 100. The cap stops
                // extra _TextStep assignments from passing 100.
                int lnPorcentaje = (_StepActual * 100) / _TotalSteps;
                if(lnPorcentaje > 100)
                {
                    lnPorcentaje = 100;
                }
                _oWorker.ReportProgress(lnPorcentaje);
            }

        }
        private void ActualizarProgresoDetalle()
        {
            if(_Mostrar_Progreso_Async != null)
            {
                _Mostrar_Progreso_Async(_TextStepDetalle);
            }
        }
        /// <summary>
        /// Log text goes only to the detail event and does not advance the percentage.
        /// </summary>
        private void EscribirLog(string tcTexto)
        {
            _TextStepDetalle = tcTexto;

        }

        /// <summary>
        /// Steps run in the order added. DTSCamposAdicionales and DTSProcesosAdicionales read
        /// C_SERVICIOS, so they are queued after DTSServicios.
        /// </summary>
        public bool Run(BackgroundWorker toWorker = null)
        {
            _oWorker = toWorker;
            _cErrorMessage = "";
            List<BaseDTS> laDTS = new List<BaseDTS>();
            laDTS.Add(new DTSValoresDefecto());
            laDTS.Add(new DTSConfig());
            laDTS.Add(new DTSProblema());
            laDTS.Add(new DTSSolucion());
            laDTS.Add(new DTSTecnicos());
            laDTS.Add(new DTSSAT());
            laDTS.Add(new DTSTipos());
            laDTS.Add(new DTSServicios());
            laDTS.Add(new DTSOrdenes());
            laDTS.Add(new DTSCamposAdicionales());
            laDTS.Add(new DTSProcesosAdicionales());

            // This must be set before the first _TextStep assignment, because
            // ActualizarBarraProgreso divides by it.
            _TotalSteps = laDTS.Count();
            _StepActual = 0;
            EscribirLog("Inicio proceso");
            // All steps share this one transaction. Nothing is committed until every Import has
            // returned true.
            DB.SQLBegin();
            foreach (BaseDTS loDTS in laDTS)
            {
                _TextStep = "Procesando " + loDTS._NombreProceso();
                if (!loDTS.Import(_Params))
                {
                    // The first failing step stops the run: later steps never start, and the work
                    // done so far is rolled back.
                    DB.SQLRollback();
                    _cErrorMessage = loDTS._ErrorMessage;
                    EscribirLog("Proceso terminado incorrectamente. " + _cErrorMessage);
                    return false;
                }
            }
            DB.SQLCommit();
            EscribirLog("Proceso terminado correctamente");
            // Runs after the commit, outside the transaction, and its outcome does not change the
            // value returned.
            _DesactivarAddOnServicios();
            return true;
        }

        private void _DesactivarAddOnServicios()
        {
            //Para que no aparezca la advertencia cuando se abre Servicios
            DB.SQLExec(string.Format("UPDATE {0} SET VISIBLE = 0, INSTALADO = 0, ACTIVO = 0 WHERE NOMBRE = 'SERVEIS' ", DB.SQLDatabase("COMUNES", "MODULOS")));
        }

        /// <summary>
        /// Lists every company in code order with two-space placeholders for both letters and a
        /// false modificado flag, for the caller to fill in.
        /// </summary>
        public DataTable _ObtenerSeriesEmpresas()
        {
            DataTable loDT = new DataTable();
            StringBuilder lsSQL = new StringBuilder();
            
            lsSQL.Append($@"
                        SELECT e.codigo as empresa, e.nombre, '  ' as letra_ordres, '  ' as letra_serv, {DB.SQLFalse()} as modificado
                        FROM {DB.SQLDatabase("EMPRESA")} e                        
                        ORDER BY e.codigo
                        ");

            DB.SQLExec(lsSQL.ToString(), ref loDT);
            return loDT;
        }

        /// <summary>
        /// Returns true only when the company has orders with the given letter and also orders with
        /// an empty letter. Either case alone gives false.
        /// </summary>
        public bool _SerieUsadaEnOrdenes(string tcEmpresa, string tcSerie)
        {
            bool llExisteConSerie = false, llExisteConSerieVacia = false;
            

            DataTable loDT = new DataTable();
            StringBuilder lsSQL = new StringBuilder();

            lsSQL.Append($@"
                        SELECT codemp, letra, codigo
                        FROM {DB.SQLDatabase("SERVEIS", "ORDRES")} 
                        WHERE codemp = {DB.SQLString(tcEmpresa)} and letra = {DB.SQLString(tcSerie)}
                        ");

            DB.SQLExec(lsSQL.ToString(), ref loDT);
            llExisteConSerie = (loDT != null && loDT.Rows.Count > 0);
            FUNCTIONS._DisposeDatatable(loDT);


            lsSQL = new StringBuilder();

            lsSQL.Append($@"
                        SELECT codemp, letra, codigo
                        FROM {DB.SQLDatabase("SERVEIS", "ORDRES")} 
                        WHERE codemp = {DB.SQLString(tcEmpresa)} and letra = {DB.SQLString("")}
                        ");

            // SQL Server ignores trailing spaces in = comparisons, so letters made only of spaces
            // also match the empty literal.
            DB.SQLExec(lsSQL.ToString(), ref loDT);
            llExisteConSerieVacia = (loDT != null && loDT.Rows.Count > 0);

            FUNCTIONS._DisposeDatatable(loDT);

            return llExisteConSerie && llExisteConSerieVacia;
        }
    }
}
