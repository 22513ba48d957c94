using brinoria.interficies;
using System;
using System.Data;

namespace CallaBex.S50.Addons
{
    /// <summary>
    /// Finds the first add-on database with a MANTES table whose function yields a non-empty table
    /// and returns it.
    /// </summary>
    internal class CheckManteCommand : Command
    {
        public CheckManteCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "CheckMante";
        }

        private DataTable? dtMante = null;

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var oBaseDA = parameters[1] as IBaseDA;

            // si la tabla existe en esta bd y no esta ya en nulo, el resultado, no seguimos buscando
            if (oBaseDA.SQLExisteTablaBBDD(modulo._NombreConexion, "MANTES") && dtMante == null)
            {
                var sAliasDb = modulo._AliasDB;

                var fChekMante = parameters[0] as Func<string, DataTable>;

                DataTable? dtTblMantesExtensiones = fChekMante(sAliasDb);

                // An empty or null table counts as no result, leaving dtMante null so the next
                // module is tried.
                var lDtMante = (dtTblMantesExtensiones != null && dtTblMantesExtensiones.Rows.Count > 0);

                this.dtMante = lDtMante
                                ? dtTblMantesExtensiones!
                                : null;
            }
        }

        protected override object Return(params object[] parameters)
        {
            return this.dtMante;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                typeof(Func<string,DataTable>),
                typeof(IBaseDA),
            });
        }

        /// <summary>
        /// Stops the module loop as soon as a non-empty table has been found.
        /// </summary>
        protected override bool Exit()
        {
            // si tenemos todos los informes con todos los datos, podemos salir ya, 
            // no añadimos más  
            return this.dtMante != null;
        }
    }
}
