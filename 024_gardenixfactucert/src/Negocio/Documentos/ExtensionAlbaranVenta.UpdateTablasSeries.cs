/*
 * Builds, without running, SQL text that renumbers one sales document from an old number to a new
 * one across four series-related tables in the GESTION and COMUNES databases. UpdateTablasSeries
 * appends one guarded UPDATE per table to a StringBuilder supplied by its caller. Executing that
 * batch is left to the caller. Company and letter come from the shared _Documento state.
 */
using System;
using System.Linq;
using System.Text;
using brinoria.db;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.NetworkInformation;
using gardenix.factucert.Negocio.Documentos;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// Appends four independent T-SQL statements to toSql and executes nothing. Each statement
        /// renames rows only when no row already carries the new key, so a clash leaves that table
        /// on the old number. Existing text in toSql is kept and the new statements are added after
        /// it. Each statement ends with a semicolon and two newlines so the pieces stay separable
        /// in one batch.
        /// </summary>
        private void UpdateTablasSeries(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            // VENSER keys on company, number and letter as separate columns, so the existence
            // check and the WHERE clause match all three. For example, old "100", new "105" and
            // letter "A" rename albaran from 100 to 105 where letra is A, unless a row with 105
            // and A already exists for that company.
            toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and albaran = {2} and letra = {3} ) 
                            Update {4} 
                            Set albaran = {5} 
                            Where empresa = {6} and albaran = {7}  and letra = {8}; ", DB.SQLDatabase("GESTION", "VENSER"),
                                                                                       DB.SQLString(_Documento._Empresa),
                                                                                       DB.SQLString(tcNewNumero),
                                                                                       DB.SQLString(_Documento._Letra),
                                                                                       DB.SQLDatabase("GESTION", "VENSER"),
                                                                                       DB.SQLString(tcNewNumero),
                                                                                       DB.SQLString(_Documento._Empresa),
                                                                                       DB.SQLString(tcOldNumero),       
                                                                                       DB.SQLString(_Documento._Letra)) + Environment.NewLine +Environment.NewLine);

            // HISSERIE stores number and letter joined into one value, so "100"+"A" becomes "100A"
            // and is renamed to "105A". The letter is appended after the number, not before it.
            // Unlike VENSER, no separate letra column is matched here.
            toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2}) 
                            Update {3} 
                            Set numero = {4} 
                            Where empresa = {5} and numero = {6}; ", DB.SQLDatabase("COMUNES", "HISSERIE"),
                                                                                       DB.SQLString(_Documento._Empresa),
                                                                                       DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                                       DB.SQLDatabase("COMUNES", "HISSERIE"),
                                                                                       DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                                       DB.SQLString(_Documento._Empresa),
                                                                                       DB.SQLString(tcOldNumero + _Documento._Letra)) + Environment.NewLine + Environment.NewLine);

            // COMPRAS names its company column codemp and keeps the joined sales number in
            // alb_venta. The same existence guard applies to the joined value.
            toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where codemp = {1} and alb_venta = {2}) 
                            Update {3} 
                            Set alb_venta = {4} 
                            Where codemp = {5} and alb_venta = {6}; ", DB.SQLDatabase("COMUNES", "COMPRAS"),
                                                                        DB.SQLString(_Documento._Empresa),
                                                                        DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                        DB.SQLDatabase("COMUNES", "COMPRAS"),
                                                                        DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                        DB.SQLString(_Documento._Empresa),
                                                                        DB.SQLString(tcOldNumero + _Documento._Letra)) + Environment.NewLine + Environment.NewLine);

            // MODELO follows the COMPRAS pattern with num_vent, again keyed by codemp and the
            // joined number-plus-letter value.
            toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where codemp = {1} and num_vent = {2}) 
                            Update {3} 
                            Set num_vent = {4} 
                            Where codemp = {5} and num_vent = {6}; ", DB.SQLDatabase("COMUNES", "MODELO"),
                                                                        DB.SQLString(_Documento._Empresa),
                                                                        DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                        DB.SQLDatabase("COMUNES", "MODELO"),
                                                                        DB.SQLString(tcNewNumero + _Documento._Letra),
                                                                        DB.SQLString(_Documento._Empresa),
                                                                        DB.SQLString(tcOldNumero + _Documento._Letra)) + Environment.NewLine + Environment.NewLine);

        }
    }

}
