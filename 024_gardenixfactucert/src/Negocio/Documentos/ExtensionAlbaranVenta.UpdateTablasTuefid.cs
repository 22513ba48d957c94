/*
 * Adds SQL to a caller-supplied batch that moves a document's rows from an old number to a new one
 * in the CAB_AV and LIN_AV tables of the TUEFID module. It does this only when that module is
 * active. Each statement is guarded so that rows are renamed only if no row already holds the new
 * number. Nothing is executed here: the caller owns the StringBuilder and runs the batch.
 */
using System;
using System.Linq;
using System.Text;
using brinoria.db;
using brinoria.images;
using CallaBex.Verifactu;
using brinoria.@global;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// Appends to toSql and never clears or runs it, so earlier content stays ahead of these
        /// statements. If the TUEFID module is inactive, it appends nothing. Both numbers are
        /// quoted through DB.SQLString and are not checked here.
        /// </summary>
        private void UpdateTablasTUEFID(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            // Primero cabeceras 
            if (EW_GLOBAL._ModuloActivo("TUEFID"))
            {
                // This value, read from the global variable wc_any, is matched against the
                // ejercicio column in every filter below.
                string lcIDTUEFID = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")); //Variable Global TUEF

                // If any CAB_AV row already has the new number for the same ejercicio, empresa and
                // letra, the UPDATE is skipped and the old rows keep tcOldNumero. Placeholders {0}
                // and {5} name the same table.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where ejercicio = {1} and empresa = {2} and numero = {3} and letra = {4} ) 
                            Update {5} 
                            Set numero = {6} 
                            Where ejercicio = {7} and empresa = {8} and numero = {9} and letra = {10} ; ",
                            DB.SQLDatabase("TUEFID", "CAB_AV")                //{0}
                            , DB.SQLString(lcIDTUEFID)                        //{1}
                            , DB.SQLString(this._Documento._Empresa)          //{2}
                            , DB.SQLString(tcNewNumero)                       //{3}
                            , DB.SQLString(this._Documento._Letra)            //{4}
                            , DB.SQLDatabase("TUEFID", "CAB_AV")              //{5}
                            , DB.SQLString(tcNewNumero)                       //{6}
                            , DB.SQLString(lcIDTUEFID)                        //{7}
                            , DB.SQLString(this._Documento._Empresa)          //{8}
                            , DB.SQLString(tcOldNumero)                       //{9}
                            , DB.SQLString(this._Documento._Letra)            //{10}

                            )
                            + Environment.NewLine + Environment.NewLine);

                // Same guarded rename for LIN_AV, but its IF NOT EXISTS checks LIN_AV alone,
                // independent of whether the CAB_AV update ran.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where ejercicio = {1} and empresa = {2} and numero = {3} and letra = {4} ) 
                            Update {5} 
                            Set numero = {6} 
                            Where ejercicio = {7} and empresa = {8} and numero = {9} and letra = {10} ; ",
                            DB.SQLDatabase("TUEFID", "LIN_AV")                //{0}
                            , DB.SQLString(lcIDTUEFID)                        //{1}
                            , DB.SQLString(this._Documento._Empresa)          //{2}
                            , DB.SQLString(tcNewNumero)                       //{3}
                            , DB.SQLString(this._Documento._Letra)            //{4}
                            , DB.SQLDatabase("TUEFID", "LIN_AV")              //{5}
                            , DB.SQLString(tcNewNumero)                       //{6}
                            , DB.SQLString(lcIDTUEFID)                        //{7}
                            , DB.SQLString(this._Documento._Empresa)          //{8}
                            , DB.SQLString(tcOldNumero)                       //{9}
                            , DB.SQLString(this._Documento._Letra)            //{10}
                            )
                            + Environment.NewLine + Environment.NewLine);
            }
        }
    }
}
