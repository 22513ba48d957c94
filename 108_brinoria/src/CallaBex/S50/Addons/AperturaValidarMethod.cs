/*
 * Command that asks a module to validate an opening for an eModoApertura mode and two strings, and
 * throws when _AperturaValidar returns false.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    class AperturaValidarMethod : Command
    {
        public AperturaValidarMethod(IAddonsManager oAddons) : base(oAddons)
        {
            this.Name = "Apertura Validar";
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // The first argument is unboxed straight to eModoApertura, so a boxed value of an
            // unrelated type throws InvalidCastException.
            if (!modulo._AperturaValidar(
                    (brinoria.enumerations.eModoApertura)parameters[0],
                    parameters[1].ToString(),
                    parameters[2].ToString()))
            {
                // When the module left no message, the fixed fallback text is used; otherwise the
                // module's own text becomes the exception message.
                throw new Exception(
                    string.IsNullOrWhiteSpace(modulo._Error_Message)
                    ? "Incidencia sin definir."
                    : modulo._Error_Message);
            }
        }

        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return (IModulo)addon.Value != null;
        }

        /// <summary>
        /// Declares the order mode, string, string, which CommandModulo reads by index.
        /// </summary>
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                    typeof(brinoria.enumerations.eModoApertura),
                    typeof(string),
                    typeof(string)
            });
        }
    }
}
