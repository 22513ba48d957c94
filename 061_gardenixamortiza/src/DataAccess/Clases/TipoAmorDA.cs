using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;

namespace gardenix.amortiza.DataAccess.Clases
{
    /// <summary>
    /// Checks whether a depreciation type is still referenced by any depreciation plan, so callers
    /// can refuse to delete or change a type that is in use.
    /// </summary>
    public class TipoAmorDA : BaseDA, ITipoAmorDA
    {
        /// <summary>
        /// Consulta si existe la el tipo de amortización en el plan de amortización
        /// </summary>
        /// <param name="tcCodigoTipoAmor">Código del tipo de amortización</param>
        /// <returns>True si existe en el plan de amortización.</returns>
        public bool ExistenRegistrosEnPlanAmor(string tcCodigoTipoAmor)
        {
            DataTable tdResultado = new DataTable();
            List<IQueryParams> params1 = new List<IQueryParams>()
            {
                new QueryParams("@tipoAmor", tcCodigoTipoAmor, System.Data.SqlDbType.Char)     
            };

            // The code travels as a parameter rather than being concatenated, so its value never
            // becomes part of the SQL text.
            string lcSQL = @"SELECT TIPOAMOR FROM " + SQLDatabase("AMORTIZA", "PLANAMOR") + " WHERE TIPOAMOR = @tipoAmor";

            bool llResultado = SQLExecParams(lcSQL, ref tdResultado, params1);
            // A failed query also yields false, so the caller cannot tell "not in use" apart from
            // "could not check".
            return llResultado && tdResultado.Rows.Count > 0;
        }
    }
}
