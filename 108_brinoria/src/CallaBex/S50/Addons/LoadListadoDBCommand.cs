/*
 * Command that asks each module with a LISTADOS table to load a listing through a delegate
 * supplied by the caller, passing the customisation, the file name, the module alias and extra
 * arguments. The first successful load sets ret to 1; after that Condition rejects further addons
 * and Exit reports true. Return gives 1 or 0.
 */
using System;
using System.Collections.Generic;

using brinoria.db;

namespace CallaBex.S50.Addons
{
    class LoadListadoDBCommand : Command
    {
        /// <summary>
        /// 0 until a load succeeds, then 1; nothing here sets it back, so a reused instance stays
        /// at 1.
        /// </summary>
        int ret = 0;
        public LoadListadoDBCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "LoadListadoDB";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            Func<string, string, string, object[], bool> execLoad = parameters[0] as Func<string, string, string, object[], bool>;
            string tcPersonalizacion = parameters[1].ToString();
            string tNomfich = parameters[2].ToString();
            object[] aParameters = parameters[3] as object[];
            brinoria.interficies.IBaseDA oBaseDA = parameters[4] as brinoria.interficies.IBaseDA;

            if (oBaseDA.SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS"))
            {
                // execLoad receives the module's alias as its database argument, so the load
                // targets that module.
                if (execLoad(tcPersonalizacion, tNomfich, modulo._AliasDB, aParameters))
                {
                    ret = 1;
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(Func<string, string, string, object[], bool>), typeof(string), typeof(string), typeof(object[]), typeof(brinoria.interficies.IBaseDA) });
        }
        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            // Adds ret == 0 to the base check, so no addon is accepted once a load has succeeded.
            return base.Condition(addon) && ret == 0;
        }

        protected override bool Exit()
        {
            return ret == 1;
        }
    }
}
