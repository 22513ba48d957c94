/*
 * Answers, for a billing series code, whether it is still referenced by clients, by company,
 * point-of-sale or billing configuration, or by invoices and other tax records, and provides
 * deletion and lookup queries for the series and its rectification models. Each method builds SQL
 * text by joining table names from DB.SQLDatabase with values quoted through DB.SQLString. It runs
 * the text with DB.SQLExec into a DataTable and reduces the rows to a boolean or returns the
 * table. Several invoice checks return false without querying when the code is blank or the global
 * wl_serfact flag is false. The class declares no fields of its own.
 */
using System;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;

namespace brinoria.docsven.DataAccess
{
    /// <summary>
    ///  Acceso a datos de las series (letras) de facturación.
    /// </summary>
    public class LetrasDA : BaseDA, ILetrasDA
    {

        #region Metodos de comprobacion
        /// <summary>
        ///  Devuelve si el codigo de serie está asignado a algún cliente.
        /// </summary>
        public bool ExisteSerieClientes(string tcCodigo)
        {
            string lcSentencia = string.Empty;
            int nRegistros = 0;

            // Two counts are stacked with union all, each filling one column and zeroing the
            // other, and the outer sum folds them into one row. For example, 2 clients with the
            // code as default series and 1 with it as rectification series give defecto 2 and
            // rectifica 1.
            lcSentencia = " " +
                            "select sum(defecto) as defecto, sum(rect) as rectifica from\r\n" +
                            "(\r\n" +
                                "select count(*) as defecto, 0 as rect from " + DB.SQLDatabase("GESTION", "clientes") + " where LETDEFVEN = " + DB.SQLString(tcCodigo) + "\r\n" +
                                "union all\r\n" +
                                "select 0 as defecto, count(*) as rect from " + DB.SQLDatabase("GESTION", "clientes") + " where LETDEFRECT = " + DB.SQLString(tcCodigo) + "\r\n" +
                            ") as tabla";

            System.Data.DataTable ltDatos = new System.Data.DataTable();

            // If the query fails or returns no rows, nRegistros stays 0 and the series is reported
            // as unused by clients.
            if (DB.SQLExec(lcSentencia, ref ltDatos) && ltDatos != null && ltDatos.Rows.Count > 0)
            {
                // Adds both columns, so the 2 + 1 example gives 3 and the method returns true. A
                // client holding the code in both columns is counted twice, which does not change
                // the boolean result.
                nRegistros = Convert.ToInt32(ltDatos.Rows[0]["defecto"]) + Convert.ToInt32(ltDatos.Rows[0]["rectifica"]);
            }

            // The table is released here on every path before the count is tested.
            FUNCTIONS._DisposeDatatable(ltDatos);

            return nRegistros > 0;
        }

        /// <summary>
        ///  Devuelve si el codigo de serie está asignado en la configuración de la empresa.
        /// </summary>
        public bool ExisteSerieEmpresa(string tcCodigo)
        {
            string lcSentencia = string.Empty;
            int nRegistros = 0;

            // Five union all branches each count one configuration column and leave the other four
            // at 0. LETRA, ALBFADI and LETRARECT come from the company table, SERIEFACT from the
            // point-of-sale configuration, and LETRACUOTAS from factucnf. The outer sum turns them
            // into a single row of five totals.
            lcSentencia = " " +
                            "select sum(letra) as letra, sum(albfadi) as albfadi, sum(letrarect) as letrarect, sum(seriefact) as seriefact, sum(letracuotas) as letracuotas from\r\n" +
                            "(\r\n" +
                                "select count(*) as letra, 0 as albfadi, 0 as letrarect, 0 as seriefact, 0 as letracuotas from " + DB.SQLDatabase("GESTION", "empresa") + " where LETRA = " + DB.SQLString(tcCodigo) + "\r\n" +
                                "union all\r\n" +
                                "select 0 as letra, count(*) as albfadi, 0 as letrarect, 0 as seriefact, 0 as letracuotas from " + DB.SQLDatabase("GESTION", "empresa") + " where ALBFADI = " + DB.SQLString(tcCodigo) + "\r\n" +
                                "union all\r\n" +
                                "select 0 as letra, 0 as albfadi, count(*) as letrarect, 0 as seriefact, 0 as letracuotas from " + DB.SQLDatabase("GESTION", "empresa") + " where LETRARECT = " + DB.SQLString(tcCodigo) + "\r\n" +
                                "union all\r\n" +
                                "select 0 as letra, 0 as albfadi, 0 as letrarect, count(*) as seriefact, 0 as letracuotas from " + DB.SQLDatabase("TPV", "conftpv") + " where SERIEFACT = " + DB.SQLString(tcCodigo) + "\r\n" +
                                "union all\r\n" +
                                "select 0 as letra, 0 as albfadi, 0 as letrarect, 0 as seriefact, count(*) as letracuotas from " + DB.SQLDatabase("GESTION", "factucnf") + " where LETRACUOTAS = " + DB.SQLString(tcCodigo) +
                            ") as tabla";


            System.Data.DataTable ltDatos = new System.Data.DataTable();

            if (DB.SQLExec(lcSentencia, ref ltDatos) && ltDatos != null && ltDatos.Rows.Count > 0)
            {
                // A hit in any one of the five places makes the total positive. For example, one
                // match only in SERIEFACT gives 0 + 0 + 0 + 1 + 0 = 1.
                nRegistros = Convert.ToInt32(ltDatos.Rows[0]["letra"]) + Convert.ToInt32(ltDatos.Rows[0]["albfadi"]) + Convert.ToInt32(ltDatos.Rows[0]["letrarect"]) + Convert.ToInt32(ltDatos.Rows[0]["seriefact"]) + Convert.ToInt32(ltDatos.Rows[0]["letracuotas"]);
            }

            //Si no existe la serie en ninguno de los lugares anteriores, la busco en factucert
            if (nRegistros == 0 && EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
            {
                // This extra lookup runs only when nothing was found above and the FACTUCERT
                // module is both active and loaded. That order keeps the addon table from being
                // queried when it may not be available.
                lcSentencia = " " +
                            "select sum(letra_nc) as letra_nc from\r\n" +
                            "(\r\n" +
                                "select count(*) as letra_nc from " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " where LETRA_NC = " + DB.SQLString(tcCodigo) + "\r\n" +
                            ") as tabla";

                // The same DataTable is passed again, so the earlier result is replaced by this
                // one-column result.
                if (DB.SQLExec(lcSentencia, ref ltDatos) && ltDatos != null && ltDatos.Rows.Count > 0)
                {
                    // Assigning instead of adding is enough, because this branch is reached only
                    // when nRegistros is 0.
                    nRegistros = Convert.ToInt32(ltDatos.Rows[0]["letra_nc"]);
                }
            }

            FUNCTIONS._DisposeDatatable(ltDatos);

            return nRegistros > 0;
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Deletes the series row, then its rectification-model row for the given model. The two
        /// statements run independently and their results are ignored, so a failure in the first
        /// does not stop the second.
        /// </summary>
        public void Delete(string tcCodigo, string tcModelo)
        {
            string lcSentencia = string.Empty;

            lcSentencia = "DELETE FROM " + DB.SQLDatabase("SERIES") + " WHERE serie = " + DB.SQLString(tcCodigo);
            DB.SQLExec(lcSentencia);

            // Only the MODRECTI row that matches both the model and the series code is removed.
            // Rows for other models that use the same letter remain.
            lcSentencia = "DELETE FROM " + DB.SQLDatabase("GESTION", "MODRECTI") + " WHERE modelo = " + DB.SQLString(tcModelo) +
                          "  and letra = " + DB.SQLString(tcCodigo);
            DB.SQLExec(lcSentencia);
        }

        /// <summary>
        ///  Devuelve si el codigo de serie existe o no en alguna factura.
        /// </summary>
        public bool ExistenFacturasConSerie(string tcCodigo)
        {
            bool lbExisten = false;

            // A blank code returns false without querying, since a blank prefix would compare
            // against every invoice.
            if (String.IsNullOrWhiteSpace(tcCodigo))
                return false;

            // Issued invoices are checked only when the wl_serfact global is true. Otherwise the
            // method reports no invoices.
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
            {
                DataTable ltDatos = new DataTable();

                // The check is limited to the current company from wc_empresa. The series is taken
                // as the first two characters of the invoice number, so code "A1" matches number
                // "A100045".
                if (DB.SQLExec("Select EMPRESA, NUMERO From " + DB.SQLDatabase("C_FACTUVEN") +
                               " Where EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                               " And Left(NUMERO, 2) = " + DB.SQLString(tcCodigo), ref ltDatos))
                {
                    // If SQLExec returns false, lbExisten stays false.
                    lbExisten = ltDatos.Rows.Count > 0;
                }
            }

            return lbExisten;
        }

        public DataTable ObtenerEmpresas()
        {
            DataTable ltDatos = new System.Data.DataTable();

            // The caller receives the table of companies ordered by code and owns it.
            DB.SQLExec("SELECT codigo as empresa, nombre FROM " + DB.SQLDatabase("EMPRESA") + " order by codigo", ref ltDatos);

            return ltDatos;
        }

        public bool ExisteSerieOtrosDocumentos(string tcCodigo)
        {
            DataTable ltDatos = new DataTable();

            System.Text.StringBuilder sqlConsulta = new System.Text.StringBuilder();
            // Five sources are checked by the two-character prefix of their document number:
            // issued invoices, output VAT records with comunitari 0, VAT-exempt records with tipo
            // 2, retsopor, and the previ_cl table in the comunes database. The query is not
            // limited to one company.
            sqlConsulta.Append(@"
                        Select numero as factura, 'c_factuven ' as tipo
                        From " + DB.SQLDatabase("c_factuven") + @"
                        where Left(numero, 2) = " + DB.SQLString(tcCodigo) + @"
                        Union all 
                        Select numfra as factura, 'ivareper' as tipo
                        From " + DB.SQLDatabase("ivareper") + @" 
                        Where Left(numfra,2) = " + DB.SQLString(tcCodigo) + @" and comunitari = 0 
                        Union all 
                        Select factura, 'iva_exen' as tipo 
                        From " + DB.SQLDatabase("iva_exen") + @" 
                        Where Left(factura,2) = " + DB.SQLString(tcCodigo) + @" and tipo = 2                         
                        Union all 
                        Select numfra as factura, 'retsopor' as tipo 
                        From " + DB.SQLDatabase("retsopor") + @" 
                        Where Left(numfra,2) = " + DB.SQLString(tcCodigo) + @"  
                        Union all 
                        Select factura, 'previ_cl' as tipo
                        From " + DB.SQLDatabase("comunes", "previ_cl") + @" 
                        Where Left(factura,2) = " + DB.SQLString(tcCodigo) + @"                         
                        ");
            bool cacargado = DB.SQLExec(sqlConsulta.ToString(), ref ltDatos);

            // The result is true only when the query ran and returned at least one row from any of
            // the five sources.
            bool lbExisten = cacargado && ltDatos.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(ref ltDatos);

            return lbExisten;
        }

        /// <summary>
        /// Returns the company, letter and line of every rectification row for the model. The
        /// caller owns the returned table.
        /// </summary>
        public DataTable CargarDatos(string tcModelo)
        {
            string lcSentencia = string.Empty;

            System.Data.DataTable ltDatos = new System.Data.DataTable();

            lcSentencia = "SELECT empresa, letra, linea FROM " + DB.SQLDatabase("GESTION", "MODRECTI") +
                          " where modelo = " + DB.SQLString(tcModelo);

            DB.SQLExec(lcSentencia, ref ltDatos);

            return ltDatos;
        }

        /// <summary>
        /// Counts only records whose accounting entry has operacion 38, joined through asi. Output
        /// VAT records must have comunitari 0, and exempt records must have tipo 2. Both are
        /// filtered by the given company and by the two-character number prefix.
        /// </summary>
        public bool ExistenFacturasOperacionREBU(string tcEmpresa, string tcCodigo)
        {
            bool lbExisten = false;

            // A blank code returns false with no query, as in the other invoice checks.
            if (String.IsNullOrWhiteSpace(tcCodigo))
                return false;

            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
            {
                DataTable ltDatos = new DataTable();
                System.Text.StringBuilder sqlConsulta = new System.Text.StringBuilder();
                sqlConsulta.Append(@"
                        Select reper.numfra as factura, reper.asi, 'ivareper' as tipo
                        From " + DB.SQLDatabase("ivareper") + @" reper
                        Inner Join " + DB.SQLDatabase("asientos") + @" asientos On reper.asi = asientos.asi and asientos.operacion = 38
                        Where reper.empresa = " + DB.SQLString(tcEmpresa) + " and Left(reper.numfra, 2) = " + DB.SQLString(tcCodigo) + @" and reper.comunitari = 0 
                        Union all 
                        Select exen.factura, exen.asi, 'iva_exen' as tipo
                        From " + DB.SQLDatabase("iva_exen") + @" exen
                        Inner Join " + DB.SQLDatabase("asientos") + @" asientos On exen.asi = asientos.asi and asientos.operacion = 38
                        Where exen.empresa = " + DB.SQLString(tcEmpresa) + " and Left(exen.factura, 2) = " + DB.SQLString(tcCodigo) + @" and exen.tipo = 2                        
                        ");
                // The && short-circuits, so Rows is read only after a successful execution.
                lbExisten = DB.SQLExec(sqlConsulta.ToString(), ref ltDatos) && ltDatos.Rows.Count > 0;
                FUNCTIONS._DisposeDatatable(ref ltDatos);
            }

            return lbExisten;
        }

        public bool ExistenAutoFacturas(string tcCodigo)
        {
            bool lbExisten = false;

            if (String.IsNullOrWhiteSpace(tcCodigo))
                return false;

            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
            {
                DataTable ltDatos = new DataTable();
                System.Text.StringBuilder sqlConsulta = new System.Text.StringBuilder();
                // Self-billed invoices are matched by the first two characters of the number, in
                // all companies.
                sqlConsulta.Append(@"
                        Select auto.factura
                        From " + DB.SQLDatabase("autofactur") + @" auto
                        Where Left(auto.factura, 2) = " + DB.SQLString(tcCodigo));
                lbExisten = DB.SQLExec(sqlConsulta.ToString(), ref ltDatos) && ltDatos.Rows.Count > 0;
                FUNCTIONS._DisposeDatatable(ref ltDatos);
            }

            return lbExisten;
        }

        public System.Data.DataTable ObtenerModelosRecti(string tcCodigo, string tcModelo)
        {
            System.Data.DataTable ltResultado = new System.Data.DataTable();

            // A blank code is replaced by the literal "!x!", so the query matches only rows whose
            // letra equals that literal, not blank or empty letters.
            string lcLetra = !string.IsNullOrWhiteSpace(tcCodigo) ? tcCodigo : "!x!";
            // Returns the companies that have a rectification row for this model and letter. The
            // caller owns the returned table.
            DB.SQLExec("SELECT empresa FROM " + DB.SQLDatabase("MODRECTI") + " where modelo = " + DB.SQLString(tcModelo) + " and letra = " + DB.SQLString(lcLetra), ref ltResultado);

            return ltResultado;
        }
        #endregion

    }
}
