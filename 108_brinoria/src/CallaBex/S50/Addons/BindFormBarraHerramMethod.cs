/*
 * Collects toolbar buttons for a screen. CommandModulo asks the module it receives for the buttons
 * that match the string in parameters[0] and appends them to _oResult. Return then hands that list
 * back.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    internal class BindFormBarraHerramMethod : Command
    {
        /// <summary>
        /// The list keeps growing across the CommandModulo calls made on one instance.
        /// MethodManager creates a new instance for every request, so the list starts empty each
        /// time. A null result from a module adds nothing.
        /// </summary>
        protected List<IButtonBarraHerram> _oResult = new List<IButtonBarraHerram>();

        public BindFormBarraHerramMethod(IAddonsManager addons) : base(addons)
        {
            this.Name = "BindFormBarraHerram";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var result = modulo._BindFormBarraHerram(parameters[0].ToString());
            if (result != null)
                _oResult.AddRange(result);
        }

        protected override object Return(params object[] parameters)
        {
            return _oResult;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(string));
        }
    }
}
