/*
 * Adds to a caller-owned SQL batch a statement that renumbers a sales delivery note's rows in the
 * LOTES module's LTALBVE table, but only when that module is active.
 */
using System;
using System.Text;
using brinoria.db;
using brinoria.global;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// Nothing runs here; the caller executes toSql later, so this text must stay valid next to
        /// the other statements in the batch.
        /// </summary>
        private void UpdateTablasLOTES(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            // Actualizamos las tablas del modo LOTES si aplica
            if (EW_GLOBAL._ModuloActivo("LOTES"))
            {
                // The IF NOT EXISTS guard means that if rows already use tcNewNumero for this
                // empresa and letra, the old rows stay as they are. For example, renumbering 0005
                // to 0007 updates only when no 0007 rows exist.
                toSql.Append(
                    string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                           DB.SQLDatabase("LOTES", "LTALBVE"),
                           DB.SQLString(_Documento._Empresa),
                           DB.SQLString(tcNewNumero),                           
                           DB.SQLString(_Documento._Letra),
                           DB.SQLDatabase("LOTES", "LTALBVE"),
                           DB.SQLString(tcNewNumero),
                           DB.SQLString(_Documento._Empresa),
                           DB.SQLString(tcOldNumero),
                           DB.SQLString(_Documento._Letra)
                           ) + Environment.NewLine + Environment.NewLine);
            }
        }
    }
}
