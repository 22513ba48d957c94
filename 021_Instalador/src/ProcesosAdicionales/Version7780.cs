/*
 * Runs the database updates for version 7780 after installation, for one company group and one
 * action. _Execute stores the group and action, then dispatches: Comunes runs three steps on the
 * common database and the ZALLAVIASYS gruposemp table, and Gestion runs one mod347i step. Each
 * step is a private method named as a dictionary value, with a description as its key; Execute
 * finds the method by reflection, invokes it and reports the outcome through NotificarProgreso.
 * The destination database properties read _oInfoGrupo, so _Execute must set it before any step
 * runs.
 */
using Instalador.Clases;
using Instalador.ClasesInstalar;
using Instalador.ProcesosAdicionales;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;

namespace Instalador.ProcesosAdicionales
{
    public class Version7780 : ProcesoAdicionalBase
    {

        /// <summary>
        /// Set on every _Execute call. It is null until then, so both database-name properties
        /// throw if read before _Execute.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Database name of the group's _EjercicioActual; used as the target of the mod347i update.
        /// </summary>
        private String _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }
        /// <summary>
        /// Database name of the group's _ComunesInfo; used as the target of the tiposimp update.
        /// </summary>
        private String _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        public override String _Descripcion
        {
            get { return "Procesos actualización versión 7780"; }
        }

        public override Boolean _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Builds a new list on every read. For Addon, _Execute runs nothing and returns false.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> _list = new List<AccionProcesoAdicional>();
                _list.Add(AccionProcesoAdicional.Gestion);
                _list.Add(AccionProcesoAdicional.Comunes);
                _list.Add(AccionProcesoAdicional.Addon);
                return _list;
            }
        }

        /// <summary>
        /// Used only by RevisarAccesoGrup, which delegates the AccesoGrup check to it.
        /// </summary>
        InstalarBase _oInstalarBase = new InstalarBase();
        public Version7780() { }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            Boolean _bRes = false;

            // None, Sql and Addon leave _bRes false. Only Comunes and Gestion can return true.
            switch (_oAction)
            {
                case AccionProcesoAdicional.None:
                    break;
                case AccionProcesoAdicional.Comunes:
                    _bRes = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    _bRes = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Sql:
                    break;
                case AccionProcesoAdicional.Addon:
                    break;
            }

            return _bRes;
        }

        /// <summary>
        /// Returns the result of Execute: a failing step is reported through NotificarProgreso
        /// and makes the call return false.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            Boolean _lbRes = true;

            Dictionary<String, String> _dictProcesos = new Dictionary<String, String>();
            _dictProcesos.Add(" de identificación de grupos de empresa por instalación", "ActualizarGruposemp");
            _dictProcesos.Add(" de actualización de tipo de iva", "ActualizarTiposImp");
            _dictProcesos.Add(" de revisión de tabla AccesoGrup", "RevisarAccesoGrup");

            _lbRes = Execute(_dictProcesos);

            return _lbRes;
        }

        private bool ExecuteProcesosGestion()
        {
            Boolean _lbRes = true;

            // When _EjercicioPosicion rejects position 2 for this group, the Gestion step is
            // skipped and counted as success.
            if (!(_EjercicioPosicion(_oInfoGrupo, 2)))
            {
                return true;
            }

            Dictionary<String, String> _dictProcesos = new Dictionary<String, String>();

            _dictProcesos.Add("de actualización de la tabla MOD347I", "ActualizarTablaMod347i");

            _lbRes = Execute(_dictProcesos);
            return _lbRes;
        }

        private bool ExecuteProcesosAddon()
        {
            Boolean _lbRes = true;

            Dictionary<String, String> _dictProcesos = new Dictionary<String, String>();

            _lbRes = Execute(_dictProcesos);
            return _lbRes;
        }


        /// <summary>
        /// The Boolean returned by the invoked method is discarded. Only a thrown exception sets
        /// the result to false, and the loop then moves on to the next entry. A name that matches
        /// no method makes the ?. skip the call, yet success is still reported.
        /// </summary>
        private Boolean Execute(Dictionary<String, String> toDictProcesos)
        {
            Boolean _lbRes = true;
            System.Type _type = this.GetType();

            foreach (KeyValuePair<String, String> _val in toDictProcesos)
            {
                try
                {
                    // NonPublic | Instance is what lets GetMethod find the private step methods of
                    // the runtime type.
                    _type.GetMethod(_val.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);
                    NotificarProgreso("   El subproceso 'Proceso actualizacion " + _val.Key + "' se ha ejecutado correctamente.");
                }
                catch (Exception ex)
                {
                    _lbRes = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + _val.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return _lbRes;
        }

        private Boolean ActualizarGruposemp()
        {
            Boolean _lRes = true;
            string _cCampoSage50 = string.Empty;

            if (!DB._SQLExisteTabla("gruposemp", "zallaviasys"))  //Si no existe la tabla gruposemp es que es un nuevo cliente y no tiene que realizar nada en este paso.
            {
                return true;
            }

            // SQL Server fills existing rows with the default when a NOT NULL column with a
            // default is added. Because the default is newid(), each existing row gets its own
            // GUID text.
            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "IDSAGE50"))
            {
                _lRes = DB.SQLExec(" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]" +
                                   "   ADD IDSAGE50 CHAR(50) NOT NULL CONSTRAINT " +
                                   " [df__zallaviasys__gruposemp__idsage50]" +
                                   " DEFAULT (newid())");
                if (!_lRes)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo idsage50 en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }

            if (_lRes) //Si se ha creado el campo IDSAGE50 correctamente actualiza el idsage del grupo principal a los grupos secundarios
            {
                //Creamos un objeto DataTable
                DataTable liResult = new DataTable();

                // Returns one row for each row B with PRIPAL = 1, paired with the IDSAGE50 of the
                // row A whose CODIGO equals B.CODPRIPAL. The result of this query is not checked,
                // so a failed query leaves liResult empty and nothing is updated.
                DB.SQLExec(" SELECT B.CODPRIPAL, A.IDSAGE50" +
                           " FROM [ZALLAVIASYS].[dbo].[gruposemp] A" +
                           " INNER JOIN [ZALLAVIASYS].[dbo].[gruposemp] B ON A.CODIGO = B.CODPRIPAL AND B.PRIPAL = 1 ", ref liResult);

                foreach (DataRow liRow in liResult.Rows)
                {
                    // Copies that IDSAGE50 to every row sharing the same CODPRIPAL. Both values go
                    // through DB.SQLString before being concatenated.
                    DB.SQLExec(" UPDATE [ZALLAVIASYS].[dbo].[gruposemp]" +
                               " SET IDSAGE50 = " + DB.SQLString(liRow["IDSAGE50"]) +
                               " WHERE CODPRIPAL = " + DB.SQLString(liRow["CODPRIPAL"]));
                }
            }

            // Returns true even when the ALTER failed. That failure is only reported through
            // NotificarProgreso.
            return true;
        }

        private Boolean ActualizarTiposImp()
        {
            string _cQuery = string.Empty;

            // Rows already renamed no longer match descrip = 'Super reducido', so running this
            // again changes nothing.
            return DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "tiposimp") + " \r\n" +
                       "SET \r\n" +
                       "descrip = 'Reducido' \r\n" +
                       "where tipo = 0 AND porc_imp = 5 AND descrip = 'Super reducido' ");
        }

        private bool RevisarAccesoGrup()
        {
            // Any result from _RevisarTablaAccesogrup is ignored, and the step always returns
            // true.
            _oInstalarBase._RevisarTablaAccesogrup();
            return true;
        }

        private bool ActualizarTablaMod347i()
        {
            Boolean _lRes = false;
            // Fills an empty cuenta on tipo 'R' rows from ivareper, matching on EMPRESA and on the
            // invoice number trimmed on both sides.
            _lRes = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i") + " set cuenta = reper.CUENTA\r\n" +
                                "from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i") + " mod\r\n" +
                             "INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivareper") + " reper on mod.EMPRESA = reper.EMPRESA and rtrim(ltrim(mod.NUMFRA)) = rtrim(ltrim(reper.NUMFRA))\r\n" +
                             "WHERE mod.cuenta = '' and mod.tipo='R' ");

            // A failure of the first update is only logged, as a warning, and does not stop the
            // second update.
            if (!_lRes) { Functions._SaveLog(Params._LogFile, "Se ha producido al actualizar la tabla mod347i de la base de dados " + _cDataBaseGestionDestino + " (" + DB.Error_Message + ")", false, true, eTiposAviso.Aviso); }

            // Runs second, so it only sees rows the ivareper update left with an empty cuenta. It
            // fills them from iva_exen rows with tipo 2, matching FACTURA to NUMFRA.
            _lRes = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i") + " set cuenta = exen.CUENTA\r\n" +
                         "from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "mod347i") + " mod\r\n" +
                       "INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "iva_exen") + " exen on mod.EMPRESA = exen.EMPRESA and rtrim(ltrim(mod.NUMFRA)) = rtrim(ltrim(exen.FACTURA)) and exen.tipo = 2\r\n" +
                              "WHERE mod.cuenta = '' and mod.tipo='R' ");
            if (!_lRes) { Functions._SaveLog(Params._LogFile, "Se ha producido al actualizar la tabla mod347i de la base de dados " + _cDataBaseGestionDestino + " (" + DB.Error_Message + ")", false, true, eTiposAviso.Aviso); }

            // Reflects only the second update, and Execute discards it anyway.
            return _lRes;
        }
    }
}
