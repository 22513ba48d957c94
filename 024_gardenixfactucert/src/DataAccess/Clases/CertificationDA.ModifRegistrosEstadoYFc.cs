/*
 * Records the outcome of a Verifactu modification for sales invoices and point-of-sale tickets.
 * The two overloads of ModifDocuCertifVerifactuCrearRegistroEstVericer each insert a new row into
 * estvericer in the factucert database. ModifDocuCertifVerifactuActualizarRegistroFcFactuven and
 * ModifDocuCertifVerifactuActualizarRegistroFcTickets set ESTADO=1 and MODIFICADO=1 on the
 * matching document in FCFACTUVEN or FCTICKETS. Before each insert, the highest existing line for
 * the same document is read and the next line is written, so repeated modifications pile up as
 * numbered lines. All four methods report success as a bool and the error text through an out
 * parameter, and they hand caught exceptions to Registrar_Error instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.docventatpv;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.DataAccess.Clases
{
    /// <summary>
    /// Clase para operar con la certificación Verifactu.
    /// </summary>
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        /// <summary>
        /// Crear un registro en la tabla ESTVERICER. Modificacion Factura.
        /// </summary>
        /// <param name="toFactura">parámetro factura de venta.</param>
        /// <param name="toObjModoCertDTO">parámetro objeto modo certificación DTO.</param>
        /// <param name="tcAcuerdoFacturacion">parámetro caracter del acuerdo de facturación.</param>
        /// <param name="tcAcuerdoSistema">parámetro caracter del acuerdo del sistema.</param>
        /// <param name="tcNifEmp">parámetro caracter del NIF de la empresa/sede.</param>
        /// <param name="toDatosDevueltosCertifModifFraVerifactu">parámetro objeto datos devueltos certificación modifcación factura verifactu.</param>
        /// <param name="tnLinea">parámetro entero de salida del número de línea.</param>
        /// <param name="tcMensajeError">parámetro caracter de salida del mensaje de error.</param>
        /// <returns>Devuelve un valor booleano indicando si se ha efectuado la operación correctamente.</returns>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuCrearRegistroEstVericer(obveVanFRA toFactura, ModoCertDTO toObjModoCertDTO
                                                                  , string tcAcuerdoFacturacion, string tcAcuerdoSistema, string tcNifEmp
                                                                  , DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu
                                                                  , out int tnLinea, out string tcMensajeError)
        {
            // The select result is stored here first and then overwritten by the insert result at
            // the end, so the returned value is the outcome of the INSERT.
            bool lbRetorno = true;
            tcMensajeError = string.Empty;
            // tnLinea stays 0 only if the method fails before the line number is computed. A
            // failure in the insert leaves the computed line in place, so callers should check the
            // return value and not tnLinea.
            tnLinea = 0;

            try
            {
                string lcInformeHusoHora, lcCsvLocal, lcFicheroIncidencias, lcNombreFichero;
                // The decimal count set for the session drives the format pattern used for every
                // amount below. For example, 2 builds "0.00" and 0 builds "0.".
                int lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                // Company and fiscal year come from session globals, not from parameters, so the
                // row is always written for the company and year active in the session.
                string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

                DataTable loTablaLineas = new DataTable();
                // This one parameter list serves both statements. At the select it holds only
                // these four key values, and the insert-only values are appended to it later.
                List<IQueryParams> loLisVariablesSql = new List<IQueryParams>
                        {
                            new QueryParams("@ejercicio", lcEjercicio, SqlDbType.Char),
                            new QueryParams("@empresa", lcEmpresa, SqlDbType.Char),
                            new QueryParams("@idfc", toObjModoCertDTO._Guid_Id, SqlDbType.Char),
                            new QueryParams("@numero", toObjModoCertDTO._Numero, SqlDbType.Char)
                        };

                // Because of GROUP BY, a document with no earlier rows gives an empty result
                // instead of one row with a NULL maximum, which is why the row count alone picks
                // the branch below.
                lbRetorno = SQLExecParams("select empresa, ejercicio, id_fc, max(linea) as maxlin from " + SQLDatabase("factucert", "estvericer") + " where empresa=@empresa and ejercicio=@ejercicio and id_fc=@idfc and numero=@numero" +
                                          " group by empresa, ejercicio, id_fc", ref loTablaLineas, loLisVariablesSql);

                if (loTablaLineas.Rows.Count > 0) //Ya existe el numero de documento para la empresa y ejercicio actual en la tabla EstVeriCer
                {
                    tnLinea = (Convert.ToInt32(loTablaLineas.Rows[0]["maxlin"])) + 1;
                }
                else
                {
                    // No earlier row for this document, so numbering starts at 1.
                    tnLinea = 1;
                }

                // The line table is released as soon as maxlin has been read and is not used
                // again.
                loTablaLineas._DisposeDatatable();

                // The time zone text is fetched once and stored in the husohora column.
                lcInformeHusoHora = FunctionsFactuCert._GetHusoHora();
                // xmlresp, csv and incidencia are written empty at creation; lcCsvLocal feeds both
                // xmlresp and csv.
                lcCsvLocal = string.Empty;
                lcFicheroIncidencias = string.Empty;

                // The company's guid_id is looked up by its code in the empresa table through
                // SQLValor with the GESTION argument, and stored as guid_emp.
                string lcGuidEmpresa = Convert.ToString(SQLValor("empresa", "codigo", lcEmpresa, "guid_id", "GESTION"));
                // A blank or null path is stored unchanged. Otherwise only the file name is kept,
                // so "C:\dir\fra.xml" becomes "fra.xml" in xml_ce.
                if (string.IsNullOrWhiteSpace(toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml))
                {
                    lcNombreFichero = toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml;
                }
                else
                {
                    lcNombreFichero = Path.GetFileName(toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml);
                }

                // Both status columns start at 0 for a new record.
                loLisVariablesSql.Add(new QueryParams("@estado", "0", SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@estadoadm", "0", SqlDbType.Int));
                // The invoice overload writes tiporeg "1", while the ticket overload writes "5".
                loLisVariablesSql.Add(new QueryParams("@tiporeg", "1", SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@cliente", toObjModoCertDTO._Cliente, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@nombre_cli", toObjModoCertDTO._NombreCli, SqlDbType.Char));
                // The line computed above is passed as text typed as Int, and it is the same value
                // returned through tnLinea.
                loLisVariablesSql.Add(new QueryParams("@linea", tnLinea.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@siiframod", toObjModoCertDTO._SiifraMod, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@siinumder", toObjModoCertDTO._SiiNumDer, SqlDbType.Char));
                // Amounts are rounded to the session decimals by the format string. For example,
                // 12.345 with 2 decimals becomes "12.35".
                loLisVariablesSql.Add(new QueryParams("@totaldoc", toObjModoCertDTO._TotalDoc.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@divisa", toObjModoCertDTO._Divisa, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@totaldiv", toObjModoCertDTO._TotalDiv.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                // The two agreement values are stored in the columns modautoriz and modautorif
                // (see the INSERT below), not in columns named after them.
                loLisVariablesSql.Add(new QueryParams("@acuerdofacturacion", tcAcuerdoFacturacion, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@acuerdosistema", tcAcuerdoSistema, SqlDbType.Char));
                // These numeric DTO fields are turned into text and sent typed as Int.
                loLisVariablesSql.Add(new QueryParams("@sistema", toObjModoCertDTO._Sistema.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@territorio", toObjModoCertDTO._Territorio.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@tipoenvio", toObjModoCertDTO._TipoEnvio.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@terminal", toObjModoCertDTO._Terminal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@guid_emp", lcGuidEmpresa, SqlDbType.Char));
                // The company NIF is normalised with NormalizarCaracteresNif before it is stored
                // in cif_emp.
                loLisVariablesSql.Add(new QueryParams("@cif_emp", brinoria.functions.FUNCTIONS.NormalizarCaracteresNif(tcNifEmp), SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@xml_ce", lcNombreFichero, SqlDbType.Char));
                // The DTO time is converted to DateTime and sent as day-first text to the second,
                // for example "05/03/2024 14:07:09".
                loLisVariablesSql.Add(new QueryParams("@fechareg", Convert.ToDateTime(toObjModoCertDTO._Hora).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                loLisVariablesSql.Add(new QueryParams("@husohora", lcInformeHusoHora, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@xmlresp", lcCsvLocal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@csv", lcCsvLocal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@incidencia", lcFicheroIncidencias, SqlDbType.Char));
                // Signature, fingerprint and series/number come from the data returned by the
                // certification step, not from the DTO.
                loLisVariablesSql.Add(new QueryParams("@firma", toDatosDevueltosCertifModifFraVerifactu._Firma, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@huella", toDatosDevueltosCertifModifFraVerifactu._HuellaEstVericer, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@serienumfi", toDatosDevueltosCertifModifFraVerifactu._NumSerieFactura, SqlDbType.Char));
                // For invoices, the operation date comes from the invoice's additional general
                // data. The ticket overload uses the header date for both dates.
                loLisVariablesSql.Add(new QueryParams("@fechaoper", Convert.ToDateTime(toFactura._DatosAdicionalesFactura._DatosGenerales._FechaOperacion).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                // The issue date is the invoice header date.
                loLisVariablesSql.Add(new QueryParams("@fechaexped", Convert.ToDateTime(toFactura._Cabecera._FechaFac).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                // The returned tax total and grand total are formatted to the session decimals,
                // just like the DTO totals.
                loLisVariablesSql.Add(new QueryParams("@cuotatotal", toDatosDevueltosCertifModifFraVerifactu._CuotaTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@importetot", toDatosDevueltosCertifModifFraVerifactu._ImporteTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@tipofactur", toDatosDevueltosCertifModifFraVerifactu._TipoFactura, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@encadena", toDatosDevueltosCertifModifFraVerifactu._Encadena, SqlDbType.Char));

                // Columns and values match by position: codigo_cli takes @cliente, modautoriz
                // takes @acuerdofacturacion and modautorif takes @acuerdosistema. Adding a column
                // means adding it at the same position in both lists and adding its parameter
                // above. This statement has no letra column.
                string lcSql = "INSERT INTO " + SQLDatabase("factucert", "estvericer") + @" 
                            (empresa, ejercicio, id_fc, estado, estadoadm, tiporeg, codigo_cli, nombre_cli, numero, linea, 
                            siiframod, siinumder, totaldoc, divisa, totaldiv, modautoriz, modautorif, 
                            sistema, territorio, tipoenvio, terminal, guid_emp, cif_emp, xml_ce, fechareg, 
                            husohora, xmlresp, csv, incidencia, firma, huella, serienumfi, fechaoper, fechaexped, cuotatotal, 
                            importetot, tipofactur, encadena) 
                            VALUES (
                            @empresa, @ejercicio, @idfc, @estado, @estadoadm, @tiporeg, @cliente, @nombre_cli, @numero, @linea,
                            @siiframod, @siinumder, @totaldoc, @divisa, @totaldiv, @acuerdofacturacion, @acuerdosistema,
                            @sistema, @territorio, @tipoenvio, @terminal, @guid_emp, @cif_emp, @xml_ce, @fechareg, 
                            @husohora, @xmlresp, @csv, @incidencia, @firma, @huella, @serienumfi, @fechaoper, @fechaexped, @cuotatotal,
                            @importetot, @tipofactur, @encadena )";
                // The list now holds the four key parameters plus all appended values, matching
                // every placeholder in the INSERT.
                lbRetorno = SQLExecParams(lcSql, loLisVariablesSql);

                // On failure, the message is copied from DB.Error_Message so the caller gets the
                // database error text.
                if (!lbRetorno)
                    tcMensajeError = DB.Error_Message;

                // The list is cleared once the insert has run; nothing reads it afterwards.
                loLisVariablesSql.Clear();
            }
            catch (Exception lexExcepcion)
            {
                // Any exception, including a failed date or number conversion, becomes a false
                // return with its message, and Registrar_Error records it.
                tcMensajeError = lexExcepcion.Message;
                lbRetorno = false;

                Registrar_Error(lexExcepcion);
            }

            return lbRetorno;
        }

        /// <summary>
        /// Crear un registro en la tabla ESTVERICER. Modificacion Ticket.
        /// </summary>
        /// <param name="toTicket">parámetro tpv venta.</param>
        /// <param name="toObjModoCertDTO">parámetro objeto modo certificación DTO.</param>
        /// <param name="tcAcuerdoFacturacion">parámetro caracter del acuerdo de facturación.</param>
        /// <param name="tcAcuerdoSistema">parámetro caracter del acuerdo del sistema.</param>
        /// <param name="tcNifEmp">parámetro caracter del NIF de la empresa/sede.</param>
        /// <param name="toDatosDevueltosCertifModifFraVerifactu">parámetro objeto datos devueltos certificación modifcación factura verifactu.</param>
        /// <param name="tnLinea">parámetro entero de salida del número de línea.</param>
        /// <param name="tcMensajeError">parámetro caracter de salida del mensaje de error.</param>
        /// <returns>Devuelve un valor booleano indicando si se ha efectuado la operación correctamente.</returns>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuCrearRegistroEstVericer(obveVanTPV toTicket, ModoCertDTO toObjModoCertDTO
                                                                  , string tcAcuerdoFacturacion, string tcAcuerdoSistema, string tcNifEmp
                                                                  , DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu
                                                                  , out int tnLinea, out string tcMensajeError)
        {
            //Creamos un registro en la tabla ESTVERICER con la informacion del modo certificación técnica tramitada
            bool lbRetorno = true;
            // The error text starts empty so callers can read it even when the method succeeds.
            tcMensajeError = string.Empty;
            // As in the invoice overload, tnLinea is 0 only when failure comes before the line
            // number is computed.
            tnLinea = 0;

            try
            {
                string lcInformeHusoHora, lcCsvLocal, lcFicheroIncidencias, lcNombreFichero;
                // The decimal count sets the number of decimals for every amount formatted below.
                int lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
                // Company and year are taken from the session, not from the ticket.
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

                DataTable loTablaLineas = new DataTable();
                // Unlike the invoice overload, the key includes the document letter, so line
                // numbering restarts for each letter and number pair.
                List<IQueryParams> loLisVariablesSql = new List<IQueryParams>
                        {
                            new QueryParams("@ejercicio", lcEjercicio, SqlDbType.Char),
                            new QueryParams("@empresa", lcEmpresa, SqlDbType.Char),
                            new QueryParams("@idfc", toObjModoCertDTO._Guid_Id, SqlDbType.Char),
                            new QueryParams("@numero", toObjModoCertDTO._Numero, SqlDbType.Char),
                            new QueryParams("@letra", toObjModoCertDTO._Letra, SqlDbType.Char)
                        };

                //COMPROBAMOS
                lbRetorno = SQLExecParams("select empresa, ejercicio, id_fc, max(linea) as maxlin from " + SQLDatabase("factucert", "estvericer") + " where empresa=@empresa and ejercicio=@ejercicio and id_fc=@idfc and numero=@numero and letra=@letra" + " group by empresa, ejercicio, id_fc", ref loTablaLineas, loLisVariablesSql);

                // The letter is also part of the select filter, so rows of another letter with the
                // same number do not raise the line count.
                if (loTablaLineas.Rows.Count > 0) //Ya existe la letra/número de documento para la empresa y ejercicio actual en la tabla EstVeriCer
                {
                    tnLinea = (Convert.ToInt32(loTablaLineas.Rows[0]["maxlin"])) + 1;
                }
                else
                {
                    // First record for this letter and number.
                    tnLinea = 1;
                }

                // The table is released once the line number is known.
                loTablaLineas._DisposeDatatable();

                // The time zone text goes into husohora, and the CSV and incidence fields are
                // stored empty.
                lcInformeHusoHora = FunctionsFactuCert._GetHusoHora();
                lcCsvLocal = string.Empty;
                lcFicheroIncidencias = string.Empty;

                // The company guid is resolved by code, as in the invoice overload.
                string lcGuidEmpresa = Convert.ToString(SQLValor("empresa", "codigo", lcEmpresa, "guid_id", "GESTION"));
                // A blank path is stored as-is; otherwise only the file name goes into xml_ce.
                if (string.IsNullOrWhiteSpace(toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml))
                {
                    lcNombreFichero = toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml;
                }
                else
                {
                    lcNombreFichero = Path.GetFileName(toDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml);
                }

                loLisVariablesSql.Add(new QueryParams("@estado", "0", SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@estadoadm", "0", SqlDbType.Int));
                // Ticket modifications are written with tiporeg "5".
                loLisVariablesSql.Add(new QueryParams("@tiporeg", "5", SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@cliente", toObjModoCertDTO._Cliente, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@nombre_cli", toObjModoCertDTO._NombreCli, SqlDbType.Char));
                // The new line number is sent as text typed as Int.
                loLisVariablesSql.Add(new QueryParams("@linea", tnLinea.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@siiframod", toObjModoCertDTO._SiifraMod, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@siinumder", toObjModoCertDTO._SiiNumDer, SqlDbType.Char));
                // Totals are rounded to the session decimals. For example, 7.5 with 2 decimals
                // becomes "7.50".
                loLisVariablesSql.Add(new QueryParams("@totaldoc", toObjModoCertDTO._TotalDoc.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@divisa", toObjModoCertDTO._Divisa, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@totaldiv", toObjModoCertDTO._TotalDiv.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                // The agreement values land in modautoriz and modautorif.
                loLisVariablesSql.Add(new QueryParams("@acuerdofacturacion", tcAcuerdoFacturacion, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@acuerdosistema", tcAcuerdoSistema, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@sistema", toObjModoCertDTO._Sistema.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@territorio", toObjModoCertDTO._Territorio.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@tipoenvio", toObjModoCertDTO._TipoEnvio.ToString().Trim(), SqlDbType.Int));
                loLisVariablesSql.Add(new QueryParams("@terminal", toObjModoCertDTO._Terminal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@guid_emp", lcGuidEmpresa, SqlDbType.Char));
                // The NIF is normalised before it is stored.
                loLisVariablesSql.Add(new QueryParams("@cif_emp", brinoria.functions.FUNCTIONS.NormalizarCaracteresNif(tcNifEmp), SqlDbType.Char));
                // Only the file name, or the blank value, reaches xml_ce.
                loLisVariablesSql.Add(new QueryParams("@xml_ce", lcNombreFichero, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@fechareg", Convert.ToDateTime(toObjModoCertDTO._Hora).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                loLisVariablesSql.Add(new QueryParams("@husohora", lcInformeHusoHora, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@xmlresp", lcCsvLocal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@csv", lcCsvLocal, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@incidencia", lcFicheroIncidencias, SqlDbType.Char));
                // Signature, fingerprint and series/number come from the returned certification
                // data.
                loLisVariablesSql.Add(new QueryParams("@firma", toDatosDevueltosCertifModifFraVerifactu._Firma, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@huella", toDatosDevueltosCertifModifFraVerifactu._HuellaEstVericer, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@serienumfi", toDatosDevueltosCertifModifFraVerifactu._NumSerieFactura, SqlDbType.Char));
                // Tickets have a single header date, so it is written as both the operation date
                // and the issue date.
                loLisVariablesSql.Add(new QueryParams("@fechaoper", Convert.ToDateTime(toTicket._Cabecera._Fecha).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                loLisVariablesSql.Add(new QueryParams("@fechaexped", Convert.ToDateTime(toTicket._Cabecera._Fecha).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                // The returned tax and grand totals use the same decimal formatting.
                loLisVariablesSql.Add(new QueryParams("@cuotatotal", toDatosDevueltosCertifModifFraVerifactu._CuotaTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@importetot", toDatosDevueltosCertifModifFraVerifactu._ImporteTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loLisVariablesSql.Add(new QueryParams("@tipofactur", toDatosDevueltosCertifModifFraVerifactu._TipoFactura, SqlDbType.Char));
                loLisVariablesSql.Add(new QueryParams("@encadena", toDatosDevueltosCertifModifFraVerifactu._Encadena, SqlDbType.Char));

                // This INSERT adds letra between numero and linea, fed by the @letra parameter
                // added to the list at the start.
                string lcSql = "INSERT INTO " + SQLDatabase("factucert", "estvericer") + @" 
                            (empresa, ejercicio, id_fc, estado, estadoadm, tiporeg, codigo_cli, nombre_cli, numero, letra, linea, 
                            siiframod, siinumder, totaldoc, divisa, totaldiv, modautoriz, modautorif, 
                            sistema, territorio, tipoenvio, terminal, guid_emp, cif_emp, xml_ce, fechareg, 
                            husohora, xmlresp, csv, incidencia, firma, huella, serienumfi, fechaoper, fechaexped, cuotatotal, 
                            importetot, tipofactur, encadena) 
                            VALUES (
                            @empresa, @ejercicio, @idfc, @estado, @estadoadm, @tiporeg, @cliente, @nombre_cli, @numero, @letra, @linea,
                            @siiframod, @siinumder, @totaldoc, @divisa, @totaldiv, @acuerdofacturacion, @acuerdosistema,
                            @sistema, @territorio, @tipoenvio, @terminal, @guid_emp, @cif_emp, @xml_ce, @fechareg, 
                            @husohora, @xmlresp, @csv, @incidencia, @firma, @huella, @serienumfi, @fechaoper, @fechaexped, @cuotatotal,
                            @importetot, @tipofactur, @encadena )";
                // The return value reflects only this insert.
                lbRetorno = SQLExecParams(lcSql, loLisVariablesSql);

                // On failure, the database error text is handed back to the caller.
                if (!lbRetorno)
                    tcMensajeError = DB.Error_Message;

                loLisVariablesSql.Clear();
            }
            catch (Exception lexExcepcion)
            {
                // Exceptions are turned into a false return plus message and passed to
                // Registrar_Error.
                tcMensajeError = lexExcepcion.Message;
                lbRetorno = false;

                Registrar_Error(lexExcepcion);
            }

            return lbRetorno;
        }

        /// <summary>
        /// Actualizar el registro en la tabla FCFACTUVEN. Modificacion Factura.
        /// </summary>
        /// <param name="tcEjercicio">Ejercicio de la factura a actualizar.</param>
        /// <param name="tcEmpresa">Empresa de la factura a actualizar.</param>
        /// <param name="tcFactura">Número de la factura a actualizar.</param>
        /// <param name="tcMensajeError">Variable en la que destinar el mensaje de error.</param>
        /// <returns>Devuelve un valor booleano informando si se ha actualizado la información en base de datos.</returns>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuActualizarRegistroFcFactuven(string tcEjercicio, string tcEmpresa, string tcFactura
                                                                       , out string tcMensajeError)
        {
            // Unlike the insert methods, company and year are given by the caller here, so they
            // must match the values the matching estvericer row was written with.
            bool lbRetorno = true;
            string lcSql = string.Empty;
            tcMensajeError = string.Empty;

            try
            {
                // The three key values are passed as Char parameters.
                List<IQueryParams> loLisVariablesSql = new List<IQueryParams>
                        {
                            new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                            new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                            new QueryParams("@factura", tcFactura, SqlDbType.Char)
                        };

                // The invoice row is matched by company, year and number, and both its status and
                // modification flag are set to 1. Every row matching that key is changed.
                lcSql = "UPDATE " + SQLDatabase("FACTUCERT", "FCFACTUVEN") + " SET ESTADO=1, MODIFICADO=1 " +
                        "WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@factura";
                // The success flag returned is the result of this single UPDATE.
                lbRetorno = SQLExecParams(lcSql, loLisVariablesSql);

                // The database error text is copied only when the update reports failure.
                if (!lbRetorno)
                    tcMensajeError = DB.Error_Message;

                // The parameter list is cleared after the statement has run.
                loLisVariablesSql.Clear();
            }
            catch (Exception lexExcepcion)
            {
                // An exception gives a false return with its message, and Registrar_Error records
                // it; nothing is rethrown.
                tcMensajeError = lexExcepcion.Message;
                lbRetorno = false;

                Registrar_Error(lexExcepcion);
            }

            return lbRetorno;
        }

        /// <summary>
        /// Actualizar el registro en la tabla FCTICKETS. Modificacion Ticket.
        /// </summary>
        /// <param name="tcEjercicio">Ejercicio de la factura a actualizar.</param>
        /// <param name="tcEmpresa">Empresa de la factura a actualizar.</param>
        /// <param name="tcNumero">Número del documento a actualizar.</param>
        /// <param name="tcLetra">Letra del documento a actualizar.</param>
        /// <param name="tcMensajeError">Variable en la que destinar el mensaje de error.</param>
        /// <returns>Devuelve un valor booleano informando si se ha actualizado la informacion en base de datos.</returns>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuActualizarRegistroFcTickets(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra
                                                                      , out string tcMensajeError)
        {
            // Starts as success; only the UPDATE result or a caught exception changes it.
            bool lbRetorno = true;
            string lcSql = string.Empty;
            tcMensajeError = string.Empty;

            try
            {
                // The ticket key adds the letter to company, year and number.
                List<IQueryParams> loLisVariablesSql = new List<IQueryParams>
                        {
                            new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                            new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                            new QueryParams("@numero", tcNumero, SqlDbType.Char),
                            new QueryParams("@letra", tcLetra, SqlDbType.Char)
                        };

                // Both flags are set to 1 on the ticket row matched by company, year, number and
                // letter, the same key that ticket line numbering in estvericer uses.
                lcSql = "UPDATE " + SQLDatabase("FACTUCERT", "FCTICKETS") + " SET ESTADO=1, MODIFICADO=1 " +
                        "WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND NUMERO=@numero AND LETRA=@letra";
                // The returned flag comes straight from this UPDATE.
                lbRetorno = SQLExecParams(lcSql, loLisVariablesSql);

                // On failure, the caller receives DB.Error_Message.
                if (!lbRetorno)
                    tcMensajeError = DB.Error_Message;

                loLisVariablesSql.Clear();
            }
            catch (Exception lexExcepcion)
            {
                // Exceptions become a false return with the message, and Registrar_Error records
                // them.
                tcMensajeError = lexExcepcion.Message;
                lbRetorno = false;

                Registrar_Error(lexExcepcion);
            }

            return lbRetorno;
        }
    }
}
