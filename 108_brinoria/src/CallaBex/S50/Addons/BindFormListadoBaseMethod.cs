/*
 * Abstract base for the listing and process binding commands. It fixes the signature to one string
 * argument and returns _oResult, which subclasses fill in their CommandModulo overrides.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Addons
{
    internal abstract class BindFormListadoBaseMethod : Command
    {
        protected List<IFiltrosOpciones> _oResult = new List<IFiltrosOpciones>();

        public BindFormListadoBaseMethod(IAddonsManager addons) : base(addons)
        {
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(string));
        }

        protected override object Return(params object[] parameters)
        {
            return _oResult;
        }
    }
}
