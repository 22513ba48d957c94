/*
 * Command declared with a mante, two strings and a flag. Condition stores the fourth argument as
 * whether to block the operation. The per-addon Condition returns false, and CommandModulo only
 * sets ret to true. Exit is true only when ret is false and blocking is on, and Return gives ret.
 */
using brinoria.interficies;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    internal class ValidaLineaDescuentosCommand : Command
    {
        bool tlBloquearOperacion = false;
        /// <summary>
        /// Starts true and is set to true again on each module call.
        /// </summary>
        bool ret = true;

        public ValidaLineaDescuentosCommand(IAddonsManager addons) : base(addons)
        {
            Name = "ValidaLineaDescuentos";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            ret = true;
        }

        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override bool Exit()
        {
            return !ret && this.tlBloquearOperacion;
        }

        protected override bool Condition(params object[] parameters)
        {
            // Convert.ToBoolean accepts a bool or a string such as "true", and a null argument
            // gives false.
            tlBloquearOperacion = Convert.ToBoolean(parameters[3]);
            return base.Condition(parameters);
        }

        protected override bool Condition(KeyValuePair<String, object> addon)
        {
            return false;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(IMante), typeof(string), typeof(string), typeof(Boolean) });
        }
    }
}
