/*
 * Builds SQL UPDATE statements that renumber VAT register records, and runs a finished batch. The
 * Get methods only return text, and each statement ends in a semicolon, so callers can concatenate
 * several statements. ExecuteUpdate then runs the batch through DB.SQLExecEjer with the given
 * tcEjercicios.
 */
#region Imports
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
#endregion

namespace brinoria.contabilidad.DataAccess
{
    public class RegistroIvaRenumerableDA : BaseDA, IRegistroIvaRenumerableDA
    {
        #region Public Methods

        public string GetQueryIvaSopor(int newOrden, string asi)
        {
            // ORDEN is written as a plain number, unlike the padded text NUMFRA values below.
            return "UPDATE " + SQLDatabase("", "IVASOPOR") + $" SET ORDEN = {newOrden} WHERE ASI = {SQLString(asi)} ; ";
        }

        public string GetQueryFracee(int newOrden, int longitud, string empresa, string numFra, string cuenta)
        {
            return "UPDATE " + SQLDatabase("", "FRACEE") + " " +
                                $"SET NUMFRA = {SQLString(newOrden.ToString().PadLeft(longitud))} " +
                                $"WHERE EMPRESA = {SQLString(empresa)} AND FACTURA = {SQLString(numFra)} AND PROVEEDOR = {SQLString(cuenta)} ;";
        }

        public string GetQueryIvaReper(int newOrden, int longitud, string asiReper)
        {
            string queryIvaReper = "UPDATE " + SQLDatabase("", "IVAREPER") + " " +
                                    $"SET NUMFRA = {SQLString(newOrden.ToString().PadLeft(longitud))} " +
                                    $"WHERE ASI = {SQLString(asiReper)} ;";

            // The same padded number goes into ASIENTOS.FACTURA for the same ASI, so the entry
            // keeps the number its IVAREPER record now carries.
            string queryAsiento = "UPDATE " + SQLDatabase("", "ASIENTOS") + " " +
                                    $"SET FACTURA = {SQLString(newOrden.ToString().PadLeft(longitud))} " +
                                    $"WHERE ASI = {SQLString(asiReper)} ;";

            return queryIvaReper + queryAsiento;
        }

        public bool ExecuteUpdate(string tcSql, string[] tcEjercicios)
        {
            return DB.SQLExecEjer(tcSql, tcEjercicios);
        }

        #endregion Public Methods
    }
}
