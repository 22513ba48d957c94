/*
 * Loads add-on modules listed by IAddonsDA, builds each one by reflection from a DLL in the
 * library folder, and keeps the active ones in _addons and the deactivated ones in
 * _addonsInactive, both keyed by internal name. _CargarAddOns resets the state and then runs
 * CargarAddons, which passes each row to CargarAddon. CargarAddon arms a timeout timer, gets an
 * instance through _CargarNuevoAddon, runs the install step and then _Load, and records names
 * whose _Load fails in _addonsNoLoad; CargarAddonLoad later removes those names from _addons.
 * Errors are logged through Registrar_Error and gathered into one text stored in a global
 * variable. The other members look up, activate or deactivate add-ons and run add-on classes or
 * methods by reflection, reporting failures through OnErrorAddons rather than throwing.
 */
using brinoria.db;
using brinoria.global;
using brinoria.interficies.Diccionario;
using CallaBex.S50.Addons.DataAccess;
using CallaBex.S50.Addons.Virtual;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IModulo = brinoria.interficies.IModulo;
using IModuloActivo = brinoria.interficies.IModuloActivo;
using TipoExecute = brinoria.interficies.TipoExecute;

namespace CallaBex.S50.Addons
{
    /// <summary>
    /// Single owner of the loaded add-on instances; all state below is per instance and nothing
    /// here is synchronised, apart from the timeout timer callback that runs on a pool thread.
    /// </summary>
    public class AddonsManager : IAddonsManager
    {
        /// <summary>
        /// Signature of OnErrorAddons; in the shown raisings the sender is always null and the
        /// details travel in CommandErrorEventArgs.
        /// </summary>
        public delegate void ErrorEventHandler(object sender, CommandErrorEventArgs e);

        /// <summary>
        /// Raised by EjecutarClase and EjecutarMetodo instead of throwing; with no subscriber the
        /// ?.Invoke calls do nothing, so the error is silently dropped.
        /// </summary>
        public event ErrorEventHandler OnErrorAddons;

        /// <summary>
        /// Active add-ons keyed by the trimmed Nombre column, compared with the default
        /// case-sensitive comparer. Values are stored as object and mostly used through dynamic, so
        /// members such as _Load or _Assembly resolve only at run time.
        /// </summary>
        private readonly Dictionary<string, object> _addons = new Dictionary<string, object>();
        /// <summary>
        /// Filled only by DesactivaAddon and emptied by ActivarAddon or by a new load; loading
        /// itself never adds here.
        /// </summary>
        private readonly Dictionary<string, IModulo> _addonsInactive = new Dictionary<string, IModulo>();
        private readonly Virtual.AddonsVirtuales _addonsVirtuales = new Virtual.AddonsVirtuales();
        /// <summary>
        /// Names whose _Load returned false during the current load. GuardarAddonLoad adds each
        /// name once, CargarAddonLoad consumes the list, and _CargarAddOns clears it first.
        /// </summary>
        private readonly List<string> _addonsNoLoad = new List<string>();
        /// <summary>
        /// Desktop actions parsed from the JSON held in the _VarDesktops database variable; set to
        /// an empty table when that variable is blank or cannot be parsed.
        /// </summary>
        private DataTable _dtDesktopsInstal;
        private IAddonsDA _addonsDA;
        internal FunctionsDependencies oFunctions;
        /// <summary>
        /// Name of the database variable holding pending desktop actions; CargarAddons deletes it
        /// once rows were read, so the actions run on one load only.
        /// </summary>
        private readonly string _VarDesktops = "SDK-DESKTOPS";
        private List<Task> CargarAddonsTasks = new List<Task>() { };
        /// <summary>
        /// Replaced for every row by CargarAddon and disposed at the end of that call, or by the
        /// catch in CargarAddons when the row throws.
        /// </summary>
        private System.Threading.Timer CargarAddonsTimeoutTimer;
        private Task CargarAddonsTask = null;
        private CancellationTokenSource CargarAddonsTokenSource;
        /// <summary>
        /// Set only by the two-argument _CargarAddOns; while false, timeouts and load errors are
        /// logged but no message box is shown.
        /// </summary>
        private bool CargarAddonsMostrarMensajes = false;


        /// <summary>
        /// Combined with &amp;= across rows and forced to false on any exception or any accumulated
        /// error text, so a single failed add-on makes the whole load report false.
        /// </summary>
        private bool CargarAddonSuccess = true;

        /// <summary>
        /// Uses the default AddonsDA data access.
        /// </summary>
        public AddonsManager()
        {
            _addonsDA = new AddonsDA();
        }

        /// <summary>
        /// Rejects a null data access so that every later _addonsDA call can assume an instance.
        /// </summary>
        public AddonsManager(IAddonsDA adddonsDA)
        {
            _addonsDA = adddonsDA ?? throw new ArgumentNullException("addonsDA no puede ser nulo");
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; callers that add or remove entries change the
        /// manager's state directly.
        /// </summary>
        public Dictionary<string, object> GetAddons() => _addons;

        public Dictionary<string, IModulo> GetInactiveAddons() => _addonsInactive;

        public List<IAddonVirtual> GetAddonsVirtuales() => _addonsVirtuales.Addons;

        /// <summary>
        /// Clears all three collections, stores the dependencies and creates a fresh token source,
        /// then runs CargarAddons on the caller's thread. It therefore returns only after every row
        /// has been processed, with the combined success flag.
        /// </summary>
        public bool _CargarAddOns(FunctionsDependencies loFuntionsDependencies, bool mostrarmensajes)
        {
            CargarAddonsMostrarMensajes = mostrarmensajes;
            _addons.Clear();
            _addonsInactive.Clear();
            _addonsNoLoad.Clear();
            oFunctions = loFuntionsDependencies;


            CargarAddonsTokenSource = new CancellationTokenSource();
            CancellationToken token = CargarAddonsTokenSource.Token;
            TaskFactory myTaskFactory = new TaskFactory(token);
            CargarAddons(token);

            return CargarAddonSuccess;
        }

        /// <summary>
        /// Same load as the overload above, but CargarAddonsMostrarMensajes is not touched, so it
        /// keeps its value from any earlier call (false on a new instance).
        /// </summary>
        public bool _CargarAddOns(FunctionsDependencies loFuntionsDependencies)
        {
            _addons.Clear();
            _addonsInactive.Clear();
            _addonsNoLoad.Clear();
            oFunctions = loFuntionsDependencies;


            CargarAddonsTokenSource = new CancellationTokenSource();
            CancellationToken token = CargarAddonsTokenSource.Token;
            TaskFactory myTaskFactory = new TaskFactory(token);
            CargarAddons(token);

            return CargarAddonSuccess;
        }

        /// <summary>
        /// Order matters: the row table is read first (already filtered by _PluginValidate and
        /// extended with virtual add-ons), and the desktop table is read before the loop because
        /// _CargarAddonInstalado uses it for each row. Each row is isolated by its own try/catch so
        /// one failing add-on does not stop the rest, and the removal of failed loads, the company
        /// options and the global error variable all come after the loop.
        /// </summary>
        private void CargarAddons(CancellationToken token)
        {
            string lcError = "";


            DataTable ldtModulos = _GetAddonsModulos();
            if (ldtModulos != null)
            {
                GetAddonsInstalDesktop();

                foreach (DataRow loRow in ldtModulos.Rows)
                {
                    string lcErrorAddon = "";
                    try
                    {
                        // &= keeps a failure sticky while the later rows still load; for example,
                        // the results true, false, true leave the flag false.
                        this.CargarAddonSuccess &= CargarAddon(loRow, token, ref lcErrorAddon);
                    }
                    catch (Exception loException)
                    {
                        // The exception skipped the Dispose at the end of CargarAddon, so the
                        // timer armed for this row is stopped here to prevent further timeout
                        // warnings.
                        this.CargarAddonsTimeoutTimer?.Dispose();
                        this.CargarAddonSuccess = false;

                        // Same multi-line block layout as the one built by _CargarNuevoAddon, with
                        // the exception message as the incidence text.
                        lcErrorAddon = "Add-on: " + Convert.ToString(loRow["Nombre2"]).Trim() + System.Environment.NewLine
                            + "Nombre interno: " + Convert.ToString(loRow["Nombre"]).Trim() + System.Environment.NewLine
                            + "Librería: " + Convert.ToString(loRow["Libreria"]).Trim() + System.Environment.NewLine
                            + "Clase: " + Convert.ToString(loRow["Clase"]).Trim() + System.Environment.NewLine
                            + "Incidencia: " + loException.Message + System.Environment.NewLine
                            + "No se ha cargado el Add-on." + System.Environment.NewLine + System.Environment.NewLine;
                        this._addonsDA.Registrar_Error(new Exception(lcErrorAddon));

                        // Drops any instance already registered under this name so that an add-on
                        // whose load threw does not stay active.
                        if (_addons.ContainsKey(Convert.ToString(loRow["Nombre"]).Trim()))
                        {
                            _addons.Remove(Convert.ToString(loRow["Nombre"]).Trim());
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcErrorAddon))
                    {
                        lcError += lcErrorAddon;
                    }
                }
            }

            // Runs after every row so that add-ons whose _Load returned false are removed from
            // _addons together, each adding one line to lcError.
            CargarAddonLoad(ref lcError);

            // INFORAUT options are copied only now, because AddonsOpcEmp checks whether that
            // add-on ended up active.
            AddonsOpcEmp();
            _CargarAddOns_After();

            // The global "error_carga_addons" holds the combined text, or is reset to an empty
            // string on a clean load so that text from an earlier load does not remain.
            if (!String.IsNullOrWhiteSpace(lcError))
            {
                this.CargarAddonSuccess = false;
                EW_GLOBAL.ValorEnClave_VarGlob("error_carga_addons", lcError);
            }
            else
            {
                EW_GLOBAL.ValorEnClave_VarGlob("error_carga_addons", "");
            }

            // Pending desktop actions were already applied to each installed add-on during the
            // loop, so the variable is removed to keep them from repeating on the next load.
            if (this._dtDesktopsInstal != null && this._dtDesktopsInstal.Rows.Count > 0)
            {
                EW_GLOBAL._DeleteDbVariable(this._VarDesktops, "");
            }
        }

        /// <summary>
        /// Returns false only when no instance could be obtained. A failing _Load leaves the result
        /// true but records the name, and CargarAddons turns the returned message into error text
        /// through CargarAddonLoad.
        /// </summary>
        private bool CargarAddon(DataRow modulo, CancellationToken token, ref string tcError)
        {
            dynamic loAddon = null;
            bool lSuccess = true;
            // Timeout in milliseconds, used both as the timer due time and as the auto-close time
            // of the message box; a value of 0 makes the timer fire at once.
            int tiempoEspera = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TimeoutAddons"));
            tcError = "";
            string tcErrorLoad = string.Empty;

            // The checksum column is optional; when the table lacks it the checksum is the empty
            // string and is compared as such by ComprobarChecksum.
            AddonData addonData = new AddonData
            {
                PathServerLib = this.oFunctions.GetSage50PathLibrerias?.Invoke(),
                Libreria = System.Convert.ToString(modulo["Libreria"]).Trim(),
                LibreriaModulo = System.Convert.ToString(modulo["Libreria_Modulo"]).Trim(),
                Clase = System.Convert.ToString(modulo["Clase"]).Trim(),
                Nombre = System.Convert.ToString(modulo["Nombre"]).Trim(),
                Nombre2 = System.Convert.ToString(modulo["Nombre2"]).Trim(),
                NombreConex = System.Convert.ToString(modulo["Nom_Conex"]).Trim(),
                Tipo = System.Convert.ToInt32(modulo["Tipo"]),
                Checksum = modulo.Table.Columns.Contains("checksum") ? System.Convert.ToString(modulo["checksum"]).Trim() : ""
            };



            // The callback runs on a pool thread while this thread may still be blocked inside the
            // add-on's constructor or _Load. With this Timer constructor the state argument is the
            // timer itself, which lets the callback re-arm the timer.
            CargarAddonsTimeoutTimer = new System.Threading.Timer(state =>
            {
                string message = "El Add-on " + addonData.Nombre2 + " está tardando demasiado en responder y está bloqueando la carga de Sage50."
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "Add-on: " + addonData.Nombre2 + System.Environment.NewLine
                    + "Nombre interno: " + addonData.Nombre + System.Environment.NewLine
                    + "Librería: " + addonData.Libreria + System.Environment.NewLine
                    + "Clase: " + addonData.Clase + System.Environment.NewLine
                    + System.Environment.NewLine
                    + "Se continua con la carga pero si este mensaje sigue apareciendo, deberá ponerse en contacto con el área de soporte del Add-on.";

                this._addonsDA.Registrar_Error(new Exception(message));

                if (CargarAddonsMostrarMensajes)
                {
                    if (!Debugger.IsAttached)
                    {
                        AutoClosingMessageBox._Show(message, "Cargar Add-on " + addonData.Nombre2, tiempoEspera);
                    }
                    // Re-arming repeats the warning every tiempoEspera while the add-on stays
                    // stuck. Change throws once the timer has been disposed, which can happen if
                    // the load finishes meanwhile, so that exception is ignored.
                    try
                    {
                        ((System.Threading.Timer)state).Change(tiempoEspera, 0);
                    }
                    catch (Exception) { }

                }
            });
            // One-shot schedule with period 0; for example, a value of 30000 gives the first
            // warning after 30 seconds, and further ones only come through the re-arm in the
            // callback.
            CargarAddonsTimeoutTimer.Change(tiempoEspera, 0);


            // An instance already registered under this name is reused, so the reflection load is
            // skipped.
            _addons.TryGetValue(addonData.Nombre, out loAddon);

            if (loAddon == null)
            {
                // The instance may come back with errors appended to tcError and, when the
                // checksum fails, without having been added to _addons.
                loAddon = _CargarNuevoAddon(addonData, ref tcError);
            }

            if (loAddon != null)
            {
                // Runs the install step before _Load. It acts only when the row's INSTALL flag is
                // set and the name is present in _addons.
                _CargarAddonInstalado(modulo, ref tcError);

                if (!loAddon._Load())
                {
                    // The message is kept for display once the timer is stopped. The name is
                    // recorded so that CargarAddonLoad can remove the add-on after all rows are
                    // done.
                    tcErrorLoad = ((IModulo)loAddon)._Error_Message;
                    GuardarAddonLoad(addonData.Nombre);
                }
            }
            else
            {
                // No instance was obtained, so any entry under this name is removed and the row
                // counts as a failure.
                this._addons.Remove(addonData.Nombre);
                lSuccess = false;
            }

            // Stops the timeout warnings once construction and _Load have returned.
            CargarAddonsTimeoutTimer.Dispose();

            // Shown after the timer is disposed, so a timeout box and a load-error box are not
            // shown for the same row at once.
            if (!string.IsNullOrWhiteSpace(tcErrorLoad))
            {
                CargarAddonMostrarMensaje(addonData, tcErrorLoad, tiempoEspera);
            }

            return lSuccess;
        }

        /// <summary>
        /// Blocks on CargarAddonsTask only when one has been set, then returns the combined success
        /// flag.
        /// </summary>
        public bool _CargarAddons_WaitAll()
        {
            if (CargarAddonsTask != null)
            {
                CargarAddonsTask.Wait();
            }
            return CargarAddonSuccess;
        }

        /// <summary>
        /// Moves an add-on from inactive to active. An unknown key does nothing; Dictionary.Add
        /// throws ArgumentException if the key is already active.
        /// </summary>
        public void ActivarAddon(string key)
        {
            _addonsInactive.TryGetValue(key, out IModulo addon);
            if (addon != null)
            {
                _addons.Add(key, addon);
                _addonsInactive.Remove(key);
            }
        }

        /// <summary>
        /// Reverse of ActivarAddon. An unknown key makes GetAddon return null, so nothing happens;
        /// a value that is not an IModulo throws InvalidCastException, and a key already inactive
        /// makes Add throw.
        /// </summary>
        public void DesactivaAddon(string key)
        {
            IModulo addon = (IModulo)GetAddon(key);
            if (addon != null)
            {
                this._addonsInactive.Add(key, addon);
                this._addons.Remove(key);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the dictionary key.
        /// </summary>
        public bool IsLoaded(string nomAddon) => _addons.ContainsKey(nomAddon);

        public bool IsInactive(string nomAddon) => _addonsInactive.ContainsKey(nomAddon);

        public object GetAddon(string tcNombreAddon)
        {
            _addons.TryGetValue(tcNombreAddon, out var o);
            return o;
        }
        /// <summary>
        /// Trimmed, case-insensitive match that returns the first virtual add-on found, or null; a
        /// null argument throws NullReferenceException.
        /// </summary>
        public object GetAddonVirtual(string tcNombreAddon)
        {
            return _addonsVirtuales.Addons.Where(f => f.Nombre.Trim().ToLower() == tcNombreAddon.Trim().ToLower()).FirstOrDefault();
        }

        public IModulo GetInactiveAddon(string tcNombreAddon)
        {
            _addonsInactive.TryGetValue(tcNombreAddon, out var o);
            return o;
        }

        /// <summary>
        /// Positional access in the dictionary's enumeration order; an index outside 0..Count-1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public object GetAddon(int numaddon) => _addons.ElementAt(numaddon).Value;

        public bool HasAddonsLoaded() => _addons.Count() > 0;

        public int Count() => _addons.Count();

        /// <summary>
        /// Registers the types of the add-on's assembly through the injector's IRegisterTypesAddon.
        /// _CargarNuevoAddon calls this before Activator.CreateInstance.
        /// </summary>
        public void _RegisterDependency(System.Reflection.Assembly addonAssembly)
        {
            brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<IRegisterTypesAddon>().RegisterTypes(addonAssembly);
        }

        public bool _IsAddonPersonalizado(string tcNombreAddon)
        {
            var loAddon = this.GetAddon(tcNombreAddon);
            // True only for an active IModulo whose _Tipo is 3 or 6.
            return loAddon != null && loAddon is IModulo && IsAddonPersonalizado((IModulo)loAddon); ;
        }

        /// <summary>
        /// The list depends on the wn_AsesorContable flag. Rows are first filtered by
        /// _PluginValidate, and then virtual add-ons are added to the same table through ref.
        /// Without oFunctions the folder falls back to wc_pathinicio combined with "librerias".
        /// </summary>
        public DataTable _GetAddonsModulos()
        {
            int asesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            DataTable dtMods = _addonsDA.GetAddons(asesorContable);
            DataTable dtModsDisabled = _addonsDA.GetAddonsDisabled(asesorContable);
            dtMods = _PluginValidate(dtMods, dtModsDisabled);

            string path = oFunctions != null ? oFunctions.GetSage50PathLibrerias() : System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "librerias");
            this._addonsVirtuales.CargaAddonsVirtuales(path, ref dtMods);

            return dtMods;
        }

        /// <summary>
        /// Copies each INFORAUT option row into the global dictionary as a boolean under its
        /// trimmed, lower-cased variable name. It does nothing when no company is set or when
        /// INFORAUT is not active.
        /// </summary>
        public void AddonsOpcEmp()
        {
            IDiccionarioGlobal oInstanceDiccionario = brinoria.global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal();
            string tcEmpresa = oInstanceDiccionario.GetValue("wc_empresa") != null ? oInstanceDiccionario.GetValue("wc_empresa").ToString().Trim() : "";
            if (String.IsNullOrEmpty(tcEmpresa))
            {
                return;
            }
            if (_addons.ContainsKey("INFORAUT"))
            {
                DataTable ldt = _addonsDA.GetINFORAUT_OPCEMP(tcEmpresa);
                for (int i = 0; i < ldt.Rows.Count; i++)
                {
                    oInstanceDiccionario.SetValue(System.Convert.ToString(ldt.Rows[i]["variable"]).ToLower().Trim(), System.Convert.ToBoolean(ldt.Rows[i]["estado"]));
                }
            }
        }

        /// <summary>
        /// The assembly name is taken as everything before the last dot; for example,
        /// "Lib.Forms.Cliente" is looked up in "Lib.Forms". A name without a dot makes LastIndexOf
        /// return -1, so Substring throws and the outer catch reports the error through
        /// OnErrorAddons.
        /// </summary>
        public void EjecutarClase(string tcClase, bool tlDialog = false)
        {
            dynamic objeto = null;

            int len = tcClase.LastIndexOf('.');
            try
            {
                Type objType = FUNCTIONS._GetType(tcClase, false, tcClase.Substring(0, len));
                if (objType == null)
                {
                    // Fallback search over active add-ons whose _Libreria is a prefix of the class
                    // name. The loop does not stop at the first match, so a later match overwrites
                    // objType, including with null.
                    foreach (KeyValuePair<string, dynamic> keyValue in _addons)
                    {
                        string lcLibreria = keyValue.Value._Libreria;
                        if (tcClase.StartsWith(lcLibreria, StringComparison.Ordinal))
                        {
                            try
                            {
                                objType = ((Assembly)keyValue.Value._Assembly).GetType(tcClase);
                            }
                            catch (System.Exception)
                            { }
                        }
                    }
                }
                if (objType == null)
                {
                    OnErrorAddons?.Invoke(null, new CommandErrorEventArgs("EjecutarClase", "", string.Format("No se ha encontrado el ensamblado al que pertenece la clase {0}.", tcClase)));
                }
                else
                {
                    // Needs a public parameterless constructor. _ShowDialog is used only when a
                    // dialog is requested and the object implements IDualShowMode; otherwise _Show
                    // is called through dynamic.
                    objeto = Activator.CreateInstance(objType);
                    if (tlDialog && objeto is brinoria.interficies.IDualShowMode)
                    {
                        objeto._ShowDialog();
                    }
                    else
                    {
                        objeto._Show();
                    }
                }
            }
            catch (System.Exception loEx)
            {
                OnErrorAddons?.Invoke(null, new CommandErrorEventArgs("EjecutarClase", tcClase, "Se ha producido un error intentando ejecutar la clase " + tcClase + "." + System.Environment.NewLine + loEx.Message));
            }

        }

        /// <summary>
        /// Runs a parameterless public method through reflection. Static classes are detected as
        /// sealed and abstract, and any other type is instantiated before the call; every failure
        /// is reported through OnErrorAddons.
        /// </summary>
        public void EjecutarMetodo(string tcClase, string tcMethod)
        {
            try
            {
                Type objType = this.GetType(tcClase);
                if (objType == null)
                {
                    OnErrorAddons?.Invoke(null, new CommandErrorEventArgs("EjecutarMetodo", "", string.Format("No se ha encontrado el ensamblado al que pertenece la clase {0}.", tcClase)));
                }
                else
                {
                    // GetMethod returns null when no public method has this name, and the Invoke
                    // below then throws; that exception is reported by the outer catch.
                    System.Reflection.MethodInfo miMethodInfo = objType.GetMethod(tcMethod);
                    if (objType.IsSealed && objType.IsAbstract)
                    {
                        // For a static method, MethodInfo.Invoke ignores the target, so passing
                        // this has no effect.
                        miMethodInfo.Invoke(this, null);
                    }
                    else
                    {
                        object objeto = Activator.CreateInstance(objType);
                        // Looked up again with Instance binding so that only a public instance
                        // method is accepted; a static method of the same name is not matched
                        // here.
                        System.Reflection.MethodInfo miMethodInfo1 = objType.GetMethod(tcMethod, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                        if (miMethodInfo1 == null)
                        {
                            OnErrorAddons?.Invoke(null, new CommandErrorEventArgs("EjecutarMetodo", tcClase, "Se ha producido un error intentando ejecutar la clase " + tcClase + ". No existe el método " + tcMethod + "."));
                        }
                        else
                        {
                            miMethodInfo1.Invoke(objeto, null);
                        }
                    }
                }
            }
            catch (System.Exception loEx)
            {
                OnErrorAddons?.Invoke(null, new CommandErrorEventArgs("EjecutarMetodo", tcClase, "Se ha producido un error intentando ejecutar la clase " + tcClase + "." + System.Environment.NewLine + loEx.Message));
            }

        }

        /// <summary>
        /// Overload taking a string, so object.GetType() stays available. It builds an
        /// assembly-qualified name; for example, "Lib.X.Clase" becomes "Lib.X.Clase,Lib.X". All
        /// exceptions are swallowed and null is returned when nothing is found.
        /// </summary>
        private Type GetType(string tcClase)
        {
            string tcClasePath = tcClase;
            int len = tcClase.LastIndexOf('.');
            Type objType = null;
            try
            {
                tcClasePath = tcClasePath + "," + tcClase.Substring(0, len);
                objType = Type.GetType(tcClasePath);

                if (objType == null)
                {
                    // Unlike EjecutarClase, this stops at the first add-on whose _Libreria
                    // prefixes the class name, even when its assembly does not contain the type.
                    foreach (KeyValuePair<string, dynamic> keyValue in _addons)
                    {
                        string lcLibreria = keyValue.Value._Libreria;
                        if (tcClase.StartsWith(lcLibreria, StringComparison.Ordinal))
                        {
                            try
                            {
                                objType = ((Assembly)keyValue.Value._Assembly).GetType(tcClase);
                                break;
                            }
                            catch (System.Exception)
                            { }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return objType;
        }

        /// <summary>
        /// Matches on the full name of the assembly that defines each instance's type and returns
        /// the _Nombre of the first match, or an empty string; the cast throws if that value is not
        /// an IModulo.
        /// </summary>
        public string GetNonbreAddonFromAssemblyName(string assemeblyFullName)
        {
            var addon = GetAddons()
                .Where(loAddons => loAddons.Value.GetType().Assembly.FullName == assemeblyFullName)
                .Select(loAddons => loAddons.Value)
                .ToList();

            if (addon.Count <= 0)
                return string.Empty;

            return ((IModulo)addon[0])._Nombre;
        }

        /// <summary>
        /// Reads through AddonsController.Instance.AddonsManager rather than this instance, so it
        /// reflects this object only when it is that manager.
        /// </summary>
        public IList<IModulo> GetAddonsPersonalizadosInstalados()
        {
            return AddonsController.Instance.AddonsManager.GetAddons()
                .Where(loAddOn => loAddOn.Value is IModulo && IsAddonPersonalizado((IModulo)loAddOn.Value))
                .Select(loAddOn => (IModulo)loAddOn.Value)
                .ToList();
        }

        /// <summary>
        /// Active personalised add-ons are passed with true, then every inactive add-on is passed
        /// with false regardless of its type. The whole list is sorted by _Nombre of the created
        /// items.
        /// </summary>
        public IList<IModuloActivo> GetAddonsPersonalizadosInstalados(Func<string, IModulo, bool, IModuloActivo> CreateModuloActivo)
        {
            List<IModuloActivo> result = AddonsController.Instance.AddonsManager.GetAddons()
                .Where(loAddOn => loAddOn.Value is IModulo && IsAddonPersonalizado((IModulo)loAddOn.Value))
                .Select(loAddOn => CreateModuloActivo(loAddOn.Key, (IModulo)loAddOn.Value, true))
                .ToList();

            if (GetInactiveAddons().Count > 0)
            {
                foreach (KeyValuePair<string, IModulo> kvp in AddonsController.Instance.AddonsManager.GetInactiveAddons())
                {
                    result.Add(CreateModuloActivo(kvp.Key, kvp.Value, false));
                }
            }

            result = result.OrderBy(f => f._Nombre).ToList<IModuloActivo>();

            return result;
        }

        /// <summary>
        /// Only the type values 3 and 6 count as personalised here, while _PluginValidate filters
        /// on 3 alone.
        /// </summary>
        private bool IsAddonPersonalizado(IModulo toModulo) => toModulo._Tipo == 3 || toModulo._Tipo == 6;

        public void _CargarAddOns_After()
        {
            // Nada de momento, de momento se carga cuando están todos los módulos cargados
        }

        /// <summary>
        /// Logs an entry saying the method is obsolete, then reruns _Load on every active add-on
        /// after clearing its message. Failures are removed only after the loop, because removing
        /// from a Dictionary while enumerating it throws InvalidOperationException.
        /// </summary>
        public bool _CargarAddonsLoad(ref string tcError)
        {
            _addonsDA.Registrar_Error(new Exception("Método _CargarAddonsLoad() obsoleto"));
            bool lSuccess = true;
            var _removeList = new List<string>();

            foreach (var keyValue in _addons)
            {
                var addon = (IModulo)keyValue.Value;
                addon._Error_Message = "";

                if (!addon._Load())
                {
                    _removeList.Add(keyValue.Key);
                }

                if (!string.IsNullOrWhiteSpace(addon._Error_Message))
                {
                    tcError += addon._Nombre + " - " + addon._Error_Message + "." + System.Environment.NewLine;
                    lSuccess = false;
                }
            }

            foreach (var _keyValue in _removeList)
            {
                _addons.Remove(_keyValue);
            }

            return lSuccess;
        }

        /// <summary>
        /// Removes each recorded name from _addons and appends "name - message." to tcError. A
        /// fixed text is used when the add-on left _Error_Message blank, and an empty list returns
        /// true at once.
        /// </summary>
        private bool CargarAddonLoad(ref string tcError)
        {
            bool lSuccess = true;
            string tcErrorMensaje = string.Empty;
            if (_addonsNoLoad == null || _addonsNoLoad.Count == 0)
                return lSuccess;

            foreach (string tcAddonNombre in _addonsNoLoad)
            {
                object tcAddon = null;
                this._addons.TryGetValue(tcAddonNombre, out tcAddon);

                if (tcAddon != null && tcAddon is IModulo)
                {
                    this._addons.Remove(tcAddonNombre);
                    if (!string.IsNullOrWhiteSpace(((IModulo)tcAddon)._Error_Message))
                    {
                        tcErrorMensaje = ((IModulo)tcAddon)._Error_Message;
                    }
                    else
                    {
                        tcErrorMensaje = "El método Load() del add-on ha devuelto FALSE";
                    }
                    tcError += ((IModulo)tcAddon)._Nombre + " - " + tcErrorMensaje + "." + System.Environment.NewLine;
                    lSuccess = false;
                }
            }
            return lSuccess;
        }

        /// <summary>
        /// Ignores blank names and names already recorded, so each failing add-on appears once in
        /// the error text.
        /// </summary>
        private void GuardarAddonLoad(string tcAddonNombre)
        {
            if (string.IsNullOrWhiteSpace(tcAddonNombre))
                return;

            try
            {
                if (!_addonsNoLoad.Contains(tcAddonNombre))
                    _addonsNoLoad.Add(tcAddonNombre);
            }
            catch (Exception) { }
            return;
        }

        /// <summary>
        /// Table-wide variant of _CargarAddonInstalado. Active add-ons get _Instalar(After), and
        /// inactive ones only have their checksum recomputed when the column exists.
        /// DesmarcaInstall clears the flags once at the end, and is skipped when no row has install
        /// = 1.
        /// </summary>
        public void _CargarAddonsInstalados(DataTable tdtModulos, ref string tcError)
        {
            if (tdtModulos == null || !tdtModulos.Columns.Contains("install"))
                return;

            // DataTable.Select with a filter expression, so the column must compare to 1; rows
            // whose install is null are not matched.
            DataRow[] laRows = tdtModulos.Select("install = 1");
            if (laRows.Count() == 0)
                return;

            foreach (DataRow loRow in laRows)
            {
                string tcAddonnombre = Convert.ToString(loRow["nombre"]).Trim();
                if (_addons.ContainsKey(tcAddonnombre))
                {
                    IModulo addon = (IModulo)_addons[tcAddonnombre];
                    if (addon != null)
                    {
                        addon._Error_Message = "";
                        if (!addon._Instalar(TipoExecute.After))
                        {
                            tcError += "Add-on " + tcAddonnombre + ", método _Instalar(), " + addon._Error_Message + "." + System.Environment.NewLine;
                        }
                    }
                }
                else if (tdtModulos.Columns.Contains("checksum"))
                {
                    ActualizarChecksum(loRow, tcAddonnombre, ref tcError);
                }
            }
            _addonsDA.DesmarcaInstall();
        }

        /// <summary>
        /// Single-row variant called by CargarAddon. A DBNull INSTALL counts as not installing.
        /// DesmarcaInstallModulo clears the flag for this name even when _Instalar failed, so the
        /// install step is not retried on the next load.
        /// </summary>
        public void _CargarAddonInstalado(DataRow drModulo, ref string tcError)
        {
            if (drModulo["INSTALL"] != System.DBNull.Value && System.Convert.ToBoolean(drModulo["INSTALL"]))
            {
                string tcAddonnombre = Convert.ToString(drModulo["nombre"]).Trim();
                if (_addons.ContainsKey(tcAddonnombre))
                {
                    IModulo addon = (IModulo)_addons[tcAddonnombre];
                    if (addon != null)
                    {
                        addon._Error_Message = "";
                        if (!addon._Instalar(TipoExecute.After))
                        {
                            tcError += "Add-on " + tcAddonnombre + ", método _Instalar(), " + addon._Error_Message + "." + System.Environment.NewLine;
                        }
                        // Pending desktop actions are applied only to add-ons being installed in
                        // this load.
                        CargarDesktopsInstalados(addon);
                    }
                }
                else if (drModulo.Table.Columns.Contains("checksum"))
                {
                    ActualizarChecksum(drModulo, tcAddonnombre, ref tcError);
                }
                _addonsDA.DesmarcaInstallModulo(tcAddonnombre);
            }
        }

        /// <summary>
        /// Add-ons without a Firma property, or with a blank Firma, always pass. Otherwise a hash
        /// of Firma keyed with licence code + library + type text must equal the stored checksum
        /// exactly. A null _Tipo becomes "-1"; if CodigoLicencia is null, the ?. chain yields null,
        /// which concatenates as an empty string.
        /// </summary>
        public bool ComprobarChecksum(dynamic loObjeto, string tcLibreria, string tcChecksum)
        {
            if (loObjeto.GetType().GetProperty("Firma") == null)
            {
                return true; // Son addons antiguos anteriores a firmados.
            }

            string lcChecksum = loObjeto.GetType().GetProperty("Firma").GetValue(loObjeto, null);
            if (lcChecksum == null || string.IsNullOrEmpty(lcChecksum.Trim()))
            {
                return true; // Son addons antiguos anteriores a firmados.
            }

            string lcTipo = loObjeto._Tipo == null ? "-1" : Convert.ToString(loObjeto._Tipo).Trim();
            string lcSHA256 = oFunctions.GenerarChecksumOpciones(lcChecksum, oFunctions.CodigoLicencia?.Invoke().Trim() + tcLibreria + lcTipo);
            if (tcChecksum != lcSHA256)
            {
                return false;
            }
            return true;
        }

        #region ReCargaAddonsVirtuales
        /// <summary>
        /// Loads the virtual add-on rows, lets CargaAddonsVirtuales fill the table, and loads each
        /// name not already active in the controller's manager, checked by its upper-cased form.
        /// Per-row errors are discarded and all exceptions are swallowed.
        /// </summary>
        public void _ReCargaAddonsVirtuales()
        {
            try
            {
                //Obtenemos todos los addons virtuales y ejecutamos los contructores para registrar en la bbdd los addons que 
                //esten amarcados como InstallAlways y refrescamos los ya instalados 
                string path = oFunctions != null ? oFunctions.GetSage50PathLibrerias() : System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "librerias");
                string loError = "";
                System.Data.DataTable loDtVirtuales = _addonsDA.GetAddonsVirtuales();
                this._addonsVirtuales.CargaAddonsVirtuales(path, ref loDtVirtuales);
                // Default token, which can never be cancelled.
                CancellationToken token = default;
                if (loDtVirtuales != null)
                {
                    string nombreAddon = "";
                    foreach (DataRow loRow in loDtVirtuales.Rows)
                    {
                        nombreAddon = System.Convert.ToString(loRow["nombre"]).Trim();
                        if (!AddonsController.Instance.AddonsManager.IsLoaded(nombreAddon.ToUpper()))
                        {
                            loError = "";
                            this.CargarAddon(loRow, token, ref loError);
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Monta Addons
        /// <summary>
        /// updateRelease skips the checksum check and the registration in _addons.
        /// addToAddonList=false builds the instance without registering it. The created instance is
        /// returned whenever construction succeeded, whether or not it was added; errors are
        /// wrapped, appended to error and logged.
        /// </summary>
        internal IModulo _CargarNuevoAddon(AddonData addonData, ref string error, bool forceReload = false, bool addToAddonList = true, bool updateRelease = false)
        {
            string lcError = "";
            dynamic loAddon = null;
            // For LibreriaModulo "Lib.Mod" the file is the library folder plus "Lib.Mod.dll"; the
            // virtual-add-on library name maps to a fixed executable file instead.
            string tcAddon = Path.Combine(addonData.PathServerLib, addonData.LibreriaModulo == "CallaBex.S50.AddonsVirtuales" ? "Sage.50.exe" : addonData.LibreriaModulo + ".dll");
            if (File.Exists(tcAddon))
            {
                Assembly loAssembly = _GetAssembly(tcAddon, forceReload, updateRelease);
                if (loAssembly != null)
                {
                    // The type name must be namespace-qualified as LibreriaModulo.Clase; for
                    // example, "Lib.Mod" and "Main" give "Lib.Mod.Main".
                    Type loType = loAssembly.GetType(addonData.LibreriaModulo + "." + addonData.Clase);
                    if (loType != null)
                    {
                        _RegisterDependency(loAssembly);
                        loAddon = Activator.CreateInstance(loType);
                        if (loAddon != null)
                        {
                            // Assigned through dynamic, so the instance type must expose writable
                            // members with these names; a missing one throws
                            // RuntimeBinderException, which the catch in CargarAddons reports.
                            loAddon._Nombre = addonData.Nombre;
                            loAddon._Nombre2 = addonData.Nombre2;
                            loAddon._NombreConexion = addonData.NombreConex;
                            loAddon._Tipo = addonData.Tipo;
                            loAddon._Libreria = addonData.Libreria;
                            loAddon._Clase = addonData.Clase;
                            loAddon._AliasDB = addonData.Nombre;
                            loAddon._Version = "";
                            loAddon._UrlFTP = "";

                            if (!updateRelease)
                            {
                                if (ComprobarChecksum(loAddon, addonData.Libreria, addonData.Checksum))
                                {
                                    try
                                    {
                                        // When the main library differs from the module library,
                                        // _Assembly points to that other DLL; a failure while
                                        // loading or assigning it is ignored and the add-on is
                                        // still registered.
                                        if (addonData.Libreria != addonData.LibreriaModulo)
                                        {
                                            loAssembly = this._GetAssembly(Path.Combine(addonData.PathServerLib, addonData.Libreria) + ".dll", forceReload, false);
                                        }
                                        loAddon._Assembly = loAssembly;
                                    }
                                    catch (Exception) { }

                                    // The name is checked first so that an instance already
                                    // present is never replaced and Add does not throw.
                                    if (addToAddonList && !_addons.ContainsKey(addonData.Nombre))
                                        _addons.Add(addonData.Nombre, loAddon);
                                }
                                else
                                {
                                    lcError += "El checksum es incorrecto.";
                                }
                            }
                            // Picks up any message the add-on set on itself while it was
                            // constructed.
                            if (!string.IsNullOrWhiteSpace(loAddon._Error_Message))
                            {
                                lcError += loAddon._Error_Message + ".";
                            }
                        }
                        else
                        {
                            lcError += "No se ha podido cargar la clase " + addonData.Clase + ".";
                        }
                    }
                    else
                    {
                        lcError += "No se ha podido cargar el tipo de la clase " + addonData.Libreria + "." + addonData.Clase + ".";
                    }
                }
                else
                {
                    lcError += "No se ha podido cargar el Assembly.";
                }
            }
            else
            {
                lcError += "Librería no encontrada: " + tcAddon + ".";
            }

            // The incidence text is wrapped in the same identity block used by CargarAddons,
            // appended to the caller's error through ref and logged.
            if (!string.IsNullOrWhiteSpace(lcError))
            {
                lcError = "Add-on: "
                        + addonData.Nombre2.Trim() + System.Environment.NewLine
                        + "Nombre interno: " + addonData.Nombre.Trim() + System.Environment.NewLine
                        + "Librería: " + addonData.Libreria.Trim() + System.Environment.NewLine
                        + "Clase: " + addonData.Clase.Trim() + System.Environment.NewLine
                        + "Incidencia: " + lcError + System.Environment.NewLine
                        + "No se ha cargado el Add-on." + System.Environment.NewLine + System.Environment.NewLine;

                error += lcError;
                this._addonsDA.Registrar_Error(new Exception(lcError));
            }

            return loAddon;
        }

        /// <summary>
        /// Without updateRelease it tries AnotherDomain unless forceReload is set, then SameDomain
        /// if that gave null. With updateRelease it first tries AnotherDomain, then FromFile, and
        /// the later steps still run. A missing file returns null.
        /// </summary>
        private Assembly _GetAssembly(string lcPath, bool forceReload, bool updateRelease)
        {
            Assembly loAssembly = null;
            if (File.Exists(lcPath))
            {
                if (updateRelease)
                {
                    loAssembly = brinoria.functions.FUNCTIONS._CreateAssemblyDomain(lcPath, brinoria.enumerations.AssemblyType.AnotherDomain);
                    if (loAssembly == null)
                    {
                        loAssembly = brinoria.functions.FUNCTIONS._CreateAssemblyDomain(lcPath, brinoria.enumerations.AssemblyType.FromFile);
                    }
                }
                if (!forceReload)
                {
                    loAssembly = brinoria.functions.FUNCTIONS._CreateAssemblyDomain(lcPath, brinoria.enumerations.AssemblyType.AnotherDomain);
                }
                if (loAssembly == null)
                {
                    loAssembly = brinoria.functions.FUNCTIONS._CreateAssemblyDomain(lcPath, brinoria.enumerations.AssemblyType.SameDomain);
                }
            }
            return loAssembly;
        }
        #endregion

        /// <summary>
        /// Acts only when no debugger is attached and oFunctions supplies a PluginActivo delegate.
        /// Type-3 rows are removed, with a warning, when the plugin is inactive or wn_TipoProd is
        /// 0. Disabled type-3 rows are re-enabled and merged in when the plugin is active and
        /// wn_TipoProd is not 0.
        /// </summary>
        private DataTable _PluginValidate(DataTable toDt, DataTable toDtDisabled)
        {
            bool plugSage50 = this.oFunctions != null && this.oFunctions.PluginActivo != null;
            bool tActivo = plugSage50 && this.oFunctions.PluginActivo();
            bool addOnsPersonalizadosNoDisponibles = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 0;
            if (!Debugger.IsAttached & plugSage50)
            {
                var loAddOnsPersonalizados = toDt.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["TIPO"]) == 3).ToList();
                if (loAddOnsPersonalizados.Count > 0 && (!tActivo | addOnsPersonalizadosNoDisponibles))
                {
                    string msg;
                    if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 0)
                    {
                        // Lists the removed names joined by commas; for example, rows "A" and "B"
                        // give "Los add-ons (A,B) no se han cargado".
                        msg = string.Format("{0} debido a que únicamente en los sabores Standard y Premium se permiten tener add-ons personalizados. " + System.Environment.NewLine + System.Environment.NewLine + "Contacta con tu comercial habitual o distribuidor autorizado.", string.Format(loAddOnsPersonalizados.Count > 1 ? "Los add-ons ({0}) no se han cargado" : "El add-on ({0}) no se ha cargado", string.Join(",", loAddOnsPersonalizados.Select(f => Convert.ToString(f["nombre"]).Trim()))));
                    }
                    else
                    {
                        msg = $"{string.Format(loAddOnsPersonalizados.Count > 1 ? "Los add-ons ({0}) no están disponibles con tu licencia actual." : "El add-on ({0}) no está disponible con tu licencia actual." + System.Environment.NewLine + System.Environment.NewLine + "Para utilizarlo, es necesario incluir la suscripción correspondiente a los add-ons personalizados." + System.Environment.NewLine + System.Environment.NewLine + "Contacta con tu comercial habitual o distribuidor autorizado.", string.Join(",", loAddOnsPersonalizados.Select(f => Convert.ToString(f["nombre"]).Trim())))}";
                    }

                    this.oFunctions.CrearNotificacionWarning("Add-ons", "Existen add-ons que no se han cargado", msg, "", "", "", true);
                    // Marks the rejected rows as not visible and not installed, so the database
                    // matches the rows dropped from the table.
                    ActivarAddonsPers(loAddOnsPersonalizados, false);

                    // The rows were materialised with ToList first, so removing them from toDt
                    // does not disturb the query that selected them.
                    loAddOnsPersonalizados.ForEach(r => toDt.Rows.Remove(r));
                    loAddOnsPersonalizados = null;
                }

                var loDtAddonPersonalizadosDisable = toDtDisabled.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["TIPO"]) == 3).ToList();
                if (loDtAddonPersonalizadosDisable.Count > 0 & tActivo && !addOnsPersonalizadosNoDisponibles)
                {
                    ActivarAddonsPers(loDtAddonPersonalizadosDisable, true);

                    // Copies the re-enabled rows into a new table and merges it into toDt;
                    // DataTable.Merge matches rows by primary key when one is defined. The copy is
                    // then released.
                    DataTable ldtModAdd = loDtAddonPersonalizadosDisable.AsEnumerable().CopyToDataTable();
                    loDtAddonPersonalizadosDisable = null;

                    toDt.Merge(ldtModAdd);
                    FUNCTIONS._DisposeDatatable(ldtModAdd);
                }
            }

            return toDt;
        }

        /// <summary>
        /// Builds an OR filter of quoted names; for example, two rows give " nombre = 'A' or
        /// nombre = 'B'" with the quoting done by DB.SQLString. VISIBLE and INSTALADO are both set
        /// to 1 or both to 0; an empty list does nothing.
        /// </summary>
        private void ActivarAddonsPers(List<DataRow> loList, bool tlActivar)
        {
            if (loList == null || loList.Count == 0)
                return;

            string lcSQLWhere = "";
            foreach (DataRow loRow in loList)
            {
                lcSQLWhere += (string.IsNullOrWhiteSpace(lcSQLWhere) ? "" : " or ")
                    + " nombre = " + DB.SQLString(Convert.ToString(loRow["nombre"]));
            }

            if (!string.IsNullOrWhiteSpace(lcSQLWhere))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET "
                            + "VISIBLE = " + (tlActivar ? "1" : "0") + ", "
                            + "INSTALADO = " + (tlActivar ? "1" : "0")
                            + "WHERE " + lcSQLWhere);
            }
        }

        /// <summary>
        /// Rebuilds the add-on instance from its module DLL and stores the same hash that
        /// ComprobarChecksum checks, taking the type text from the row. Unsigned add-ons are left
        /// unchanged. It always returns true, and exceptions only add a line to tcError.
        /// </summary>
        private bool ActualizarChecksum(DataRow dtRow, string tcModulo, ref string tcError)
        {
            try
            {
                string lcPath = this.oFunctions.GetSage50PathLibrerias?.Invoke();
                string tcAssembly = System.Convert.ToString(dtRow["libreria_modulo"]).Trim();
                string tcLibreria = System.Convert.ToString(dtRow["libreria"]).Trim();
                string tcClase = System.Convert.ToString(dtRow["clase"]).Trim();
                string tcTipo = System.Convert.ToString(dtRow["tipo"]).Trim();

                dynamic loAddon = null;

                string tcAddon = System.IO.Path.Combine(lcPath, tcAssembly) + ".dll";
                if (System.IO.File.Exists(tcAddon))
                {
                    Assembly loAssembly = _GetAssembly(tcAddon, false, false);
                    if (loAssembly != null)
                    {
                        Type poType = loAssembly.GetType(tcAssembly + "." + tcClase);
                        if (poType != null)
                        {
                            loAddon = Activator.CreateInstance(poType);
                            if (loAddon.GetType().GetProperty("Firma") == null)
                            {
                                return true; // Son addons antiguos anteriores a firmados. 
                            }

                            string lcChecksum = loAddon.GetType().GetProperty("Firma").GetValue(loAddon, null);
                            if (lcChecksum == null || string.IsNullOrEmpty(lcChecksum.Trim()))
                            {
                                return true; // Son addons antiguos anteriores a firmados.
                            }
                            string tcSHA256 = oFunctions.GenerarChecksumOpciones(lcChecksum, oFunctions.CodigoLicencia?.Invoke().Trim() + tcLibreria + tcTipo);
                            _addonsDA.UpdateChecksumModulos(tcSHA256, tcModulo);
                        }
                    }
                }
            }
            catch (System.Exception loEx)
            {
                tcError += "Add-on " + tcModulo + ", método ActualizarChecksum(), " + loEx.Message + "." + System.Environment.NewLine;
            }
            return true;
        }

        /// <summary>
        /// For each row with id &gt; 0, the add-on installs the desktop, updates it, or both. The
        /// first exception ends the loop silently, so later rows are skipped.
        /// </summary>
        private void CargarDesktopsInstalados(IModulo toModulo)
        {
            if (this._dtDesktopsInstal == null || this._dtDesktopsInstal.Columns.Count == 0 || this._dtDesktopsInstal.Rows.Count == 0)
                return;

            try
            {
                foreach (DataRow ldr in this._dtDesktopsInstal.Rows)
                {
                    if (Convert.ToInt32(ldr["id"]) > 0)
                    {
                        if (Convert.ToBoolean(ldr["instalar"]))
                        {
                            toModulo._InstalarDesktop(Convert.ToInt32(ldr["id"]), Convert.ToString(ldr["nombre"]));
                        }
                        if (Convert.ToBoolean(ldr["modificar"]))
                        {
                            toModulo._UpdateDesktop(Convert.ToInt32(ldr["id"]), Convert.ToString(ldr["nombre"]));
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets to an empty table before reading, so CargarDesktopsInstalados sees no rows when
        /// the variable is missing, blank, not a string or not valid JSON; all those failures are
        /// caught.
        /// </summary>
        private void GetAddonsInstalDesktop()
        {
            this._dtDesktopsInstal = new DataTable();
            try
            {
                object lvVar = null;
                EW_GLOBAL._GetDbVariable(this._VarDesktops, ref lvVar);
                string variable = (string)lvVar;
                if (!string.IsNullOrWhiteSpace(variable))
                {
                    this._dtDesktopsInstal = FUNCTIONS._JsonToDataTable(variable);
                }
            }
            catch (Exception loEx)
            {
                string tcErrorMsg = loEx.Message;
            }
        }

        /// <summary>
        /// The message is always logged. The auto-closing box, which closes after duetime
        /// milliseconds, appears only when messages were requested and no debugger is attached.
        /// </summary>
        private void CargarAddonMostrarMensaje(AddonData addonData, string tcError, int duetime)
        {
            string message = "Se ha producido una incidencia en la carga del Add-on:"
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "Nombre: " + addonData.Nombre2 + System.Environment.NewLine
                    + "Nombre interno: " + addonData.Nombre + System.Environment.NewLine
                    + "Librería: " + addonData.Libreria + System.Environment.NewLine
                    + "Clase: " + addonData.Clase + System.Environment.NewLine
                    + "Mensaje de error: " + tcError + System.Environment.NewLine 
                    + System.Environment.NewLine
                    + "Se continua con la carga pero si este mensaje sigue apareciendo, deberá ponerse en contacto con el área de soporte del Add-on.";
            _addonsDA.Registrar_Error(new System.Exception(message));
            if (CargarAddonsMostrarMensajes)
            {
                if (!Debugger.IsAttached)
                {
                    AutoClosingMessageBox._Show(message, "Cargar Add-on " + addonData.Nombre2, duetime);
                }
                
            }
        }
    }
}
