/*
 * Appends two SQL DELETE statements for a header row to a caller-supplied StringBuilder and runs
 * nothing itself, so the caller must execute the batch. One statement targets C_ALBVEN in the
 * GESTION database and the other targets C_ALBVEN in the TPV database.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;


using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio;

using brinoria.db;
using brinoria.@global;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// The rows are picked by tcNewNumero together with the current document's _Empresa and
        /// _Letra. Statements are only appended, so SQL already in toSql is kept ahead of them.
        /// </summary>
        private void BorrarCabeceraAlbaran(string tcNewNumero, ref System.Text.StringBuilder toSql)
        {
            // The wc_any global is read at call time and filters only the TPV delete; the GESTION
            // delete has no ejercicio condition.
            string cAnyTrabajo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            toSql.Append(string.Format(@"
                            DELETE FROM {0} 
                            Where empresa = {1} and numero = {2} 
                            and letra = {3}; ", 
							DB.SQLDatabase("GESTION", "C_ALBVEN"),
                            (object)DB.SQLString(base._Documento._Empresa, 0, ' ', false), 
                            DB.SQLString(tcNewNumero, 0, ' ', false),
                            (object)DB.SQLString(base._Documento._Letra, 0, ' ', false)) + 
                            System.Environment.NewLine + 
                            System.Environment.NewLine);

            // Each statement ends with a semicolon and two line breaks, so both can run in one
            // batch.
            toSql.Append(string.Format(@"
                                DELETE FROM {0} 
                                Where ejercicio = {1} and empresa = {2} and numero = {3} 
                                and letra = {4} ; ", 
                                DB.SQLDatabase("TPV", "C_ALBVEN"),
                                DB.SQLString(cAnyTrabajo, 0, ' ', false), 
                                (object)DB.SQLString(base._Documento._Empresa, 0, ' ', false), 
                                DB.SQLString(tcNewNumero, 0, ' ', false), 
                                (object)DB.SQLString(base._Documento._Letra, 0, ' ', false)) + 
                                System.Environment.NewLine + 
                                System.Environment.NewLine);
        }
    }
}
