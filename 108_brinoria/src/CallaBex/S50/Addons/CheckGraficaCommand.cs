/*
 * Asks modules in turn whether a listing chart applies and stops at the first yes. For each module
 * whose connection has a LISTADOS table, the caller's function runs on the DataTable and the
 * module's database alias. Once that returns true, Exit ends the base loop and Return hands back
 * true; if no module says yes, the result is false after all modules.
 */
using brinoria.interficies;
using System;
using System.Data;

namespace CallaBex.S50.Addons
{
    internal class CheckGraficaCommand : Command
    {
        public CheckGraficaCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "ChekGrafica";
        }

        /// <summary>
        /// Kept on the instance and never reset here, so once it is true it stays true and later
        /// modules are not asked.
        /// </summary>
        private bool lReturn = false;

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var oBaseDA = parameters[2] as IBaseDA;

            if (oBaseDA.SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS") && (!this.lReturn))
            {
                var sAliasDb = modulo._AliasDB;
                var dtListados = parameters[0] as DataTable;
                var oFuncListadosGra = parameters[1] as Func<DataTable, string, bool>;

                this.lReturn = oFuncListadosGra(dtListados, sAliasDb);
            }
        }

        protected override object Return(params object[] parameters)
        {
            return this.lReturn;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                typeof(DataTable),
                typeof(Func<DataTable, string, bool>),
                typeof(IBaseDA),
            });
        }


        protected override bool Exit()
        {
            // si tenemos todos los informes con todos los datos, podemos salir ya, 
            // no añadimos más  
            return this.lReturn;
        }
    }
}
