/*
 * Builds SQL text that renumbers a sales delivery note from an old number to a new one in two
 * tables of the SERVICES module, C_SERVICIOS and SERV_MAT. Nothing runs here. Both statements are
 * appended to the caller's StringBuilder for the caller to execute. Rows are matched on the year
 * held in the global variable wc_any, plus the document's company, letter and number.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Text;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// Leaves toSql unchanged when SERVICES is inactive, so callers can always include this
        /// step.
        /// </summary>
        private void UpdateTablasSERVICES(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            if (EW_GLOBAL._ModuloActivo("SERVICES"))
            {
                // Both statements take the year from this global variable rather than from the
                // document, so only rows with that alb_ejer are checked and renumbered.
                string tcEjercAnt = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

                #region C_SERVICIOS
                // The IF NOT EXISTS guard skips the update when a row already carries the new
                // number for the same year, company and letter, so renumbering never merges into
                // an existing note. The trailing semicolon and blank lines keep each statement
                // separate in the batch.
                toSql.Append(String.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where alb_ejer = {1} and empresa = {2} and albaran = {3} and alb_let = {4} ) 
                            Update {5} 
                            Set albaran = {6} 
                            Where alb_ejer = {7} and empresa = {8} and albaran = {9} and alb_let = {10} ; ",
                                                            DB.SQLDatabase("SERVICES", "C_SERVICIOS"),
                                                            DB.SQLString(tcEjercAnt, 0, ' '),
                                                            DB.SQLString(base._Documento._Empresa),
                                                            DB.SQLString(tcNewNumero, 0, ' '),
                                                            DB.SQLString(base._Documento._Letra),
                                                            DB.SQLDatabase("SERVICES", "C_SERVICIOS"),
                                                            DB.SQLString(tcNewNumero, 0, ' '),
                                                            DB.SQLString(tcEjercAnt, 0, ' '),
                                                            DB.SQLString(base._Documento._Empresa),
                                                            DB.SQLString(tcOldNumero, 0, ' '),
                                                            DB.SQLString(base._Documento._Letra))
                                                                + Environment.NewLine + Environment.NewLine);
                #endregion

                #region SERV_MAT
                // This guard is checked apart from the one for C_SERVICIOS. One table can be
                // renumbered while the other is skipped.
                toSql.Append(String.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where alb_ejer = {1} and empresa = {2} and albaran = {3} and alb_let = {4} ) 
                            Update {5} 
                            Set albaran = {6} 
                            Where alb_ejer = {7} and empresa = {8} and albaran = {9} and alb_let = {10} ; ",
                                                            DB.SQLDatabase("SERVICES", "SERV_MAT"),
                                                            DB.SQLString(tcEjercAnt, 0, ' '),
                                                            DB.SQLString(base._Documento._Empresa),
                                                            DB.SQLString(tcNewNumero, 0, ' '),
                                                            DB.SQLString(base._Documento._Letra),
                                                            DB.SQLDatabase("SERVICES", "SERV_MAT"),
                                                            DB.SQLString(tcNewNumero, 0, ' '),
                                                            DB.SQLString(tcEjercAnt, 0, ' '),
                                                            DB.SQLString(base._Documento._Empresa),
                                                            DB.SQLString(tcOldNumero, 0, ' '),
                                                            DB.SQLString(base._Documento._Letra))
                                                                + Environment.NewLine + Environment.NewLine);
                #endregion
            }
            // The only output is the SQL appended to toSql.
            return;
        }


    }
}
