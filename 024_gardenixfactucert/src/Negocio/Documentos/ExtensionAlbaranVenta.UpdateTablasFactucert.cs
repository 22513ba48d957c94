/*
 * Appends two SQL UPDATE statements to a caller-supplied builder, renumbering rows from an old
 * number to a new one in two FACTUCERT tables; nothing is executed here.
 */
using System;
using System.Text;
using brinoria.db;
using brinoria.@global;
namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta:ExtensionBaseAlbaran
	{
		/// <summary>
		/// Both statements filter by the same value of wc_any, the document's company and tcLetra,
		/// so only rows matching all three are renumbered.
		/// </summary>
		private void UpdateTablasFACTUCERT(string tcOldNumero, string tcNewNumero, string tcLetra, ref StringBuilder toSql)
				{
					string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
					// Also requires borrador to equal the old number, so rows whose borrador
					// differs are left unchanged.
					toSql.Append( $@"
                            Update {DB.SQLDatabase("FACTUCERT", "FCREGCERT")} 
                            Set numero = {DB.SQLString(tcNewNumero)} 
                            Where ejercicio = {DB.SQLString(lcEjercicio)} and empresa = {DB.SQLString(((dynamic)this._Documento)._Empresa)}
                            and numero = {DB.SQLString(tcOldNumero)} and borrador = {DB.SQLString(tcOldNumero)} 
                            and letra = {DB.SQLString(tcLetra)} ; " + Environment.NewLine + Environment.NewLine );

					// Has no borrador condition: here every TICKET matching the old number is
					// updated.
					toSql.Append( $@"
                            UPDATE {DB.SQLDatabase("FACTUCERT", "D_TICKERECT")} 
                            SET TICKET = {DB.SQLString(tcNewNumero)} 
                            WHERE EJERCICIO = {DB.SQLString(lcEjercicio)} AND EMPRESA = {DB.SQLString(((dynamic)this._Documento)._Empresa)}
                            AND TICKET = {DB.SQLString(tcOldNumero)} 
                            AND LETRA = {DB.SQLString(tcLetra)} ; " + Environment.NewLine + Environment.NewLine );
				}
	}
}
