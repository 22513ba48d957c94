/*
 * Reads VAT data for invoices from the database. It checks whether a VAT type is configured for a
 * company in MODTIPO, optionally limited to certain models, and it reads the IVAREPER rows of
 * GESTION for an invoice number and company. GetRegistrosIvaReper folds those rows into one
 * dictionary of totals. ObtenerRegistrosIvareper returns them as a table whose amount columns
 * depend on whether the document currency matches the company currency. Each method builds its own
 * query, runs it through DB with bound parameters, and then either disposes or returns its table,
 * so nothing is shared between calls.
 */
#region Using
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;

#endregion

namespace Brinoria.contabilidad.DataAccess.Clases
{
    public class DatosAdicionalesFacturaDA : BaseDA, Brinoria.contabilidad.DataAccess.Interfaz.IDatosAdicionalesFacturaDA, brinoria.interficies.IBaseDA
    {
        public bool TieneTipoIvaConfiguradoEnModelo(string empresa, string tipoIva, string tipoConfiguracion, List<string> listaTipoModelos = null)
        {
            // Returns false without querying when the VAT type or the configuration type is empty;
            // an empty company is still queried.
            bool llResult = false;
            if (string.IsNullOrEmpty(tipoIva) || string.IsNullOrEmpty(tipoConfiguracion))
            {
                return llResult;
            }

            List<DB.QueryParams> qpParametros = new List<DB.QueryParams> {
                new DB.QueryParams("@empresa", Convert.ToString(empresa), SqlDbType.Char),
                new DB.QueryParams("@tipoIva", Convert.ToString(tipoIva), SqlDbType.Char),
                new DB.QueryParams("@tipoConf", Convert.ToString(tipoConfiguracion), SqlDbType.Char)
            };

            string lcConsulta = "SELECT tipo_iva FROM " + DB.SQLDatabase("MODTIPO") + @"
                              WHERE empresa = @empresa AND tipo_iva = @tipoIva AND tipo = @tipoConf";

            // Model codes are inlined through DB.SQLString rather than bound, and are joined by OR
            // inside one parenthesised group. For two models X and Y the suffix is " AND (modelo =
            // X OR modelo = Y)". A null or empty list adds no model condition.
            if (listaTipoModelos != null && listaTipoModelos.Count() > 0) 
            {
                string lcFiltroModTipo = "";
                foreach (var loTipoModelo in listaTipoModelos)
                {
                    lcFiltroModTipo += string.IsNullOrWhiteSpace(lcFiltroModTipo) ? " AND (modelo = " : " OR modelo = ";
                
                    lcFiltroModTipo += DB.SQLString(loTipoModelo);
                }

                lcFiltroModTipo += ")";
                lcConsulta += lcFiltroModTipo;
            }      

            DataTable loDT = new DataTable();
            DB.SQLExecParams(lcConsulta, ref loDT, qpParametros);
            // Only the first column of the first row is checked: the result is true when it holds
            // a non-blank VAT type, and false when no rows come back.
            if (loDT != null && loDT.Rows.Count > 0)
            {
                llResult = !string.IsNullOrWhiteSpace(loDT.Rows[0][0].ToString().Trim());
            }

            FUNCTIONS._DisposeDatatable(ref loDT);
            return llResult;
        }

        public Dictionary<string, object> GetRegistrosIvaReper(string empresa, string numFra, List<string> tiposIva)
        {
            // Null comes back for a blank invoice number, on no rows, on an error, and when the
            // filter excludes every row.
            if (string.IsNullOrWhiteSpace(numFra))
            {
                return null;
            }

            DataTable loDt = new DataTable();
            try
            {
                string query = "SELECT * FROM " + SQLDatabase("GESTION", "IVAREPER") + " WHERE NUMFRA = @numFra AND EMPRESA = @empresa";

                List<DB.QueryParams> lqParametros = new List<DB.QueryParams> {
                    new DB.QueryParams("@numFra", numFra, SqlDbType.Char),
                    new DB.QueryParams("@empresa", empresa, SqlDbType.Char)
                };

                if (DB.SQLExecParams(query, ref loDt, lqParametros) && loDt.Rows.Count > 0)
                {
                    List<string> lcColumnas = new List<string>() { "BIMPO", "PORCEN_IVA", "IVA", "RECARGO", "BIMPODIV", "IVADIV", "RECDIV" };
                    Dictionary<string, object> dicRetorno = new Dictionary<string, object>();
                    int liFilasValidas = 0;

                    // With a non-empty tiposIva, a row whose table lacks a TIPO_IVA column is also
                    // left out, not only rows of the listed types.
                    foreach (DataRow loRow in loDt.Rows)
                    {
                        // Si no hay filtro o el tipo de IVA de la fila no está en la lista, se suma
                        if (tiposIva == null || tiposIva.Count == 0 || (loRow.Table.Columns.Contains("TIPO_IVA") && loRow["TIPO_IVA"] != null && !tiposIva.Contains(loRow["TIPO_IVA"].ToString())))
                        {
                            foreach (string lcCampo in lcColumnas)
                            {
                                // Missing columns and DBNull values are skipped, so a key appears
                                // only if at least one counted row has a value for it.
                                if (loRow.Table.Columns.Contains(lcCampo))
                                {
                                    object loValor = loRow[lcCampo];
                                    if (loValor != System.DBNull.Value)
                                    {
                                        // Determinar la clave en el diccionario resultado
                                        string lcClaveRetorno = lcCampo == "PORCEN_IVA" ? "TPCIVA" : lcCampo;

                                        // Amounts add up across rows, while PORCEN_IVA, stored as
                                        // TPCIVA, is overwritten each time so the last counted row
                                        // wins. For example, rows with BIMPO 100 and 50 and
                                        // PORCEN_IVA 21 and 10 give BIMPO 150 and TPCIVA 10.
                                        decimal lnPrevio = dicRetorno.ContainsKey(lcClaveRetorno) ? Convert.ToDecimal(dicRetorno[lcClaveRetorno]) : 0m;
                                        decimal lnActual = Convert.ToDecimal(loValor);

                                        // Sumar valores numéricos (el porcentaje no se suma)
                                        lnPrevio = lcClaveRetorno == "TPCIVA" ? lnActual : lnPrevio + lnActual;

                                        dicRetorno[lcClaveRetorno] = lnPrevio;
                                    }
                                }
                            }
                            liFilasValidas++;
                        }
                    }

                    // A row counts as valid even when all its values were DBNull, so an empty
                    // dictionary can be returned.
                    return liFilasValidas > 0 ? dicRetorno : null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and end in null after the finally block disposes the table.
                Registrar_Error(ex);
            }
            finally
            {
                FUNCTIONS._DisposeDatatable(ref loDt);
            }
            return null;
        }

        public System.Data.DataTable ObtenerRegistrosIvareper(ref System.Data.DataTable dtDatos, string empresa, string numFra, string divisa, string divisaEmpresa)
        {
            
            // Ajustar campos en función de la divisa de la empresa vs la divisa del documento
            String lcCampoBaseImponible = "BIMPO AS BASEIVA";
            String lcCampoImpIvaRec = "IVA AS IMPIVA, RECARGO AS IMPREC";

            // The column names in the result differ by branch. When the currencies match they are
            // BASEIVA, IMPIVA and IMPREC; otherwise the currency columns come back as BIMPO, IVA
            // and RECARGO. Callers reading the table need to handle both sets.
            if (divisa != divisaEmpresa)
            {
                lcCampoBaseImponible = "BIMPODIV AS BIMPO";
                lcCampoImpIvaRec = "IVADIV AS IVA, RECDIV AS RECARGO";
            }

            // Rows are also filtered by DIVISA equal to the document currency passed in.
            String query = @"SELECT EMPRESA, NUMFRA, TIPO_IVA AS CODIGO, " + lcCampoBaseImponible + ", " + lcCampoImpIvaRec + @" FROM " + DB.SQLDatabase("GESTION", "IVAREPER") + @" WHERE EMPRESA = @empresa AND NUMFRA = @numFra AND DIVISA = @divisa";

            List<DB.QueryParams> lsParams = new List<DB.QueryParams> { 
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@numFra", numFra, SqlDbType.Char),
                new DB.QueryParams("@divisa", divisa, SqlDbType.Char),
            };

            try
            {
                // The caller's table is returned on every path; on no rows or a logged error it
                // comes back as SQLExecParams left it.
                if (DB.SQLExecParams(query, ref dtDatos, lsParams) && dtDatos.Rows.Count > 0)
                {
                    return dtDatos;
                }
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }

            return dtDatos;
        }
    }
}
