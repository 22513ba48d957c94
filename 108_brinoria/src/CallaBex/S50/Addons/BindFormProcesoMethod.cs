/*
 * Process counterpart of the listing command. The module's result for the name gets _Modulo set to
 * its producer. Only results implementing IFiltrosOpcionesProcesos are added to the base class
 * list.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Addons
{
    internal class BindFormProcesoMethod : BindFormListadoBaseMethod
    {
        public BindFormProcesoMethod(IAddonsManager addons) : base(addons)
        {
            this.Name = "BindFormProceso";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            IFiltrosOpciones result = modulo._BindFormProceso(Convert.ToString(parameters[0]));
            if (result != null)
            {
                result._Modulo = modulo;
                if (result is IFiltrosOpcionesProcesos)
                    _oResult.Add(result);
            }
        }
    }
}
