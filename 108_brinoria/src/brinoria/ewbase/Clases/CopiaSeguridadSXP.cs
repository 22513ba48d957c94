/*
 * Backs up and restores the cloud-service connection data of company groups as JSON files.
 * BackupDatosSXP writes gruposemp.json, sn_empresa.json and users.json to a folder.
 * DeserializarJSONs reads the same names from the SXP subfolder of _RutaOrigenTempRestauracion,
 * which must be set first. RestaurarProcesosSXP and ReconectarSXP take a check flag. A call with
 * check true only validates, prompts through events and stores decisions in
 * _LicenciaDiferenteContinuar and _installCfgsIguales. A later call with check false acts on those
 * decisions by changing the admin user, deleting connection rows or reconnecting companies. Codes,
 * ids and emails are compared trimmed and case-insensitively.
 */
using log4net.Repository.Hierarchy;
using Newtonsoft.Json;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.interficies;
using CallaBex.Controls;
using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.ValidationsAttribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace brinoria.ewbase.Clases
{
    internal class CopiaSeguridadSXP
    {
        #region variables
        /// <summary>
        /// Group rows read from the copy's gruposemp.json; also reset to null when reading the copy
        /// fails.
        /// </summary>
        DataTable _dtGruposEmpCopia;
        /// <summary>
        /// Connection rows currently in the database, loaded at the start of each
        /// RestaurarProcesosSXP call and reused by ReconectarSXP.
        /// </summary>
        DataTable _dtSnEmpresaLocal;
        /// <summary>
        /// Connection rows read from the copy's sn_empresa.json; null until a copy with that file
        /// has been read.
        /// </summary>
        DataTable _dtSnEmpresaCopia;

        /// <summary>
        /// Destination group of the current restore, used to look up that group's admin user.
        /// </summary>
        string _GrupoDestino;

        /// <summary>
        /// Every database read and write in this class goes through this interface.
        /// </summary>
        ICopiaSeguridadDA _oCopiaSeguridadDA;
        IGrupoEmpresa _oGrupoEmpresa;

        /// <summary>
        /// Trimmed main code of the current group, passed to the queries and to the admin configure
        /// and unconfigure calls.
        /// </summary>
        string _GrupoPrincipal;

        /// <summary>
        /// Performs the per-company reconnection; its message event is forwarded only while
        /// ReconexionSXP runs.
        /// </summary>
        SXPOnboardingBU _SXPOnboardingBU;

        /// <summary>
        /// Set in a checking pass when the copy's license differs from this installation's and the
        /// user did not cancel; a later applying pass then deletes the connection rows.
        /// </summary>
        internal bool _LicenciaDiferenteContinuar = false;

        /// <summary>
        /// Admin user code and email from the copy's users.json; empty when the file is absent or
        /// the copy held no admin.
        /// </summary>
        string _userSxpAdminCopia = string.Empty;
        string _emailSxpAdminCopia = string.Empty;

        /// <summary>
        /// Result of the last install-configuration comparison; starts true, so an applying call to
        /// ReconectarSXP without a previous checking call reconnects nothing.
        /// </summary>
        bool _installCfgsIguales = true;

        /// <summary>
        /// Folder where the copy was extracted; the JSON files are read from its SXP subfolder, so
        /// it has to be set before restoring.
        /// </summary>
        internal string _RutaOrigenTempRestauracion = "";
        /// <summary>
        /// Message from the last validation that blocked the restore, starting with a line break.
        /// </summary>
        internal string _ErrorMessage = "";

        /// <summary>
        /// License recorded with the copy, set from outside and compared with this installation's
        /// license.
        /// </summary>
        internal string _LicenciaCopia = "";

        #endregion

        #region eventos

        /// <summary>
        /// Raised with a notice text before each company reconnection.
        /// </summary>
        internal event Action<string> OnReconexionEmpresa;
        /// <summary>
        /// Asked with a warning text when licenses differ; a false return cancels the restore.
        /// </summary>
        internal event Func<string, bool> OnLicenciaDiferenteDetectada;
        internal delegate void MostrarMensajeReconexionEventHandler(string mensaje, MessageBoxIcon icono);
        /// <summary>
        /// Forwards messages raised by the onboarding component during a reconnection.
        /// </summary>
        internal event MostrarMensajeReconexionEventHandler OnMostrarMensajeReconexion;

        #endregion
        #region constructor
        /// <summary>
        /// Uses the default data access and resolves the main code from the current group.
        /// </summary>
        public CopiaSeguridadSXP()
        {
            _oCopiaSeguridadDA = new DataAccess.CopiaSeguridadDA();
            GrupoEmpresa objGrupoEmpresa = new GrupoEmpresa(functions.FUNCTIONS._Grupo_Actual());
            _GrupoPrincipal = objGrupoEmpresa._CodPripal.Trim();

            _SXPOnboardingBU = new SXPOnboardingBU();
        }

        /// <summary>
        /// Takes its collaborators from the caller; oGrupoEmpresa must not be null because its main
        /// code is read right away.
        /// </summary>
        public CopiaSeguridadSXP(ICopiaSeguridadDA oCopiaSeguridadDA, IGrupoEmpresa oGrupoEmpresa, SXPOnboardingBU sxpOnboardingBU)
        {
            _oCopiaSeguridadDA = oCopiaSeguridadDA;
            _oGrupoEmpresa = oGrupoEmpresa;
            _GrupoPrincipal = _oGrupoEmpresa._CodPripal.Trim();
            _SXPOnboardingBU = sxpOnboardingBU;
        }

        #endregion

        #region public methods
        /// <summary>
        /// Creates the folder when missing. Returns an empty string on success, or the exception
        /// message after logging it; a failure part way through can leave only some of the three
        /// files written.
        /// </summary>
        public string BackupDatosSXP(string rutaCopia, string grupo)
        {
            string lsError = "";
            DataTable ldtGruposEmp = new DataTable();
            DataTable ldtSnEmpresa = new DataTable();
            try
            {
                if (!System.IO.Directory.Exists(rutaCopia))
                {
                    System.IO.Directory.CreateDirectory(rutaCopia);
                }

                #region OBTENER DATOS SXP
                ldtGruposEmp = (DataTable)_oCopiaSeguridadDA.ObtenerDatosGrupoEmp(_GrupoPrincipal);

                ldtSnEmpresa = (DataTable)_oCopiaSeguridadDA.ObtenerDatosSnEmpresa();

                DataTable ldtSxpAdmin = (DataTable)_oCopiaSeguridadDA.ObtenerUsuarioSxpAdmin();

                // Only the first admin row is used; with no rows both values become empty and
                // users.json is still written with empty fields.
                string lsSxpAdminId = ldtSxpAdmin.Rows.Count > 0 ? ldtSxpAdmin.Rows[0]["codigo"].ToString().Trim() : string.Empty;
                string lsSxpAdminEmail = ldtSxpAdmin.Rows.Count > 0 ? ldtSxpAdmin.Rows[0]["email"].ToString().Trim() : string.Empty;
                #endregion

                #region CREACIÓN JSON
                string json = JsonConvert.SerializeObject(ldtGruposEmp);
                System.IO.File.WriteAllText(rutaCopia + "\\gruposemp.json", json);

                string json2 = JsonConvert.SerializeObject(ldtSnEmpresa);
                System.IO.File.WriteAllText(rutaCopia + "\\sn_empresa.json", json2);

                // The anonymous object gives users.json the property names sxpadminuser and
                // sxpadminemail that DeserializarJSONs reads back.
                string json3 = JsonConvert.SerializeObject(new { sxpadminuser = lsSxpAdminId, sxpadminemail = lsSxpAdminEmail });
                System.IO.File.WriteAllText(rutaCopia + "\\users.json", json3);
                #endregion
            }
            catch (Exception e)
            {
                lsError = e.Message;
                db.DB.Registrar_Error(e);
            }
            return lsError;
        }

        /// <summary>
        /// Returns whether the restore may go on; each blocking case sets _ErrorMessage. The copy
        /// is read again and the local connection rows are reloaded on every call, so both passes
        /// see the current database. With check true it validates and prompts; with check false it
        /// applies admin and license decisions made earlier.
        /// </summary>
        internal bool RestaurarProcesosSXP(string tcGrupoDestino, bool check)
        {
            bool lbRestore = true;

            _GrupoDestino = tcGrupoDestino;

            DeserializarJSONs();
            _dtSnEmpresaLocal = ObtenerValoresSXP();


            // The copy has at least one connected company, meaning a row with a non-blank
            // accountid.
            if (CopiaConSXP())
            {
                if (check)
                {
                    // Stores whether install configurations match, for a later applying
                    // ReconectarSXP call.
                    ReconectarSXP(tcGrupoDestino, true);


                    // Any other group whose admin email differs from the copy's admin email blocks
                    // the restore. Blank emails on either side never block, and the first mismatch
                    // ends the scan.
                    DataTable ldtSxpAdmin = (DataTable)_oCopiaSeguridadDA.ObtenerSxpAdminOtrosGrupos(functions.FUNCTIONS._Grupo_Actual(), _GrupoPrincipal);
                    if (ldtSxpAdmin != null)
                    {
                        foreach (DataRow r in ldtSxpAdmin.Rows)
                        {
                            var lsEmailOtros = r["email"].ToString().Trim();
                            if (!string.IsNullOrWhiteSpace(lsEmailOtros) && !string.IsNullOrWhiteSpace(_emailSxpAdminCopia) && !lsEmailOtros.Equals(_emailSxpAdminCopia, StringComparison.OrdinalIgnoreCase))
                            {
                                var lsCodigoOtros = r["codigo"].ToString().Trim();
                                lbRestore = false;
                                _ErrorMessage = Environment.NewLine + "No se puede restaurar la copia porque incluye empresas conectadas y el usuario Administrador de servicios cloud en destino " + lsCodigoOtros + " - " + lsEmailOtros + " es diferente al usuario administrador incluido en la copia " + _userSxpAdminCopia + " - " + _emailSxpAdminCopia + "." + Environment.NewLine + @"Debes modificar el administrador de esta instalación para que sea el mismo que el de la copia o bien hacer que en la instalación no haya un usuario Administrador de servicios cloud configurado para que se pueda asignar el de la copia.";
                                break;
                            }
                        }
                    }
                }

                // Local connection rows must match the copy company by company; compared only if
                // the admin check passed.
                if (DatosLocalesSXP())
                {
                    if (check)
                    {
                        if (lbRestore)
                        {
                            if (!ValoresIgualesSXP())
                            {
                                lbRestore = false;
                                _ErrorMessage = Environment.NewLine + "No se puede restaurar la copia porque el grupo destino tiene empresas conectadas con Servicios cloud que son diferentes a las de la copia." + Environment.NewLine + "Selecciona como grupo destino uno que no tenga empresas conectadas, puedes crear un nuevo grupo para restaurar la copia.";
                            }
                        }
                    }
                }

                // Runs in both passes regardless of the checks above, so a license mismatch still
                // prompts even when the restore is already blocked.
                if (_LicenciaCopia.Trim() != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_ewlicencia")))
                {
                    if (check)
                    {
                        _LicenciaDiferenteContinuar = true;
                        // Without a subscriber no prompt appears and the flag stays true, so the
                        // applying pass will delete the connection rows.
                        if (OnLicenciaDiferenteDetectada != null)
                        {
                            string lsMensaje = "La copia de seguridad incluye empresas conectadas con servicios cloud configuradas desde una instalación de Sage 50 con una Licencia diferente a la Licencia de esta " +
                            "instalación. Una misma empresa no puede estar conectada a los Servicios Cloud desde dos instalaciones diferentes de Sage 50.\r\n\r\n" +
                            "Si pulsas 'Aceptar' se restaurarán las empresas como no conectadas con Servicios cloud. \r\n\r\nSi pulsas 'Cancelar' no se realizará la restauración de la copia.";
                            bool llContinuarRestauracion = OnLicenciaDiferenteDetectada.Invoke(lsMensaje);

                            if (!llContinuarRestauracion)
                            {
                                lbRestore = false;
                                _ErrorMessage = Environment.NewLine + "La licencia de la copia es diferente a la licencia de la instalación destino. Se ha cancelado la restauración";
                                _LicenciaDiferenteContinuar = false;
                            }
                        }
                    }
                    else
                    {
                        // Deleting the connection rows leaves the companies restored as not
                        // connected, as the prompt text tells the user.
                        if (_LicenciaDiferenteContinuar)
                        {
                            _oCopiaSeguridadDA.EliminarDatosSnEmpresa();
                        }
                    }
                }
            }
            else
            {
                // The copy has no connected companies, so a destination with any local connection
                // rows is refused in the checking pass.
                if (DatosLocalesSXP())
                {
                    if (check)
                    {
                        lbRestore = false;
                        _ErrorMessage = Environment.NewLine + "No se puede restaurar la copia porque el grupo destino de la copia incluye empresas conectadas con Servicios cloud. " + Environment.NewLine + "Debes restaurar los datos en un grupo de empresa en el cual no haya empresas conectadas o bien desconecta las empresas en el grupo destino antes de la restauración";
                    }
                }
                else
                {
                    // Applying pass with nothing connected on either side: the main group's admin
                    // user is reset based on the copy.
                    if (!check)
                    {
                        DataTable dtSxpAdminGrupoDestino = (DataTable)_oCopiaSeguridadDA.ObtenerSxpAdminGrupoActual(_GrupoDestino);
                        if (dtSxpAdminGrupoDestino != null && dtSxpAdminGrupoDestino.Rows.Count > 0)
                        {

                            string lsEmailDest = dtSxpAdminGrupoDestino.Rows[0]["email"].ToString().Trim();

                            // When both emails exist and differ, the admin is only removed.
                            // Otherwise it is removed and replaced with the copy's admin user
                            // code, which is empty if the copy had none.
                            if (!string.IsNullOrWhiteSpace(lsEmailDest) && !string.IsNullOrWhiteSpace(_emailSxpAdminCopia) && !lsEmailDest.Equals(_emailSxpAdminCopia, StringComparison.OrdinalIgnoreCase))
                            {
                                _oCopiaSeguridadDA.DesconfigurarSxpAdmin(_GrupoPrincipal);
                            }
                            else
                            {
                                _oCopiaSeguridadDA.DesconfigurarSxpAdmin(_GrupoPrincipal);
                                _oCopiaSeguridadDA.ConfigurarSxpAdmin(_GrupoPrincipal, _userSxpAdminCopia);
                            }
                        }
                    }
                }

            }

            return lbRestore;
        }

        /// <summary>
        /// With check true it records whether install configurations match. With check false and a
        /// recorded mismatch, it reconnects each distinct company code in the local rows loaded by
        /// the last RestaurarProcesosSXP call.
        /// </summary>
        public void ReconectarSXP(string grupoDestino, bool check)
        {
            DeserializarJSONs();

            if (CopiaConSXP())
            {
                if (check)
                {
                    _installCfgsIguales = InstallCfgsIgualesSXP();
                }
                else if (!_installCfgsIguales)
                {
                    // Distinct on trimmed codes so a company with several service rows is
                    // reconnected once; e.g. rows EMP1/A, emp1/B and EMP2/A give EMP1 and EMP2.
                    var codigosEmpresas = _dtSnEmpresaLocal.AsEnumerable().Select(row => row["codigo"].ToString().Trim()).Distinct(StringComparer.OrdinalIgnoreCase);

                    foreach (var codigoEmpresa in codigosEmpresas)
                    {
                        ReconexionSXP(codigoEmpresa);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the company name for the notice, raises OnReconexionEmpresa, then runs the
        /// reconnection with message forwarding attached.
        /// </summary>
        private void ReconexionSXP(string codigoEmpresa)
        {
            DataTable ldtNombreEmpresa = (DataTable)_oCopiaSeguridadDA.ObtenerNombreEmpresa(codigoEmpresa);
            string lsNombreEmpresa = ldtNombreEmpresa != null && ldtNombreEmpresa.Rows.Count > 0 ?
                ldtNombreEmpresa.Rows[0]["nombre"].ToString().Trim() : string.Empty;

            string lsMensaje = "Se ha detectado que estás restaurando datos en una instalación nueva. " +
                "Es necesario volver a conectar la empresa " + codigoEmpresa + " - " + lsNombreEmpresa + " con Servicios cloud. " +
                "Durante el proceso puede ser necesario que se introduzcan las credenciales del usuario que conectó la empresa. " +
                "Pulsa aceptar para que se inicie la reconexión de la empresa.";

            OnReconexionEmpresa?.Invoke(lsMensaje);

            // Kept in a variable so the same delegate instance can be detached after the call,
            // leaving no handler behind for the next company.
            SXPOnboardingBU.MostrarMensajeReconexionEventHandler lfuncLocalMostrarMensaje = (mensaje, icono) =>
            {
                OnMostrarMensajeReconexion?.Invoke(mensaje, icono);
            };

            _SXPOnboardingBU.OnMostrarMensajeReconexion += lfuncLocalMostrarMensaje;

            _SXPOnboardingBU.ReconectarEmpresa(codigoEmpresa, TipoOrigenReconexionServicios.Otros);

            _SXPOnboardingBU.OnMostrarMensajeReconexion -= lfuncLocalMostrarMensaje;
        }

        #endregion

        #region private methods

        private DataTable ObtenerValoresSXP()
        {
            return (DataTable)_oCopiaSeguridadDA.ObtenerDatosSnEmpresa();
        }

        private bool CopiaConSXP()
        {
            if (_dtSnEmpresaCopia != null && _dtSnEmpresaCopia.Rows.Count > 0)
            {
                return _dtSnEmpresaCopia.AsEnumerable().Any(row => !string.IsNullOrWhiteSpace(row["accountid"].ToString()));
            }
            return false;
        }

        /// <summary>
        /// True when the database has at least one connection row, whether or not that row has an
        /// account id.
        /// </summary>
        private bool DatosLocalesSXP()
        {
            if (_dtSnEmpresaLocal != null && _dtSnEmpresaLocal.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty on both sides counts as equal, and one side empty as different. Otherwise the
        /// distinct code sets must match, and for each code the row counts must match and each copy
        /// row must find a local row with the same businessid, instanceid and datasetid. Example:
        /// copy codes {A, B} and local {A, C} have equal counts, but B is missing locally, so the
        /// result is false.
        /// </summary>
        private bool ValoresIgualesSXP()
        {
            var hayMuestra = _dtSnEmpresaLocal != null && _dtSnEmpresaLocal.Rows.Count > 0;
            var hayCopia = _dtSnEmpresaCopia != null && _dtSnEmpresaCopia.Rows.Count > 0;

            if (!hayMuestra && !hayCopia)
            {
                return true;
            }
            if (hayMuestra != hayCopia)
            {
                return false;
            }

            var codigosEnCopia = _dtSnEmpresaCopia.AsEnumerable().Select(row => row["codigo"].ToString().Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var codigosEnLocal = _dtSnEmpresaLocal.AsEnumerable().Select(row => row["codigo"].ToString().Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            // Equal counts plus containment of each copy code prove the two distinct code sets are
            // equal.
            if (codigosEnCopia.Count != codigosEnLocal.Count || codigosEnCopia.Any(c => !codigosEnLocal.Contains(c, StringComparer.OrdinalIgnoreCase)))
            {
                return false;
            }

            foreach (var codigo in codigosEnCopia)
            {
                var filasCopia = _dtSnEmpresaCopia.AsEnumerable().Where(row => row["codigo"].ToString().Trim().Equals(codigo, StringComparison.OrdinalIgnoreCase)).ToList();
                var filasLocal = _dtSnEmpresaLocal.AsEnumerable().Where(row => row["codigo"].ToString().Trim().Equals(codigo, StringComparison.OrdinalIgnoreCase)).ToList();

                if (filasCopia.Count != filasLocal.Count)
                {
                    return false;
                }

                foreach (var filaCopia in filasCopia)
                {
                    var businessId = filaCopia["businessid"].ToString().Trim();
                    var instanceId = filaCopia["instanceid"].ToString().Trim();
                    var datasetId = filaCopia["datasetid"].ToString().Trim();

                    bool existeIgualEnLocal = filasLocal.Any(rowLocal =>
                        rowLocal["businessid"].ToString().Trim().Equals(businessId, StringComparison.OrdinalIgnoreCase) &&
                        rowLocal["instanceid"].ToString().Trim().Equals(instanceId, StringComparison.OrdinalIgnoreCase) &&
                        rowLocal["datasetid"].ToString().Trim().Equals(datasetId, StringComparison.OrdinalIgnoreCase)
                    );
                    if (!existeIgualEnLocal)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Groups each side's parsed installcfg JSON under the key code_service; e.g. EMP1 with
        /// service X gives EMP1_X. It requires the same keys, equal list sizes per key, and a local
        /// entry for each copy entry with the same MachineName, Location, IdSage50 and IdGrupo.
        /// Rows with a blank installcfg are skipped on both sides, and invalid JSON throws.
        /// </summary>
        private bool InstallCfgsIgualesSXP()
        {
            var hayMuestra = _dtSnEmpresaLocal != null && _dtSnEmpresaLocal.Rows.Count > 0;
            var hayCopia = _dtSnEmpresaCopia != null && _dtSnEmpresaCopia.Rows.Count > 0;

            if (!hayMuestra && !hayCopia)
                return true;

            if (hayMuestra != hayCopia)
                return false;

            var localConfigs = new Dictionary<string, List<InstallCfgData>>(StringComparer.OrdinalIgnoreCase);
            foreach (var row in _dtSnEmpresaLocal.Rows.Cast<DataRow>())
            {
                var codigo = row["codigo"].ToString().Trim();
                var servicio = row["servicio"].ToString().Trim();

                string key = codigo + "_" + servicio;

                var jsonCfg = row["installcfg"].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(jsonCfg))
                {
                    var cfg = Newtonsoft.Json.JsonConvert.DeserializeObject<InstallCfgData>(jsonCfg);
                    if (cfg != null)
                    {
                        if (!localConfigs.ContainsKey(key))
                            localConfigs[key] = new List<InstallCfgData>();

                        localConfigs[key].Add(cfg);
                    }
                }
            }

            var copiaConfigs = new Dictionary<string, List<InstallCfgData>>(StringComparer.OrdinalIgnoreCase);
            foreach (var row in _dtSnEmpresaCopia.Rows.Cast<DataRow>())
            {
                var codigo = row["codigo"].ToString().Trim();
                var servicio = row["servicio"].ToString().Trim();

                string key = codigo + "_" + servicio;

                var jsonCfg = row["installcfg"].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(jsonCfg))
                {
                    var cfg = Newtonsoft.Json.JsonConvert.DeserializeObject<InstallCfgData>(jsonCfg);
                    if (cfg != null)
                    {
                        if (!copiaConfigs.ContainsKey(key))
                            copiaConfigs[key] = new List<InstallCfgData>();

                        copiaConfigs[key].Add(cfg);
                    }
                }
            }

            // Equal key counts plus every copy key found locally mean the key sets are equal.
            if (copiaConfigs.Count != localConfigs.Count)
                return false;

            foreach (var copiaEntry in copiaConfigs)
            {
                if (!localConfigs.TryGetValue(copiaEntry.Key, out var localList))
                    return false;

                var copiaList = copiaEntry.Value;

                if (copiaList.Count != localList.Count)
                    return false;

                foreach (var loCopiaData in copiaList)
                {
                    if (!localList.Any(loLocalData =>
                        string.Equals(loCopiaData.MachineName, loLocalData.MachineName, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(loCopiaData.Location, loLocalData.Location, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(loCopiaData.IdSage50, loLocalData.IdSage50, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(loCopiaData.IdGrupo, loLocalData.IdGrupo, StringComparison.OrdinalIgnoreCase))
                        )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads each of the three copy files that exists; a missing folder or file leaves the
        /// matching fields as they were. On any exception the group table is set to null and the
        /// error is logged, not thrown.
        /// </summary>
        private void DeserializarJSONs()
        {
            try
            {
                if (System.IO.Directory.Exists(_RutaOrigenTempRestauracion + "\\SXP"))
                {
                    string json;
                    if (System.IO.File.Exists(_RutaOrigenTempRestauracion + "\\SXP\\gruposemp.json"))
                    {
                        json = System.IO.File.ReadAllText(_RutaOrigenTempRestauracion + @"\SXP\gruposemp.json");
                        _dtGruposEmpCopia = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataTable>(json);
                    }

                    if (System.IO.File.Exists(_RutaOrigenTempRestauracion + "\\SXP\\sn_empresa.json"))
                    {
                        json = System.IO.File.ReadAllText(_RutaOrigenTempRestauracion + @"\SXP\sn_empresa.json");
                        _dtSnEmpresaCopia = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataTable>(json);
                    }

                    if (System.IO.File.Exists(_RutaOrigenTempRestauracion + "\\SXP\\users.json"))
                    {
                        json = System.IO.File.ReadAllText(_RutaOrigenTempRestauracion + @"\SXP\users.json");
                        // Parsed as a dynamic object whose two properties are assigned to the
                        // admin fields.
                        dynamic usersCopia = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                        _userSxpAdminCopia = usersCopia.sxpadminuser;
                        _emailSxpAdminCopia = usersCopia.sxpadminemail;
                    }

                }
            }
            catch (Exception e)
            {
                _dtGruposEmpCopia = null;
                db.DB.Registrar_Error(e);
            }
        }

        #endregion
        /// <summary>
        /// Shape of the installcfg JSON stored per connection row; only these four properties take
        /// part in the comparison.
        /// </summary>
        private class InstallCfgData
        {
            public string MachineName { get; set; }
            public string Location { get; set; }
            public string IdSage50 { get; set; }
            public string IdGrupo { get; set; }
        }
    }

}
