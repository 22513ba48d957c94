/*
 * Command that gathers the counter openings each module reports. The caller passes a
 * List<IAperturaContador> as the first argument, and every non-empty list from _AperturaContadores
 * is appended to it, so the one list builds up across modules; Return hands back that same list.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.Addons
{
    class AperturaContadoresMethod : Command
    {
        public AperturaContadoresMethod(IAddonsManager oAddons) : base(oAddons)
        {
            this.Name = "Apertura Contador";
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            List<IAperturaContador> contador = parameters[0] as List<IAperturaContador>;

            List<IAperturaContador> values = modulo._AperturaContadores();

            if (values != null && values.Any())
            {
                // contador must be the caller's list: if the first argument is not a
                // List<IAperturaContador>, it is null and AddRange throws once a module returns
                // items.
                contador.AddRange(values);
            }
        }

        protected override object Return(params object[] parameters)
        {
            return parameters[0];
        }

        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return (IModulo)addon.Value != null;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }
    }
}
