/*
 * Runs the post-update steps for version 2026.3, doing work only when called with the Comunes
 * action. _Execute stores the group info and the action, then ExecuteProcesosComunes passes a
 * dictionary of description/method-name pairs to Execute, which finds each method by reflection,
 * invokes it and reports progress for each step. The one step, ActualizarPlantillasSEPA, copies
 * the base SEPA template lines of table plsepa_d in the comunes database to each company that
 * already has lines there, inserting missing lines and updating existing ones. For installed
 * versions up to 2026 it also fills company templates whose code is not a base template code,
 * matching base lines by tipoplant.
 */
using Instalador.Clases;
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;

namespace Instalador.ProcesosAdicionales
{
    public class Versionv2026dot3 : Clases.ProcesoAdicionalBase
    {
        /// <summary>
        /// Set on each _Execute call. The database-name properties read through it, so reading them
        /// before _Execute throws a NullReferenceException.
        /// </summary>
        private Clases.InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Base de datos de gestión destino
        /// </summary>
        private string _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        /// <summary>
        /// Base de datos de comunes destino
        /// </summary>
        private string _cDataBaseComunesDestino
        {
            // Every query in ActualizarPlantillasSEPA targets this database, through
            // DB.SQLDatabaseReal with table plsepa_d or plsepa_c.
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        /// <summary>
        /// Descripción de las acciones del proceso
        /// </summary>
        public override string _Descripcion
        {
            get { return "Procesos actualización versión 2026.3"; }
        }

        /// <summary>
        /// Ejecutar proceso cada vez que se acceda aplicación?
        /// </summary>
        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        /// <summary>
        /// Tipo del proceso
        /// </summary>
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Acciones de actualizacion que se llevan a cabo
        /// 
        /// AccionGestion: Accion de actualización de gestion
        /// AccionComunes: Accion de actualización de comunes
        /// AccionAddon: Accion de actualización de addon
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not affect
                // later reads. All three actions are listed, but _Execute does work only for
                // Comunes.
                List<AccionProcesoAdicional> tlAccion = new List<AccionProcesoAdicional>();
                tlAccion.Add(AccionProcesoAdicional.Gestion);
                tlAccion.Add(AccionProcesoAdicional.Comunes);
                tlAccion.Add(AccionProcesoAdicional.Addon);
                return tlAccion;
            }
        }

        /// <summary>
        /// Método constructor
        /// </summary>
        public Versionv2026dot3()
        {
            // The digits match the 2026.3 in _Descripcion. Execute passes this value in every
            // ProcesoParams it builds.
            _nVersion = 20263;
        }

        /// <summary>
        /// Ejecuta el proceso adicional de post actualización
        /// </summary>
        /// <returns></returns>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // Both values are stored in fields rather than passed on, because Execute and the step
            // methods read _oInfoGrupo and _oAction from the instance.
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;

            // For Gestion or Addon nothing runs and the result stays false.
            bool lReturn = false;

            // Comunes
            if (this._oAction == AccionProcesoAdicional.Comunes)
            {
                lReturn = this.ExecuteProcesosComunes();
            }

            return lReturn;
        }

        #region Comunes
        /// <summary>
        /// Procesos en comunes
        /// </summary>
        /// <returns></returns>
        private bool ExecuteProcesosComunes()
        {
            bool lReturn = true;
            // Key is the text appended after "Proceso actualización" in progress messages. Value
            // is the exact name of a private, parameterless instance method. If the method is
            // renamed and Value is not, the step quietly reports success without running.
            Dictionary<string, string> tdcProcesos = new Dictionary<string, string>() {
                { " de actualizar plantillas SEPA", "ActualizarPlantillasSEPA" }
            };

            // Failures of the subprocesses are reported through progress messages. This
            // method returns what Execute returns.
            lReturn = this.Execute(tdcProcesos);

            return lReturn;
        }
        #endregion

        #region Gestion
        /// <summary>
        /// Procesos en gestion
        /// </summary>
        /// <returns></returns>
        private bool ExecuteProcesosGestion()
        {
            bool lReturn = true;
            // Sin procesos en gestion 
            return lReturn;
        }
        #endregion

        #region Addon
        /// <summary>
        /// Procesos en addon
        /// </summary>
        /// <returns></returns>
        private bool ExecuteProcesosAddon()
        {
            bool lReturn = true;
            // Sin procesos en Addon
            return lReturn;
        }
        #endregion

        /// <summary>
        /// Ejecuta el diccionario proporcionado con los procesos ( Key ) y la descripción del subproceso ( Value )
        /// </summary>
        /// <param name="toDictProcesos">
        /// Diccionario de procesos a ejecutar
        /// </param>
        /// <returns></returns>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            // Starting at true means an empty dictionary returns true. A failing or throwing step
            // sets it to false, but the loop still runs the remaining steps.
            bool lReturn = true; // Por defecto se esta ok
            // GetType returns the runtime type, so the lookup below searches that type's private
            // instance methods.
            Type toType = this.GetType();

            foreach (KeyValuePair<string, string> toPair in toDictProcesos)
            {
                try
                {
                    // The ProcesoParams carries this instance, the method name, _nVersion and the
                    // group info. When _EjecutarMetodo returns false, the step is reported as not
                    // needed and its method is never looked up.
                    if (this._EjecutarMetodo(new Clases.ProcesoParams(this, toPair.Value, this._nVersion, this._oInfoGrupo)))
                    {
                        // The method is found by name among private instance methods and invoked
                        // with no arguments, so it must take no parameters. A false bool result
                        // marks the overall result false and logs an error line instead of the success
                        // message. If no method has that name, nothing runs, yet the success message is
                        // still logged.
                        object loResultado = toType.GetMethod(toPair.Value, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, null);
                        // Only a bool false counts as failure. Non-bool results, including the
                        // null that Invoke returns for a void method or when no method matches,
                        // count as success.
                        if (loResultado is bool && !(bool)loResultado)
                        {
                            lReturn = false;
                            NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso '" + "Proceso actualización " + toPair.Key + "'.");
                        }
                        else
                            NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + toPair.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                        NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + toPair.Key + "' no es necesario ejecutarlo.");
                }
                catch (Exception ex)
                {
                    // Exceptions from _EjecutarMetodo, from the lookup or from the invoked method
                    // all land here. Invoke wraps a target's exception in
                    // TargetInvocationException, so ex.Message is the wrapper's message, not the
                    // inner one.
                    lReturn = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso '" + "Proceso actualización " + toPair.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return lReturn;
        }

        #region Métodos de proceso

        /// <summary>
        /// Actualizar plantillas SEPA
        /// </summary>
        private bool ActualizarPlantillasSEPA()
        {
            bool lReturn = true;

            // Recuperar empresas
            DataTable ltEmpresas = new DataTable();
            // Gets each distinct non-empty empresa that already has lines in plsepa_d. Only these
            // companies receive the base lines below.
            lReturn = DB.SQLExec("SELECT DISTINCT empresa FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + " WHERE empresa != '' ", ref ltEmpresas, 0, false);

            // Recuperar plantillas
            DataTable ltPlantillas = new DataTable();
            // The base lines have an empty empresa and regbase50 = 1. This table drives both loop
            // blocks below, including the tipoplant matching in the version block.
            lReturn = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + " WHERE empresa = '' AND regbase50 = 1 ", ref ltPlantillas, 0, false);

            // A false return here becomes an extra error line in Execute, which also marks the
            // whole run as failed.
            if (!lReturn)
            {
                this.NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine + DB.Error_Message);
                return lReturn;
            }

            // Each base line is applied to each company, one statement per pair. For example, 3
            // base lines and 2 companies give 6 round trips.
            foreach (DataRow tdrPlantilla in ltPlantillas.Rows)
            {
                // Añadir las lineas nuevas en todas las plantillas
                foreach (DataRow tdrEmpresa in ltEmpresas.Rows)
                {

                   // Lines are keyed by empresa, codigo and linea. A missing line is inserted with
                   // all columns copied from the base line and regbase50 forced to false. An
                   // existing line gets nodo, vallista, bloque, descripcio and padrexml refreshed
                   // and regbase50 cleared, while campo, valor, nodogrupo, tipocampo, tipoplant
                   // and modif keep the company's values. Running the statement again leaves the
                   // same rows, so the step can be repeated. For example, company '01' without
                   // base line X/5 gets a new row ('01', X, 5, ...).
                   lReturn = DB.SQLExec(@"IF NOT EXISTS
                                            (SELECT empresa, codigo, linea FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            WHERE empresa = " + DB.SQLString(tdrEmpresa["empresa"], 0, ' ') + " AND codigo = " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ') + " AND linea = " + DB.SQLString(tdrPlantilla["linea"], 0, ' ') + @")
                                            INSERT INTO " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            (empresa, codigo, linea, campo, valor, nodo, nodogrupo, tipocampo, tipoplant, vallista, bloque, descripcio, modif, padrexml, regbase50)    
                                            VALUES (" + DB.SQLString(tdrEmpresa["empresa"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["linea"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["campo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["valor"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["nodo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["nodogrupo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["tipocampo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["tipoplant"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["vallista"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["bloque"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["descripcio"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["modif"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["padrexml"], 0, ' ') + @",
                                                    " + DB.SQLString(false, 0, ' ') + @")
                                        ELSE
                                            UPDATE " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            SET 
                                                nodo = " + DB.SQLString(tdrPlantilla["nodo"], 0, ' ') + @",
                                                vallista = " + DB.SQLString(tdrPlantilla["vallista"], 0, ' ') + @",
                                                bloque = " + DB.SQLString(tdrPlantilla["bloque"], 0, ' ') + @",
                                                descripcio = " + DB.SQLString(tdrPlantilla["descripcio"], 0, ' ') + @", 
                                                padrexml = " + DB.SQLString(tdrPlantilla["padrexml"], 0, ' ') + @",
                                                regbase50 = " + DB.SQLString(false, 0, ' ') + @"
                                            WHERE empresa = " + DB.SQLString(tdrEmpresa["empresa"], 0, ' ') + " AND codigo = " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ') + " AND linea = " + DB.SQLString(tdrPlantilla["linea"], 0, ' '));

                    // The first failing statement ends the whole step. Statements already run stay
                    // applied, since no transaction is opened here.
                    if (!lReturn)
                    {
                        this.NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine + DB.Error_Message);
                        return lReturn;
                    }
                }
            }

            // Si venimos de la versión 2025 o 2026 -> Añadir las plantillas de los tipoplant que no están
            if (Functions._GetVersionPart(Params._versionInstalacion, 0) <= 2026)
            {
                // Selects each distinct (empresa, codigo, tipoplant) in plsepa_d whose codigo has
                // no plsepa_c row with an empty empresa. The outer query does not filter on
                // empresa, so rows with an empty empresa qualify too when their codigo is absent
                // from plsepa_c.
                DataTable ltPlantillasEmpresa = new DataTable();
                lReturn = DB.SQLExec(@"SELECT DISTINCT empresa, codigo, tipoplant FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @" 
                                                    WHERE codigo NOT IN (SELECT codigo FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_c") + " WHERE empresa = '')", ref ltPlantillasEmpresa, 0, false);

                if (!lReturn)
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine + DB.Error_Message);
                    return lReturn;
                }

                foreach (DataRow tdrPlantilla in ltPlantillasEmpresa.Rows)
                {
                    // Reuses the base lines loaded earlier and applies only those whose tipoplant
                    // text equals the template's. For example, company template ('01', 'MIO',
                    // tipoplant 'A') gets every base line of tipoplant 'A', written under codigo
                    // 'MIO'.
                    foreach (DataRow tdrPlantillaSEPA in ltPlantillas.Rows)
                    {
                        // Insertar las lineas cuyo tipoPlant sea similar
                        if (tdrPlantillaSEPA["tipoplant"].ToString() != tdrPlantilla["tipoplant"].ToString())
                            continue;

                        // The existence check and the UPDATE both key on empresa, codigo,
                        // tipoplant and linea, with linea taken from the base line. Inserted rows
                        // take empresa and codigo from the company template and every other column
                        // from the base line, with regbase50 false. Updates refresh the same five
                        // columns as the first loop.
                        lReturn = DB.SQLExec(@"IF NOT EXISTS
                                            (SELECT empresa, codigo, linea FROM " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            WHERE empresa = " + DB.SQLString(tdrPlantilla["empresa"], 0, ' ') + " AND codigo = " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ')
                                            + " AND tipoplant = " + DB.SQLString(tdrPlantilla["tipoplant"], 0, ' ') + " AND linea = " + DB.SQLString(tdrPlantillaSEPA["linea"], 0, ' ') + @")
                                            INSERT INTO " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            (empresa, codigo, linea, campo, valor, nodo, nodogrupo, tipocampo, tipoplant, vallista, bloque, descripcio, modif, padrexml, regbase50)    
                                            VALUES (" + DB.SQLString(tdrPlantilla["empresa"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["linea"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["campo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["valor"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["nodo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["nodogrupo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["tipocampo"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["tipoplant"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["vallista"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["bloque"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["descripcio"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["modif"], 0, ' ') + @",
                                                    " + DB.SQLString(tdrPlantillaSEPA["padrexml"], 0, ' ') + @",
                                                    " + DB.SQLString(false, 0, ' ') + @")
                                        ELSE
                                            UPDATE " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "plsepa_d") + @"
                                            SET nodo = " + DB.SQLString(tdrPlantillaSEPA["nodo"], 0, ' ') + @",
                                                vallista = " + DB.SQLString(tdrPlantillaSEPA["vallista"], 0, ' ') + @",
                                                bloque = " + DB.SQLString(tdrPlantillaSEPA["bloque"], 0, ' ') + @",
                                                descripcio = " + DB.SQLString(tdrPlantillaSEPA["descripcio"], 0, ' ') + @", 
                                                padrexml = " + DB.SQLString(tdrPlantillaSEPA["padrexml"], 0, ' ') + @",
                                                regbase50 = " + DB.SQLString(false, 0, ' ') + @"
                                            WHERE empresa = " + DB.SQLString(tdrPlantilla["empresa"], 0, ' ') + " AND codigo = " + DB.SQLString(tdrPlantilla["codigo"], 0, ' ') +
                                           " AND tipoplant = " + DB.SQLString(tdrPlantilla["tipoplant"], 0, ' ') + " AND linea = " + DB.SQLString(tdrPlantillaSEPA["linea"], 0, ' '));

                        // Same early exit as the first loop. Rows written for earlier templates
                        // are kept.
                        if (!lReturn)
                        {
                            this.NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las plantillas SEPA." + Environment.NewLine + DB.Error_Message);
                            return lReturn;
                        }
                    }
                }
            }

            // Reaching this line means every query or statement whose result was checked
            // succeeded.
            return lReturn;
        }

        #endregion

    }
}
