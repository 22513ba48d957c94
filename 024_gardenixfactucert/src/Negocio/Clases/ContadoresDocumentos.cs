/*
 * Keeps the draft numbering counters in the add-on table fc_cont_br. Each counter is held per
 * year, company and series, with tipodoc 6 for draft documents and tipodoc 7 for draft invoices. A
 * Suma request runs a loop that increments the counter, reads it back and adds a suffix to the
 * number. The loop tries again while that number already exists in the sales table or in the
 * history table. A Resta request decrements the counter only when the number being released
 * matches the stored counter. The year is read from the global variable wc_any on each call.
 */
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Data;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Holds no fields, so one instance can serve any company and series; every method queries the
    /// database on each call.
    /// </summary>
    public  class ContadoresDocumentos
    {
        //    ---------------------------------------------------------------------
        /// <summary>
        /// Estudia si hay que sumar o restar y actualiza el contador 
        /// </summary>
        /// <param name="teTipoContador"></param>
        /// <param name="teOperacion"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcContador"></param>
        public bool _ContadoresDocumentos(eTipoContadorDocumentos teTipoContador, eTipoOperacion teOperacion, string tcEmpresa, string tcSerie, ref string tcContador)
        {
            // Stays true when the operation is neither Suma nor Resta, or when a Resta arrives
            // with a blank number, so those calls change nothing and report success.
            bool lbok = true;
            //Suma el número de factura en contador de backup
            if (teOperacion == eTipoOperacion.Suma)
            {
                // tcContador is overwritten with the newly formatted number, or with an empty
                // string when no number could be produced.
                lbok = SumaNumeroFacturaBorrador(teTipoContador, tcEmpresa, tcSerie, ref tcContador);
            }
            //Resta el número de factura del contador de backup
            else if (teOperacion == eTipoOperacion.Resta && !string.IsNullOrWhiteSpace(tcContador))
            {
                // Only this path reads the incoming tcContador, and its leading digits must equal
                // the stored counter for anything to change.
                lbok = RestaNumeroFacturaBorrador(teTipoContador, tcEmpresa, tcSerie, tcContador);
            }
            return lbok;
        }

        //    --------------------------------------------------------------------
        /// <summary>
        /// Suma en el contador de backup de factura borrador
        /// </summary>
        /// <returns></returns>
        private bool SumaNumeroFacturaBorrador(eTipoContadorDocumentos teTipoContador, string tcEmpresa, string tcSerie, ref string tcContador)
        {
            bool lbok = true;
            bool lbcorrecto = false;
            bool llok = false;
            bool lbencontrado = false;
            int ln = 0;
            string lcfacturaborrador = string.Empty;
            DataTable ldtnumero = new DataTable();
            // Each pass uses up one counter value, because ConsultarSumarNumero increments before
            // reading. A number found to be in use is skipped for good, and the next pass tries
            // the following value. Since ln is checked after being incremented, the loop runs at
            // most 50001 passes.
            do
            {
                //Consulta si existe número en contador, en caso contrario crea el registro
                ConsultarSumarNumero(teTipoContador, tcEmpresa, tcSerie, ref llok, ref lbencontrado, ref ldtnumero);

                // A failed update, a failed select or a missing row ends the loop at once with an
                // empty number instead of trying again.
                if (!llok || !lbencontrado || ldtnumero.Rows.Count == 0)
                {
                    lcfacturaborrador = string.Empty;
                    lbcorrecto = true;
                }
                else
                {
                    lcfacturaborrador = Convert.ToString(ldtnumero.Rows[0]["numero"]);
                    if (teTipoContador == eTipoContadorDocumentos.DocumentoBorrador)//Documento Borrador
                    {
                        // Draft documents are right-aligned to 8 characters and followed by TB.
                        // For example, counter 42 gives "      42TB": six spaces, ten characters
                        // in all.
                        lcfacturaborrador = lcfacturaborrador.PadLeft(8) + "TB";
                    }
                    else if (teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificada
                            || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompleta
                            || teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificadaFacturae
                            || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompletaFacturae)//Factura borrador
                    {
                        // Draft invoices are right-aligned to 7 characters and followed by B, so
                        // 42 gives "     42B". PadLeft only adds padding, so a longer value is
                        // never cut.
                        lcfacturaborrador = lcfacturaborrador.PadLeft(7) + "B";
                    }
                    else
                    {
                        lcfacturaborrador = string.Empty;
                    }
                    //Mira si existe factura borrador
                    if (string.IsNullOrEmpty(lcfacturaborrador) || ExisteDocumento(teTipoContador, tcEmpresa, lcfacturaborrador, tcSerie))
                    {
                        lcfacturaborrador = "";
                        // A number that is already in use is discarded, and the loop goes round to
                        // take the next counter value.
                        lbcorrecto = false;
                    }
                    else
                    {
                        lbcorrecto = true;
                    }
                }
                ldtnumero = new DataTable();
                ++ln;
            } while (!lbcorrecto && (ln <= 50000));
            if (!lbcorrecto && ln > 50000)
            {
                lcfacturaborrador = string.Empty;
            }
            else
            {
                lbok = false;
            }
            tcContador = lcfacturaborrador;
            return lbok;
        }

        //    ---------------------------------------------------------------------
        private void ConsultarSumarNumero(eTipoContadorDocumentos teTipoContador, string tcEmpresa, string tcSerie, ref bool tlConta, ref bool tlCons, ref DataTable tdtNumero)
        {
            // The year is read once here and shared by the update and the select, so both work on
            // the same counter row.
            string lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // The increment and the read-back are grouped between SQLBegin and SQLCommit. The
            // commit is issued whatever either statement returned.
            DB.SQLBegin();
            tdtNumero = new DataTable();

            if (teTipoContador == eTipoContadorDocumentos.DocumentoBorrador)
            {
                // tlConta reports the increment, or the insert of a new row set to 1. tlCons
                // reports whether the select ran, and the caller checks the row count separately.
                tlConta = UpdateContador(lcejercicio, tcEmpresa, tcSerie, 6);
                tlCons = DB.SQLExec("SELECT contador as numero FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                                    " WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                                    " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 6 ", ref tdtNumero);
            }
            else if (teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificada
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompleta
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificadaFacturae
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompletaFacturae)
            {
                tlConta = UpdateContador(lcejercicio, tcEmpresa, tcSerie, 7);
                tlCons = DB.SQLExec("SELECT contador as numero FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                                    " WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                                    " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 7 ", ref tdtNumero);
            }
            else
            {
                // Types other than the draft document and the four draft invoice kinds report both
                // steps as failed. The caller then stops with an empty number.
                tlConta = false;
                tlCons = false;
            }

            DB.SQLCommit();
        }

        //    ---------------------------------------------------------------------
        private bool UpdateContador(string tcEjercicio, string tcEmpresa, string tcSerie, int tnTipoDoc)
        {
            bool llok = false;
            int ln = 0;
            // ln receives the number of affected rows. Zero means there is no counter row yet for
            // this year, company, series and tipodoc.
            llok = DB.SQLExec(
                           @"
                           UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") + @"
                           SET contador = contador + 1, modified = " + DB.SQLString(DateTime.Now) + @"
                           WHERE ejercicio = " + DB.SQLString(tcEjercicio) + "  and empresa = " + DB.SQLString(tcEmpresa) + @"
                                 AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = " + DB.SQLString(tnTipoDoc) + "", out ln);
            if (ln == 0)
            {
                // The first use of a counter creates its row with contador 1, so the first number
                // issued is 1, and sistema and territorio start at 0. Only the update sets
                // modified.
                llok = DB.SQLExec("INSERT INTO " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                 Environment.NewLine + " (ejercicio, empresa , serie, tipodoc, contador, sistema, territorio) " + Environment.NewLine +
                 " VALUES(" + DB.SQLString(tcEjercicio) + "," + DB.SQLString(tcEmpresa) + "," + DB.SQLString(tcSerie, 2) + ", " + DB.SQLString(tnTipoDoc) + "," + DB.SQLString(1) + ", 0, 0) ", out ln);
            }
            // When an insert ran, its result replaces the result of the update.
            return llok;
        }

        //    --------------------------------------------------------------------
        /// <summary>
        /// Resta del contador de backup de factura borrador
        /// </summary>
        /// <returns></returns>
        private bool RestaNumeroFacturaBorrador(eTipoContadorDocumentos teTipoContador, string tcEmpresa, string tcSerie, string tcContador)
        {
            string lcnumero = "";
            bool lbok = false;
            string lupd = "";
            DataTable ldtnumero = new DataTable();
            string lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // A blank series skips both queries, leaves lbok false and only logs an error, so the
            // counter is not decremented.
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                if (teTipoContador == eTipoContadorDocumentos.DocumentoBorrador)//Documento Borrador
                {
                    //La factura borrador tiene que tener el caracter sufijo
                    lcnumero = tcContador.Substring(0, 8);
                    // lcnumero holds the leading 8 characters, so tcContador must be at least that
                    // long or Substring throws. For "      42TB", lcnumero is "      42".
                    lbok = DB.SQLExec("SELECT contador as factura FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                     " WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                     " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 6 ", ref ldtnumero);
                    // The decrement statement is only built here; it runs further down if the
                    // comparison passes.
                    lupd = "UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                                      " SET contador = contador - 1  WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                                      " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 6 ";
                }
                else//Factura borrador
                {
                    // Any type other than DocumentoBorrador ends up here and uses tipodoc 7 with
                    // the leading 7 characters. For example, "     42B" gives "     42".
                    lcnumero = tcContador.Substring(0, 7);
                    lbok = DB.SQLExec("SELECT contador as factura FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                                      " WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                                      " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 7 ", ref ldtnumero);
                    lupd = "UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fc_cont_br") +
                                      " SET contador = contador - 1  WHERE ejercicio = " + DB.SQLString(lcejercicio) + "  and empresa=" + DB.SQLString(tcEmpresa) +
                                      " AND serie = " + DB.SQLString(tcSerie, 2) + " and tipodoc = 7 ";
                }
            }
            else
            {
                DB.Registrar_Error(
                    new Exception("No es posible borrar la factura sin serie " + tcContador.Trim() + "anterior a la activación del Add-on de Facturación Certificada"));
            }
            //Resta en el contador
            if (lbok && ldtnumero.Rows.Count > 0 && Convert.ToString(ldtnumero.Rows[0]["factura"]).Trim() == lcnumero.Trim())
            {
                // Reached only when the trimmed prefix equals the trimmed stored counter, such as
                // "      42" against 42, so only the latest number issued is given back. An older
                // number such as 41 leaves the counter unchanged, and the method returns the
                // select's result.
                lbok = DB.SQLExec(lupd);
            }
            return lbok;
        }

        /// <summary>
        /// Mira si la factura existe en tablas de factura borrador
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFacturaBorrador"></param>
        /// <returns></returns>
        private bool ExisteFacturaBorrador(string tcEmpresa, string tcFacturaBorrador)
        {
            bool lbexiste = false;
            string lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            DataTable ldt = new DataTable();
            ldt = new DataTable();
            // Looks first in the GESTION table c_albven by company and factura, with no year
            // filter. A failed query counts the same as no match.
            lbexiste = DB.SQLExec("Select factura, asi " +
                                     " From " + DB.SQLDatabase("GESTION", "c_albven") +
                                     " Where empresa = " + DB.SQLString(tcEmpresa) +
                                     "  and factura = " + DB.SQLString(tcFacturaBorrador), ref ldt) && ldt.Rows.Count > 0;

            //Busca en, si no borrador en historico
            if (!lbexiste)
            {
                ldt = new DataTable();
                // If that finds nothing, searches the add-on history table fcfactuven by the
                // borrador column, this time limited to the current year.
                lbexiste = DB.SQLExec("Select numero, borrador " +
                                         " From " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven") +
                                         " Where ejercicio = " + DB.SQLString(lcejercicio) +
                                         " and empresa = " + DB.SQLString(tcEmpresa) +
                                         "  and borrador = " + DB.SQLString(tcFacturaBorrador), ref ldt) && ldt.Rows.Count > 0;
            }

            ldt.Clear();
            ldt = null;

            return lbexiste;
        }
        //    ---------------------------------------------------------------------
        private bool ExisteDocumentoBorrador(string tcEmpresa, string tcDocumentoBorrador, string tcSerie)
        {
            bool lbexiste = false;
            string lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            DataTable ldt = new DataTable();
            ldt = new DataTable();
            // Draft documents are matched on numero and letra (the series) in c_albven, then on
            // borrador and letra in fctickets for the current year.
            lbexiste = DB.SQLExec("Select numero " +
                                     " From " + DB.SQLDatabase("GESTION", "c_albven") +
                                     " Where empresa = " + DB.SQLString(tcEmpresa) +
                                     "  and numero = " + DB.SQLString(tcDocumentoBorrador) +
                                     " and letra = " + DB.SQLString(tcSerie), ref ldt) && ldt.Rows.Count > 0;

            //Busca en, si no borrador en historico
            if (!lbexiste)
            {
                ldt = new DataTable();
                lbexiste = DB.SQLExec("Select numero, borrador " +
                                         " From " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fctickets") +
                                         " Where ejercicio = " + DB.SQLString(lcejercicio) +
                                         " and empresa = " + DB.SQLString(tcEmpresa) +
                                         "  and borrador = " + DB.SQLString(tcDocumentoBorrador) +
                                         " and letra = " + DB.SQLString(tcSerie), ref ldt) && ldt.Rows.Count > 0;
            }

            ldt.Clear();
            ldt = null;

            return lbexiste;
        }

        //    ---------------------------------------------------------------------
        private bool ExisteDocumento(eTipoContadorDocumentos teTipoContador, string tcEmpresa, string tcNumero, string tcSerie)
        {
            bool lbexiste = false;
            // Types that are not listed in either branch return false without any query.
            if (teTipoContador == eTipoContadorDocumentos.DocumentoBorrador)//Documento Borrador
            {
                lbexiste = ExisteDocumentoBorrador(tcEmpresa, tcNumero, tcSerie);
            }
            else if (teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificada
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompleta
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorSimplificadaFacturae
                    || teTipoContador == eTipoContadorDocumentos.FacturaBorradorCompletaFacturae)//Factura borrador
            {
                // Invoice drafts are looked up with the series in front of the number. For
                // example, series "A" and "     42B" are searched as "A     42B". Document drafts
                // pass the series as its own column filter.
                lbexiste = ExisteFacturaBorrador(tcEmpresa, tcSerie + tcNumero);
            }
            return lbexiste;
        }

        //    ---------------------------------------------------------------------

    }
}
