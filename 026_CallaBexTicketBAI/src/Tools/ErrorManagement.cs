/*
 * Turns an internal error code, optionally followed by exception text or a server reply, into a
 * readable message whose leading number encodes operation, category and detail. The text before
 * the first '|' is the code. Its first digit selects the operation (1 TicketBai, 2
 * AnnulaTicketBAi) and its second digit the category. Most categories insert a level digit after
 * the first two characters and append a fixed Spanish description for the three-digit detail. The
 * send-result category instead parses every ResultadosValidacion block of the reply, classifies
 * each code through ErrorManagement.xml and joins the resulting messages with "||".
 */
using System;
using System.IO;
using System.Reflection;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    internal class ErrorManagement
    {
        /// <summary>
        /// territorio is used only by the send-result category, where it picks the Territorio
        /// section of the catalogue. An unknown category digit leaves msg empty, so the caller gets
        /// an empty string.
        /// </summary>
        public static string GetError(string idError, string territorio)
        {
            // idError needs a '|', because IndexOf returning -1 makes Substring throw. Everything
            // before the first '|', including any trailing space, is taken as the code.
            string Id = idError.Substring(0, idError.IndexOf("|"));
            string Descripcion = null, iResultado = null, subId = "", msg ="";

            if (null != idError)
            {
                // Descripcion starts as null; C# concatenation treats null as empty, so the first
                // += yields just the appended text.
                string Llamada = Id.Substring(0, 1);
                switch (Llamada)
                {
                    case "1":
                        Descripcion += "TicketBai |"; break;
                    case "2":
                        Descripcion += "AnnulaTicketBAi |"; break;
                }
                Llamada = Id.Substring(1, 1);
                switch (Llamada)
                {
                    case "1":
                        Descripcion += " Configuración |";
                        subId = "1";
                        // Inserts level digit "1" after the first two characters and keeps the
                        // next three, so the code needs at least five characters. Example: "21003"
                        // becomes "21" + "1" + "003" = "211003". The detail read back at positions
                        // 3 to 5 is "003", so the message adds the Config.SendFact description
                        // after "AnnulaTicketBAi | Configuración |".
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido cargar la configuración "; break;
                            case "002":
                                Descripcion += " No se ha podido cargar la configuración de traceo "; break;
                            case "003":
                                Descripcion += " No se ha configurado el objeto Config.SendFact "; break;
                            case "004":
                                Descripcion += " Certificado no válido  "; break;
                        }
                        // Appends everything from the first "Exception" in idError onward, so the
                        // original exception text travels with the coded message; the other
                        // fixed-text categories build msg the same way.
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "2":
                        Descripcion += " Automapping |";
                        subId = "1";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido enlazar los campos de mapeo "; break;
                            case "002":
                                Descripcion += " No se ha podido mapear las entidades "; break;
                            case "003":
                                Descripcion += " No se ha podido convertir un objeto ticketBai Com a ticketBai XSD "; break;
                            case "004":
                                Descripcion += " Version de cabecera incorrecta "; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "3":
                        Descripcion += " Creatión XML |";
                        subId = "1";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido generar el documento XML. "; break;
                            case "002":
                                Descripcion += " No se ha podido convertir el archivo XML format Base64 despues de firmarlo. "; break;
                            case "003":
                                Descripcion += " No se ha podido crear archivo XML original despues de firmarlo"; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "4":
                        Descripcion += " Firma |";
                        subId = "1";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido firmar el documento XML. "; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "5":
                        Descripcion += " Esquema |";
                        subId = "1";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido validar esquema "; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "6":
                        subId = "1";
                        Descripcion += " Identificación TBAI |";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido crear IdentifyTBAY "; break;
                            case "002":
                                Descripcion += " Nif no valido "; break;
                            case "003":
                                Descripcion += " No se ha podido crear CRC8 TBAI"; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "7":
                        Descripcion += "Identificación QR |";
                        subId = "1";
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        switch (Id.Substring(3, 3))
                        {
                            case "001":
                                Descripcion += " No se ha podido crear IdentifyQR "; break;
                            case "002":
                                Descripcion += " No se ha podido crear CRC8 QR"; break;
                        }
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                    case "8":
                        Descripcion += " Envio | ";
                        // Only input whose characters 2 to 4 read "ENV" is parsed; otherwise this
                        // category returns an empty message. Character 5 is the Ambito: "1" marks
                        // an error reply and any other value a warning, and it also chooses the
                        // fallback codes below.
                        if (idError.Substring(2, 3) == "ENV")
                        {
                            string tipo = "Alta";
                            string answerAll = "";
                            string Ambito = idError.Substring(5, 1);
                            string FinArray = "";

                            // Operation digit 2 looks up the Baja section of the catalogue; every
                            // other operation looks up Alta.
                            if (idError.Substring(0, 1) == "2")
                                tipo = "Baja";

                            // Keeps the text from the first opening tag to the end of the last
                            // closing tag, where 23 is the length of "</ResultadosValidacion>". At
                            // least one block is needed or Substring throws.
                            answerAll = idError.Substring(idError.IndexOf("<ResultadosValidacion>"));
                            answerAll = answerAll.Substring(0, answerAll.LastIndexOf("</ResultadosValidacion>") + 23);
                            // Each pass cuts the first remaining block out of answerAll. Replace
                            // also removes identical copies, so duplicate blocks produce one
                            // message. The loop ends when no opening tag is left.
                            while (answerAll.IndexOf("<ResultadosValidacion>") > -1)
                            {
                                // FinArray restarts from the shared prefix (operation plus " Envio
                                // | ") for every block.
                                FinArray = Descripcion;
                                iResultado = answerAll.Substring(answerAll.IndexOf("<ResultadosValidacion>"));
                                iResultado = iResultado.Substring(0, iResultado.IndexOf("</ResultadosValidacion>") + 23);
                                answerAll = answerAll.Replace(iResultado, "");
                                // 8 skips the "<Codigo>" tag; the code text runs up to
                                // "</Codigo>".
                                string Codigo = iResultado.Substring(iResultado.IndexOf("<Codigo>") + 8);
                                Codigo = Codigo.Substring(0, Codigo.IndexOf("</Codigo>"));

                                // The catalogue file is read from the assembly's directory on
                                // every pass; a missing file makes GetError throw an IO exception.
                                var fichReadXML = File.ReadAllText(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "ErrorManagement.xml"));
                                var busquedaData = "";
                                // Narrows the catalogue to the Tipo element for Alta or Baja (7 is
                                // the length of "</Tipo>"), then to the Territorio element named
                                // by territorio (13 is the length of "</Territorio>").
                                busquedaData = fichReadXML.Substring(fichReadXML.IndexOf("<Tipo value=\"" + tipo + "\""));
                                busquedaData = busquedaData.Substring(0, busquedaData.IndexOf("</Tipo>") + 7);
                                string busquedaTipo = busquedaData.Substring(busquedaData.IndexOf("<Territorio value=\"" + territorio + "\""));
                                busquedaTipo = busquedaTipo.Substring(0, busquedaTipo.IndexOf("</Territorio>") + 13);
                                string subLevels = "", titleElement ="";
                                // The code is matched as an integer, so leading zeros are dropped:
                                // "0012" looks for codigo value "12". A non-numeric code makes
                                // Int32.Parse throw.
                                if (busquedaTipo.IndexOf("<codigo value=\"" + Int32.Parse(Codigo) + "\">") == -1)
                                { 
                                    // Codes missing from the catalogue get detail "000" and level
                                    // 2 for errors, or "999" and level 4 for warnings, plus a "no
                                    // catalogados" note in the text.
                                    subLevels += Ambito == "1" ? "000" : "999";
                                    subId = Ambito == "1" ? "2" : "4";
                                    titleElement += (Ambito == "1" ? " | Otros motivos de rechazo " : " | Otros avisos ")+"no catalogados";
                                }
                                else
                                {
                                    // For a catalogued code, subLevels holds the whole codigo
                                    // element. subId becomes the value of the nearest Estado
                                    // element before it in the territory section, with the tag
                                    // text and quotes stripped.
                                    subLevels = busquedaTipo.Substring(busquedaTipo.IndexOf("<codigo value=\"" + Int32.Parse(Codigo) + "\">"));
                                    subLevels = subLevels.Substring(0, subLevels.IndexOf("</codigo>") + 9);
                                    subId = busquedaTipo.Substring(0, busquedaTipo.IndexOf(subLevels));
                                    subId = subId.Substring(subId.LastIndexOf("<Estado value="));
                                    subId = subId.Substring(0, subId.IndexOf(">") + 1);
                                    subId = subId.Replace("<Estado value=", "").Replace(">", "").Replace("\"", "");
                                }

                                // Level 2 is labelled a rejection, 3 a technical error and 4 a
                                // warning; any other Estado value adds no label.
                                switch (subId)
                                { 
                                    case "2":
                                        FinArray += " Rechazo |";
                                        break;
                                    case "3":
                                        FinArray += " Error tecnico |";
                                        break;
                                    case "4":
                                        FinArray += " Aviso |";
                                        break;
                                }
                                FinArray += Ambito == "1" ? "Respuesta Error |" : "Respuesta Aviso |";
                                // Leaves only the inner text of the codigo element, which becomes
                                // the detail part of the final code.
                                subLevels = subLevels.Replace("<codigo value=\"" + Int32.Parse(Codigo) + "\">", "").Replace("</codigo>", "");
                                // Appends the reply's description, whose tag "<Descripcion>" is 13
                                // characters long, cut at "</Descripcion>". The numeric code in
                                // parentheses and any fallback note follow it.
                                FinArray += " " + iResultado.Substring(iResultado.IndexOf("<Descripcion>") + 13);
                                FinArray = FinArray.Substring(0, FinArray.IndexOf("</Descripcion>")) + " (" + Codigo + ") " + titleElement;
                                // Final code is the first two characters, then the level, the
                                // Ambito and the catalogue detail. Example: a code starting "18"
                                // with level "2", Ambito "1" and detail "005" gives "1821005".
                                Id = Id.Substring(0, 2) + subId + Ambito + subLevels.Replace("\"", ""); 
                                // Several validation results are joined with "||", each carrying
                                // its own code and the exception tail.
                                if (msg != "")
                                {
                                    msg += "||" + Id + " | " + FinArray + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                                }
                                else
                                {
                                    msg = Id + " | " + FinArray + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                                }
                                
                            }
                        }
                        break;
                    case "9":
                        Descripcion += "Envio |";
                        subId = "3";
                        // Uses level 3 instead of 1, so "19001" becomes "193001" and detail "001"
                        // adds the send-service loading message.
                        Id = Id.Substring(0, 2) + subId + Id.Substring(2, 3);
                        if (Id.Substring(3, 3) == "001")
                            Descripcion += " No se ha podido cargar servicio de envío ";
                        msg = Id + " | " + Descripcion + (idError.IndexOf("Exception") >= 0 ? "|" + idError.Substring(idError.IndexOf("Exception")) : "");
                        break;
                }
            }
            return msg;

        }
    }
}
