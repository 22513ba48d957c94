/*
 * Passes an opening execution phase to an addon module: the single parameter, declared as
 * TipoExecute in GetExpectedParameters, is cast and given to _AperturaExecution, and Condition
 * skips entries whose value is null.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    internal class AperturaExecutionMethod : Command
    {
        public AperturaExecutionMethod(IAddonsManager oAddons) : base (oAddons)
        {
            Name = "Apertura execution";
        }
        protected override void CommandModulo(IModulo modulo,params object[] parameters)
        {
            modulo._AperturaExecution((TipoExecute)parameters[0]);
        }
        protected override bool Condition(KeyValuePair<string,object> addon)
        {
            //Retorna false si el addon es nulo
            return ((IModulo)addon.Value) != null;
        }
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new[] { typeof(TipoExecute) });
        }
    }
}
