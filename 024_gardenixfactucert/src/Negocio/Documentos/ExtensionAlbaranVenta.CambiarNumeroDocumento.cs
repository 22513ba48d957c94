/*
 * Renumbers a sales delivery note or ticket from its draft number to a certified number. The
 * deletes and updates for many table groups are queued into one SQL batch, which is then run with
 * up to five attempts. Each helper appends to the shared StringBuilder in call order, so deleting
 * any row that already holds the new number runs before the updates move the old number onto it.
 * For tickets, each attempt runs inside a transaction, and each failed attempt is written to the
 * certification register. The result is returned, and on failure its text is left in
 * _Mensaje_Error.
 */
using System;
using System.Text;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta: ExtensionBaseAlbaran
    {
        #region Métodos Públicos
        /// <summary>
        /// Returns true on success. Identical numbers go to the base implementation, and a document
        /// already stored under the new number counts as done without touching the database.
        /// </summary>
        public override Boolean _CambiarNumeroDocumento(String tcOldNumero, String tcNewNumero)
        {
            if (tcOldNumero == tcNewNumero) // Caso de Trigger Mixto
            {
                return base._CambiarNumeroDocumento(tcOldNumero, tcNewNumero);
            }
            else if (ExisteDocumentoNuevo(tcNewNumero))
            {
                return true;
            }
            else
            {
                Boolean lbRtdo = true;
                String lcError = "";
                String lcTransaccion = "";
                String lcDoc = "";
                String lcSQL = "";
                int lnMaxReintentos = 5;
                int lnReintentos = 1;

                // Cleared so a message from an earlier call is not reported after a successful
                // run.
                _Mensaje_Error = "";

                StringBuilder lcSQLSentencias = new StringBuilder();
                // Deletions are appended first so they execute before the updates in the same
                // batch.
                if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                {
                    BorrarFCTicketsNuevo(tcNewNumero, ref lcSQLSentencias);
                }
                BorrarCabeceraAlbaran(tcNewNumero, ref lcSQLSentencias);

                // The series letter is passed only for tickets; other document types pass an empty
                // string.
                UpdateTablasFACTUCERT(tcOldNumero, tcNewNumero, (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket) ? _Documento._Letra : String.Empty, ref lcSQLSentencias);
                UpdateTablasGestion(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasTPV(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasSeries(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasLOTES(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasTUEFID(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasSERVICES(tcOldNumero, tcNewNumero, ref lcSQLSentencias);
                UpdateTablasOFFLINE(tcOldNumero, tcNewNumero, ref lcSQLSentencias);

                // The batch is built once, and the same text is run again on each attempt. The
                // loop stops at the first success; otherwise it ends after five tries with lbRtdo
                // false.
                for (; lnReintentos <= lnMaxReintentos; lnReintentos++)
                {
                    // Inicia Transacción
                    if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                    {                        
                        // A new 20-character id per attempt (DB's transaction calls take no trace
                        // text, so it is not logged). Only tickets run inside an
                        // explicit transaction; delivery notes execute the batch without one.
                        lcTransaccion = brinoria.functions.FUNCTIONS._Random_Asi(20, '0');
                        brinoria.db.DB.SQLBegin();
                    }

                    // Reset before each attempt so the message read after a failure belongs to
                    // this attempt.
                    brinoria.db.DB.Error_Message = "";

                    lbRtdo = brinoria.db.DB.SQLExec(lcSQLSentencias.ToString());

                    if (lbRtdo)
                    {
                        if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                        {
                            brinoria.db.DB.SQLCommit();
                        }

                        // Hemos ido y hemos acabado correctamente
                        break;
                    }

                    if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                    {
                        // Undoes this attempt's partial batch before the next attempt begins a new
                        // transaction.
                        brinoria.db.DB.SQLRollback();
                    }

                    lcError = brinoria.db.DB.Error_Message;

                    lcDoc = (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket) ? "ticket" : "albarán interno factura";
                    // With letter T, old number 5, new number 9 and no database message, this
                    // reads "Error no determinado en la consolidación del documento... (T5) a
                    // número ticket certificado (T9)." with no "Mensaje error" suffix.
                    lcError = "Error " + (String.IsNullOrWhiteSpace(lcError) ? "no determinado " : "") + "en la consolidación del documento. Error al cambiar el número de " + lcDoc + " borrador (" + _Documento._Letra + tcOldNumero + ") " + "a número " + lcDoc + " certificado (" + _Documento._Letra + tcNewNumero + ")." + (!String.IsNullOrWhiteSpace(lcError) ? " Mensaje error: " + lcError : "");
                    lcSQL = System.Environment.NewLine + System.Environment.NewLine + "Instrucción SQL causante del error: " + System.Environment.NewLine + System.Environment.NewLine + lcSQLSentencias.ToString();

                    String lcSerieCertif = String.Empty;
                    TipoDocumentoCertificar lcTipoCertif = TipoDocumentoCertificar.Factura;

                    if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                    {
                        lcTipoCertif = TipoDocumentoCertificar.Ticket;
                        lcSerieCertif = _Documento._Letra;

                        // Recorded with the old number in both number arguments, once per failed
                        // attempt, so one call can leave up to five records.
                        FACTUCERT._CrearRegistroCertificacion(_Documento._Empresa, _Documento._Cabecera._Ejercicio, lcSerieCertif, tcOldNumero, tcOldNumero, lcTipoCertif, TipoRegistroCertif.ErrorConsolidacion, lcError + lcSQL);
                        brinoria.db.DB.Escribir_En_Log_Error(brinoria.db.DB.Modo_Registro.Debug, null, lcError + lcSQL, 0);
                    }
                }

                if (!lbRtdo)
                {
                    // Only the last failed attempt's message survives. For delivery notes, the SQL
                    // text follows a fixed separator marker; for other types it is left off.
                    _Mensaje_Error = lcError + (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta ? "#@;;@#" + lcSQL : "");
                }
                else
                {
                    if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                    {
                        // Only tickets get a success entry in the analysis log.
                        brinoria.db.DB.Escribir_En_Log_Analisis("Consolidación ok. Cambio de número de ticket borrador (" + _Documento._Letra + tcOldNumero + ") " + "a número de ticket certificado (" + _Documento._Letra + tcNewNumero + ") realizado correctamente.");
                    }
                }

                return lbRtdo;
            }
        }

        #endregion
    }
}
