/*
 * Keeps tax types aligned between databases, acting per action. For Comunes it copies into
 * TIPOSIMP any codes found in the source database's TIPOSIMP but missing locally. For Gestion it
 * links each tipo_iva row to a TIPOSIMP code and marks IGIC rates. _Execute records the InfoGrupo
 * and the action, and RevisarTipoIVA dispatches on it. The Gestion pass links against whatever the
 * comunes TIPOSIMP holds when it runs.
 */
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSPostTipoIva : ProcesoDTSPostBase
    {

        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }

        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Comunes);
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                return laAcciones;
            }
        }

        public override string _Descripcion => "Revisión Tipo IVA";
        public override bool _EjecutarSiempre => true;
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            return RevisarTipoIVA();
        }


        private bool RevisarTipoIVA()
        {
            bool lbRet = true;

            if (_oAction == AccionProcesoAdicional.Comunes)
            {
                lbRet = RevisarTIPOSIMP();
            }
            else if (_oAction == AccionProcesoAdicional.Gestion)
            {
                lbRet = RevisarTablaIVA();
            }

            return lbRet;
        }

        private bool RevisarTablaIVA()
        {
            bool lbRet = true;

            string lcSql = "";

            // A tipo_iva row takes the TIPOSIMP code whose TIPO, rate, zero flag and NOSUJETO
            // equal its tipo, iva, cero and exento; rows without a match keep their tipo_imp. This
            // runs before the IGIC correction, so it uses tipo as it was before this pass.
            lcSql = $@"
                    UPDATE {DB.SQLDatabaseReal(_cDataBaseGestion, "tipo_iva")} set tipo_imp = tipos.codigo FROM {DB.SQLDatabaseReal(_cDataBaseGestion, "tipo_iva")} iva 
                    inner join {DB.SQLDatabaseReal(_cDataBaseComunes, "TIPOSIMP")} tipos on tipos.TIPO = iva.TIPO and tipos.PORC_IMP = iva.iva and tipos.cero = iva.cero and NOSUJETO = iva.exento
                  ";
            // &= still runs the second statement after a failure here, and one message covers
            // both.
            lbRet &= DB.SQLExec(lcSql);

            //*** Revisar pasar a indicador 1 los igics, eran 0 (iva) y deben ser 1 (igic)
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "tipo_iva") + " SET tipo = 1 \r\n" +
                      "WHERE iva IN (3, 6.5, 7, 9.5, 13.5, 15, 20) AND tipo = 0 AND UPPER(nombre) LIKE '%IGIC%'";
            lbRet &= DB.SQLExec(lcSql);


            if (!lbRet)
            {
                NotificarError("ERROR Se ha producido un error al actualizar los tipos de IVA.");
            }

            return lbRet;
        }

        private bool RevisarTIPOSIMP()

        {
            var lcSql = "";
            bool lbRet = true;

            // Without the source database name there is nothing to copy from, so the step fails
            // with a notification.
            if (string.IsNullOrWhiteSpace(_oInfoGrupo._ComunesInfo._bdOrigen))
            {
                NotificarError("ERROR No se ha encontrado la base de datos del CD.");
                return false;
            }

            //*** Insertar en TIPOSIMP los tipos que no existan, copiados de la base de datos de origen
            lcSql = "Select * From " + DB.SQLDatabaseReal(_oInfoGrupo._ComunesInfo._bdOrigen, "TIPOSIMP");
            DataTable loTable = new DataTable();
            lbRet = DB.SQLExec(lcSql, ref loTable);
            if (lbRet)
            {
                foreach (DataRow loRow in loTable.Rows)
                {
                    // One INSERT per source row, skipped when the code already exists, so local
                    // rows are never overwritten. Every value, numeric ones included, goes through
                    // DB.SQLString. All rows are attempted even after a failure, and the
                    // accumulated lbRet reports any.
                    lcSql = "Insert into " + DB.SQLDatabaseReal(_cDataBaseComunes, "TIPOSIMP") + " (codigo, descrip, porc_imp, tipo, cero, nosujeto, igic_impli, porc_rec, activo, por_real) " +
                            "Select " + DB.SQLString(loRow["codigo"]) + "," +
                            DB.SQLString(loRow["descrip"]) + "," +
                            DB.SQLString(loRow["porc_imp"]) + "," +
                            DB.SQLString(loRow["tipo"]) + "," +
                            DB.SQLString(loRow["cero"]) + "," +
                            DB.SQLString(loRow["nosujeto"]) + "," +
                            DB.SQLString(loRow["igic_impli"]) + "," +
                            DB.SQLString(loRow["porc_rec"]) + "," +
                            DB.SQLString(loRow["activo"]) + "," +
                            DB.SQLString(loRow["por_real"]) + " " +
                            "Where Not Exists (Select codigo From " + DB.SQLDatabaseReal(_cDataBaseComunes, "TIPOSIMP") + " Where codigo = " + DB.SQLString(loRow["codigo"]) + ")";
                    lbRet &= DB.SQLExec(lcSql);
                }
            }

            if (!lbRet)
            {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla TIPOSIMP de COMUNES.");
            }

            return lbRet;
        }
    }
}
