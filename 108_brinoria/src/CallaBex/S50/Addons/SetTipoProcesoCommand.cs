/*
 * Command that writes the same ProcesosEnEjecucion value to each module's _TipoProceso. When an
 * error is reported, OnError resets every addon to NoDeclarado before the base error handling
 * runs.
 */
using System;

using brinoria.ewbase;

namespace CallaBex.S50.Addons
{
    class SetTipoProcesoCommand : Command
    {
        public SetTipoProcesoCommand(IAddonsManager oAddons) : base(oAddons)
        {
            this.Name = "SetTipoProceso";
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(ProcesosEnEjecucion) });
        }
        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            modulo._TipoProceso = (ProcesosEnEjecucion)parameters[0];
        }
        protected override void OnError(CommandErrorEventArgs e)
        {
            // Each reset has its own try, so an addon whose value is not an IModulo, or whose
            // setter throws, does not stop the rest.
            foreach (var item in oAddons.GetAddons())
            {
                try
                {
                    ((brinoria.interficies.IModulo)item.Value)._TipoProceso = ProcesosEnEjecucion.NoDeclarado;
                }
                catch { }
            }
            base.OnError(e);
        }
    }
}
