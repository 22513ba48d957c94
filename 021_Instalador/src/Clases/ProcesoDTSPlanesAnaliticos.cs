/*
 * Brings the analytic-plan tables of the current fiscal-year management database to a default
 * state, as a post-process that runs for the Gestion action on every execution. _Execute stores
 * the InfoGrupo, whose current exercise supplies the database name used by every statement.
 * RevisarPlanesAnaliticos then runs fixed steps in order: it adds plan '01' to PLANS and a default
 * SECUNDAR row, then links every SECUNDAR code in PLAN_D. It stamps plan '01' on OTRAS and
 * OTRASIEN and finally adds ALMA_ANALI rows for warehouses. Most inserts are guarded by NOT
 * EXISTS, so a rerun adds nothing already present.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases {
    public class ProcesoDTSPlanesAnaliticos : ProcesoDTSPostBase {
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Read on every use, so _Execute must have stored _oInfoGrupo before any step builds its
        /// SQL.
        /// </summary>
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional {
            get {
                var laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                return laAcciones;
            }
        }
        public override string _Descripcion { get => "Revisión de planes analíticos"; }
        public override bool _EjecutarSiempre { get => true; }
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction) {
            _oInfoGrupo = toInfoGrupo;
            return RevisarPlanesAnaliticos();
        }

        /// <summary>
        /// Order matters: PLANS and SECUNDAR are filled before RevisarPlan_d copies SECUNDAR codes
        /// into PLAN_D. The caller receives only the warehouse step's result; earlier steps report
        /// their own failures through NotificarError where they check them.
        /// </summary>
        private bool RevisarPlanesAnaliticos() {
            RevisarPlans();
            RevisarSecundar();
            RevisarPlan_d();
            RevisarOtras();
            RevisarOtrasien();
            return RevisarPlanesAlmacen();
        }

        /// <summary>
        /// Gives each warehouse with a non-empty SECUN a 100 percent plan '01' allocation to that
        /// secondary code, skipping warehouses that already have a plan '01' row. Example:
        /// warehouse 'A1' with SECUN '001' and no ALMA_ANALI row gets ('A1', '01', '001', 100).
        /// </summary>
        private bool RevisarPlanesAlmacen() {
            string lcSql = "INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "ALMA_ANALI") + " (ALMACEN, PLANCONT, SECNIVEL1, PORCENTAJE) SELECT ALM.CODIGO, '01', ALM.SECUN, 100 FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ALMACEN") + " AS ALM WHERE ALM.SECUN!='' " +
                " AND NOT EXISTS (SELECT AA.ALMACEN FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ALMA_ANALI") + " AS AA WHERE AA.ALMACEN = ALM.CODIGO AND AA.PLANCONT = '01') ";
            return DB.SQLExec(lcSql);
        }

        private bool RevisarOtras() {
            // No WHERE clause: every OTRAS row is set to plan '01'.
            string lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "OTRAS") + " SET PLANCONT = '01'";
            return DB.SQLExec(lcSql);
        }

        private bool RevisarSecundar() {
            bool lbRet = true;
            bool lbRegistro = true;
            string lcSql = "";
            DataTable loTable = new System.Data.DataTable();

            lcSql = "Select codigo From " + DB.SQLDatabase("SECUNDAR") + " ";
            lbRegistro = DB.SQLExec(lcSql, ref loTable);
            // The default row is created only when the SELECT succeeds and finds no rows; a table
            // that already holds any code is left alone.
            if (lbRegistro && loTable.Rows.Count == 0) {
                //*** Debe existir un registro codigo=1 nombre=NIVEL ANALÍTICO nivel=1
                lcSql = "Insert into " + DB.SQLDatabaseReal(_cDataBaseGestion, "SECUNDAR") + " (codigo, nombre, nivel) Values ('1', 'NIVEL ANALÍTICO', '1')";
                lbRet = DB.SQLExec(lcSql);

                //*** Ajustar el codigo insertado a la longitud del campo
                loTable = new System.Data.DataTable();
                // The code is read back to learn the column's stored length, then rewritten
                // left-padded with zeros. Example: a fixed-width value read as '1  ' has length 3
                // and becomes '001'. WHERE codigo = '1' still finds it because SQL Server ignores
                // trailing spaces in comparisons.
                DB.SQLExec("Select codigo From " + DB.SQLDatabaseReal(_cDataBaseGestion, "SECUNDAR") + " ", ref loTable);
                String lcrCodigo = loTable.Rows[0]["codigo"].ToString();
                lcrCodigo = new String('0', lcrCodigo.Length - 1) + "1";
                lcSql = "Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "SECUNDAR") + "\r\n" +
                         "Set codigo = " + DB.SQLString(lcrCodigo) + "\r\n" +
                         "Where codigo = '1'";
                lbRet = DB.SQLExec(lcSql);
            }

            return lbRet;
        }


        private bool RevisarPlans() {
            //*** Debe existir un registro 01 nombre=PLAN ANALÍTICO
            bool lbRet = DB.SQLExec("Insert into " + DB.SQLDatabaseReal(_cDataBaseGestion, "PLANS") + " (codigo, nombre) Select '01','PLAN ANALÍTICO' Where Not Exists (Select codigo From " + DB.SQLDatabaseReal(_cDataBaseGestion, "PLANS") + " Where codigo = '01')");
            if (!lbRet) {
                NotificarError("ERROR Se ha producido un error al inserar el registro '01' en la tabla planes contables (PLANS).");
            }
            return lbRet;
        }


        private bool RevisarPlan_d() {
            //*** Insertar un registro en PLAN_D por cada registro de SECUNDAR para el plan '01'
            if (!DB.SQLExec("Insert Into " + DB.SQLDatabaseReal(_cDataBaseGestion, "PLAN_D") + " (PLANCONT, SECNIVEL1) \r\n" +
                    "SELECT '01', S.CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "SECUNDAR") + " AS S \r\n" +
                    "WHERE NOT EXISTS (SELECT P.PLANCONT FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "PLAN_D") + " AS P WHERE P.PLANCONT = '01' AND P.SECNIVEL1 = S.CODIGO)")) {
                NotificarError("ERROR Se ha producido un error al insertar las cuenta secundarias al plan contable '01' (PLAN_D).");
            }
            // Every SECUNDAR row is forced to level 1 even if the PLAN_D insert failed; only this
            // update's result is returned.
            return DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "SECUNDAR") + " SET NIVEL = 1");
        }

        private bool RevisarOtrasien() {

            // Every OTRASIEN row gets plan '01', and its grouped debit and credit columns, DIV
            // ones included, are overwritten with the plain ones.
            bool lbRet = DB.SQLExec("Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "OTRASIEN") +
                   " Set Plancont = '01', DEBEAGRUP = DEBE,  HABERAGRUP = HABER, DEBEAGRUPDIV = DEBEDIV, HABERAGRUPDIV = HABERDIV ");
            if (!lbRet) {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla (OTRASIEN).");
            }
            return lbRet;
        }
    }
}
