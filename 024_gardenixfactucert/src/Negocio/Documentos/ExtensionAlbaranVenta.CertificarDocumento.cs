/*
 * Certifies a type 1 sale ticket that is still a draft, and when certification leaves it with a
 * different number, rewrites the stored ticket row from the draft number to the new one. The
 * document arrives as dynamic and is only handled once it is confirmed to be an obveVanTPV.
 */
using System;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;
using brinoria.db;
using brinoria.docventatpv;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        private void CertificarDocumento(dynamic toDocumentoOriginal)
        {
            if (toDocumentoOriginal is obveVanTPV &&
                (toDocumentoOriginal._Cabecera._Tipo_Doc == 1))
            {
                //Si se trata de un documento borrador, lo renumeramos con el número definitivo
                obveVanTPV oDocumento = (obveVanTPV)toDocumentoOriginal;
                IExtensionBase oExtension = FunctionsFactuCert._ExtensionBaseDocumento(oDocumento);
                // Only drafts with an empty _Asi and a non-blank _TFactura are renumbered; a null
                // extension skips everything.
                if (oExtension != null && oExtension._EsBorrador &&
                    string.IsNullOrWhiteSpace(oDocumento._Asi) &&
                    string.IsNullOrWhiteSpace(oDocumento._Cabecera._TFactura) == false)
                {
                    string strNumeroBorrador;

                    // The number is saved before certifying so a change can be detected
                    // afterwards.
                    strNumeroBorrador = oDocumento._Numero;
                    // The update runs only if certification returns true and the number now
                    // differs from the saved one.
                    if (_CertificarTicket(null, null, null) && oDocumento._Numero != strNumeroBorrador)
                    {
                        //Actualizamos el número del ticket con el número definitivo
                        int contSQL = 0;
                        // The draft number is matched with ten spaces appended.
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") +
                                                 " SET numero = " + DB.SQLString(oDocumento._Numero) +
                                                 ",MODIFIED = " + DB.SQLString(DateTime.Now) +
                                                 " WHERE ejercicio = " + DB.SQLString(oDocumento._Cabecera._Ejercicio, 15) +
                                                   " AND empresa = " + DB.SQLString(oDocumento._Empresa) +
                                                   " AND numero = " + DB.SQLString(strNumeroBorrador + "".PadRight(10)) +
                                                   " AND letra = " + DB.SQLString(oDocumento._Letra) +
                                                   " AND tipo = " + DB.SQLString(1), out contSQL);
                    }
                }
            }
        }
    }
}
