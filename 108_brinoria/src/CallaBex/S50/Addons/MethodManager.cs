/*
 * Public entry point that turns application requests into add-on commands. Each method builds a
 * new command object, so state kept in command fields, such as accumulated lists, starts fresh
 * every call. It sends the command with positional arguments through ExecuteMethod to the
 * inherited ExecuteCommandAddons, then casts the returned object. Values a module changes by ref
 * come back through an object array the caller builds and keeps. DepositoCuentas and
 * DocumentoSoloLectura call Execute on the command directly instead.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.enumerations;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.Addons
{
    /// <summary>
    /// oAddons and ExecuteCommandAddons come from InvokerAddons; the members here wrap them with
    /// typed signatures.
    /// </summary>
    public class MethodManager : InvokerAddons
    {

        public MethodManager(IAddonsManager addons)
            : base(addons)
        {
        }

        public void MostarAsistente()
        {
            ExecuteMethod(new AsistenteMethod(oAddons));
        }

        public void CopiaDeSeguridad(int copiaRestauracion, string rutaLocalCopia)
        {
            ExecuteMethod(new CopiaSeguridadMethod(oAddons), copiaRestauracion, rutaLocalCopia);
        }

        public void UnLoad()
        {
            ExecuteMethod(new UnloadMethod(oAddons));
        }

        /// <summary>
        /// pathToUpdate goes to the command constructor, not the argument list, so the empty
        /// default reaches UpdateReleaseMethod as is.
        /// </summary>
        public void UpdateRelease(string pathToUpdate = "")
        {
            ExecuteMethod(new UpdateReleaseMethod(oAddons, pathToUpdate));
        }

        public void ShowOnDesktopLoad(object obj)
        {
            ExecuteMethod(new ShowOnDesktopLoadMethod(oAddons), obj);
        }

        #region Apertura
        public void Apertura(string ejerOrigen, string ejerDestino)
        {
            ExecuteMethod(new AperturaMethod(oAddons), ejerOrigen, ejerDestino);
        }

        public void AperturaExecution(TipoExecute tipoExecute)
        {
            ExecuteMethod(new AperturaExecutionMethod(oAddons), tipoExecute);
        }

        public void AperturaValidar(eModoApertura toModoApertura, string ejerOrigen, string ejerDestino)
        {
            ExecuteMethod(new AperturaValidarMethod(oAddons), toModoApertura, ejerOrigen, ejerDestino);
        }

        /// <summary>
        /// Método para la gestión de obtener la lista de contadores a los que aplica la Apertura de Ejercicios
        /// </summary>
        /// <returns></returns>
        public List<IAperturaContador> AperturaContadores()
        {
            // The method returns whatever parameters[0] holds after execution. That is the list
            // created here unless the command replaced the slot.
            object[] parameters = new object[] { new List<IAperturaContador>() };
            ExecuteMethod(new AperturaContadoresMethod(oAddons), parameters);
            return (List<IAperturaContador>)parameters[0];
        }

        /// <summary>
        /// Método para la gestión de establecer la configuración de contadores a los que aplica la Apertura de ejercicios
        /// </summary>
        /// <param name="contadores"></param>
        public void AperturaContadoresConfig(List<IAperturaContadorConfig> contadores)
        {
            // The list is the array's only element; no result is read back.
            object[] parameters = new object[] {contadores};
            ExecuteMethod(new AperturaContadoresConfigMethod(oAddons), parameters);
        }

        /// <summary>
        /// Método para la gestión de seleccionar los documentos
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public IAperturaDocSeleccionarParams AperturaDocSeleccionar(IAperturaDocSeleccionarParams parameters)
        {
            // The parameter object is the single argument, and the result is cast back to the same
            // interface. Another type throws InvalidCastException; null stays null.
            return (IAperturaDocSeleccionarParams)ExecuteMethod(new AperturaDocSeleccionarMethod(oAddons), parameters);
        }
        #endregion Apertura

        #region CambioContexto
        /// <summary>
        /// Each context change has two overloads. The two-string form uses the command's default
        /// constructor, and the TipoExecute form passes true so the command expects and forwards
        /// three arguments. The usuario, ejercicio and grupo pairs below follow the same rule.
        /// </summary>
        public void _CambioEmpresa(string tcEmpresaAnt, string tcEmpresaAct)
        {
            ExecuteMethod(new CambioEmpresaMethod(oAddons), tcEmpresaAnt, tcEmpresaAct);
        }

        public void _CambioEmpresa(TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaAct)
        {
            ExecuteMethod(new CambioEmpresaMethod(oAddons, true), tcExecute, tcEmpresaAnt, tcEmpresaAct);
        }

        public void _CambioUsuario(string tcUsuarioAnt, string tcUsuarioAct)
        {
            ExecuteMethod(new CambioUsuarioMethod(oAddons), tcUsuarioAnt, tcUsuarioAct);
        }

        public void _CambioUsuario(TipoExecute tcExecute, string tcUsuarioAnt, string tcUsuarioAct)
        {
            ExecuteMethod(new CambioUsuarioMethod(oAddons, true), tcExecute, tcUsuarioAnt, tcUsuarioAct);
        }

        public void _CambioEjercicio(string tcEjerAnt, string tcEjerAct)
        {
            ExecuteMethod(new CambioEjercicioMethod(oAddons), tcEjerAnt, tcEjerAct);
        }

        public void _CambioEjercicio(TipoExecute tcExecute, string tcEjerAnt, string tcEjerAct)
        {
            ExecuteMethod(new CambioEjercicioMethod(oAddons, true), tcExecute, tcEjerAnt, tcEjerAct);
        }

        public void _CambioGrupo(String tcGrupoAnt, String tcGrupoActual)
        {
            this.ExecuteMethod(new CambioGrupoMethod(this.oAddons), tcGrupoAnt, tcGrupoActual);
        }

        public void _CambioGrupo(TipoExecute tcExecute, String tcGrupoAnt, String tcGrupoActual)
        {
            this.ExecuteMethod(new CambioGrupoMethod(this.oAddons, true), tcExecute, tcGrupoAnt, tcGrupoActual);
        }
        #endregion CambioContexto

        /// <summary>
        /// MenuMethod requires every item in the collection to be a ToolStripMenuItem.
        /// </summary>
        public void CargarMenus(ToolStripItemCollection items)
        {
            ExecuteMethod(new MenuMethod(oAddons), items);
        }

        public bool EsVersionEvaluacion(TipoExecute tipoExecute, string tcTabla, ref int tnRegistros)
        {
            // tnRegistros is boxed into the array because a ref int cannot travel through
            // object[]. The command writes the module's value back to parameters[2], which is read
            // below. Example: 10 goes in, the module sets 5, and tnRegistros becomes 5.
            object[] parameters = { tipoExecute, tcTabla, tnRegistros };
            // Convert.ToBoolean turns a null result into false.
            bool ret = Convert.ToBoolean(ExecuteMethod(new EsVersionEvaluacionMethod(oAddons), parameters));
            tnRegistros = Convert.ToInt32(parameters[2]);
            return ret;
        }

        /// <summary>
        /// Passing cargaAplazada false binds modules absent from the deferred list; passing true
        /// binds only those named in it.
        /// </summary>
        public void BindForm(IFormBase oform, string name, IList<string> addonsExtVisualCreacionAplazada, bool cargaAplazada)
        {
            ExecuteMethod(new BindFormMethod(oAddons), oform, name, addonsExtVisualCreacionAplazada, cargaAplazada);
        }

        /// <summary>
        /// A null result gives a null tuple.
        /// </summary>
        public Tuple<bool, string> ValidateOpenForm(string pantalla, TiposNavegacionPantalla tipoNavegacion)
        {
            return (Tuple<bool, string>)ExecuteMethod(new ValidateOpenFormMethod(oAddons), pantalla, tipoNavegacion);
        }

        /// <summary>
        /// The BindForm list methods return the list the new command accumulated, which is empty
        /// when no module contributes.
        /// </summary>
        public List<IFiltrosOpciones> BindFormProceso(string tcName)
        {
            return (List<IFiltrosOpciones>)ExecuteMethod(new BindFormProcesoMethod(oAddons), tcName);
        }

        public List<IButtonBarraHerram> BindFormBarraHerram(string tcPantalla)
        {
            return (List<IButtonBarraHerram>)ExecuteMethod(new BindFormBarraHerramMethod(oAddons), tcPantalla);
        }


        public List<IFiltrosOpciones> BindFormListado(string tcName)
        {
            return (List<IFiltrosOpciones>)ExecuteMethod(new BindFormListadoMethod(oAddons), tcName);
        }

        public void BindUpdateStocks(IUpdateStocks toUpdateStocks)
        {
            ExecuteMethod(new BindUpdateStocks(oAddons), toUpdateStocks);
        }

        #region DepositoCuentas 

        /// <summary>
        /// Each deposit-of-accounts check builds a command for one enum member. It returns the AND
        /// of the answers from the IModuloDepositoCuentas modules reached, or true when there are
        /// none.
        /// </summary>
        public bool DepositoCuentasSituacionSePuedeModificar()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasSituacionSePuedeModificar);
        }

        public bool DepositoCuentasPerdidasGananciasSePuedeModificar()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasPerdidasGananciasSePuedeModificar);
        }

        public bool DepositoCuentasLimpiarDatosCambioTipoInforme()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasLimpiarDatosCambioTipoInforme);
        }

        public bool DepositoCuentasTipoInformeSePuedeModificarMethod()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasTipoInformeSePuedeModificar);
        }

        public bool DepositoCuentasECPNASePuedeModificar()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasECPNASePuedeModificar);
        }

        public bool DepositoCuentasECPNBSePuedeModificar()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasECPNBSePuedeModificar);
        }

        public bool DepositoCuentasEFESePuedeModificar()
        {
            return DepositoCuentas(DepositoCuentasMethods.Method.DepositoCuentasEFESePuedeModificar);
        }

        public bool DocumentoSoloLectura()
        {
            // Skips ExecuteCommandAddons and calls Execute with no arguments; Convert.ToBoolean
            // unboxes the returned field.
            return Convert.ToBoolean(new DocumentoSoloLecturaMethod(oAddons).Execute());
        }

        /// <summary>
        /// Load and save take the same arguments; the choice of method decides whether modules
        /// receive ConfigUserFormLoad or ConfigUserFormSave.
        /// </summary>
        public void ConfigUserFormLoad(IFormBase toForm, Dictionary<string, object> toValoresDefecto)
        {
            ExecuteMethod(new ConfigUserFormLoadMethod(oAddons), toForm, toValoresDefecto);
        }

        public void ConfigUserFormSave(IFormBase toForm, Dictionary<string, object> toValoresDefecto)
        {
            ExecuteMethod(new ConfigUserFormSaveMethod(oAddons), toForm, toValoresDefecto);
        }

        public List<String> ConfigUserOptionsDisabled(IFormBase toForm)
        {
            object result = ExecuteMethod(new ConfigUserOptionsDisabledMethod(oAddons), toForm);
            // Any result that is not a list, including null, becomes null here, so callers must
            // handle null as well as an empty list.
            if (result is List<String>)
                return (List<String>)result;
            return null;
        }

        #endregion DepositoCuentas

        #region Contadores

        /// <summary>
        /// Método para ejecutar el addon de Contadores
        /// </summary>
        /// <param name="teTipoEjecucion"></param>
        /// <param name="teTipoContador"></param>
        /// <param name="teOperacion"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcContador"></param>
        /// <returns></returns>
        public bool Contador(TipoExecute teTipoEjecucion, brinoria.enumerations.eTipoContadorDocumentos teTipoContador, brinoria.enumerations.eTipoOperacion teOperacion, string tcEmpresa, string tcSerie, ref string tcContador)
        {
            // The counter string travels in slot 5. ContadorMethod overwrites that slot with the
            // module's ref result, and the value is copied to tcContador after execution. Example:
            // "0007" goes in, the module sets "0008", and the caller sees "0008".
            object[] parameters = new object[] { teTipoEjecucion, teTipoContador, teOperacion, tcEmpresa, tcSerie, tcContador };
            // The command returns the latest module result it stored, or true if none was stored.
            bool ret = Convert.ToBoolean(ExecuteMethod(new ContadorMethod(this.oAddons), parameters));

            tcContador = Convert.ToString(parameters[5]);
            return ret;
        }
        #endregion Contadores

        /// <summary>
        /// All typed wrappers funnel through here. The params array is forwarded as the same
        /// reference, so callers that pre-build an object[] keep a handle on any slot a command
        /// rewrites.
        /// </summary>
        private object ExecuteMethod(ICommand method, params object[] parameters)
        {
            return this.ExecuteCommandAddons(method, parameters);
        }

        private bool DepositoCuentas(DepositoCuentasMethods.Method method)
        {
            // Calls Execute directly; the boxed ret is converted to the boolean answer.
            return Convert.ToBoolean(new DepositoCuentasMethods(this.oAddons, method).Execute());
        }
    }
}
