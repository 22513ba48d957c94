/*
 * Asks addon modules whether a form may open, passing the form name as a string and the navigation
 * type. Each module's answer replaces ret, which starts as allowed with an empty message. Return
 * yields the latest answer, and Exit becomes true once that answer is false.
 */
using brinoria.enumerations;
using brinoria.interficies;
using System;


namespace CallaBex.S50.Addons
{
    internal class ValidateOpenFormMethod : Command
    {
        private Tuple<bool, string> ret = new Tuple<bool, string>(true,string.Empty);
        public ValidateOpenFormMethod(IAddonsManager addons) : base(addons)
        {
            Name = "ValidateOpenForm";
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            ret = modulo._ValidateOpenForm(Convert.ToString(parameters[0]),(TiposNavegacionPantalla)parameters[1]);
        }

        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override bool Exit()
        {
            return ret.Item1 == false;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(TiposNavegacionPantalla) });
        }
    }
}
