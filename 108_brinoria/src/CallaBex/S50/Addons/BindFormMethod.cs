/*
 * Lets a module attach itself to a form. The positional arguments are the form, the screen name, a
 * list of add-on names with deferred creation, and a deferred flag. A module binds only when its
 * presence in the list matches the flag, so one pass covers eager add-ons and a second pass covers
 * the deferred ones.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class BindFormMethod : Command
    {
        public BindFormMethod(IAddonsManager addons)
            : base(addons)
        {
            this.Name = "BindForm";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var form =(IFormBase)parameters[0];
            var pantalla = parameters[1].ToString();
            var addonsExtVisualCreacionAplazada = parameters[2] as IList<string>;
            var cargaAplazada = Convert.ToBoolean(parameters[3]);

            // The test reduces to: list membership equals cargaAplazada. Example: with list {"A"}
            // and modules A and B, passing false binds B and skips A, while passing true binds
            // only A. Both branches call Contains on the list, so it must be non-null.
            if ((cargaAplazada && addonsExtVisualCreacionAplazada.Contains(Convert.ToString(modulo._Nombre))) || (!cargaAplazada && !addonsExtVisualCreacionAplazada.Contains(Convert.ToString(modulo._Nombre))))
            {
                 modulo._BindForm(pantalla, form);      
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IFormBase), typeof(string), typeof(IList<string>), typeof(bool));
        }
    }
}
