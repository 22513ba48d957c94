/*
 * One command class covers seven deposit-of-accounts checks. The Method value given to the
 * constructor selects the check, and its enum name becomes the command Name. Only add-ons
 * implementing IModuloDepositoCuentas take part, through both GetAddons and Condition. Each
 * module's answer is ANDed into ret, so Return is true only if no queried module answered false,
 * and Exit becomes true once one has. MethodManager runs it through Execute with no arguments,
 * which matches the null from GetExpectedParameters.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class DepositoCuentasMethods : Command
    {
        /// <summary>
        /// Each member names both the command and the IModuloDepositoCuentas method that
        /// CommandModulo calls for it.
        /// </summary>
        public enum Method
        {
            DepositoCuentasSituacionSePuedeModificar,
            DepositoCuentasPerdidasGananciasSePuedeModificar,
            DepositoCuentasTipoInformeSePuedeModificar,
            DepositoCuentasLimpiarDatosCambioTipoInforme,
            DepositoCuentasECPNASePuedeModificar,
            DepositoCuentasECPNBSePuedeModificar,
            DepositoCuentasEFESePuedeModificar
        }

        protected Method method;
        /// <summary>
        /// Starts true, so with no matching add-on the check passes.
        /// </summary>
        protected bool ret = true;

        public DepositoCuentasMethods(IAddonsManager addons, Method method) : base(addons)
        {
            this.method = method;
            // For example, Method.DepositoCuentasEFESePuedeModificar yields the Name
            // "DepositoCuentasEFESePuedeModificar".
            this.Name = System.Enum.GetName(typeof(Method), method);
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // The module call sits to the left of &&, so it runs even when ret is already false.
            // Example: answers true, false, true leave ret false, and the third module is still
            // called if it is reached. Reversing the operands would let short-circuiting skip
            // later calls.
            switch (method)
            {
                case Method.DepositoCuentasSituacionSePuedeModificar:
                    // The cast relies on GetAddons and Condition admitting only
                    // IModuloDepositoCuentas add-ons; any other module would throw
                    // InvalidCastException here.
                    IModuloDepositoCuentas moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasSituacionSePuedeModificar() && ret;
                    break;
                case Method.DepositoCuentasPerdidasGananciasSePuedeModificar:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasPerdidasGananciasSePuedeModificar() && ret;
                    break;
                case Method.DepositoCuentasECPNASePuedeModificar:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasECPNASePuedeModificar() && ret;
                    break;
                case Method.DepositoCuentasLimpiarDatosCambioTipoInforme:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasLimpiarDatosCambioTipoInforme() && ret;
                    break;
                case Method.DepositoCuentasECPNBSePuedeModificar:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasECPNBSePuedeModificar() && ret;
                    break;
                case Method.DepositoCuentasEFESePuedeModificar:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasEFESePuedeModificar() && ret;
                    break;
                case Method.DepositoCuentasTipoInformeSePuedeModificar:
                    moduloDepositoCuentas = (IModuloDepositoCuentas)modulo;
                    ret = moduloDepositoCuentas.DepositoCuentasTipoInformeSePuedeModificar() && ret;
                    break;
                default:
                    break;
            }
        }

        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return addon.Value is IModuloDepositoCuentas;
        }

        protected override object Return(params object[] parameters)
        {
            return this.ret;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }

        protected override bool Exit()
        {
            return !ret;
        }

        protected override List<KeyValuePair<string, object>> GetAddons()
        {
            // Filters the manager's full add-on list by type, so this command is offered only
            // deposit-of-accounts modules.
            return oAddons.GetAddons().Where(addon => addon.Value is IModuloDepositoCuentas).ToList();
        }
    }
}
