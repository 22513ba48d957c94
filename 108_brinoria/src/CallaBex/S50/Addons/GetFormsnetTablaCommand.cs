/*
 * Fetches the forms.net table data for one screen. It keeps the first non-empty DataTable returned
 * by the caller's query for a module that has a FORMSNET table. Exit reports true once one is
 * held, and Return hands it back, or null if none was found.
 */
using brinoria.interficies;
using System;
using System.Data;

namespace CallaBex.S50.Addons
{
    class GetFormsnetTablaCommand : Command
    {
        DataTable dtMante = null;
        /// <summary>
        /// The screen name comes in through the constructor because it is not part of the parameter
        /// array.
        /// </summary>
        private string Pantalla = "";
        public GetFormsnetTablaCommand(IAddonsManager addons, string pantalla) : base(addons) { Name = "CheckMante"; Pantalla = pantalla ; }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            if ((parameters[1] as IBaseDA).SQLExisteTablaBBDD(modulo._NombreConexion, "FORMSNET"))
            {
                // Once a table is held, later modules are not queried again.
                if (dtMante == null)
                {
                    string tcCampo = modulo._AliasDB;
                    DataTable ldtMante = (parameters[0] as Func<string, string, DataTable>)(Pantalla, tcCampo);
                    // A null or empty result is stored as null so the next module is still tried.
                    dtMante = ldtMante != null && ldtMante.Rows.Count > 0 ? ldtMante : null;
                }
            }
        }

        protected override object Return(params object[] parameters)
        {
            return dtMante;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(
                 new Type[] { typeof(Func<string, string, DataTable>), typeof(IBaseDA) }
            );
        }

        protected override bool Exit()
        {
            return dtMante != null;
        }
    }
}
