/*
 * Command that asks each module for a preview list through _GetListaPrevia, passing a name, a Type
 * and a string, and keeps the value obtained.
 */
using System;

using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class GetListaPreviaCommand : Command
    {
        /// <summary>
        /// Each CommandModulo call overwrites this, including with null; Exit reports true only
        /// while it is non-null.
        /// </summary>
        private object ListaPrevia = null;

        public GetListaPreviaCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "GetListaPrevia";
        }
        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            // The second argument is cast directly to Type, so a value that is not a Type throws
            // InvalidCastException.
            ListaPrevia = modulo._GetListaPrevia(parameters[0].ToString(), (Type)parameters[1], parameters[2].ToString());
        }

        protected override object Return(params object[] parameters)
        {
            return ListaPrevia;
        }


        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(Type), typeof(string) });
        }

        protected override bool Exit()
        {
            return this.ListaPrevia != null;
        }
    }
}
