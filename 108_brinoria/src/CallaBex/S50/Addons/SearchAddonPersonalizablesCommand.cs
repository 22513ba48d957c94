/*
 * Command that finds the module whose library name is a case-insensitive prefix of the given
 * string. That module is held and returned, and Exit reports true once one matches.
 */
using System;

using CallaBex.S50.Addons;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    class SearchAddonPersonalizablesCommand : Command
    {
        private IModulo ret;

        public SearchAddonPersonalizablesCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "SearchAddonPersonalizables";
        }
        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            // Example: the argument "AbcTool" matches a module whose _Libreria is "ABC", since
            // both sides are lower-cased before StartsWith.
            if (parameters[0].ToString().ToLower().StartsWith(modulo._Libreria.ToLower()))
            {
                ret  = modulo;
            }
        }

        protected override bool Exit()
        {
            return ret != null;
            
        }
        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string) });
        }
    }
}
