/*
 * Command that loads a maintenance screen through a delegate supplied by the caller, for modules
 * that have a MANTES table. A true result sets ret to 1, which Exit reports and Return gives back;
 * otherwise ret stays 0.
 */
using System;

using brinoria.db;

namespace CallaBex.S50.Addons
{
    class LoadManteDBCommand : Command
    {
        /// <summary>
        /// Nothing here resets it, so after one success the instance keeps returning 1.
        /// </summary>
        private int ret = 0;
        public LoadManteDBCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "LoadManteDB";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            // A delegate of another signature makes execLoad null, and the call throws only when
            // the MANTES table exists.
            Func<string, string, string, bool> execLoad = parameters[0] as Func<string, string, string, bool>;
            string tcPersonalizacion = parameters[1].ToString();
            string tNomfich = parameters[2].ToString();

            
            if (DB._SQLExisteTablaBBDD(modulo._NombreConexion, "MANTES"))
            {
                if (execLoad(tcPersonalizacion, tNomfich, modulo._AliasDB))
                {
                    ret = 1;
                }
            }
                     
        }

        protected override bool Exit()
        {
            return ret == 1;
        }
        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(Func<string, string, string, bool>), typeof(string), typeof(string) });
        }

    }
}
