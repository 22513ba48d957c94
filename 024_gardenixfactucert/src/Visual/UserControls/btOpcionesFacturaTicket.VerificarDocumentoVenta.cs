/*
 * Decides whether the sales document currently selected in the menu button may be used for one of
 * three certification actions: showing certification data, cancelling a certified invoice, or
 * modifying one. It sorts the document into ticket, delivery note or other (invoice), compares its
 * date with the date certification was activated, and then hands off to CheckSerieNoCertificada,
 * EsUnPerfilValido or ValidFacturaCertificada depending on the action. Each refusal shows an
 * exclamation message box and returns false. Only a document that passes every check is copied
 * into _oDocumentoCertifica.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.functions;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class btOpcionesFacturaTicket : brinoria.objetos.AddonBotonMenuDoc
    {
        /// <summary>
        /// Metodo verifica que esta posicionado en un documento de venta 
        /// si tnOrigen = 1 viene del boton de Datos de certificación
        /// si tnOrigen = 2 viene del boton de Anular factura certificada
        /// </summary>
        /// <param name="tnOrigen">1=Mostrar Datos de certificación, 2=Anular factura certificada</param>
        /// <returns></returns>
        private bool VerificarDocumentoVenta(int tnOrigen)
        {
            // A missing document, or one whose number is empty or only whitespace, counts as
            // "nothing selected". The member is read through dynamic, so it is looked up at run
            // time, and a document type without _Numero throws instead of returning false.
            if (_Documento == null
                || string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                // Each switch here and below picks the message for the action. A tnOrigen that
                // matches none of the three cases still returns false, but shows no message.
                switch (tnOrigen)
                {
                    case (int)Enumerados.enumOrigen.VD_Certificado:
                        FUNCTIONS._MessageBox("Para mostrar los datos de la certificación debe escoger un documento.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        break;
                    case (int)Enumerados.enumOrigen.VD_Anulacion:
                        FUNCTIONS._MessageBox("Para anular una factura certificada debe estar situado en una factura certificada.", "Anular factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        break;
                    case (int)Enumerados.enumOrigen.VD_Modificacion:
                        FUNCTIONS._MessageBox("Para modificar una factura certificada debe estar situado en una factura certificada.", "Modificar factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        break;
                }
                return false;
            }
            else
            {
                // Activation date of certified invoicing, taken from the shared configuration. It
                // is the cut-off for every date check below.
                DateTime dFecAltaActivacionCert = FACTUCERT._FactuCertConfig._Fec_Alta;
                // Documents of type obveVanFRA keep their date in the header as _FechaFac, and
                // every other type exposes _Fecha directly. Both are read through dynamic, so the
                // wrong member for a type fails only at run time.
                DateTime dFecha = (_Documento is obveVanFRA) ? ((dynamic)_Documento)._Cabecera._FechaFac : ((dynamic)_Documento)._Fecha;
                // Tickets are classified first, then delivery notes. Anything that is neither
                // takes the final invoice branch.
                if (EsCobroTicket())
                {
                    // Only strictly earlier dates are refused. A ticket dated one day before the
                    // activation date fails here, while one carrying exactly the activation value
                    // goes on to the per-action checks.
                    if (dFecha < dFecAltaActivacionCert)
                    {
                        switch (tnOrigen)
                        {
                            case (int)Enumerados.enumOrigen.VD_Certificado:
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la activación de la facturación certificada, no se puede visualizar los datos de certificación.", "Datos de certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                            case (int)Enumerados.enumOrigen.VD_Anulacion:
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la activación de la facturación certificada, para ejecutar el proceso de anulación de factura certificada debe estar situado en una factura certificada.", "Anular factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                            case (int)Enumerados.enumOrigen.VD_Modificacion:
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la activación de la facturación certificada, para modificar una factura certificada debe estar situado en una factura certificada.", "Modificar factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                        }
                        return false;
                    }
                    else
                    {
                        // The text prepared here is passed to ValidFacturaCertificada only in the
                        // modification path. For any other tnOrigen value it stays empty.
                        string msnError = "";
                        switch (tnOrigen)
                        {
                            case (int)Enumerados.enumOrigen.VD_Certificado:
                                msnError = "Ticket creado sin activación de la facturación certificada." + Environment.NewLine + "No se pueden visualizar los datos de certificación.";
                                break;
                            case (int)Enumerados.enumOrigen.VD_Anulacion:
                                msnError = "Ticket no certificado, para ejecutar el proceso de anulación de factura certificada debe estar situado en una factura certificada.";
                                break;
                            case (int)Enumerados.enumOrigen.VD_Modificacion:
                                msnError = "No se puede modificar el ticket utilizando esta opción porque no es una factura certificada.";
                                break;
                        }

                        // For showing data, the only further test is the series letter. If
                        // CheckSerieNoCertificada reports the series as not certified, the method
                        // stops. Otherwise the ticket is accepted without calling
                        // ValidFacturaCertificada.
                        if (tnOrigen == (int)Enumerados.enumOrigen.VD_Certificado)
                        {
                            if (CheckSerieNoCertificada(((dynamic)_Documento)._Letra))
                                return false;
                        }
                        else if (tnOrigen == (int)Enumerados.enumOrigen.VD_Anulacion)
                        {
                            // Cancellation is never allowed from a ticket, even when it is dated
                            // after activation.
                            FUNCTIONS._MessageBox("No se puede ejecutar el proceso de anulación de factura estando situado en un ticket.", "Anulación de factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                            return false;
                        }
                        else
                        {
                            // Reached for modification and for any unrecognised tnOrigen.
                            // ValidFacturaCertificada receives the document, the prepared message
                            // and the origin, and its false result ends the check.
                            if (!ValidFacturaCertificada(_Documento, msnError, tnOrigen, false))
                                return false;
                        }

                    }
                }
                else if (EsAlbaranVenta())
                {
                    // A delivery note is refused for every action, so the date is not consulted.
                    // Title and text are chosen per action and shown in a single call.
                    string sTitulo = "";
                    string sError = "";
                    // The icon is fixed at Exclamation. It is held in a variable only so the one
                    // call below can use it.
                    MessageBoxIcon sMessageBox = MessageBoxIcon.Exclamation;
                    switch (tnOrigen)
                    {
                        case (int)Enumerados.enumOrigen.VD_Certificado:
                            sTitulo = "Datos certificación";
                            sError = "No se puede visualizar los datos de la certificación porque no es una factura certificada.";
                            break;
                        case (int)Enumerados.enumOrigen.VD_Anulacion:
                            sTitulo = "Anular factura certificada";
                            sError = "No se puede ejecutar el proceso de anulación de factura certificada porque no es una factura certificada.";
                            break;
                        case (int)Enumerados.enumOrigen.VD_Modificacion:
                            sTitulo = "Modificar factura certificada";
                            sError = "No se puede modificar la factura utilizando esta opción porque no es una factura certificada.";
                            break;
                    }
                    // For an unknown tnOrigen, both title and text are still empty strings when
                    // this runs.
                    FUNCTIONS._MessageBox(sError, sTitulo, MessageBoxButtons.OK, sMessageBox, MessageBoxDefaultButton.Button1, null);
                    return false;
                }
                else
                {
                    // Same strict cut-off as for tickets. The cancellation text here says
                    // "Factura" rather than "Documento", because this branch covers invoices.
                    if (dFecha < dFecAltaActivacionCert)
                    {
                        switch (tnOrigen)
                        {
                            case (int)Enumerados.enumOrigen.VD_Certificado:
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la activación de la facturación certificada, no se puede visualizar los datos de certificación.", "Datos de certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                            case (int)Enumerados.enumOrigen.VD_Anulacion:
                                FUNCTIONS._MessageBox("Factura generada con anterioridad a la activación de la facturación certificada, para ejecutar el proceso de anulación de factura certificada debe estar situado en una factura certificada.", "Anular factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                            case (int)Enumerados.enumOrigen.VD_Modificacion:
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la activación de la facturación certificada, para modificar una factura certificada debe estar situado en una factura certificada.", "Modificar factura certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                                break;
                        }
                        return false;
                    }
                    else
                    {
                        string msnError = "";
                        switch (tnOrigen)
                        {
                            case (int)Enumerados.enumOrigen.VD_Certificado:
                                // Self-billed invoices (obveVanFraAutoFactura) get their own
                                // wording for the showing-data case.
                                if (_Documento is obveVanFraAutoFactura)
                                {
                                    msnError = "Autofactura no certificada." + Environment.NewLine + "No se pueden visualizar los datos de certificación.";
                                }
                                else
                                {
                                    msnError = "Factura creada sin activación de la facturación certificada." + Environment.NewLine + "No se pueden visualizar los datos de certificación.";
                                }
                                break;
                            case (int)Enumerados.enumOrigen.VD_Anulacion:
                                msnError = "Factura no certificada, para ejecutar el proceso de anulación de factura certificada debe estar situado en una factura certificada.";
                                break;
                            case (int)Enumerados.enumOrigen.VD_Modificacion:
                                msnError = "No se puede modificar la factura utilizando esta opción porque no es una factura certificada.";
                                break;
                        }

                        // As with tickets, showing data depends only on the series check and skips
                        // ValidFacturaCertificada.
                        if (tnOrigen == (int)Enumerados.enumOrigen.VD_Certificado)
                        {
                            if (CheckSerieNoCertificada(((dynamic)_Documento)._Letra))
                                return false;
                        }
                        else
                        {
                            // Cancellation first requires EsUnPerfilValido to accept the current
                            // profile, and only then checks the invoice itself. Modification goes
                            // straight to the invoice check.
                            if (tnOrigen == (int)Enumerados.enumOrigen.VD_Anulacion)
                            {
                                if (!EsUnPerfilValido())
                                    return false;
                            }

                            // Final invoice test for cancellation, modification or an unknown
                            // origin, using the message chosen above.
                            if (!ValidFacturaCertificada(_Documento, msnError, tnOrigen, false))
                                return false;
                        }

                    }
                }
            }
            // Stored only on success. Any early return leaves the previous _oDocumentoCertifica
            // untouched, so it can still hold an earlier document.
            _oDocumentoCertifica = _Documento;
            return true;
        }
    }
}
