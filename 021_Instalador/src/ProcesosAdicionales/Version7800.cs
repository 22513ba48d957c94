/*
 * Runs the database updates for version 7800 after installation, for one company group. _Execute
 * stores the group and action, then dispatches. Comunes sets the invoice generation order, the
 * opcemp flags and the AVISO_ULTCOST variable. Gestion synchronises art_ultcos, sets dc_insp
 * update dates and reloads pltcomu templates. Addon does nothing and succeeds. _ExecuteProcesFinal
 * only records the group and action and always returns true. Each step is invoked by name through
 * Execute. Some steps compare Params._versionCd and Params._versionInstalacion so they act only
 * when upgrading from below 7800.
 */
using Instalador.Clases;
using Instalador.ClasesInstalar;
using Instalador.ProcesosAdicionales;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Text;

namespace Instalador.ProcesosAdicionales
{
    public class Version7800 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Set by both _Execute and _ExecuteProcesFinal. The database-name properties and every
        /// step read it, so steps must not run before one of those calls.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private String _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }
        private String _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        public override String _Descripcion
        {
            get { return "Procesos actualización versión 7800"; }
        }

        public override Boolean _EjecutarSiempre
        {
            get { return false; }
        }

        public override Boolean _ProcesoFinal
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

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

        public Version7800() { }


        /// <summary>
        /// An action with no case here, such as None or Sql, leaves _bRes false.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            Boolean _bRes = false;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    _bRes = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    _bRes = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    _bRes = ExecuteProcesosAddon();
                    break;
            }

            return _bRes;
        }

        /// <summary>
        /// No action has work here. The method stores the group and action and returns true for any
        /// value.
        /// </summary>
        public override Boolean _ExecuteProcesFinal(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            Boolean _lRes = true;

            switch (_oAction)
            {
                case AccionProcesoAdicional.None:
                    break;
                case AccionProcesoAdicional.Extensiones:
                    break;
                case AccionProcesoAdicional.Comunes:
                    break;
                case AccionProcesoAdicional.CsvComunes:
                    break;
                case AccionProcesoAdicional.Gestion:
                    break;
                case AccionProcesoAdicional.CsvGestion:
                    break;
                case AccionProcesoAdicional.Addon:
                    break;
            }

            return _lRes;
        }

        private bool ExecuteProcesosComunes()
        {
            Boolean _lbRes = true;

            Dictionary<String, String> _dictProcesos = new Dictionary<String, String>();
            _dictProcesos.Add(" de actualización de la opción 'Orden de generación de facturas'", "ActualizarOrdenGenerarFactura");
            _dictProcesos.Add(" de actualización de estado de nuevos opcflags", "ActualizarEstadoNuevosOpcflags");
            _dictProcesos.Add(" de actualizacion de estado de nuevas variables para ultimos costes", "ActualizarVariableUltimosCostes");

            _lbRes = Execute(_dictProcesos);

            return _lbRes;
        }

        private Boolean ExecuteProcesosGestionFinal()
        {
            return true;
        }

        private Boolean ExecuteProcesosComunesFinal()
        {
            return true;
        }

        private bool ExecuteProcesosGestion()
        {
            Boolean _lbRes = true;

            Dictionary<String, String> _dictProcesos = new Dictionary<String, String>();

            _dictProcesos.Add(" de actualización de últimos costes", "ActualizarUltimosCostes");
            _dictProcesos.Add(" de actualizacion de nuevos campos de depósito de cuentas", "ActualizarCamposDepositoCuentas");
            _dictProcesos.Add(" de actualizacion de plantillas de comunicados", "ActualizarPlantillasComunicados");

            _lbRes = Execute(_dictProcesos);

            return _lbRes;
        }

        private bool ExecuteProcesosAddon()
        {
            Boolean _lbRes = true;
            return _lbRes;
        }


        /// <summary>
        /// Unlike a thrown exception, a method name that resolves to nothing is reported through
        /// NotificarError and does not make the result false. The Boolean returned by each step is
        /// discarded, so a step that returns false still counts as success.
        /// </summary>
        private Boolean Execute(Dictionary<String, String> toDictProcesos)
        {
            Boolean _lbRes = true;
            System.Type _type = this.GetType();

            foreach (KeyValuePair<String, String> _val in toDictProcesos)
            {
                try
                {
                    var metodo = _type.GetMethod(_val.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    metodo?.Invoke(this, null);
                    if (metodo == null)
                    {
                        NotificarError("El método " + _val.Value + " no existe en " + _Descripcion);
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + _val.Key + "' se ha ejecutado correctamente.");
                    }
                }
                catch (Exception ex)
                {
                    _lbRes = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + _val.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return _lbRes;
        }


        private bool ActualizarOrdenGenerarFactura()
        {
            String _cSQL = String.Empty;
            String _cDatabase = String.Empty;

            // Part 1 of each version string is compared as an integer. For example, a CD at 7800
            // and an installation at 7780 pass the check, while an installation already at 7800
            // skips the step. A zero from either part also skips it.
            Int32 _nVersionCD = Functions._GetVersionPart(Params._versionCd, 1);
            Int32 _nVersionInstalacion = Functions._GetVersionPart(Params._versionInstalacion, 1);

            if (_nVersionCD > 0 && _nVersionInstalacion > 0 && _nVersionCD >= 7800 && _nVersionInstalacion < 7800)
            {
                // Walks every database in _dicEjer, not only the current one, and skips any
                // database whose factucnf lacks ORDGENFACT.
                foreach (var _val in _oInfoGrupo._dicEjer)
                {
                    _cDatabase = _val.Value._bd.Trim();

                    if (DB._SQLExisteCampo("factucnf", _cDatabase, "ORDGENFACT"))
                    {
                        // Sets ORDGENFACT per company to 1 when its opcemp row for tipo_opc 10035
                        // has estado = 1, and to 2 otherwise. Because of the LEFT JOIN, a company
                        // with no such row also gets 2.
                        if (!DB.SQLExec("update " + DB.SQLDatabaseReal(_cDatabase, "factucnf") + " set ORDGENFACT = opc.valor from " + DB.SQLDatabaseReal(_cDatabase, "factucnf") + " fac\r\n" +
                                            "inner join (\r\n" +
                                            "       select e.codigo, case when o.estado = 1 then 1 else 2 end as valor from " + DB.SQLDatabaseReal(_cDatabase, "empresa") + " e\r\n" +
                                            "       left join " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp") + " o ON \r\n" +
                                            "           e.CODIGO = o.EMPRESA and o.tipo_opc = 10035) as opc on opc.CODIGO = fac.EMPRESA"))
                        {
                            NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarOrdenGenerarFactura'." + Environment.NewLine + DB.Error_Message);
                        }
                    }
                }
            }
            // Always true. SQL errors are only reported, and processing continues with the next
            // database.
            return true;
        }

        private bool ActualizarEstadoNuevosOpcflags()
        {
            Int32 _nVersionInstalacion = Functions._GetVersionPart(Params._versionInstalacion, 1);
            // Installations already at 7800 or later keep their current flags, so flags are only
            // forced on when upgrading from an earlier version.
            if (_nVersionInstalacion >= 7800)
            {
                return true;
            }

            StringBuilder _lsbSQL = new StringBuilder();
            DataTable _ldtEmpresas = new DataTable();
            String _lcBdGestion = "";

            // Falls back to the first _dicEjer entry when there is no current entry. First()
            // throws on an empty dictionary, and Execute catches that as a step failure.
            if (_oInfoGrupo._EjercicioActual == null)
            {
                _lcBdGestion = _oInfoGrupo._dicEjer.First().Value._bd;
            }
            else
            {
                _lcBdGestion = _oInfoGrupo._EjercicioActual._bd;
            }

            _lsbSQL.Append("SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabaseReal(_lcBdGestion, "EMPRESA") + @"
                            WHERE TIPO='Normal'");

            // The result is not checked. If the query fails, the table stays empty and no flags
            // are written.
            DB.SQLExec(_lsbSQL.ToString(), ref _ldtEmpresas);

            String _lcEmpresa = String.Empty;

            foreach (DataRow _ldrEmpresa in _ldtEmpresas.Rows)
            {
                // Two option types, 30204 and 30205, per company. For example, three companies
                // produce six statements. Each statement inserts the opcemp row with estado 1 when
                // it is missing, or sets estado to 1 when it exists.
                for (Int32 _i = 30204; _i <= 30205; _i++)
                {
                    _lcEmpresa = Convert.ToString(_ldrEmpresa["codigo"]);
                    _lsbSQL.Clear();
                    _lsbSQL.Append(String.Format(@"IF NOT EXISTS 
                                (SELECT empresa FROM {0}   
                                WHERE EMPRESA={1} AND TIPO_OPC={2})
                                    INSERT INTO {3} 
                                    (EMPRESA,TIPO_OPC,ESTADO) VALUES ({4}, {5}, Cast(1 as bit))  
                                ELSE
                                    UPDATE {6} 
                                    SET ESTADO=Cast(1 as bit) 
                                    WHERE EMPRESA={7} AND TIPO_OPC={8}",
                                    DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp"), DB.SQLString(_lcEmpresa), _i,
                                    DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp"), DB.SQLString(_lcEmpresa), _i,
                                    DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp"), DB.SQLString(_lcEmpresa), _i));

                    if (!DB.SQLExec(_lsbSQL.ToString()))
                    {
                        // A failed statement is reported, and the loop continues with the next
                        // option type and company.
                        NotificarProgreso(String.Format("(ERROR)    Se ha producido un error al actualizar el opcflag {0} en la tabla COMUNES!OPCEMP {1}", _i, DB.Error_Message));
                    }
                }
            }

            Functions._DisposeDatatable(_ldtEmpresas);
            return true;
        }

        private Boolean ActualizarVariableUltimosCostes()
        {
            Boolean _lbRes = false;
            Object _loObjeto = null;

            // Creates AVISO_ULTCOST as true, with type "L", only when reading it fails. An
            // existing value is left as it is.
            if (!DB._GetDbVariable("AVISO_ULTCOST", ref _loObjeto, _cDataBaseComunesDestino))
            {
                DB._SaveDbVariable("AVISO_ULTCOST", true, "L", _cDataBaseComunesDestino);
            }

            // Always false, because _lbRes is never assigned again. Execute discards it.
            return _lbRes;
        }

        private Boolean ActualizarUltimosCostes()
        {
            String _cArticulo = String.Empty;
            // An empty article code means no filter: every article is processed.
            Boolean _lbRes = InsertarUltimosCostes(_cArticulo);

            if (_lbRes)
            {
                // Surplus rows are only deleted after the inserts succeed, so a failed insert
                // leaves art_ultcos untouched.
                _lbRes = EliminarUltimosCostesSobrantes(_cArticulo);
            }

            return _lbRes;
        }

        /// <summary>
        /// Builds every warehouse × article combination. When art.LCOLOR = 1, each combination is
        /// expanded by the article's art_colo and art_tall rows, and a missing talla or color
        /// becomes an empty string. EXCEPT removes combinations already in art_ultcos, and the rest
        /// are inserted with cost_ult 0. For example, with two warehouses, an article with LCOLOR 0
        /// yields two rows, while one with LCOLOR 1, two colours and three sizes yields twelve.
        /// </summary>
        private Boolean InsertarUltimosCostes(String articulo = "")
        {
            Boolean _lbRes = DB.SQLExec(" INSERT " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "art_ultcos") + "(articulo, almacen, talla, color, cost_ult)" + @"
                               SELECT FALTA.articulo AS articulo,
	                                  FALTA.almacen AS almacen,
	                                  " + DB.SQLNvl("FALTA.talla", DB.SQLString(String.Empty)) + @" AS talla,
	                                  " + DB.SQLNvl("FALTA.color", DB.SQLString(String.Empty)) + @" AS color, 
	                                  0 AS cost_ult
                                FROM (SELECT art.CODIGO AS articulo,
                                             alm.CODIGO AS almacen,
	                                         " + DB.SQLNvl("tall.talla", DB.SQLString(String.Empty)) + @" AS talla,
	                                         " + DB.SQLNvl("col.color", DB.SQLString(String.Empty)) + @" AS color 
                                      FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "almacen") + @" AS alm
                                      CROSS JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "articulo") + @" AS art
                                      LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "art_colo") + @" AS col ON col.ARTICULO = art.CODIGO AND art.LCOLOR = 1
                                      LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "art_tall") + @" AS tall ON tall.ARTICULO = art.CODIGO AND art.LCOLOR = 1
                                      WHERE " + (String.IsNullOrEmpty(articulo) ? "1=1" : "art.codigo = " + DB.SQLString(articulo)) + @"
                                      EXCEPT
                                      SELECT ultcos.articulo, 
                                             ultcos.almacen, 
                                             ultcos.talla,
                                             ultcos.color 
                                      FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "art_ultcos") + @" ultcos
                                      WHERE " + (String.IsNullOrEmpty(articulo) ? "1=1" : "ultcos.articulo = " + DB.SQLString(articulo)) + @" 
                                      ) FALTA");
            return _lbRes;
        }

        /// <summary>
        /// Deletes art_ultcos rows whose article, warehouse, talla and color no longer appear in
        /// the same combination set that InsertarUltimosCostes builds. The EXCEPT inside SOBRA
        /// leaves only those surplus keys, and the INNER JOIN on all four columns limits the DELETE
        /// to them. After both steps, art_ultcos matches that set.
        /// </summary>
        private Boolean EliminarUltimosCostesSobrantes(String articulo = "")
        {
            Boolean _lbRes = DB.SQLExec(" DELETE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "art_ultcos") + @"
                               FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "art_ultcos") + @"
                               EXISTE
                               INNER JOIN(SELECT ultcos.articulo AS articulo,
                                                 ultcos.almacen AS almacen,
                                                 ultcos.talla AS talla,
                                                 ultcos.color AS color
                                          FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "art_ultcos") + @" ultcos
                                          WHERE " + (String.IsNullOrEmpty(articulo) ? "1=1" : "ultcos.articulo = " + DB.SQLString(articulo)) + @"
                               EXCEPT
                               SELECT art.CODIGO as articulo, 
                                      alm.CODIGO as almacen, 
                                      " + DB.SQLNvl("tall.talla", DB.SQLString(String.Empty)) + @" AS talla,
                                      " + DB.SQLNvl("col.color", DB.SQLString(String.Empty)) + @" AS color
                               FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "almacen") + @" AS alm
                               CROSS JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "articulo") + @" AS art
                               LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "art_colo") + @" AS col ON col.ARTICULO = art.CODIGO AND art.LCOLOR = 1
                               LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "art_tall") + @" AS tall ON tall.ARTICULO = art.CODIGO AND art.LCOLOR = 1
                               WHERE " + (String.IsNullOrEmpty(articulo) ? "1=1" : "art.codigo = " + DB.SQLString(articulo)) + @") SOBRA ON SOBRA.ALMACEN = EXISTE.ALMACEN AND SOBRA.ARTICULO = EXISTE.ARTICULO AND SOBRA.TALLA = EXISTE.TALLA AND SOBRA.COLOR = EXISTE.COLOR");
            return _lbRes;
        }

        private Boolean ActualizarCamposDepositoCuentas()
        {
            try
            {
                DataTable _ldtDatosEmpresa = new DataTable();
                DB.SQLExec("SELECT de.codigo, de.fechafin, di.decltitul, di.decltituls " +
                    "FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "dc_empre") + " AS de " +
                    " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "dc_insp") + " AS di ON de.codigo = di.codigo", ref _ldtDatosEmpresa);

                if (_ldtDatosEmpresa != null && _ldtDatosEmpresa.Rows.Count > 0)
                {
                    foreach (DataRow _drDatos in _ldtDatosEmpresa.Rows)
                    {
                        // Convert.ToBoolean throws on a null flag, and Convert.ToDateTime throws
                        // on a null fechafin. Either throws into the catch below, which ends the
                        // loop for the remaining rows.
                        if (Convert.ToBoolean(_drDatos["decltitul"]) || Convert.ToBoolean(_drDatos["decltituls"]))
                        {
                            // AddMonths keeps the day when it can and clamps it otherwise, so a
                            // fechafin on the 31st lands on the 30th when the target month has 30
                            // days.
                            DateTime _ldFechaActualizacion = Convert.ToDateTime(_drDatos["fechafin"]).AddMonths(6);
                            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "dc_insp") + " SET fechaact = " + DB.SQLString(_ldFechaActualizacion) + ", " + " actdatos = 2 " + " WHERE codigo = " + DB.SQLString(_drDatos["codigo"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through Registrar_Error rather than rethrown, so this step
                // always returns true.
                DB.Registrar_Error(ex);
            }
            return true;
        }

        private Boolean ActualizarPlantillasComunicados()
        {
            string lcTabla = "pltcomu";

            // Same position check as in the other Gestion step: groups that fail it skip the
            // template reload, and the skip counts as success.
            if (!(_EjercicioPosicion(_oInfoGrupo, 2)))
            {
                return true;
            }

            // Picks the first _dicEjer entry whose _bd equals the destination database, or null if
            // none matches.
            InfoBd _InfoDestino = _oInfoGrupo._dicEjer.Select(a => a.Value).Where(a => a._bd == _cDataBaseGestionDestino).Select(a => a).FirstOrDefault();

            if (_InfoDestino == null)
            {
                return false;
            }

            String _cDirectorio = _InfoDestino._bdOrigen;

            if (String.IsNullOrWhiteSpace(_cDirectorio))
            {
                return false;
            }

            // The copy only runs when pltcomu is listed in that entry's _listTablasCambios.
            // Otherwise the step returns false and nothing is deleted.
            Tabla liTablaPltComu = _InfoDestino._listTablasCambios.Where(a => a._Tabla == lcTabla).ToList().FirstOrDefault();

            if (liTablaPltComu == null)
            {
                return false;
            }

            // Removes the listed template codes before copying, so the copy from _bdOrigen
            // replaces them rather than colliding with them.
            Boolean _lRes = DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, lcTabla) + "\r\n" +
                                     "WHERE CODIGO IN ( '900002', '900003', '900004', '900005', '900006', '900007', '900012', '900013', '900014', '900015') ");

            List<String> _lTablaPlantillas = new List<String>();
            _lTablaPlantillas.Add(lcTabla);

            _CopiarTablaContenido(_InfoDestino, _cDirectorio, _cDataBaseGestionDestino, _lTablaPlantillas);

            // Returns the DELETE result. Any result of _CopiarTablaContenido is not used.
            return _lRes;
        }

    }
}
