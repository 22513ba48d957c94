using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CallaBex.S50.TalteTix.DataAccess
{
    public class SXPOnboardingDA: SageNetworkOnboardingDA, ISXPOnboardingDA
    {
        /// <summary>
        /// Marks this onboarding as the cloud service type 2 for the base class.
        /// </summary>
        protected override int TIPO_SERVICIO_CLOUD { get; } = 2;

        /// <summary>
        /// Obtiene una lista de cadenas con códigos de las empresas con conexion
        /// </summary>
        /// <returns>List<string> con todos los códigos de empresa con conexion</returns>
        public List<string> GetEmpresasConectadas()
        {
            List<string> ldtResult = new List<string>();
            DataTable ldtAux = new DataTable();

            // DISTINCT collapses repeated rows per company, for example one per service, into a
            // single code.
            string lcQuery = $"SELECT DISTINCT CODIGO FROM {SQLDatabase("GESTION", "SN_EMPRESA")}";

            if (SQLExec(lcQuery, ref ldtAux, 0, false))
            {
                foreach (DataRow dr in ldtAux.Rows)
                {
                    // Codes are trimmed because fixed-width columns can return trailing spaces.
                    ldtResult.Add(Convert.ToString(dr["CODIGO"]).Trim());
                }
            }

            return ldtResult;
        }
    }
}
