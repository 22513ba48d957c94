/*
 * Computes per-row prices and discounts for a sales document's price table, which arrives as a
 * DataTable of colour and size rows passed by reference, together with the document row and a
 * customer table whose first row supplies rates and discount settings. CalculaPreciosColores takes
 * a base rate from the document, gets promotion discounts from Debo, converts them through
 * CurosDescuentoIVA using the customer's VAT-discount columns, and writes the results into the
 * rows. PreusTotsColors walks the rows ordered by colour and units and gathers discount candidates
 * from the descuen table and from special, travel and pack lookups driven by per-series INI
 * settings. It then uses either the new discount engine or the older step calculation and appends
 * lines through FUNCTIONS.Pdt_CurPreu_AfegirLinia. Both public methods do their work only when the
 * table holds at least one row whose tipopieza is 'C'.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docsven
{
    partial class PreciosZallavia : IPrecios
    {
        /// <summary>
        /// Writes per-row price fields into tdt_CurPreu, across all rows and not only the 'C' rows.
        /// It does nothing when ldc.UseAlmeza is set or the document row carries a brand.
        /// </summary>
        public void CalculaPreciosColores(ref DataTable tdt_CurPreu, DataRow tdr_CurDoc, bool tl_iCopy, bool tl_iColorsNew, DataTable tdt_CurCli, bool tb_Client, int tnMultiTC, bool vp_PreuCan, int vn_PreuCan, bool vp_PDifCat)
        {
            // The width comes from the seccio table, which NumDigits queries by section name only,
            // so both widths are the same for every article code passed in.
            int ln_AmpladaTalla = NumDigits(tdr_CurDoc["codigo"], "TALLA");
            int ln_AmpladaColor = NumDigits(tdr_CurDoc["codigo"], "COLOR");
            string tcCliente = System.Convert.ToString(tdr_CurDoc["cliente"]);
            string tcMarca = System.Convert.ToString(tdr_CurDoc["marca"]);
            DateTime tdFecha = System.Convert.ToDateTime(tdr_CurDoc["fecha"]);	//20111221
            if (!ldc.UseAlmeza && tcMarca.Trim() == "") //excloure productes marca
            {
                decimal tncopyp0 = 0;
                decimal tncopyp = 0;
                // When tl_iColorsNew is set, both copy rates stay 0. The article-rate lookup below
                // then runs, and CurosDescuentoIVA gets a 0 base, which gives a 0 VAT-adjusted
                // rate and a 0 descuen.
                if (!tl_iColorsNew)
                {
                    decimal tnTarCli = Convert.ToDecimal(tdr_CurDoc["tarifa"]);
                    // A non-zero document rate serves as both the base and the "rate found"
                    // marker. Otherwise tarifacopy becomes the base while tncopyp0 stays 0, and
                    // that 0 forces the article-rate lookup below.
                    if (tnTarCli != 0)
                    {
                        tncopyp = tnTarCli;
                        tncopyp0 = tnTarCli;
                    }
                    else
                    {
                        tncopyp = Convert.ToDecimal(tdr_CurDoc["tarifacopy"]);
                        tncopyp0 = tnTarCli;
                    }
                }
                //canvi tarifa pq si no despres un recalcular posa q falta tarifa
                decimal tnsupple = Convert.ToDecimal(tdr_CurDoc["supple"]);
                decimal tndto1, tndto2, tndescone;
                decimal tntarifa = 0;
                // The three promotion discounts depend on the payment form (formadeab) and the
                // document date, and they are returned through out parameters.
                Debo.FechasPromocion(Convert.ToInt32(tdr_CurDoc["formadeab"]), Convert.ToDateTime(tdr_CurDoc["fecha"]), out tndto1, out tndto2, out tndescone);
                // The article rate is looked up when no document rate was taken or the document is
                // a proforma. In this method it is only used for "P - Proforma" documents.
                if (tncopyp0 == 0 || tdr_CurDoc["documento"].ToString() == "P - Proforma")
                    Debo.TarifaArticulo((vp_PreuCan ? vn_PreuCan : Convert.ToInt32(tdt_CurCli.Rows[0]["preu"])), tdr_CurDoc["extracto"].ToString(), out tntarifa);
                //20130312

                DataRow[] ldr_CurRow = tdt_CurPreu.Select("tipopieza='C'");
                if (ldr_CurRow.Length > 0)
                {
                    // Each row counts as at least one unit, so units 0, 3 and -2 give 1 + 3 + 1 =
                    // 5.
                    var ldc_MontTotal = ldr_CurRow.Sum((dr) => Math.Max(1M, Convert.ToDecimal(dr["unidades"])));

                    // Once a 'C' row is known to exist, the whole table is re-read sorted by
                    // colour and then size. This order decides which row is first and so which row
                    // may receive the recomputed discount further down.
                    ldr_CurRow = tdt_CurPreu.AsEnumerable().OrderBy((arg) => arg.Field<string>("color")).ThenBy((arg) => arg.Field<string>("talla")).ToArray();
                    if (ldr_CurRow.Length > 0)
                    {
                        //Obtenim descomptes i calculem sense IVA
                        DataTable ldt_Descue = DB.SQLDataTable("SELECT TOP 1 TARIFAS.tarifa FROM " + DB.SQLDatabase("gestion", "articulo") + " ARTICULO, " + DB.SQLDatabase("gestion", "tarifas") + " TARIFAS WHERE ARTICULO.articulo=TARIFAS.articulo AND ARTICULO.articulo=" + DB.SQLString(ldr_CurRow[0]["codigo"]) + " AND tarifas.preu=" + (vp_PreuCan ? vn_PreuCan : Convert.ToInt32(tdt_CurCli.Rows[0]["preu"])) + " AND tarifas.moneda=" + DB.SQLString(tdr_CurDoc["divisanum"]));

                        // Counts rows that received the recomputed discount. It starts at 0, the
                        // check needs it to be 0 or less, and it is incremented inside that
                        // branch, so at most one row per call gets the alternative figures.
                        int cont = 0;
                        foreach (var ldr_Row in ldr_CurRow)
                        {

                            // Every input here comes from the customer's first row or from values
                            // fixed before the loop, so each iteration gets the same dto1p, dto2p,
                            // descp and VAT-adjusted base.
                            CurosDescuentoIVA(tdt_CurCli, tndto1, tndto2, tndescone, out decimal tndto1p, out decimal tndto2p, out decimal tndescp, out decimal tncopyp2, tncopyp);  //canvi tarifa, s'ha de passar copyp pq si no cacula malament
                            // On proformas the article rate replaces the VAT-adjusted base.
                            if (tdr_CurDoc["documento"].ToString() == "P - Proforma") tncopyp2 = tntarifa;

                            decimal tndto1f = tndto1p;
                            decimal tndto2f = tndto2p;
                            decimal tntarifaf = tncopyp2;

                            decimal tnPreuT = (tntarifaf + tnsupple) * (1 - (100 - (100 * (1 - tndescp / 100)) * (1 - tndto1f / 100)) / 100);
                            decimal tnPreus = (1 - tndto2f / 100) * tnPreuT;
                            // The reference price applies only dto1, so it serves as the
                            // list-price comparison for the check below. In the same example, 100
                            // * 0.8 = 80.
                            decimal tnTarifa = (tncopyp2 + tnsupple) * (1 - tndto1f / 100); //canvi tarifa, s'ha de passar copyp pq si no cacula malament

                            // The stored dto1 and dto2 are the raw promotion discounts, not the
                            // VAT-adjusted dto1p and dto2p used to compute the price.
                            ldr_Row["dto1"] = tndto1;
                            ldr_Row["dto2"] = tndto2;
                            //canvi tarifa pq si no despres un recalcular posa q falta tarifa
                            ldr_Row["tarifa"] = tncopyp2 + tnsupple;
                            ldr_Row["preutotal"] = tnPreus;
                            ldr_Row["descuen"] = tndescp;

                            //Si i tantin si el preu es diferent al de tarifa calcul dels descomptes
                            if (cont <= 0 && tnPreus != tnTarifa && tnTarifa > 0)
                            {
                                // Expresses the whole gap as a single discount on the reference
                                // price. With reference 80 and final price 68.4: (80 - 68.4) * 100
                                // / 80 = 14.5.
                                decimal tndescon = ((tnTarifa - tnPreus) * 100) / tnTarifa;
                                // Both line discounts are cleared, so descuen alone accounts for
                                // the difference between the reference price and the stored
                                // preutotal.
                                ldr_Row["dto1"] = 0; ldr_Row["dto2"] = 0;
                                //canvi tarifa pq si no despres un recalcular posa q falta tarifa
                                ldr_Row["tarifa"] = tncopyp2 + tnsupple;
                                ldr_Row["preutotal"] = tnPreus;
                                ldr_Row["descuen"] = tndescon;
                                cont++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the promotion discounts and the base rate using the customer's dtolin, dto1iva,
        /// dto2iva and dtoiva columns, all read from the first customer row, and returns the
        /// results through out parameters.
        /// </summary>
        private void CurosDescuentoIVA(DataTable tdt_CurCli, decimal tndto1, decimal tndto2, decimal tndescone, out decimal tndto1p, out decimal tndto2p, out decimal tndescp, out decimal tncopyp, decimal tncopyp0)
        {
            // A factor built on 21 that shrinks as dto1iva grows. Dto1iva 0 gives 21 and dto1iva
            // 100 gives 0; at 0 or below, the promotion discount passes through unchanged.
            decimal tnIVADt1 = 21 - 21 * Convert.ToDecimal(tdt_CurCli.Rows[0]["dto1iva"]) / 100;
            decimal tnIVADt2 = 21 - 21 * Convert.ToDecimal(tdt_CurCli.Rows[0]["dto2iva"]) / 100;
            // This simplifies to dtoiva itself. For example, dtoiva 10 gives 100 - 100 * 0.9 = 10.
            decimal tdescpp = 100 - (100 * (1 - Convert.ToDecimal(tdt_CurCli.Rows[0]["dtoiva"]) / 100));

            // When the factor is positive, the discount is rescaled by the line discount and
            // divided by (1 - factor / 100), so it can exceed 100. Dtolin 0, factor 21 and
            // discount 10 give 90 / 0.79 ≈ 113.92.
            tndto1 = (tnIVADt1 > 0) ? (100 * (1 - Convert.ToDecimal(tdt_CurCli.Rows[0]["dtolin"]) / 100) * (1 - tndto1 / 100)) / (1 - tnIVADt1 / 100) : tndto1;
            tndto2 = (tnIVADt2 > 0) ? (100 * (1 - Convert.ToDecimal(tdt_CurCli.Rows[0]["dtolin"]) / 100) * (1 - tndto2 / 100)) / (1 - tnIVADt2 / 100) : tndto2;

            // Chains the line discount with the adjusted discount and rounds to two decimals. With
            // a 0 factor, dtolin 5 and discount 10, this is 100 - 0.95 * 0.9 * 100 = 14.5.
            tndto1p = Math.Round(100 - ((1 - Convert.ToDecimal(tdt_CurCli.Rows[0]["dtolin"]) / 100) * (1 - tndto1 / Convert.ToDecimal(100))) * 100, 2);
            tndto2p = Math.Round(100 - ((1 - Convert.ToDecimal(tdt_CurCli.Rows[0]["dtolin"]) / 100) * (1 - tndto2 / Convert.ToDecimal(100))) * 100, 2);

            tndescone = Math.Round(tndescone, 2);
            // A 0 base yields a 0 discount; otherwise dtoiva is used, rounded to two decimals.
            tndescp = Math.Round(((decimal.Equals(tncopyp0, 0)) ? 0 : Convert.ToDecimal(Convert.ToString(tdescpp))), 2);
            // Lowers the base by that percentage, so a base of 50 with dtoiva 10 becomes 45.
            tncopyp = tncopyp0 * (1 - (tndescp / 100));
        }

        /// <summary>
        /// Calcula el número de digits d'un camp concret de l'ample total d'un codi2
        /// </summary>
        /// <param name="tcCodi">codi2 artícle</param>
        /// <param name="tcSeccio">únic valors possibles COLOR i TALLA</param>
        /// <returns>Entero con el número de digits que ocupa un camp concret dins de l'ample d'un codi2</returns>
        private int NumDigits(object tcCodi, string tcSeccio)
        {
            // The match compares the upper-cased SECCION (trailing blanks removed) followed by
            // EPIGRAF against the requested section. The article code argument takes no part in
            // the query.
            DataTable Sec = DB.SQLDataTable("SELECT SECCION, PONI, DIGITS FROM " + DB.SQLDatabase("comunes", "seccio") + " WHERE UPPER(RTRIM(SECCION) + EPIGRAF)=" + DB.SQLString(tcSeccio.ToUpper()));
            if (Sec.Rows.Count > 0)
            {
                return System.Convert.ToInt32(Sec.Rows[0]["DIGITS"]);
            }
            else
            {
                // Without a matching section row, the width is 0.
                return 0;
            }
        }

        /// <summary>
        /// Prices every row of the table and may add rows to it. The body of the row loop does its
        /// work only when ldc.UsePVDgrups is set.
        /// </summary>
        public void PreusTotsColors(ref DataTable tdt_CurPreu, DataRow tdt_CurDoc, bool tl_iCopy, bool tl_iColorsNew, DataTable tdt_CurCli, bool tb_Client, int tnMultiTC, bool vp_PreuCan, int vn_PreuCan, bool vp_PDifCat)
        {
            // These widths set the space() columns in the discount queries, so talla and color
            // come back as blanks of those widths.
            int ln_AmpladaTalla = FUNCTIONS.CalculaDigitsPosCampTipus(tdt_CurDoc["codigo"].ToString(), "TALLA", true);
            int ln_AmpladaColor = FUNCTIONS.CalculaDigitsPosCampTipus(tdt_CurDoc["codigo"].ToString(), "COLOR", true);
            string tcCliente = Convert.ToString(tdt_CurDoc["cliente"]), tcArticulo = Convert.ToString(tdt_CurDoc["codigo"]);
            string tcMarca = Convert.ToString(tdt_CurDoc["marca"]), tcFamilia = Convert.ToString(tdt_CurDoc["familia"]), tcSubFamilia = Convert.ToString(tdt_CurDoc["subfam"]);


            DateTime tdFecha = Convert.ToDateTime(tdt_CurDoc["fecha"]);	//20111221
            string tcDivisa = FUNCTIONS.Divisa(tdt_CurCli.Rows[0]["divisa"]);
            //20121024
            string tcCampPreuUn = "preuun";
            string ll_Multi1000 = "multi1000";

            // For documents with coddocu 'C', the per-unit price and multiplier column names
            // switch to their 'n' variants.
            if (tdt_CurDoc["coddocu"].ToString().Trim().ToUpper() == "C")
            {
                tcCampPreuUn = "preunun";
                ll_Multi1000 = "multi1000n";
            }
            //--------
            // Preu tarifa amb un canvi de divisa calculat
            decimal tnTarifa = System.Convert.ToDecimal(tdt_CurDoc["tarifacopy"]);
            // The customer's eiva and valbdtos values are passed on to the older discount step
            // calculation.
            int ln_EIVA = Convert.ToInt32(tdt_CurCli.Rows[0]["eiva"]);
            int lnwn_valbdtos = Convert.ToInt32(System.Convert.ToString(tdt_CurCli.Rows[0]["valbdtos"]));
            // Si mes d'un color
            DataRow[] ldr_CurRow = tdt_CurPreu.Select("tipopieza=\'C\'");
            if (ldr_CurRow.Length > 0)
            {
                // Same units rule as above: each 'C' row counts as at least one unit.
                var ldc_MontTotal = ldr_CurRow.Sum((dr) => Math.Max(1M, Convert.ToDecimal(dr["unidades"])));
                // Rows are sorted by colour and then by units (counted as at least 1). This order
                // is the order in which discount lines are appended.
                foreach (DataRow lo_CurRow in tdt_CurPreu.AsEnumerable().OrderBy((arg) => arg.Field<string>("color"))
                                               .ThenBy((arg) => Math.Max(1M, Convert.ToDecimal(arg["unidades"])))
                                               .ToArray())
                {
                    // A fresh table for each row collects matching descuen rows. It stays empty
                    // when the special-discount path runs.
                    DataTable ldt_CurDto = new DataTable();
                    string tcRowTalla = System.Convert.ToString(lo_CurRow["talla"]);
                    if (!ldc.UsePVDgrups)
                    {
                        ;
                    }
                    else
                    {
                        var Pdtoesp = Convert.ToInt32(NAME.GetPrivateProfileString("DTOESP", tdt_CurDoc["serie"].ToString().Trim(), "SILENCE", Configuracio.Ruta(brinoria.funcions.IniFiles.CONFIGURACION)));
                        var Dres_Dtoesp = BaseDatos.FuncionesDescuento.Dtoesp_SQL(tcCliente, Pdtoesp, tdt_CurDoc["coddocu"].ToString().Trim());
                        var Pkpviajes = Convert.ToInt32(NAME.GetPrivateProfileString("PKPVIAJES", tdt_CurDoc["serie"].ToString().Trim(), "SILENCE", Configuracio.Ruta(brinoria.funcions.IniFiles.CONFIGURACION)));
                        var Pkpjuego = Convert.ToInt32(NAME.GetPrivateProfileString("PKPJUEGO", tdt_CurDoc["serie"].ToString().Trim(), "SILENCE", Configuracio.Ruta(brinoria.funcions.IniFiles.CONFIGURACION)));
                        var Dres_Pkpviajes = BaseDatos.FuncionesDescuento.Pkpviajes_SQL(tcCliente, Pkpviajes);
                        var Pcodigo = tdt_CurDoc["codigo"].ToString();
                        var Pcodfabri = tdt_CurDoc["codfabri"].ToString();
                        // The pack lookup receives the special-discount identifier and its JSON
                        // result, so it must run after the special-discount query.
                        var Dres_Pkppack = BaseDatos.FuncionesDescuento.Pkppack_SQL(tdt_CurCli, Pkpjuego, Pdtoesp, Dres_Dtoesp.JsonDtoesp, Pcodigo, Pcodfabri);
                        // BeginLoadData is invoked by reflection on the price table. It turns off
                        // notifications, index maintenance and constraints while rows are merged
                        // and added below.
                        tdt_CurPreu.GetType().InvokeMember("BeginLoadData", System.Reflection.BindingFlags.InvokeMethod, null, tdt_CurPreu, null, null);
                        // A special discount found for the customer is merged straight into the
                        // price table, and the descuen queries are skipped.
                        if (Dres_Dtoesp.Trobat)
                        {
                            DataTable ldt_CurDtoEspecialSQL = FUNCTIONS.datatableOfClsRun(Dres_Dtoesp.Datatable);
                            tdt_CurPreu.Merge(ldt_CurDtoEspecialSQL);
                        }
                        else
                        {
                            // Brand-level discounts, with family and subfamily blank. Units are
                            // taken as an absolute value and must fall within uni_min to uni_max,
                            // where uni_max 0 means no upper limit. The document date must lie
                            // within fecha_in to fecha_fin, and the currency must match or be
                            // blank.
                            DataTable ldt_CurDto1 = DB.SQLDataTable("SELECT " + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla,space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, dto1,dto2 FROM " + DB.SQLDatabase("gestion", "descuen") + " WHERE cliente=" + DB.SQLString(tcCliente) + " and marca=" + DB.SQLString(tcMarca) + " and marca!='' and uni_min<=" + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + " and (uni_max=0 or uni_max>=" + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + ") and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and familia='' and subfamilia='' and (moneda=" + DB.SQLString(tcDivisa) + " OR moneda='') ");
                            if (ldt_CurDto1.Rows.Count > 0)
                            {
                                // Each candidate row is queried again with its own units, and the
                                // candidates are processed in parallel. The shared collection
                                // table is only touched inside the lock.
                                ldt_CurDto1.Rows.Cast<DataRow>().AsParallel().ToList().ForEach(r1 =>
                                {
                                    var lnUnidades = Convert.ToDecimal(r1["unidades"]);
                                    string q = "SELECT " + DB.SQLString(lnUnidades)
                                        + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ")"
                                        + "  as talla,space(" + ln_AmpladaColor.ToString().Trim() + ") "
                                        + " as color, dto1,dto2 FROM " + DB.SQLDatabase("gestion", "descuen")
                                        + " WHERE cliente=" + DB.SQLString(tcCliente)
                                        + " and marca=" + DB.SQLString(tcMarca)
                                        + "  and marca!='' and uni_min<=" + DB.SQLString(lnUnidades)
                                        + " and (uni_max=0 or uni_max>=" + DB.SQLString(lnUnidades) + ")"
                                        + " and fecha_in<=" + DB.SQLString(tdFecha)
                                        + " and fecha_fin>=" + DB.SQLString(tdFecha)
                                        + " and subfamilia=''  and familia=''"
                                        + " and (moneda=" + DB.SQLString(tcDivisa) + " OR moneda='')  ";
                                    DataTable dd = new DataTable();
                                    DB.SQLExec(q, ref dd);
                                    lock (ldt_CurDto)
                                    {
                                        // The first result's schema is copied before importing,
                                        // because ImportRow only fills columns the target table
                                        // already has.
                                        if (ldt_CurDto.Columns.Count == 0) ldt_CurDto.Merge(dd.Clone());
                                        foreach (DataRow f in dd.Rows)
                                        {
                                            ldt_CurDto.ImportRow(f);
                                        }
                                    }

                                    FUNCTIONS._DisposeDatatable(dd);
                                });
                            }
                            FUNCTIONS._DisposeDatatable(ldt_CurDto1);
                            // The family-level query runs only when the brand-level pass collected
                            // nothing.
                            if ((ldt_CurDto.Rows.Count == 0))
                            {
                                // Same filters as the brand-level query, except that familia must
                                // equal the document's family.
                                ldt_CurDto1 = DB.SQLDataTable("SELECT " + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla,space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, dto1,dto2 FROM " + DB.SQLDatabase("gestion", "descuen") + " WHERE cliente=" + DB.SQLString(tcCliente) + " and marca=" + DB.SQLString(tcMarca) + " and familia=" + DB.SQLString(tcFamilia) + " and marca!='' and uni_min<=" + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + " and (uni_max=0 or uni_max>=" + DB.SQLString(Math.Abs(Convert.ToDecimal(lo_CurRow["unidades"]))) + ") and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and subfamilia='' and (moneda=" + DB.SQLString(tcDivisa) + " OR moneda='') ");

                                if (ldt_CurDto1.Rows.Count > 0)
                                {
                                    ldt_CurDto1.Rows.Cast<DataRow>().AsParallel().ToList().ForEach(r1 =>
                                    {
                                        var lnUnidades = Convert.ToDecimal(r1["unidades"]);
                                        string q = "SELECT " + DB.SQLString(lnUnidades)
                                            + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ")"
                                            + "  as talla,space(" + ln_AmpladaColor.ToString().Trim() + ") "
                                            + " as color, dto1,dto2 FROM " + DB.SQLDatabase("gestion", "descuen")
                                            + " WHERE cliente=" + DB.SQLString(tcCliente)
                                            + " and marca=" + DB.SQLString(tcMarca)
                                            + " and familia=" + DB.SQLString(tcFamilia)
                                            + " and marca!='' and uni_min<=" + DB.SQLString(lnUnidades)
                                            + " and (uni_max=0 or uni_max>=" + DB.SQLString(lnUnidades) + ")"
                                            + " and fecha_in<=" + DB.SQLString(tdFecha)
                                            + " and fecha_fin>=" + DB.SQLString(tdFecha)
                                            + " and subfamilia=''"
                                            + " and (moneda=" + DB.SQLString(tcDivisa) + " OR moneda='')  ";

                                        DataTable dd = new DataTable();
                                        DB.SQLExec(q, ref dd);

                                        lock (ldt_CurDto)
                                        {
                                            // The schema is copied once under the lock, for the
                                            // same reason as in the brand-level pass.
                                            if (ldt_CurDto.Columns.Count == 0) ldt_CurDto.Merge(dd.Clone());
                                            foreach (DataRow f in dd.Rows)
                                            {
                                                ldt_CurDto.ImportRow(f);
                                            }
                                        }
                                        FUNCTIONS._DisposeDatatable(dd);
                                    });
                                }
                            }
                        }
                        // The units used for discounts are capped by the ordered quantity: the
                        // row's own units for coddocu 'C', otherwise the document's cantidad. A
                        // row with 12 units and a cantidad of 10 uses 10.
                        int ln_unidades = Convert.ToInt32(lo_CurRow["unidades"]);
                        string ell_Multi1000n = "C";
                        // Because the flag is fixed to "C", ln_Import is always the total of the
                        // 'C' units.
                        decimal ln_Import = (ell_Multi1000n == "C") ? ldc_MontTotal : Convert.ToDecimal(lo_CurRow[tcCampPreuUn]);
                        //si son regalos no importa calcular los descuentos que tiene que contar lqas unidades pedidas
                        var uni_pedida = tdt_CurDoc["coddocu"].ToString().ToUpper() == "C" ? Convert.ToDouble(lo_CurRow["unidades"]) : Convert.ToDouble(tdt_CurDoc.ItemArray[tdt_CurDoc.Table.Columns.IndexOf("cantidad")]);
                        if (ln_unidades > uni_pedida)
                        {
                            ln_unidades = Convert.ToInt32(uni_pedida);
                        }
                        // If the special-discount path ran, or no discount row matched, ldt_CurDto
                        // has no rows and both discounts are taken as 0.
                        decimal tnDto1DLC = ldt_CurDto.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurDto.Rows[0]["dto1"]) : 0,
                        tnDto2DLC = ldt_CurDto.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurDto.Rows[0]["dto2"]) : 0;
                        // The rate is re-read from tarifacopy for each row before it is passed to
                        // the discount steps.
                        tnTarifa = System.Convert.ToDecimal(tdt_CurDoc["tarifacopy"]);
                        string tcRowColor = System.Convert.ToString(lo_CurRow["color"]);
                        var tmpDtoSteps = new BaseDatos.DtoSteps_SQL();
                        bool La_pkpviajes = false;

                        DataRow[] rowdtoess = null;

                        // Whether the customer uses the new discount engine is decided per
                        // customer. The out parameter returns that customer's special-discount
                        // rows.
                        BaseDatos.ResultadosDescuentos res = BaseDatos.DescuentosNuevos.ComprobarModalidadDescuentos(tcCliente, out rowdtoess);

                        // The new engine takes the article, units and customer extracto and is
                        // copied into the step object. The older path combines the travel, special
                        // and pack lookups with the descuen discounts and the capped units.
                        switch (res.DescuentosFunsionan)
                        {
                            case true: //Permitir hacer descuentos nuevos
                                BaseDatos.ResultadosDescuentos res2 = BaseDatos.DescuentosNuevos.Desc_SQL(tcCliente, tcArticulo, Convert.ToDecimal(lo_CurRow["unidades"]), Convert.ToInt32(tdt_CurCli.Rows[0]["extracto"]));

                                tmpDtoSteps.Assign(res2);

                                break;
                            case false: //No permitir hacer descuentos nuevos
                                tmpDtoSteps = BaseDatos.FuncionesDescuento.Desc_SQL(Dres_Pkpviajes, Dres_Dtoesp, Dres_Pkppack, tdt_CurDoc, out La_pkpviajes, tcRowTalla, tcRowColor, ln_EIVA,
                                lwn_valbdtos: lnwn_valbdtos, tnDto1DLC: tnDto1DLC, tnDto2DLC: tnDto2DLC, tnTarifa: tnTarifa, ln_unidades: ln_unidades, Pcodigo: Pcodigo);

                                break;
                        }

                        var Pcofactu = tdt_CurCli.Rows[0]["cofactu"].ToString().Trim();
                        var Pextracto = tdt_CurCli.Rows[0]["extracto"].ToString();
                        var Psupple = Convert.ToDecimal(tdt_CurDoc["supple"]);
                        bool docf = tdt_CurDoc["coddocu"].ToString().Trim() == "P";

                        // A pack value of -1 marks this line as left uncalculated by the pack
                        // step, and it also clears the travel lookup's found flag before the
                        // recalculation below.
                        if (tmpDtoSteps.Pkppack == -1)
                        {
                            Dres_Pkpviajes.Trobat = false;
                        }
                        if (tmpDtoSteps.Pkppack == -1) //calcular el que en pkppack es dejava sense calcular
                        {
                            if ((((Pkpviajes > 0)) && Dres_Pkpviajes.Trobat))
                            {
                                tnDto1DLC = 0;
                                bool obt_pkpvj = false;

                                // Per-size travel lines are added only when the document's coddocu
                                // is not 'P'.
                                if (!docf)
                                {
                                    foreach (DataTable dr_row in Dres_Pkpviajes.Lista_Dataset)
                                    {
                                        foreach (DataRow dr_row1 in dr_row.Rows)
                                        {

                                            tmpDtoSteps = BaseDatos.FuncionesDescuento.Pkpviajes_CalcularTalla(dr_row1, tcRowTalla, Convert.ToDouble(lo_CurRow["unidades"]), Convert.ToDouble(ln_unidades), tnTarifa, Psupple, tndtoisp1: tmpDtoSteps.Dto1);

                                            dynamic re = BaseDatos.FuncionesDescuento.CalcularPreus(tmpDtoSteps.Dto1, tmpDtoSteps.Dto2, tmpDtoSteps.Tarifa, tmpDtoSteps.TarifaCopy, Psupple, Pextracto, Pcofactu, docf, tmpDtoSteps.UnidadesLineas);
                                            FUNCTIONS.Pdt_CurPreu_AfegirLinia(ref obt_pkpvj, ref tmpDtoSteps, ref tdt_CurPreu);
                                        }
                                    }
                                }


                                // After the per-size lines, one more line is appended with the
                                // travel and descuen values set to 0.
                                tmpDtoSteps.Pkpviajes = 0;
                                tmpDtoSteps.Descuen = 0;
                                FUNCTIONS.Pdt_CurPreu_AfegirLinia(ref obt_pkpvj, ref tmpDtoSteps, ref tdt_CurPreu);
                                La_pkpviajes = true;
                            }
                            else
                            {
                                if (!La_pkpviajes)
                                {
                                    if (!docf) //Cal posar-ho per les pro-forma
                                    {
                                        // The dynamic result of CalcularPreus is copied into an
                                        // anonymous object, and its discount, descuen and
                                        // copy-rate values replace those in the step object.
                                        dynamic re = BaseDatos.FuncionesDescuento.CalcularPreus(tmpDtoSteps.Dto1, tmpDtoSteps.Dto2, tmpDtoSteps.Tarifa, tmpDtoSteps.TarifaCopy, Psupple, Pextracto, Pcofactu, docf, tmpDtoSteps.UnidadesLineas);

                                        var objeto = new { tnDto1 = re.tnDto1, tnDto2 = re.tnDto2, tntarifa = re.tntarifa, tdescp = re.tdescp, tncopyp = re.tncopyp, tnPreuTp = re.tnPreuTp, tnPreuSp = re.tnPreuSp, tnTarifap = re.tnTarifap };
                                        tmpDtoSteps.Dto1 = objeto.tnDto1;   //arreglo no pillar los descuentos
                                        tmpDtoSteps.Dto2 = objeto.tnDto2;   //arreglo no pillar los descuentos
                                        tmpDtoSteps.Descuen = objeto.tdescp;
                                        tmpDtoSteps.TarifaCopy = objeto.tncopyp;
                                        // The customer's article discount decides preutotal. A row
                                        // without a size gets a unit discount with only dto1 set;
                                        // a row with a size gets both discount types applied with
                                        // dtogen in both fields.
                                        var Dto = BaseDatos.FuncionesDescuento.dtoArtCli(tdt_CurCli.Rows[0]);
                                        if (tcRowTalla == "")
                                        {
                                            tmpDtoSteps.Preutotal = Dto.Aplicar(BaseDatos.TipoDescuento.Unitario, Dto.PreuTotal, 1);
                                            tmpDtoSteps.Dto1 = Dto.dtogen;
                                            tmpDtoSteps.Dto2 = 0;
                                        }
                                        else
                                        {
                                            tmpDtoSteps.Preutotal =
                                                linCompra.AplicaDtos(Dto.PreuTotal, 1, Dto.TipoDto1, Dto.dtogen, Dto.TipoDto2, Dto.dtogen);
                                            tmpDtoSteps.Dto1 = Dto.dtogen;
                                            tmpDtoSteps.Dto2 = Dto.dtogen;
                                        }
                                        // Reads pvp from the first collected descuen row. When it
                                        // is 0, the rate is replaced by PVPTarifa unless that
                                        // returns -1.
                                        if (Convert.ToDecimal(ldt_CurDto.Rows[0]["pvp"]) == 0)
                                        {
                                            var ln_PVP = BaseDatos.FuncionesDescuento.PVPTarifa();
                                            if (ln_PVP != -1) tmpDtoSteps.Tarifa = ln_PVP;
                                            else BaseDatos.FuncionesDescuento.PVPTarifa();
                                        }
                                    }
                                }
                            }
                        }

                        if (tmpDtoSteps.Pkppack == -1)
                        {
                            if (!docf)
                                BaseDatos.FuncionesDescuento.CalcularPreus(tmpDtoSteps.Dto1, tmpDtoSteps.Dto2, tmpDtoSteps.Tarifa, tmpDtoSteps.TarifaCopy, Psupple, Pextracto, Pcofactu, docf, tmpDtoSteps.UnidadesLineas);

                            // Lines that still have the -1 pack marker are appended only when at
                            // least one of their discounts is non-zero.
                            if (tmpDtoSteps.Dto1 != 0 || tmpDtoSteps.Dto2 != 0)
                            {
                                bool obt_pkpvj = true;

                                FUNCTIONS.Pdt_CurPreu_AfegirLinia(ref obt_pkpvj, ref tmpDtoSteps, ref tdt_CurPreu);
                            }
                        }
                    }
                }
            }
            //--------
        }
    }
}
