/*
 * Builds, without running them, two guarded SQL statements that move a sale delivery note from an
 * old number to a new one in the TPV database's C_ALBVEN and D_ALBVEN tables. Both statements are
 * appended to a caller-owned StringBuilder, so the caller decides when the batch runs.
 */
using brinoria.db;
using System;
using System.Text;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {

        #region UpdateTablasTPV

        /// <summary>
        /// Every value is quoted through DB.SQLString, and each statement ends with ";" plus blank
        /// lines so it can share a batch with other statements.
        /// </summary>
        private void UpdateTablasTPV(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            // The year key comes from the global variable "wc_any", so it must be set before this
            // is called.
            string ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

            // The rename is skipped when a row with the new number already exists for the same
            // year, company and letter. For example, renaming "15" to "20" does nothing if "20" is
            // present.
            toSql.Append(string.Format(@"
                        IF NOT EXISTS(SELECT * FROM {0} 
                        Where ejercicio = {1} and  empresa = {2} and numero = {3} and letra = {4}) 
                        Update {5} 
                        Set numero = {6} 
                        Where ejercicio = {7} and empresa = {8} and numero = {9} and letra = {10} ; ",
                        DB.SQLDatabase("TPV", "C_ALBVEN"),
                        DB.SQLString(ejercicio), DB.SQLString(this._Documento._Empresa)
                        , DB.SQLString(tcNewNumero), DB.SQLString(this._Documento._Letra), DB.SQLDatabase("TPV", "C_ALBVEN"), DB.SQLString(tcNewNumero), DB.SQLString(ejercicio),
                        DB.SQLString(this._Documento._Empresa), DB.SQLString(tcOldNumero), DB.SQLString(this._Documento._Letra))
                        + Environment.NewLine + Environment.NewLine);

            // This check runs against D_ALBVEN alone, so whether this table is renamed does not
            // depend on the C_ALBVEN result.
            toSql.Append(string.Format(@"
                        IF NOT EXISTS(SELECT * FROM {0} 
                        Where ejercicio = {1} and  empresa = {2} and numero = {3} and letra = {4}) 
                        Update {5} 
                        Set numero = {6} 
                        Where ejercicio = {7} and empresa = {8} and numero = {9} and letra = {10} ; ",
                        DB.SQLDatabase("TPV", "D_ALBVEN"),
                        DB.SQLString(ejercicio), DB.SQLString(this._Documento._Empresa)
                        , DB.SQLString(tcNewNumero), DB.SQLString(this._Documento._Letra), DB.SQLDatabase("TPV", "D_ALBVEN"), DB.SQLString(tcNewNumero), DB.SQLString(ejercicio),
                        DB.SQLString(this._Documento._Empresa), DB.SQLString(tcOldNumero), DB.SQLString(this._Documento._Letra))
                        + Environment.NewLine + Environment.NewLine);

        }

        #endregion

    }
}
