/*
 * Deletes ASICIERRE link rows by their ASI alone.
 */
namespace gardenix.amortiza.DataAccess.Clases
{
    using gardenix.amortiza.DataAccess.Interfaz;
    using brinoria.ewbase.DataAccess;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.Data;


    public class ExtAsientosDA : BaseDA, IExtAsientosDA, IBaseDA
    {
        public bool EliminarAsientoCierre(string tcAsi)
        {
            List<IQueryParams> lParamEliminar = new List<IQueryParams> 
            {
                new QueryParams("@asi", tcAsi, SqlDbType.Char)
            };
            // The only filter is ASI, so every row with this ASI is removed, whatever its empresa,
            // cuenta, referencia or ejercicio.
            string sSQLEliminar = "DELETE FROM " + this.SQLDatabase("AMORTIZA", "ASICIERRE") + " WHERE ASI = @asi";

            return this.SQLExecParams(sSQLEliminar, lParamEliminar);
        }
    }
}
