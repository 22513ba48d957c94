/*
 * Command that tells whether any module's LISTADOS table holds a PANTALLA value for a given name
 * and customisation pair. Once one module answers yes, lRet stays true: later module calls skip
 * the query, Exit reports true and Return gives true.
 */
using System;

using brinoria.db;
using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class IsTipoNavegacionListadosCommand : Command
    {
        private bool lRet;
        public IsTipoNavegacionListadosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "IsTipoNavegacionListados";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            // The !lRet guard skips further lookups after a hit; lRet is never reset in this
            // class, so a true result stays for the instance.
            if (DB._SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS") && !lRet)
            {
                string tcNombre = (parameters[0] as String);
                string tcPers = (parameters[1] as String);

                // SQLValor receives the table, the customisation, the name, the field and the
                // module alias; a null or blank result counts as no match.
                string lcPantalla = Convert.ToString(DB.SQLValor("LISTADOS", tcPers, tcNombre, "PANTALLA", modulo._AliasDB));

                lRet = !string.IsNullOrWhiteSpace(lcPantalla);
            } 
        }

        protected override object Return(params object[] parameters)
        {
            return lRet;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(string) });
        }

        protected override bool Exit()
        {
            return lRet;
        }
    }
}
