/*
 * Copies the base SEPA template lines into every company's templates when the update runs for the
 * common database. `_Execute` stores the group info and action, and only the Comunes action leads
 * on to `ExecuteProcesosComunes`. That method builds a map from log text to private method name
 * and passes it to `Execute`. `Execute` asks `_EjecutarMetodo` whether each step is needed, then
 * calls it by reflection and logs the outcome. `ActualizarPlantillasSEPA` does the database work
 * in `plsepa_d`: it inserts or updates per company, then per configured template when the
 * installed version allows. `_oInfoGrupo` must be set by `_Execute` before either database-name
 * property is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Instalador.ProcesosAdicionales
{
    public class Versionv2026dot3 : Clases.ProcesoAdicionalBase
    {
        /// <summary>
        /// Set on every `_Execute` call and read by the database-name properties below; those
        /// properties dereference it, so reading them before `_Execute` has run would throw.
        /// </summary>
        Clases.InfoGrupo _oInfoGrupo;

        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }
        /// <summary>
        /// Name of the common database; every SQL statement in this class targets tables of this
        /// database through `SQLDatabaseReal`.
        /// </summary>
        private string _cDataBaseComunesDestino { get { return this._oInfoGrupo._ComunesInfo._bd; } }

        public override string _Descripcion { get { return "Procesos actualización versión 2026.3"; } }

        public override bool _EjecutarSiempre { get { return false; } }

        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }
        /// <summary>
        /// Builds a new list on each read with three actions, but `_Execute` only does work for
        /// `AccionProcesoAdicional.Comunes`.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> _ao = new List<AccionProcesoAdicional>();

                _ao.Add(AccionProcesoAdicional.Gestion);
                _ao.Add(AccionProcesoAdicional.Comunes);
                _ao.Add(AccionProcesoAdicional.Addon);

                return _ao;
            }
        }

        public Versionv2026dot3()
        {
            // Passed to every `ProcesoParams` built in `Execute`, together with the method name,
            // when asking `_EjecutarMetodo` whether a step must run.
            this._nVersion = 20263;
        }

        public override bool _Execute(Clases.InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // Starts as false, so any action other than Comunes returns false without touching the
            // database.
            Boolean lbOk = false;

            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            if (_oAction == AccionProcesoAdicional.Comunes)
            {
                lbOk = ExecuteProcesosComunes();
            }

            return lbOk;
        }

        #region PROCESOS

        private bool ExecuteProcesosComunes()
        {
            Boolean lbOk = true;

            Dictionary<string, string> _dicSubprocesos = new Dictionary<string, string>();


            // The key is only text spliced into progress messages, which is why it begins with a
            // space. The value must be the exact name of a private, parameterless instance method
            // of this class, because `Execute` looks it up by reflection with `Instance |
            // NonPublic`.
            _dicSubprocesos.Add(" de actualizar plantillas SEPA", "ActualizarPlantillasSEPA");

            // The result is false if any step reported false or threw; steps after a failing one
            // still run.
            lbOk = Execute(_dicSubprocesos);

            return lbOk;

        }

        private bool ExecuteProcesosGestion()
        {
            Boolean lbOk = true;

            return lbOk;
        }

        private bool ExecuteProcesosAddon()
        {
            Boolean lbOk = true;

            return lbOk;
        }
        #endregion

        #region UTILIDADES

        /// <summary>
        /// Runs each dictionary entry in enumeration order and keeps going after a failure. `lbOk`
        /// can only change from true to false, so one failed step makes the whole call return
        /// false.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            Boolean lbOk = true;
            // The runtime type, so the reflection lookup also sees private methods declared on
            // this class.
            System.Type type = this.GetType();

            foreach (var _dicProceso in toDictProcesos)
            {
                try
                {
                    // The decision to run is delegated to `_EjecutarMetodo`, which receives this
                    // instance, the method name, `_nVersion` and the group info; when it returns
                    // false, the step is only logged as not needed.
                    if (this._EjecutarMetodo(new Clases.ProcesoParams(this, _dicProceso.Value, this._nVersion, _oInfoGrupo)))
                    {
                        // `?.` yields null when no matching method exists, and `Invoke` with null
                        // arguments only fits a method with no parameters.
                        object loResultado = type.GetMethod(_dicProceso.Value,
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(this, null);
                        // Only a boolean false counts as a failure; true, null or any non-boolean
                        // result takes the success branch and its log line.
                        if (loResultado is bool && !(bool)loResultado)
                        {
                            lbOk = false;
                            NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + _dicProceso.Key + "'.");
                        }
                        else
                        {
                            NotificarProgreso("   El subproceso 'Proceso actualizacion " + _dicProceso.Key + "' se ha ejecutado correctamente.");
                        }
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + _dicProceso.Key + "' no es necesario ejecutarlo.");
                    }
                }
                catch(Exception ex)
                {
                    // Also catches exceptions thrown inside the invoked method;
                    // `MethodInfo.Invoke` wraps them in a `TargetInvocationException`, so
                    // `ex.Message` is that wrapper's message.
                    lbOk = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + _dicProceso.Key 
                        + "'." + Environment.NewLine + ex.Message);
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Copia las plantillas SEPA base a cada empresa y a las plantillas configuradas
        /// </summary>
        private bool ActualizarPlantillasSEPA()
        {
            Boolean lbOk = true;
            // Filled with the distinct non-empty `empresa` values already present in `plsepa_d`;
            // rows with empty `empresa` are the base templates and so never appear here as a
            // target company.
            DataTable ldtEmpresas = new DataTable();
            // Filled with every column of the base template lines, meaning those with empty
            // `empresa` and `regbase50 = 1`; these are the source rows copied below.
            DataTable ldtPlantillas = new DataTable();

            //Obtenemos las empresas
            lbOk = Clases.DB.SQLExec("SELECT DISTINCT empresa FROM " + Clases.DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + " " +
                                     "WHERE empresa != '' ", ref ldtEmpresas);

            //Obtenemos las plantillas a añadir
            lbOk = Clases.DB.SQLExec("SELECT * FROM " + Clases.DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + " " +
                                     "WHERE empresa = '' AND regbase50 = 1 ", ref ldtPlantillas);

            // Nothing has been written yet when this check fails, so returning here leaves the
            // table untouched.
            if (!lbOk)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine +
                                    Clases.DB.Error_Message);
                return lbOk;
            }

            // Issues one statement per base line and company pair. For example, 12 base lines and
            // 5 companies give 60 separate `SQLExec` calls; with no companies or no base lines the
            // loops do nothing and `lbOk` stays true.
            foreach (DataRow _odrPlantilla in ldtPlantillas.Rows)
            {
                foreach (DataRow _odrEmpresa in ldtEmpresas.Rows)
                {
                    // An upsert keyed on (`empresa`, `codigo`, `linea`), so running the update
                    // again changes existing rows instead of duplicating them. A new row takes
                    // every column from the base line but gets `regbase50` set from false. An
                    // existing row gets only `valor`, `nodo`, `vallista`, `bloque`, `descripcio`
                    // and `padrexml` overwritten, plus `regbase50` set from false. Its `campo`,
                    // `nodogrupo`, `tipocampo`, `tipoplant` and `modif` keep their current values.
                    lbOk = Clases.DB.SQLExec(
                                            "IF NOT EXISTS\r\n " +
                                            "                           (SELECT empresa, codigo, linea FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                            "                           WHERE empresa = " + Clases.DB.SQLString(_odrEmpresa["empresa"], 0) +
                                            "                           AND codigo = " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) +
                                            "                           AND linea = " + Clases.DB.SQLString(_odrPlantilla["linea"], 0) + ")\r\n " +
                                            "                           INSERT INTO " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                            "                           (empresa, codigo, linea, campo, valor, nodo, nodogrupo, tipocampo, tipoplant, vallista, bloque, descripcio, modif, padrexml, regbase50)    " +
                                            "                           VALUES (" + Clases.DB.SQLString(_odrEmpresa["empresa"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["linea"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["campo"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["valor"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["nodo"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["nodogrupo"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["tipocampo"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["tipoplant"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["vallista"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["bloque"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["descripcio"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["modif"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(_odrPlantilla["padrexml"], 0) + ",\r\n " +
                                            "                                   " + Clases.DB.SQLString(false, 0) + ")\r\n " +
                                            "                               ELSE\r\n " +
                                            "                               UPDATE " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                            "                               SET valor = " + Clases.DB.SQLString(_odrPlantilla["valor"], 0) + ",\r\n " +
                                            "                                    nodo = " + Clases.DB.SQLString(_odrPlantilla["nodo"], 0) + ",\r\n " +
                                            "                                    vallista = " + Clases.DB.SQLString(_odrPlantilla["vallista"], 0) + ",\r\n " +
                                            "                                    bloque = " + Clases.DB.SQLString(_odrPlantilla["bloque"], 0) + ",\r\n " +
                                            "                                    descripcio = " + Clases.DB.SQLString(_odrPlantilla["descripcio"], 0) + ", \r\n " +
                                            "                                    padrexml = " + Clases.DB.SQLString(_odrPlantilla["padrexml"], 0) + ",\r\n " +
                                            "                                    regbase50 = " + Clases.DB.SQLString(false, 0) + "\r\n " +
                                            "                               WHERE empresa = " + Clases.DB.SQLString(_odrEmpresa["empresa"], 0) +
                                            "                               AND codigo = " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) +
                                            "                               AND linea = " + Clases.DB.SQLString(_odrPlantilla["linea"], 0)
                                            );


                    // Stops at the first failing statement; rows already inserted or updated by
                    // earlier iterations are not undone here.
                    if (!lbOk)
                    {
                        NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine +
                                            Clases.DB.Error_Message);
                        return lbOk;
                    }
                }
            }

            // The second pass only runs when the version part at index 0 of
            // `Params._versionInstalacion` is 2026 or lower.
            if (Clases.Functions._GetVersionPart(Clases.Params._versionInstalacion, 0) <= 2026)
            {
                DataTable ldtPlantillasConfig = new DataTable();

                // Collects each distinct (`empresa`, `codigo`, `tipoplant`) in `plsepa_d` whose
                // `codigo` is not among the `plsepa_c` codes with empty `empresa`. These
                // configured templates receive the base lines next.
                lbOk = Clases.DB.SQLExec("SELECT DISTINCT empresa, codigo, tipoplant FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + " " +
                                         @"WHERE codigo NOT IN (SELECT codigo FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_c") + " WHERE empresa = '')", ref ldtPlantillasConfig);

                if (!lbOk)
                {
                    // Failure here comes after the first pass has already written its rows, so
                    // returning false does not mean the table is unchanged.
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine +
                                        Clases.DB.Error_Message);
                    return lbOk;
                }

                foreach (DataRow _odrPlantilla in ldtPlantillasConfig.Rows)
                {
                    foreach (DataRow _odrPlantillaReal in ldtPlantillas.Rows)
                    {
                        // Only base lines with the same `tipoplant` are copied. For example, a
                        // configured row (E1, C7, X) receives every base line whose `tipoplant` is
                        // X and none of the others. The comparison is on `ToString()`, so a DBNull
                        // on either side is compared as an empty string.
                        if (_odrPlantillaReal["tipoplant"].ToString() != _odrPlantilla["tipoplant"].ToString())
                        {
                            continue;
                        }

                        // Same upsert pattern as the first pass, but the key also includes
                        // `tipoplant`. `empresa` and `codigo` come from the configured template
                        // and every other column from the base line. The inserted or updated row
                        // again gets `regbase50` set from false.
                        lbOk = Clases.DB.SQLExec(
                                                "IF NOT EXISTS\r\n " +
                                                "                           (SELECT empresa, codigo, linea FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                                "                           WHERE empresa = " + Clases.DB.SQLString(_odrPlantilla["empresa"], 0) +
                                                "                           AND codigo = " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) +
                                                "                           AND tipoplant = " + Clases.DB.SQLString(_odrPlantilla["tipoplant"], 0) +
                                                "                           AND linea = " + Clases.DB.SQLString(_odrPlantillaReal["linea"], 0) + ")\r\n " +
                                                "                           INSERT INTO " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                                "                           (empresa, codigo, linea, campo, valor, nodo, nodogrupo, tipocampo, tipoplant, vallista, bloque, descripcio, modif, padrexml, regbase50)    " +
                                                "                           VALUES (" + Clases.DB.SQLString(_odrPlantilla["empresa"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["linea"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["campo"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["valor"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["nodo"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["nodogrupo"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["tipocampo"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["tipoplant"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["vallista"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["bloque"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["descripcio"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["modif"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(_odrPlantillaReal["padrexml"], 0) + ",\r\n " +
                                                "                                   " + Clases.DB.SQLString(false, 0) + ")\r\n " +
                                                "                               ELSE\r\n " +
                                                "                               UPDATE " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + "\r\n " +
                                                "                               SET valor = " + Clases.DB.SQLString(_odrPlantillaReal["valor"], 0) + ",\r\n " +
                                                "                                    nodo = " + Clases.DB.SQLString(_odrPlantillaReal["nodo"], 0) + ",\r\n " +
                                                "                                    vallista = " + Clases.DB.SQLString(_odrPlantillaReal["vallista"], 0) + ",\r\n " +
                                                "                                    bloque = " + Clases.DB.SQLString(_odrPlantillaReal["bloque"], 0) + ",\r\n " +
                                                "                                    descripcio = " + Clases.DB.SQLString(_odrPlantillaReal["descripcio"], 0) + ", \r\n " +
                                                "                                    padrexml = " + Clases.DB.SQLString(_odrPlantillaReal["padrexml"], 0) + ",\r\n " +
                                                "                                    regbase50 = " + Clases.DB.SQLString(false, 0) + "\r\n " +
                                                "                               WHERE empresa = " + Clases.DB.SQLString(_odrPlantilla["empresa"], 0) +
                                                "                               AND codigo = " + Clases.DB.SQLString(_odrPlantilla["codigo"], 0) +
                                                "                               AND tipoplant = " + Clases.DB.SQLString(_odrPlantilla["tipoplant"], 0) +
                                                "                               AND linea = " + Clases.DB.SQLString(_odrPlantillaReal["linea"], 0)
                                                );


                        // As in the first pass, the loop ends at the first failure and the
                        // statements already run stay applied.
                        if (!lbOk)
                        {
                            NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine +
                                                Clases.DB.Error_Message);
                            return lbOk;
                        }
                    }
                }
            }

            // Reached only when every query and upsert succeeded, or when the second pass was
            // skipped by the version check; it then holds the last statement's result, true.
            return lbOk;
        }
        #endregion
    }
}
