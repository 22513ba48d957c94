/*
 * Runs action strings. _Execute matches S50.FORM(...), S50.CLASE(...) and S50.FUNC(...) ignoring
 * case: forms and classes open through WidgetsNavigateClass, and FUNC calls naming NewsController
 * select a restart, an update, a tax-form update or an add-on install. Such an action is only
 * recorded in _eAccionNewsController; the calling form is then hidden and closed, and its
 * FormClosed handler runs the action. Restart and update run directly; the other two run when a
 * short BackgroundWorker wait completes, back on the UI thread. The recorded actions therefore
 * need the form passed to _Execute(string, IFormBase); without one, the action is recorded but
 * nothing runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using Form = System.Windows.Forms.Form;

namespace brinoria.ewbase
{
    public class NewsController
    {
        #region Atributos

        /// <summary>
        /// Read once, when the controller is created, for the restart message.
        /// </summary>
        private string _cNameProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        private IFormBase _oIFormBase;
        private eAccionNewsController _eAccionNewsController;
        private BackgroundWorker _oBackgroundWorker;
        /// <summary>
        /// _NombreAddon and _IdAddon carry the add-on chosen by ExecuteMetodoInstalarAddon into
        /// InstalarAddon after the form closes; an id of 0 or less means there is nothing to
        /// install.
        /// </summary>
        private string _NombreAddon = string.Empty;
        private int _IdAddon = -1;
        /// <summary>
        /// Set while a worker runs so that a second close does not start another one;
        /// RunWorkerCompleted clears it.
        /// </summary>
        private bool _lBackgroudWorkerIsRunning;
        private sage._50.SetupAddons _oSetupAddons;

        #endregion

        private enum eAccionNewsController
        {
            Indeterminada,
            Reiniciar,
            Actualiza,
            ActualizaModelosFiscales,
            InstalarAddon,
        }

        /// <summary>
        /// Created on first use. The getter spins Application.DoEvents until loading reports
        /// _lCargaFinalizada, so the caller waits while UI messages, other events included, keep
        /// being processed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private sage._50.SetupAddons _SetupAddons
        {
            get
            {
                if (_oSetupAddons == null)
                {
                    _oSetupAddons = new sage._50.SetupAddons();
                    while (!_oSetupAddons._lCargaFinalizada)
                    {
                        Application.DoEvents();
                    }
                }
                return _oSetupAddons;
            }
        }

        /// <summary>
        /// Keeps the form for later closing; the one-argument overload reuses whatever form an
        /// earlier call stored.
        /// </summary>
        public bool _Execute(string tcAccion, IFormBase toForm)
        {
            _oIFormBase = toForm;
            return _Execute(tcAccion);
        }
        public bool _Execute(string tcAccion)
        {
            string lcPantalla = string.Empty;
            // Reset on each call so that an action left over from a previous request is not run
            // when this request closes the form.
            _eAccionNewsController = eAccionNewsController.Indeterminada;
            if ((ValidarExpresion(tcAccion, @"\bS50.FORM\(")))
            {
                // Strips the wrapper, which is matched case-sensitively here, unlike the regex:
                // "S50.FORM('CLIENTES')" gives "CLIENTES".
                lcPantalla = Replace(tcAccion, "S50.FORM");
            }
            else if ((ValidarExpresion(tcAccion, @"\bS50.CLASE\(")))
            {
                // Only the prefix is removed, so "S50.CLASE(X)" is navigated as "CLASE(X)".
                lcPantalla = tcAccion.Replace("S50.", "");
            }
            else if ((ValidarExpresion(tcAccion, @"\bS50.FUNC\(")))
            {
                // "S50.FUNC('a.b.NewsController._Reiniciar')" gives library "a.b.NewsController"
                // and method "_Reiniciar", split at the last dot. A value without a dot makes
                // Substring throw.
                lcPantalla = Replace(tcAccion.Trim(), "S50.FUNC");
                int indice = lcPantalla.LastIndexOf(".");
                string lcLibreria = lcPantalla.Substring(0, indice);
                string lcMethodo = lcPantalla.Substring(indice + 1);
                // The generic call runs only when the library names NewsController and the method
                // is neither a known action nor an _InstalarAddon(...) request.
                if (!ExecuteMetodoNewsController(lcLibreria, lcMethodo))
                {
                    FUNCTIONS._Ejecutar_Metodo(lcLibreria, lcMethodo);
                }

                // FUNC actions report success whatever the method did.
                return true;
            }

            if (!string.IsNullOrWhiteSpace(lcPantalla))
            {
                Navigate(lcPantalla);
                return true;
            }

            // False when no pattern matched, null input included, since ValidarExpresion logs that
            // case and returns false.
            return false;
        }

        public void _Reiniciar()
        {
            Reiniciar();
        }

        public void _Actualiza()
        {
            Actualizar();
        }

        /// <summary>
        /// The control file is deleted first, so finding it after EWACTMOD returns means it was
        /// written during that run; the user is then told to restart and the application closes.
        /// Pending replacement form files are promoted before the form opens.
        /// </summary>
        public void _ActualizaModelosFiscales()
        {
            string fichero_control = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim(), "PRGS_ERR", "ActualizadoModelos.txt");

            FUNCTIONS._EliminarFichero(fichero_control);

            RevisarFicherosActualizacionModelos();

            object[] laParametro = { false, "AUTO" };
            NETVFP._Abrir_Formulario_VFP("EWACTMOD", laParametro);

            if (File.Exists(fichero_control))
            {
                FUNCTIONS._EliminarFichero(fichero_control);
                FUNCTIONS._MessageBox("Para poder continuar deberá cerrar la aplicación y volverla a abrir.", "Actualización de modelos fiscales", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                FUNCTIONS._CerrarAplicacion();
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void InstalarAddon()
        {
            // There is nothing to install unless ExecuteMetodoInstalarAddon stored a positive id.
            if (_IdAddon <= 0)
            {
                return;
            }
            _SetupAddons._SeleccionarAddon(_IdAddon, _NombreAddon);
            if (_SetupAddons != null && _SetupAddons._DicAddonsSeleccionados != null && _SetupAddons._DicAddonsSeleccionados.Count > 0)
            {
                _SetupAddons._MostrarBarraProgreso = true;
                _SetupAddons._InstalarAddonsAsistente();
                // A message from the installer is shown and ends the flow without the restart
                // prompt.
                if (!string.IsNullOrWhiteSpace(_SetupAddons._Mensaje))
                {
                    FUNCTIONS._MessageBox(_SetupAddons._Mensaje, "Instalación add-ons", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }

                //Reiniciar
                _Restart();
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void _Restart()
        {
            sage._50.Forms.frmPrincipal loForm = null;
            // Acts only when the main form type is among the open forms and can also be found
            // under the name frmPrincipal; the restart runs only if the user answers OK.
            if (EW_GLOBAL._OpenForms.ToList().Where(f => f.GetType() == typeof(sage._50.Forms.frmPrincipal)).Count() > 0)
            {
                loForm = Application.OpenForms["frmPrincipal"] as sage._50.Forms.frmPrincipal;
                if (loForm != null)
                {
                    if (FUNCTIONS._MessageBox($"Para finalizar la instalación del add-on es necesario reiniciar la aplicación.{Environment.NewLine}{Environment.NewLine}¿Desea reiniciar la aplicación?", "Instalación add-ons", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    {
                        loForm._Restart(new System.Collections.Generic.List<Type>(), false);
                    }
                }
            }

            // Cleared in every case so that the next install loads a fresh setup object.
            _oSetupAddons = null;
        }

        private bool ExecuteMetodoNewsController(string tcLibreria, string tcMetodo)
        {
            bool lRetVal = true;
            // Library names are compared ignoring case, method names case-sensitively.
            if (tcLibreria.ToLower().Contains("newscontroller"))
            {
                switch (tcMetodo)
                {
                    case "_Reiniciar":
                        _eAccionNewsController = eAccionNewsController.Reiniciar;
                        break;
                    case "_Actualiza":
                        _eAccionNewsController = eAccionNewsController.Actualiza;
                        break;
                    case "_ActualizaModelosFiscales":
                        _eAccionNewsController = eAccionNewsController.ActualizaModelosFiscales;
                        break;
                    default:
                        // Any other method is tried as _InstalarAddon(name). That returns false
                        // only when the method is not in that form, which lets _Execute fall back
                        // to the generic call.
                        if (ExecuteMetodoInstalarAddon(tcMetodo))
                        {
                            lRetVal = true;
                            break;
                        }                        
                        lRetVal = false;
                        break;
                }

                // Unavailable or already-installed add-ons return true without recording an
                // action, so the form stays open.
                if (_eAccionNewsController != eAccionNewsController.Indeterminada)
                {
                    CloseForm();
                }
            }

            return lRetVal;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ExecuteMetodoInstalarAddon(string tcMetodo)
        {
            _IdAddon = -1;
            // Parses the name, then looks it up; the lookup fills _IdAddon and _NombreAddon by
            // reference with the catalogue values.
            _NombreAddon = ObtenerAddon(tcMetodo);
            if (string.IsNullOrWhiteSpace(_NombreAddon))
            {
                return false;
            }

            var llExisteAddon = _SetupAddons._SeleccionarAddonArticulo(_NombreAddon, ref _IdAddon, ref _NombreAddon);
            if (!llExisteAddon)
            {
                // Warnings are shown only when a form was passed to _Execute.
                if (_oIFormBase != null)
                {
                    FUNCTIONS._MessageBox("El add-on seleccionado para instalar no está disponible.", "Instalación add-on", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                _IdAddon = -1;
                return true;
            }
            // One short catalogue name is swapped for its full display name before it appears in
            // messages.
            _NombreAddon = (_NombreAddon.Trim() == "50 Mobile") ? "Sage 50 Mobile" : _NombreAddon;
            bool lInstalado = _SetupAddons._AddonInstalado(_IdAddon);
            if (lInstalado)
            {
                if (_oIFormBase != null)
                {
                    FUNCTIONS._MessageBox($"El add-on {_NombreAddon} ya está instalado.", "Instalación add-on", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                _IdAddon = -1;
                return true;
            }

            // Recording the action makes ExecuteMetodoNewsController close the form, which starts
            // the install.
            _eAccionNewsController = eAccionNewsController.InstalarAddon;
            return true;
        }

        private string ObtenerAddon(string tcMetodo)
        {
            string tcRetVal = string.Empty;

            // The prefix check ignores case. The name is the text between the first '(' and the
            // first ')', so "_InstalarAddon(ABC)" gives "ABC", while "_InstalarAddon()" gives an
            // empty name, which counts as no request.
            if (string.IsNullOrWhiteSpace(tcMetodo) || !tcMetodo.ToLower().StartsWith("_instalaraddon("))
            {
                return "";
            }
            var llPtr = tcMetodo.IndexOf("(");
            var llPtrEnd = tcMetodo.IndexOf(")");

            if (llPtr >= 0 && llPtrEnd > llPtr)
            {
                llPtr++;
                tcRetVal = tcMetodo.Substring(llPtr, llPtrEnd - llPtr);
            }
            return tcRetVal;
        }

        private void CloseForm()
        {
            if (_oIFormBase != null)
            {
                // IFormBase must be a Form here or the cast throws. The form is hidden before
                // closing so it does not flash, and the handler is attached before Close so that
                // it runs for this close.
                Form loForm = (Form)_oIFormBase;
                loForm.Opacity = 0;
                loForm.Visible = false;
                loForm.FormClosed += Form_FormClosed;
                loForm.Close();
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restart and update run straight away; the tax-form update and the add-on install go
            // through DoWork.
            switch (_eAccionNewsController)
            {
                case eAccionNewsController.Reiniciar:
                    _Reiniciar();
                    break;
                case eAccionNewsController.Actualiza:
                    _Actualiza();
                    break;
                case eAccionNewsController.ActualizaModelosFiscales:
                    DoWork();
                    break;
                case eAccionNewsController.InstalarAddon:
                    DoWork();
                    break;
            }
        }

        private void DoWork()
        {
            if (!_lBackgroudWorkerIsRunning)
            {
                _lBackgroudWorkerIsRunning = true;
                // Each run gets a new worker, with its handlers wired before RunWorkerAsync.
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                _oBackgroundWorker.RunWorkerAsync();
            }
        }

        private void ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (_eAccionNewsController == eAccionNewsController.InstalarAddon)
                {
                    // Neither the add-on install nor the tax form update runs on the worker thread:
                    // the worker only waits briefly, and the work runs in RunWorkerCompleted on
                    // the UI thread because it shows messages and forms.
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    System.Threading.Thread.Sleep(100);

                    // Only this path sets a result; RunWorkerCompleted checks its type, not the
                    // estado value, to start the tax-form update.
                    var loResultado = new WidgetResultadoBackgroundWorker();
                    loResultado._Resultado = new Dictionary<string, object>();
                    loResultado._Resultado.Add("estado", true);
                    e.Result = loResultado;
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log, so e.Error stays null even when the work fails.
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ficheros_Log, ex);
            }
        }

        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared before any early return so that a cancelled or failed run does not block
            // later ones.
            _lBackgroudWorkerIsRunning = false;

            if (e.Cancelled) { return; }
            if (e.Error != null) { return; }

            // Add-on installs ignore the result; errors from InstalarAddon are logged and not
            // rethrown.
            if (_eAccionNewsController == eAccionNewsController.InstalarAddon)
            {
                try
                {
                    InstalarAddon();
                }
                catch (Exception ex)
                {
                    DB.Escribir_En_Log_Error(DB.Modo_Registro.Ficheros_Log, ex);
                }
                return;
            }

            // If the worker's try block threw, no result was set and the tax-form update does not
            // run.
            if (e.Result != null)
            {
                if (e.Result is WidgetResultadoBackgroundWorker)
                {
                    if (_eAccionNewsController == eAccionNewsController.ActualizaModelosFiscales)
                    {
                        _ActualizaModelosFiscales();    
                    }
                }
            }
        }

        private void Actualizar()
        {
            // Asks the first BarraInferior widget on the desktop to update; with no controller or
            // no such widget, nothing happens.
            ControladorDesktop loControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (loControladorDesktop != null)
            {
                System.Collections.Generic.List<Control> lcWidgets = loControladorDesktop._GetWidgets()
                        .AsEnumerable()
                        .Where(c => c.GetType() == typeof(BarraInferior)).ToList();

                if (lcWidgets.Count > 0 && lcWidgets[0] is BarraInferior)
                {
                    BarraInferior loBarraInferior = (BarraInferior)lcWidgets[0];
                    loBarraInferior._Actualiza();
                }
            }


        }

        private void Reiniciar()
        {
            sage._50.Forms.frmPrincipal loForm = null;
            if (EW_GLOBAL._OpenForms.ToList().Where(f => f.GetType() == typeof(sage._50.Forms.frmPrincipal)).Count() > 0)
            {
                loForm = Application.OpenForms["frmPrincipal"] as sage._50.Forms.frmPrincipal;
                if (loForm != null)
                {
                    // Skipped while the main form reports an update in progress; otherwise it
                    // restarts with a message naming the product.
                    if (!loForm._IsUpdating)
                    {
                        loForm._Restart(new System.Collections.Generic.List<Type>(), true, "Es necerario reiniciar " + _cNameProducto + ".");
                    }                    
                }
            }
        }

        private void RevisarFicherosActualizacionModelos()
        {
            var pathActModelos = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim(), "PRGS_ERR");
            var scx = Path.Combine(pathActModelos, "EWACTMOD3_M.SCX");
            var sct = Path.Combine(pathActModelos, "EWACTMOD3_M.SCT");
            // Both replacement files must exist. They overwrite EWACTMOD_M.SCX and EWACTMOD_M.SCT
            // and are then deleted. Errors are ignored, so the files stay as they were at the
            // point of failure.
            if (File.Exists(scx) && File.Exists(sct))
            {
                try
                {
                    File.Copy(scx, Path.Combine(pathActModelos, "EWACTMOD_M.SCX"), true);
                    File.Copy(sct, Path.Combine(pathActModelos, "EWACTMOD_M.SCT"), true);
                    FUNCTIONS._EliminarFichero(scx);
                    FUNCTIONS._EliminarFichero(sct);
                }
                catch (Exception)
                {
                }
            }
        }

        private bool ValidarExpresion(string tcAccion, string tcExpresion)
        {
            bool lRetVal = false;

            try
            {
                // Matches anywhere in the string, ignoring case; a null action or an invalid
                // pattern is logged and counts as no match.
                Regex oRegex = new Regex(tcExpresion, RegexOptions.IgnoreCase);
                lRetVal = oRegex.Match(tcAccion).Success;
            }
            catch (Exception oError)
            {
                DB.Registrar_Error(oError);
            }

            return lRetVal;
        }
        private string Replace(string tcAccion, string tcCadenaReplace)
        {
            // Removes every occurrence of the opening wrapper and of "')" anywhere in the string.
            return tcAccion.Replace(tcCadenaReplace + "('", "").Replace("')", "");
        }

        private void Navigate(string tcPantalla)
        {
            WidgetsNavigateClass loNavigate = new WidgetsNavigateClass();
            loNavigate._Navigate(tcPantalla);
        }
    }
}
