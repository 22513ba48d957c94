/*
 * Turns an error id into readable text. The first eight characters of the id form a code, and each
 * position picks one fragment: the model (140 or 240), invoice or annulation, a section name whose
 * wording depends on the model, a processing stage, and a detail within that stage. The codes
 * written elsewhere in this document, such as "1002", "3001", "4001" and 5001–5005, fit the
 * stage-and-detail digits read from positions 4–7. A digit with no matching case adds nothing, and
 * the rest of the id after "SendError:" or "Exception" is appended.
 */
using System;

namespace CallaBex.Batuz.Tools
{
    public static class ErrorManagement
    {
        public static string GetError(string idError)
        {
            // A text shorter than a code, such as the empty message of a send that went well, is
            // given back as it is.
            if (idError == null || idError.Length < 8)
                return idError;
            // For example, "11015002" gives model 1 (140), kind 1 (Invoice), section "01", stage 5
            // (Envio) and detail "002" (Incorrecto).
            string codeError = idError.Substring(0, 8);
            // This starts as null, and += on a null string yields just the added text; if no case
            // matches, the result ends in "code | " with nothing after it.
            string messageError = null;
            // Defaults to true, so any first digit other than "2" uses the 140 section names
            // below.
            bool is140 = true;
            if (idError != null)
            {                
                switch (codeError.Substring(0, 1))
                {
                    case "1":
                        messageError += "140 |";
                        break;
                    case "2":
                        messageError += "240 |";
                        is140 = false;
                        break;
                }
                switch (codeError.Substring(1, 1))
                {
                    case "1":
                        messageError += "Invoice |";
                        break;
                    case "2":
                        messageError += "Annulation |";
                        break;
                }

                // The same two digits name different sections for 140 and for 240. For 240, codes
                // 12–14 have no name and add only a separator.
                switch (codeError.Substring(2, 2))
                {
                    case "01":
                        messageError += (!is140) ? "FacturasEmitidasConSG | " : "Ingresos_ConfacturaConSG | ";
                        break;
                    case "02":
                        messageError += (!is140) ? "FacturasEmitidasSinSG | " : "Ingresos_ConfacturaSinSG | ";
                        break;
                    case "03":
                        messageError += (!is140) ? "FacturasRecibida | " : "Ingresos_Sinfactura |";
                        break;
                    case "04":
                        messageError += (!is140) ? "Bienes | " : "Gastos_Confactura | ";
                        break;
                    case "05":
                        messageError += (!is140) ? "OpIntraTransfPericialesOtros | " : "Gastos_Sinfactura | ";
                        break;
                    case "06":
                        messageError += (!is140) ? "DeterminadasOpIntraunitarias_VentasBienesEnConsigna | " : "BienAlta | ";
                        break;
                    case "07":
                        messageError += (!is140) ? "ICriterioCaja_Cobros | " : "Bienes_Mejora | ";
                        break;
                    case "08":
                        messageError += (!is140) ? "CriterioCaja_Pagos | " : "Bienes_Baja | ";
                        break;
                    case "09":
                        messageError += (!is140) ? "OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico | " : "Bienes_Regularizacion | ";
                        break;
                    case "10":
                        messageError += (!is140) ? "OtraInfoTrascTributaria_OperacionesSeguros | " : "DeterminadasOpIntracomunitarias_TransfPericialesOtros | ";
                        break;
                    case "11":
                        messageError += (!is140) ? "OtraInfoTrascTributaria_AgenciasViajes | " : "DeterminadasOpIntracomunitarias_VentasBienesEnConsigna | ";
                        break;
                    case "12":
                        messageError += (!is140) ? " | " : "CriterioCajaCriterioCobrosYPagos_Cobros | ";
                        break;
                    case "13":
                        messageError += (!is140) ? " | " : "CriterioCajaCriterioCobrosYPagos_Pagos | ";
                        break;
                    case "14":
                        messageError += (!is140) ? " | " : "ProvisionesYSuplidos | ";
                        break;
                }

                // Position 4 is the stage: 1 configuration, 2 mapping, 3 XML creation, 4 schema, 5
                // sending. Positions 5–7 then pick the detail within that stage.
                switch (codeError.Substring(4, 1))
                {
                    case "1":
                        messageError += " Configuración |";

                        switch (codeError.Substring(5, 3))
                        {
                            case "001":
                                messageError += " No se ha podido cargar la configuración ";
                                break;
                            case "002":
                                messageError += " No se ha podido cargar la configuración de traceo ";
                                break;
                            case "003":
                                messageError += " No se ha configurado el objeto Config.SendFact ";
                                break;
                            case "004":
                                messageError += " Certificado no valido  ";
                                break;
                                
                        }
                        break;
                    case "2":
                        messageError += " Automapping |";

                        switch (codeError.Substring(5, 3))
                        {
                            case "001":
                                messageError += " No se ha podido enlazar los campos de mapeo ";
                                break;
                            case "002":
                                messageError += " No se ha podido mapear las entidades ";
                                break;
                            case "003":
                                messageError += " No se ha podido convertir un objeto ticketBai Com a ticketBai XSD ";
                                break;
                            case "004":
                                messageError += " Version de cabecera incorrecta ";
                                break;

                        }
                        break;
                    case "3":
                        messageError += " Creación XML |";

                        switch (codeError.Substring(5, 3))
                        {
                            case "001":
                                messageError += " No se ha podido generar el documento XML. ";
                                break;
                            case "002":
                                messageError += " No se ha podido convertir el archivo XML format Base64 despues de firmarlo. ";
                                break;
                            case "003":
                                messageError += " No se ha podido crear archivo XML original despues de firmarlo ";
                                break;
                        }
                        break;
                    case "4":
                        messageError += " Esquema |";
                        switch (codeError.Substring(5, 3))
                        {
                            case "001":
                                messageError += " No se ha podido validar esquema ";
                                break;
                        }
                        break;
                    case "5":
                        messageError += " Envio |";                        
                        switch (codeError.Substring(5, 3))
                        {
                            case "001":
                                // The text after "SendError:" holds the per-record details built
                                // by SendService. If the marker is absent, IndexOf returns −1, and
                                // adding 10 starts the substring at index 9.
                                messageError += " Correcto ||" + idError.Substring(idError.IndexOf("SendError:") + 10);
                                break;

                            case "002":
                                messageError += " Incorrecto ||" + idError.Substring(idError.IndexOf("SendError:") + 10);
                                break;

                            case "003":
                                messageError += " Parcialmente incorrecto ||" + idError.Substring(idError.IndexOf("SendError:") + 10);
                                break;
                            case "004":
                                messageError += " Incorrecto, sin detalle. |" + idError.Substring(idError.IndexOf("SendError:") + 10);
                                break;

                            case "005":
                                // Code 005 carries no SendError text, so only the Exception tail
                                // added on the last line gives the cause.
                                messageError += " Error en el proceso de envio ";
                                break;
                        }
                        break;
                }
            }
            // When "Exception" appears anywhere in the id, everything from that word on is
            // appended after a "|". For example, "…5005 | Exception: timeout" ends with
            // "|Exception: timeout".
            return codeError + " | " + messageError + ((idError.IndexOf("Exception") >= 0) ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
        }
    }
}
