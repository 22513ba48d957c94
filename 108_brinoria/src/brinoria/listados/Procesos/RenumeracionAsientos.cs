/*
 * Renumbers the current company's entries in the ASIENTOS table and then resets the company's
 * entry counter. _Process sets the order. ComprobacionesPrevias checks the company flag and the
 * engine version before a transaction opens. Inside the transaction, RealizarCopiaDeSeguridad
 * copies the entries to a timestamped table, and EjecutarRenumeracion rewrites numbers and some
 * dates. ActualizarContador runs only after the renumbering succeeds, and a failed backup or
 * renumbering rolls the transaction back. The company, year and period bounds come from global
 * variables read when the instance is built, not from the form controls.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Clases.Comunicados;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public sealed class RenumeracionAsientos : Clases.Procesos
    {
        #region variables            
        //Fecha inicial del período de actividad del año contable
        private readonly DateTime PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        //Fecha final del período de actividad del año contable
        private readonly DateTime PeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// These values are read once at construction, so a later change to the globals does not
        /// reach an existing instance. Ejercicio only feeds the backup table name, while
        /// CodigoEmpresa limits every query here to one company.
        /// </summary>
        private readonly string Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private readonly string CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        #endregion

        #region constructores
        public RenumeracionAsientos() : base()
        {
            _ProcessSuccessful_Message = $"Renumeración ejecutada con éxito.";
        }
        #endregion

        #region métodos públicos y privados

        /// <summary>
        /// Establece los valores por defecto a plasmar en los controles del formulario.
        /// </summary>
        /// <param name="toControlsFiltros">
        /// Diccionario con todos los controles del formulario del tipo filtros y su clave.
        /// SuperClave1=Coontrol1
        /// SuperClave2=Control2 ...
        /// </param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Without the filter dictionary there is nothing to set, so the method returns without
            // touching any control.
            if (toControlsFiltros == null)
            {
                return;
            }

            // Each control is looked up by key and touched only when present. The company field
            // shows the company the process will always use, and it is locked.
            if (toControlsFiltros.ContainsKey("txtEmpresa"))
            {
                var foControlEmpresa = ((txtEmpresa)toControlsFiltros["txtEmpresa"]);
                foControlEmpresa._Codigo = CodigoEmpresa;
                foControlEmpresa.Enabled = false;
            }

            // The year and date-range controls are only disabled, because the process reads its
            // period from the globals instead of from them.
            if (toControlsFiltros.ContainsKey("txtEjercicioDesdeHasta"))
            {
                var foControlEjercicio = ((txtEjercicioDesdeHasta)toControlsFiltros["txtEjercicioDesdeHasta"]);
                foControlEjercicio.Enabled = false;
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                var foControlFecha = ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]);
                foControlFecha.Enabled = false;
            }

        }

        public override bool _Process()
        {
            bool llOk = true;

            // Failing checks return before SQLBegin, so no transaction is left open.
            if (!ComprobacionesPrevias()) 
            { 
                return false; 
            }

            // The backup, the renumbering and the counter update share this transaction, and
            // reaching the commit requires both the backup and the renumbering to report success.
            DB.SQLBegin();

            #region backup
            if (!RealizarCopiaDeSeguridad()) 
            { 
                llOk = false; 
            }
            #endregion
            #region cambiar las secuencias de los nºs
            if (llOk)
            {
                if(EjecutarRenumeracion())
                {
                    ActualizarContador();
                }
                else
                {
                    llOk = false;
                }
            }
            #endregion

            if (llOk)
            {
                DB.SQLCommit();
            }
            else
            {
                DB.SQLRollback();
            }

            return llOk;
        }

        private bool ComprobacionesPrevias()
        {
            // A false wl_normal flag stops the run with the message for consolidated companies.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "Operación no válida para empresas consolidadas.";
                return false;
            }

            // The first two characters of DB._VersionMotor are compared as text with "11". For
            // "10.50..." the prefix "10" sorts below "11" and fails. For "9.00..." the prefix "9."
            // sorts above "11" as text, so the Contains('.') test is what rejects it. "13.0..."
            // gives "13" and passes.
            if (string.IsNullOrWhiteSpace(DB._VersionMotor) || string.Compare(DB._VersionMotor.Substring(0, 2), "11") < 0 || DB._VersionMotor.Substring(0, 2).Contains('.'))
            {
                _Error_Message = $"Este proceso no se puede ejecutar con versiones inferiores a los requisitos mínimos establecidos por Sage 50" +
                                    Environment.NewLine + Environment.NewLine +
                                    "Sage 50 no es compatible con versiones inferiores a SQLServer 2012";
                return false;
            }

            return true;
        }

        #region EJECUCIÓN ANÁLISIS -> ASIENTOS
        /// <summary>
        /// Apertura - 1; Regularización/Cancelación - 4; Anulación - 0; Gestión - N-1(6); Cierre - 2; Regularización - 3;
        /// </summary>
        private bool EjecutarRenumeracion()
        {
            string lcSql = string.Empty;

            // Dropping #DATOSRENUM first lets the SELECT INTO below create it even if an earlier
            // batch on the same connection left it behind.
            lcSql = $"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#DATOSRENUM')) BEGIN DROP TABLE #DATOSRENUM END; " + Environment.NewLine;

            // Each entry number becomes one row, with MAX of type, movement type and date over its
            // lines, and a priority: 1 for tipo 1, 2 for tipo 4, 3 for tipo 0 or above 4, 4 for
            // tipo 2 and 5 for tipo 3, all within the period, and 6 for anything dated outside it.
            // ROW_NUMBER over priority, date and old number gives the new sequence, so in-period
            // entries 57 (tipo 1), 10 (tipo 0) and 3 (tipo 2) become 1, 2 and 3. Priorities 1 and
            // 2 move to PeriodoIni, 4 and 5 move to PeriodoFin, and 3 and 6 keep their date
            // because nuevaFecha is null.
            lcSql +=
                $"SELECT DATOSCONNUMERO.NewNum, DATOSCONNUMERO.OldNum, DATOSCONNUMERO.tipo, DATOSCONNUMERO.tipo_mov, DATOSCONNUMERO.prioridad, DATOSCONNUMERO.fecha, DATOSCONNUMERO.nuevaFecha INTO #DATOSRENUM FROM ( " + Environment.NewLine +
                $"SELECT ROW_NUMBER() OVER(ORDER BY prioridad, fecha ASC, OldNum ASC) as NewNum, * FROM ( " + Environment.NewLine +
                //APERTURA
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 1 as prioridad, {DB.SQLString(PeriodoIni)} AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND tipo = 1 AND FECHA >= {DB.SQLString(PeriodoIni)} AND FECHA <= {DB.SQLString(PeriodoFin)} GROUP BY NUMERO UNION ALL " + Environment.NewLine +
                //REGULARIZACIÓN/CANCELACIÓN
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 2 as prioridad, {DB.SQLString(PeriodoIni)} AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND tipo = 4 AND FECHA >= {DB.SQLString(PeriodoIni)} AND FECHA <= {DB.SQLString(PeriodoFin)} GROUP BY NUMERO UNION ALL " + Environment.NewLine +
                //ANULACIÓN + TIPO
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 3 as prioridad, null AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND (tipo = 0 OR tipo > 4) AND FECHA >= {DB.SQLString(PeriodoIni)} AND FECHA <= {DB.SQLString(PeriodoFin)} GROUP BY NUMERO UNION ALL " + Environment.NewLine +
                //GESTIÓN
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 4 as prioridad, {DB.SQLString(PeriodoFin)} AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND tipo = 2 AND FECHA >= {DB.SQLString(PeriodoIni)} AND FECHA <= {DB.SQLString(PeriodoFin)} GROUP BY NUMERO UNION ALL " + Environment.NewLine +
                //CIERRE
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 5 as prioridad, {DB.SQLString(PeriodoFin)} AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND tipo = 3 AND FECHA >= {DB.SQLString(PeriodoIni)} AND FECHA <= {DB.SQLString(PeriodoFin)} GROUP BY NUMERO UNION ALL " + Environment.NewLine +
                //FUERA DE PERIODO
                $"SELECT numero as OldNum, MAX(tipo) as tipo, MAX(tipo_mov) as tipo_mov, MAX(fecha) as fecha, 6 as prioridad, null AS nuevaFecha FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} AND (FECHA < {DB.SQLString(PeriodoIni)} OR FECHA > {DB.SQLString(PeriodoFin)}) GROUP BY NUMERO " + Environment.NewLine +
                $") AS DATOSAGRUPADOS " + Environment.NewLine +
                $"ORDER BY PRIORIDAD, FECHA ASC, OldNum ASC OFFSET 0 ROWS ) AS DATOSCONNUMERO " + Environment.NewLine +
                $"ORDER BY DATOSCONNUMERO.OldNum DESC OFFSET 0 ROWS; " + Environment.NewLine;

            /** Ordeno la tabla de asientos y hago update en orden descendente de número; bien, mientras no lea una línea de la tabla que voy a actualizar y me la salte con el update es correcto; a cambio, tendré que actualizar la tabla EMPRESA al final con MAX(NUMERO)
             **/
            lcSql += $"; with DATOS as ( SELECT * FROM #DATOSRENUM ), ASIENTOSORDENADOS as ( SELECT * FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)} ORDER BY NUMERO DESC OFFSET 0 ROWS ) UPDATE A SET A.NUMERO = D.NewNum, A.FECHA = (CASE WHEN D.nuevaFecha is null then A.FECHA ELSE  D.nuevaFecha END) FROM ASIENTOSORDENADOS A INNER JOIN DATOS D ON A.NUMERO = D.OldNum OPTION(MAXDOP 1); " + Environment.NewLine;
            
            // The temporary table is dropped again so the connection does not keep it after the
            // batch.
            lcSql += $"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#DATOSRENUM')) BEGIN DROP TABLE #DATOSRENUM END; " + Environment.NewLine;

            // The drop, the mapping, the update and the final drop run as a single SQLExec call,
            // and its success is the method's result.
            return DB.SQLExec(lcSql);
        }
        #endregion
        #region RestablecerContador - Empresa.Asiento
        /// <summary>
        /// Actualiza el contador de asientos de la empresa con el último número de asiento.
        /// </summary>
        private void ActualizarContador()
        {
            // MAX(NUMERO) over the company's entries after renumbering is the highest new number,
            // and with no entries the subquery yields NULL.
            string lcSql = string.Empty;

            /* Actualizo tabla EMPRESA con el ÚLTIMO Nº de asiento */
            lcSql = $"UPDATE {DB.SQLDatabase("GESTION", "EMPRESA")} SET ASIENTO =  (SELECT MAX(NUMERO) FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)}) WHERE CODIGO = {DB.SQLString(CodigoEmpresa)}";

            DB.SQLExec(lcSql);
        }
        #endregion

        #region BACKUP
        /// <summary>
        /// The message box appears only when _Error_Message already holds text. False is returned
        /// either way, which makes _Process skip the renumbering and roll back.
        /// </summary>
        private bool RealizarCopiaDeSeguridad()
        {
            if (!RealizarCopiaDeSeguridad_Execute())
            {
                if (!string.IsNullOrWhiteSpace(_Error_Message))
                {
                    FUNCTIONS._MessageBox("No se ha podido realizar la copia de seguridad.", null);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Se realiza una copia a la contabilidad, intentando eliminar las copias antiguas.
        /// </summary>
        private bool RealizarCopiaDeSeguridad_Execute()
        {
            bool llOk = false;

            // The prefix joins DB.DbComunes, the company code and the year, so the pruning below
            // only matches copies with the same prefix.
            string lcFichero = "RenumeracionAsientos_" + DB.DbComunes + "_" + CodigoEmpresa + "_" + Ejercicio + "_";
            // ToString("s") gives a sortable stamp; removing dashes and colons leaves
            // yyyyMMddTHHmmss, so names with the same prefix sort by time.
            string lcFicheroCompleto = lcFichero + DateTime.Now.ToString("s").Replace("-", "").Replace(":", "");
            // SELECT INTO creates the copy table in ZALLAVIASYS with every column of the company's
            // entries.
            string lcSql = $"SELECT * INTO {DB.SQLDatabase("ZALLAVIASYS", lcFicheroCompleto)} FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} WHERE EMPRESA = {DB.SQLString(CodigoEmpresa)}";

            if (DB.SQLExec(lcSql))
            {
                // Success depends on the copy alone, and the pruning that follows does not change
                // the result.
                llOk = true;

                DataTable ldt = new DataTable();
                // EXCEPT removes the four highest names, which are the newest four copies
                // including this one, and leaves the older ones; with six copies, the two oldest
                // are returned.
                lcSql = $"SELECT TABLE_NAME FROM [ZALLAVIASYS].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE {DB.SQLString(lcFichero + "%")} EXCEPT SELECT TABLE_NAME FROM (SELECT TOP 4 TABLE_NAME FROM [ZALLAVIASYS].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE {DB.SQLString(lcFichero + "%")} ORDER BY TABLE_NAME DESC) AS ULTIMAS ";

                if (DB.SQLExec(lcSql, ref ldt) && ldt.Rows.Count > 0)
                {
                    // Blank names are filtered out, and each remaining table is dropped with its
                    // own call.
                    ldt.AsEnumerable().Cast<DataRow>().Select(loRow => loRow.Field<string>("TABLE_NAME")).Where(nombre => !string.IsNullOrWhiteSpace(nombre)).ToList().ForEach(nombreTabla =>
                    {
                        DB.SQLExec($"DROP TABLE {DB.SQLDatabase("ZALLAVIASYS", nombreTabla)}");
                    });
                }
            }

            return llOk;
        }
        #endregion

        #endregion

    }
}
