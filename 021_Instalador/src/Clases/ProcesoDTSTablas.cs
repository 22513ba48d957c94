/*
 * Runs as a pre-process that clears specific rows before migration. For the management database it
 * deletes the N1, N2 and N3 balance definitions from four tables in a single batch. For the common
 * database it deletes the A1 row from MEM_NPC and, on the main common database, empties LOG_ERROR.
 * Failures are reported through NotificarError and do not stop the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ProcesoDTSTablas : ProcesoDTSPostBase
    {

        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Reads the current fiscal year's database from the InfoGrupo stored by _Execute, so it is
        /// only valid after _Execute has run.
        /// </summary>
        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd; ;
            }
        }
        private string _cDataBaseComunes
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        public ProcesoDTSTablas()
        { }

        //Obligatorias
        public override TipoProcesoAdicional _TipoProceso => TipoProcesoAdicional.PreProceso;

        /// <summary>
        /// This process is invoked once per listed action. Each invocation receives one of these
        /// values in toAction.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional => new List<AccionProcesoAdicional>
        {
            AccionProcesoAdicional.Gestion ,
            AccionProcesoAdicional.Comunes
        };

        public override string _Descripcion => "Adaptación tablas DTS";

        public override bool _EjecutarSiempre => true;

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {

            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            // Actions other than Gestion and Comunes do nothing, and the method still returns
            // true.
            if (toAction == AccionProcesoAdicional.Gestion)
            {
                AdaptarTablasGestion();
            }
            else if (toAction == AccionProcesoAdicional.Comunes)
            {
                AdaptarTablasComunes();
            }
            return true;
        }

        private bool AdaptarTablasComunes()
        {
            // A failure here is reported, but the LOG_ERROR step is still attempted.
            string lcSql = "delete from " + DB.SQLDatabaseReal(_cDataBaseComunes, "MEM_NPC") + " where codigo='A1'";
            EjecutarSql(lcSql, "MEM_NPC");

            // LOG_ERROR is only emptied when the current common database is the principal one and
            // the table exists. All of its rows are deleted.
            if (_EsComunesPripal(_cDataBaseComunes) && DB._SQLExisteTabla("LOG_ERROR", "ZALLAVIASYS"))
            {
                lcSql = "delete from " + DB.SQLDatabase("ZALLAVIASYS","LOG_ERROR");
                EjecutarSql(lcSql, "LOG_ERROR");
            }
            return true;
        }
        private bool AdaptarTablasGestion()
        {
            // All four deletes go in one SQLExec call. Despite its name, lbError is true when the
            // batch succeeds.
            bool lbError = DB.SQLExec(
                $"delete from " + DB.SQLDatabaseReal(_cDataBaseGestion, "ECPN") + " where codigo='N1' or codigo='N2' or codigo='N3';" +
                $"delete from " + DB.SQLDatabaseReal(_cDataBaseGestion, "CTAANUAL") + " where codigo='N1' or codigo='N2' or codigo='N3';" +
                $"delete from " + DB.SQLDatabaseReal(_cDataBaseGestion, "PERANUAL") + " where codigo='N1' or codigo='N2' or codigo='N3';" +
                $"delete from " + DB.SQLDatabaseReal(_cDataBaseGestion, "ANUALES") + " where fitxer='N1' or fitxer='N2' or fitxer='N3';");
            if (!lbError)
            {
                NotificarError("ERROR Se ha producido un error en la actualización de las tablas de balances. " + Environment.NewLine + DB.Error_Message + ".");
            }
            return lbError;
        }
        private void EjecutarSql(string tcSql, string tcTabla)
        {
            if (!DB.SQLExec(tcSql))
            {
                NotificarError("ERROR Se ha producido un error en la actualización de la tabla " + tcTabla + ". " + Environment.NewLine + DB.Error_Message + ".");
            }
        }
    }


}
