/*
 * Builds a DataTable of invoice or ticket certification records, joined with company, client,
 * delivery-note, cash-sale and fiscal-id data, then corrects each row with later values. Only the
 * main query uses the caller's filter and parameters; the follow-up queries per row build their
 * filters from that row's empresa, numero, ejercicio and, for tickets, letra. Each row may get tax
 * fields from two tax tables (invoices only), the newest tiporeg and cif_emp from the status
 * table, and the newest time plus a JSON list of changed fields from the modification table.
 */
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public DataTable ObtenerModifDocuCertifVerifactu(TipoDocumentoCertificar teTipoDocumento, List<IQueryParams> toParams, string tcWhere)
        {
            // An empty or whitespace filter adds no WHERE clause; any other text is prefixed with
            // " WHERE " and appended at the very end of the main query.
            tcWhere = string.IsNullOrWhiteSpace(tcWhere) ? "" : " WHERE " + tcWhere;
            // Factura reads the invoice table; every other document type reads the ticket table.
            string tabla = teTipoDocumento == TipoDocumentoCertificar.Factura ? "FCFACTUVEN" : "FCTICKETS";
            // Only the ticket branch selects letra, so row["letra"] exists only for tickets and is
            // read only in the ticket branch below.
            string letraCampoSelect = teTipoDocumento == TipoDocumentoCertificar.Factura ? "" : ", a.letra";

            // Tickets get a 16-space modautorif placeholder so both document types return the same
            // column set.
            string modAutorifNulo = teTipoDocumento == TipoDocumentoCertificar.Factura ? ", a.modautorif" : ", space(16) as modautorif";

            string joinAlbaran = string.Empty;
            if (teTipoDocumento == TipoDocumentoCertificar.Factura)
            {
                // For invoices, at most one delivery note is joined, picked by @empresa and
                // @numero, so toParams must supply both parameters. TOP 1 stops an invoice with
                // several notes from producing duplicate rows.
                joinAlbaran = $@" INNER JOIN(SELECT TOP 1 EMPRESA, FACTURA, NUMERO, LETRA FROM { SQLDatabase("GESTION", "c_albven")} 
                        where empresa = @empresa and factura = @numero) as z on a.EMPRESA = z.EMPRESA AND a.numero = z.factura ";
            }
            else
            {
                // For tickets, notes are matched on empresa, numero and letra with no TOP, so each
                // matching note yields its own row.
                joinAlbaran = $" INNER JOIN { SQLDatabase("GESTION", "c_albven")} z on a.EMPRESA = z.EMPRESA AND a.numero = z.numero and a.letra=z.letra ";
            }

            // The sii columns start as empty or 0.00 placeholders that the invoice loop
            // overwrites. The CONTADO join depends on the alias z from joinAlbaran. COALESCE gives
            // id_fiscal 0 and empty cash-sale fields when there is no match.
            string sql = $@"SELECT a.empresa, a.ejercicio, a.numero {letraCampoSelect}, a.hora, a.sistema, 
                            a.husohora, a.cliente, a.estado, a.guid_id, c.apellido AS razon_social, c.nombre as nombre_empresa, 
                            b.tiporeg, b.cif_emp, a.modautoriz{modAutorifNulo}, '' AS siidescope, '' AS siiorimot, '' AS siicanosu, 0.00 AS siicasuex, '' AS siiexenta, 
                            d.contado, c.m_nombre2, d.nombre, d.nombre2, d.cif, COALESCE(f.id_fiscal,0) AS id_fiscal, d.pais, 
                            COALESCE(e.nombre, '') as NOMBRE_CONTADO,
                            COALESCE(e.cif, '') as CIF_CONTADO,
                            COALESCE(e.pais, '') as PAIS_CONTADO
                            FROM {SQLDatabase(FACTUCERT._NombreAddOn, tabla)} a 
                            INNER JOIN {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} b ON a.guid_id = b.id_fc 
                            INNER JOIN {SQLDatabase("GESTION", "MODCONFI")} c ON a.empresa = c.empresa 
                            INNER JOIN {SQLDatabase("GESTION", "CLIENTES")} d ON a.cliente = d.codigo 
                            {joinAlbaran}
                            LEFT JOIN {SQLDatabase("GESTION", "CONTADO")} e ON z.empresa = e.empresa AND z.numero = e.numero AND z.letra = e.LETRA 
                            LEFT JOIN {SQLDatabase("GESTION", "MODIDFIS")} f ON d.codigo = f.cuenta {tcWhere}";

            DataTable dtDatos = new DataTable();
            // The caller's parameters are passed only to this query. The follow-up queries embed
            // row values through SQLString instead.
            SQLExecParams(sql, ref dtDatos, toParams);
            if (dtDatos != null && dtDatos.Rows.Count > 0)
            {
                // This filter for the status lookup below is 1 for invoices and 4 for tickets.
                int tiporeg = teTipoDocumento == TipoDocumentoCertificar.Factura ? 1 : 4;

                foreach (DataRow row in dtDatos.Rows)
                {
                    if (teTipoDocumento == TipoDocumentoCertificar.Factura)
                    {
                        // If IVAREPER has a row for this invoice, its first row fills the five sii
                        // columns.
                        sql = $"SELECT * FROM {SQLDatabase("GESTION", "IVAREPER")} WHERE empresa = {SQLString(row["empresa"].ToString())} AND numfra = {SQLString(row["numero"].ToString())}";

                        var dtSiiRe = new DataTable();
                        SQLExec(sql, ref dtSiiRe);
                        if (dtSiiRe != null && dtSiiRe.Rows.Count > 0)
                        {
                            row["siidescope"] = dtSiiRe.Rows[0]["siidescope"];
                            row["siiorimot"] = dtSiiRe.Rows[0]["siiorimot"];
                            row["siicanosu"] = dtSiiRe.Rows[0]["siicanosu"];
                            row["siicasuex"] = dtSiiRe.Rows[0]["siicasuex"];
                            row["siiexenta"] = dtSiiRe.Rows[0]["siiexenta"];
                        }

                        // IVA_EXEN is read after IVAREPER, so when both have a row, the exemption
                        // values overwrite the ones just copied.
                        sql = $"SELECT * FROM {SQLDatabase("GESTION", "IVA_EXEN")} WHERE empresa = {SQLString(row["empresa"].ToString())} AND factura = {SQLString(row["numero"].ToString())}";

                        dtSiiRe = new DataTable();
                        SQLExec(sql, ref dtSiiRe);
                        if (dtSiiRe != null && dtSiiRe.Rows.Count > 0)
                        {
                            row["siidescope"] = dtSiiRe.Rows[0]["siidescope"];
                            row["siiorimot"] = dtSiiRe.Rows[0]["siiorimot"];
                            row["siicanosu"] = dtSiiRe.Rows[0]["siicanosu"];
                            row["siicasuex"] = dtSiiRe.Rows[0]["siicasuex"];
                            row["siiexenta"] = dtSiiRe.Rows[0]["siiexenta"];
                        }
                    }

                    // This letra condition stays empty for invoices and is reused in both of the
                    // following queries.
                    string letra = string.Empty;
                    if (teTipoDocumento == TipoDocumentoCertificar.Ticket)
                    {
                        letra = $" AND letra={SQLString(Convert.ToString(row["letra"]))} ";
                    }

                    // Sorting by linea descending puts the highest line first. With no match, the
                    // row keeps the tiporeg and cif_emp from the main ESTVERICER join.
                    sql = $@"SELECT tiporeg, cif_emp FROM {SQLDatabase("FACTUCERT", "ESTVERICER")} 
                                    WHERE empresa = {SQLString(row["empresa"].ToString())} AND numero = {SQLString(row["numero"].ToString())} AND ejercicio = {SQLString(row["ejercicio"].ToString())} {letra} 
                                    AND tiporeg = {Convert.ToString(tiporeg)} 
                                    ORDER BY linea DESC ";
                    var dtBaja = new DataTable();
                    SQLExec(sql, ref dtBaja);
                    if (dtBaja != null && dtBaja.Rows.Count > 0)
                    {
                        row["tiporeg"] = dtBaja.Rows[0]["tiporeg"];
                        row["cif_emp"] = dtBaja.Rows[0]["cif_emp"];
                    }

                    // tipo_doc is 1 for invoices and 2 for tickets. Sorting by MODIFICADO
                    // descending makes the newest modification come first.
                    sql = $@"SELECT hora, husohora, datosmod FROM {SQLDatabase("FACTUCERT", "MODOCERT")} 
                                        WHERE tipo_doc={(teTipoDocumento == TipoDocumentoCertificar.Factura ? "1" : "2")} 
                                        AND empresa = {SQLString(row["empresa"].ToString())} AND numero = {SQLString(row["numero"].ToString())} AND ejercicio = {SQLString(row["ejercicio"].ToString())} {letra} 
                                        ORDER BY MODIFICADO DESC ";
                    var dtDatosModif = new DataTable();
                    SQLExec(sql, ref dtDatosModif);
                    if (dtDatosModif != null && dtDatosModif.Rows.Count > 0)
                    {
                        row["hora"] = dtDatosModif.Rows[0]["hora"];
                        row["husohora"] = dtDatosModif.Rows[0]["husohora"];
                        // hora and husohora are already replaced at this point. A null datosmod
                        // leaves every other column as loaded.
                        if(dtDatosModif.Rows[0]["datosmod"] != DBNull.Value)
                        {
                            // datosmod holds a JSON array. Items are applied in list order, so if
                            // two items change the same field, the later one wins.
                            List<DatosModificadosCertificacionVerifactu> datosModificadosVerifactu =  JsonConvert.DeserializeObject <List<DatosModificadosCertificacionVerifactu>>(dtDatosModif.Rows[0]["datosmod"].ToString());
                            foreach (DatosModificadosCertificacionVerifactu item in datosModificadosVerifactu)
                            {
                                switch (item.DatoModificado)
                                {
                                    case DatoModificadoVeriFactu.Empresa_Razon_Social:
                                        row["razon_social"] = item.ValorModificacion;
                                        break;
                                    case DatoModificadoVeriFactu.Empresa_Nombre:
                                        row["nombre_empresa"] = item.ValorModificacion;
                                        break;
                                    case DatoModificadoVeriFactu.Empresa_NIF:
                                        row["cif_emp"] = item.ValorModificacion;
                                        break;
                                    // Client changes go to both the client column and the matching
                                    // cash-sale column, so either column shows the changed value.
                                    case DatoModificadoVeriFactu.Cliente_NIF:
                                        row["cif"] = item.ValorModificacion;
                                        row["cif_contado"] = item.ValorModificacion;
                                        break;
                                    case DatoModificadoVeriFactu.Cliente_Nombre:
                                        row["nombre"] = item.ValorModificacion;
                                        row["nombre_contado"] = item.ValorModificacion;
                                        break;
                                    case DatoModificadoVeriFactu.Cliente_Pais:
                                        row["pais"] = item.ValorModificacion;
                                        row["pais_contado"] = item.ValorModificacion;
                                        break;
                                    case DatoModificadoVeriFactu.Cliente_Tipo_Identificacion_Fiscal:
                                        // The value is stored as given and replaces the COALESCE
                                        // default of 0.
                                        row["id_fiscal"] = item.ValorModificacion;
                                        break;
                                    // Any other kind of changed field leaves the row as it is.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // Returns the main query's rows with every override applied, or an empty table when
            // nothing matched.
            return dtDatos;
        }
    }
}
