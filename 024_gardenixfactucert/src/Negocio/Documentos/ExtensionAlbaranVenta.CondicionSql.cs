/*
 * Builds the SQL WHERE clause that selects a sales delivery note by company, fiscal year and
 * number. Each value goes through brinoria.db.DB.SQLString before it is placed in the text.
 */
using System;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// Clase para los albaranes de ventas
    /// </summary>
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// The fiscal year is trimmed in both branches, so spaces around the header value are left
        /// out of the condition.
        /// </summary>
        private string CondicionSql()
        {
            string Condicion = String.Empty;
            // Tickets keep the letter in its own LETRA column, so the letter and the number are
            // matched separately.
            if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
            {
                Condicion = String.Format(@"
                            WHERE EMPRESA = {0} AND
                                    EJERCICIO = {1} AND
                                      LETRA = {2} AND
                                       NUMERO = {3}", brinoria.db.DB.SQLString(_Documento._Empresa),
                                          brinoria.db.DB.SQLString(_Documento._Cabecera._Ejercicio.Trim()),
                                          brinoria.db.DB.SQLString(_Documento._Letra),
                                          brinoria.db.DB.SQLString(_Documento._Numero));
            } else {
                // Other document types match NUMERO against the letter and number joined together;
                // for example, letter "A" and number "15" give "A15".
                Condicion = String.Format(@"
                            WHERE EMPRESA = {0} AND 
                                  EJERCICIO = {1} AND 
                                  NUMERO = {2}", brinoria.db.DB.SQLString(_Documento._Empresa),
                                                 brinoria.db.DB.SQLString(_Documento._Cabecera._Ejercicio.Trim()),
                                                 brinoria.db.DB.SQLString(_Documento._Letra + _Documento._Numero));
            }

            return Condicion;
        }
    }
}
