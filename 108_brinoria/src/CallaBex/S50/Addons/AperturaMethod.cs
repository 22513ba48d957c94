/*
 * Command that asks a module to open through _Apertura with two string arguments and turns a false
 * result into an exception that carries the module's error text.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    class AperturaMethod : Command
    {
        public AperturaMethod(IAddonsManager oAddons) : base(oAddons)
        {
            this.Name = "Apertura";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // Both arguments go through ToString, so a null argument throws NullReferenceException
            // before the module is called.
            if (!modulo._Apertura(
                    parameters[0].ToString(),
                    parameters[1].ToString()))
            {
                // A blank or whitespace _Error_Message is replaced by a fixed fallback text, so
                // the exception never has an empty message.
                throw new Exception(string.IsNullOrWhiteSpace(modulo._Error_Message) ? "Incidencia sin definir." : modulo._Error_Message);
            }
        }

        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return (IModulo)addon.Value != null;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                    typeof(string),
                    typeof(string)
            });
        }
    }
}
