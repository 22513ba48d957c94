/*
 * Loads, for the configured companies and date range, the source tables of several fiscal books:
 * RECC payments and their cancellations, cash amounts and their history, VAT invoices deleted from
 * the output, input and exempt books, insurance operations, capital goods, and the VAT rows
 * flagged comunitario. Most query methods take extra select fields, joins and filters from
 * DatosCamposTablas for their book, add the manual invoice and account filters from
 * FiltrosAdicionales, and run the text through the data-access object _modeloFiscalLibrosBaseDA.
 * Each then stores the result in a field of the model, and most also pass it to
 * CapturarDatosTestingDataTable. The RECC methods form a chain: ConsultaPagosRECC loads payments,
 * then ConsultaBajasPagosRECC adds negative cancellation rows and orders the lot into
 * _dtPagosRECC. ConsultaDetOperIntracomunitarias reads no database; it merges the input and output
 * VAT tables already loaded.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.Interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : IModeloFiscalLibros, IDisposable
    {
        #region Configuracion filtros

        #region Métodos

        /// <summary>
        /// Función encargada de consultar pagos REAGP y RECC para el período indicado
        /// </summary>
        /// <returns></returns>
        private bool ConsultaPagosRECC()
        {
            // Builds the payments query for the RECC book. It reads the cash-basis input VAT table
            // ivacjsopor (alias icj) and enriches each row with its VAT book line, supplier, VAT
            // type, country and accounting entry. It only succeeds when both this query and the
            // cancellation query that follows it succeed.
            StringBuilder lcComando = new StringBuilder();
            // Filled by reference by the data-access call, then handed to ConsultaBajasPagosRECC,
            // which appends to it, orders it into _dtPagosRECC and passes it to the dispose
            // helper.
            DataTable ldtDatosCOBROSPAGOSREAGPRECC = new DataTable();
            string lcCampos, lcInnerJoins, lcFiltrosAdicionales, lcGROUPBY;
            // The four strings are spliced in below as extra select columns right after the abono
            // column, extra joins after the fixed ones, extra WHERE conditions, and extra GROUP BY
            // columns after icj.clavepago. Any non-empty lcCampos or lcGROUPBY must therefore
            // begin with a comma for the SQL to parse.
            DatosCamposTablas(InformacionModelos.PagosRECC, out lcCampos, out lcInnerJoins, out lcFiltrosAdicionales, out lcGROUPBY);

            // Manual filters are expressed on the icj invoice and account columns and appended
            // after the model's own filters.
            FiltrosAdicionales("icj.factura", "icj.cuenta", out string lcFiltrosManuales);

            // Grouping by fechapago and clavepago as well as by invoice splits one invoice paid on
            // two dates into two rows, each with its own sums. For example, a payment of base
            // 50.00, VAT 10.50 and no surcharge gives importeRECC 60.50, and two such payments on
            // different dates give two rows of 60.50 rather than one of 121.00. Descriptive
            // columns use MAX to pick one value per group. ivadeduc and ivanodeduc split the
            // summed VAT by the pronodeduc flag. abono is fixed to false, and the date bounds are
            // inlined through DB.SQLString.
            lcComando.Append("SELECT icj.empresa, icj.factura, icj.cuenta, MAX(icj.numereb) AS orden,\r\n                            SUM(icj.bimpo) AS bimpo, MAX(i.porcen_iva) AS porcen_iva , SUM(icj.iva) AS iva, MAX(i.porcen_rec) AS porcen_rec, SUM(icj.recargo) AS recargo,\r\n                            SUM(icj.bimpo + icj.iva + icj.recargo) AS importeRECC,\r\n                            MAX(i.fecha) as fecha, MAX(i.fechaoper) As fechaoper,\r\n                            MAX(icj.periodo) AS ejercicioRECC, MAX(icj.fechapago) AS fechaRECC, \r\n                            MAX(icj.clavepago) As medioRECC, MAX(icj.nomclavepg) As CuentaODescripcionMedioRECC, \r\n                            MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre, MAX(pro.nombre2) AS nombre2,\r\n                            MAX(" + DB.SQLIif("t.tipo = 1", "1", "0") + ") AS iva_tipo,\r\n                            MAX(icj.siiframod) AS siiframod ,\r\n                            '' AS siinumder, '' AS tipodoc, '' AS siidescope,\r\n                            SUM(" + DB.SQLIif("icj.pronodeduc=0", "icj.iva", "0") + ") AS ivadeduc,\r\n                            SUM(" + DB.SQLIif("icj.pronodeduc=1", "icj.iva", "0") + ") AS ivanodeduc,\r\n                            MAX(coalesce(a.numero, 0)) AS asiento,\r\n                            0 AS siicasuex, 0 as siicanosu, 0 as siitesig,\r\n                            cast(0 as bit) as siinofact,\r\n                            MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,\r\n                            MAX(coalesce(pro.pais,'')) as cod_pais, \r\n                            MAX(coalesce(pais.letra,'')) as letra_pais, \r\n                            MAX(coalesce(pais.nombre,'')) as pais,\r\n                            MAX(icj.guid_id) AS guid_id,\r\n                            "
                                       + DB.SQLFalse() + " AS abono\r\n                            " + lcCampos + "\r\n                            FROM " + DB.SQLDatabase("comunes","ivacjsopor") + " icj \r\n                            INNER JOIN [multiples_ejercicios].dbo.ivasopor i ON icj.empresa = i.empresa AND icj.factura = i.numfra AND icj.asi_iva = i.asi AND icj.cuenta = i.cuenta\r\n                            LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = icj.tipo_iva\r\n                            LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON icj.cuenta = pro.codigo\r\n                            LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp \r\n                            LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On idfis.cuenta = icj.cuenta                            \r\n                            LEFT JOIN " + DB.SQLDatabase("comunes","paises")+ " pais ON pais.codigo = icj.cuenta\r\n                            LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asi\r\n                            " + lcInnerJoins + "\r\n                            WHERE " + EW_GLOBAL._Consolida("icj.Empresa") + "\r\n                            AND icj.fechapago >= " + DB.SQLString(_ConfiguracionFiltros._FechaMin) + " AND icj.fechapago <= " + DB.SQLString(_ConfiguracionFiltros._FechaMax) + "\r\n                            " + lcFiltrosAdicionales + "\r\n                            " + lcFiltrosManuales + "\r\n                            GROUP BY icj.empresa, icj.factura, icj.cuenta, icj.fechapago, icj.clavepago " + lcGROUPBY);

            // Runs the command with the year set returned by EjerciciosConsultaRECC() and
            // _Pantalla, filling the local table by reference; the bool covers this query alone.
            bool lbResult = _modeloFiscalLibrosBaseDA.ConsultaPagosRECC(lcComando.ToString(), ref ldtDatosCOBROSPAGOSREAGPRECC, EjerciciosConsultaRECC(),_Pantalla);

            // The snapshot is taken before any cancellation rows are appended, so it holds payment
            // rows only.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, ldtDatosCOBROSPAGOSREAGPRECC);

            // The && short-circuits: if the payments query fails, ConsultaBajasPagosRECC is not
            // called, so _dtPagosRECC is not reassigned in this call.
            return lbResult && ConsultaBajasPagosRECC(ref ldtDatosCOBROSPAGOSREAGPRECC);
        }

        /// <summary>
        /// Función encargada de consultar las bajas de pagos REAGP y RECC para el período indicado
        /// </summary>
        /// <returns></returns>
        private bool ConsultaBajasPagosRECC(ref DataTable tdtPagosRECC)
        {
            // Loads cancellation rows (icj.abono true) whose fechacobpa falls in the range,
            // grouped per company, invoice and account. Each becomes a negative row appended to
            // the payments table passed in, and the combined table is then ordered into
            // _dtPagosRECC.
            StringBuilder lcComando = new StringBuilder();
            // Holds only this query's rows; they are copied row by row into tdtPagosRECC and the
            // table is then disposed.
            DataTable ldtDatosCOBROSPAGOSREAGPRECC = new DataTable();
            string lcCampos, lcInnerJoins, lcFiltrosAdicionales, lcGROUPBY;
            // Uses the AbonosPagosRECC configuration; its lcInnerJoins comes right after the
            // select columns, ahead of the fixed LEFT JOINs.
            DatosCamposTablas(InformacionModelos.AbonosPagosRECC, out lcCampos, out lcInnerJoins, out lcFiltrosAdicionales, out lcGROUPBY);

            // Same manual filter columns as the payments query, so both halves of the RECC book
            // are narrowed alike.
            FiltrosAdicionales("icj.factura", "icj.cuenta", out string lcFiltrosManuales);

            // The grouping has no payment date or key, so every cancellation of one invoice and
            // account in the range collapses into one row with importe summed. siinofact is fixed
            // to 1 here, and the supplier and fiscal-id tables are read from the gestion database
            // through DB.SQLDatabase.
            lcComando.Append("SELECT icj.empresa, icj.factura, icj.cuenta,\r\n                         SUM(icj.importe) AS importeRECC,\r\n                         MAX(icj.fechafra) as fecha, \r\n                         MAX(icj.periodo) AS ejercicioRECC, MAX(icj.fechacobpa) AS fechaRECC, MAX(icj.clavepago) As medioRECC, MAX(icj.nomclavepg) As CuentaODescripcionMedioRECC, \r\n                         MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre, MAX(pro.nombre2) AS nombre2,\r\n                         MAX(icj.siiframod) AS siiframod, \r\n                         '' AS siinumder, '' AS tipodoc, '' AS siidescope, 0 AS siicasuex, 0 as siicanosu, 0 as siitesig,\r\n                         cast(1 as bit) as siinofact,\r\n                         MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,\r\n                         MAX(coalesce(pro.pais,'')) as cod_pais, \r\n                         MAX(coalesce(pais.letra,'')) as letra_pais, \r\n                         MAX(coalesce(pais.nombre,'')) as pais,\r\n                         MAX(icj.guid_id) AS guid_id\r\n                         " + lcCampos + "\r\n                         " + lcInnerJoins + "\r\n                         LEFT JOIN  " + DB.SQLDatabase("gestion", "proveed") + " pro ON icj.cuenta = pro.codigo\r\n                         LEFT JOIN " + DB.SQLDatabase("gestion", "modidfis") + " idfis On idfis.cuenta = icj.cuenta\r\n                         LEFT JOIN " + DB.SQLDatabase("comunes", "paises") + " pais ON pais.codigo = icj.cuenta\r\n                         WHERE " + EW_GLOBAL._Consolida("icj.Empresa") + "\r\n                         AND icj.abono = " + DB.SQLTrue() + "        \r\n                         AND icj.fechacobpa >= " + DB.SQLString(_ConfiguracionFiltros._FechaMin) + "\r\n                         AND icj.fechacobpa <= " + DB.SQLString(_ConfiguracionFiltros._FechaMax) + "\r\n                        " + lcFiltrosAdicionales + "\r\n                        " + lcFiltrosManuales + "\r\n                         GROUP BY icj.empresa, icj.factura, icj.cuenta " + lcGROUPBY);

            // Uses the same year set as the payments query so both halves cover the same years.
            bool lbResult = _modeloFiscalLibrosBaseDA.ConsultaBajasPagosRECC(lcComando.ToString(), ref ldtDatosCOBROSPAGOSREAGPRECC, EjerciciosConsultaRECC(), _Pantalla);

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, ldtDatosCOBROSPAGOSREAGPRECC);

            // Rows are appended only when the query succeeded and returned at least one row; an
            // empty or failed result leaves the passed table untouched.
            if (lbResult && ldtDatosCOBROSPAGOSREAGPRECC.Rows.Count > 0)
            {
                // The purchase-invoice field length sets the padding width for AddRowBajaRECC.
                // With a length of 10, invoice "123" becomes seven spaces followed by "123".
                int lnDigitosFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

                foreach (DataRow ldrRow in ldtDatosCOBROSPAGOSREAGPRECC.Rows)
                {
                    // Passing true makes AddRowBajaRECC negate the amount and mark the row as
                    // Abono.
                    AddRowBajaRECC(ref tdtPagosRECC, ldrRow, true, lnDigitosFactura);
                }
            }

            // Ordering runs even when the cancellation query failed, so _dtPagosRECC still
            // receives the payment rows in that case.
            _dtPagosRECC = OrdenarInformacionCobrosPagosRECC(ref tdtPagosRECC);

            // Both work tables go to the dispose helper after ordering; callers read the combined
            // result from _dtPagosRECC rather than from the table they passed in.
            FUNCTIONS._DisposeDatatable(ref ldtDatosCOBROSPAGOSREAGPRECC);
            FUNCTIONS._DisposeDatatable(ref tdtPagosRECC);
            // Returns only the cancellation query's outcome; ConsultaPagosRECC combines it with
            // the payments outcome.
            return lbResult;
        }

        /// <summary>
        /// Copies one cancellation row into the RECC table with base, rates, VAT and surcharge
        /// zeroed, so only importeRECC carries the amount, negated when tlBaja is true (150.00
        /// becomes -150.00). The source row must provide every column read here except concepto,
        /// which is copied only when present. Convert.ToDateTime and Convert.ToInt16 throw on
        /// DBNull, so fecha, fecharecc, idfiscal, siiestado and siitipenv must not be null, while
        /// Convert.ToString turns DBNull into an empty string.
        /// </summary>
        private void AddRowBajaRECC(ref DataTable tdtDataTableRECC, DataRow tdrAbonoRECC, bool tlBaja = false, int tnDigitosFactura = 10)
        {

            // A null target table is skipped without reading the source row.
            if (tdtDataTableRECC == null) { return; }

            DataRow ldrNewRow = tdtDataTableRECC.NewRow();
            ldrNewRow["empresa"] = Convert.ToString(tdrAbonoRECC["empresa"]);
            // Trims the number, then left-pads it with spaces to tnDigitosFactura characters; a
            // number already that long or longer keeps its trimmed length.
            ldrNewRow["factura"] = Convert.ToString(tdrAbonoRECC["factura"]).Trim().PadLeft(tnDigitosFactura);
            ldrNewRow["ejercicio"] = Convert.ToString(tdrAbonoRECC["ejercicio"]);
            ldrNewRow["guid_id"] = Convert.ToString(tdrAbonoRECC["guid_id"]);
            // orden is fixed to 0 for these rows, whereas payment rows carry MAX(numereb).
            ldrNewRow["orden"] = 0;
            ldrNewRow["cuenta"] = Convert.ToString(tdrAbonoRECC["cuenta"]);
            ldrNewRow["cif"] = Convert.ToString(tdrAbonoRECC["cif"]);
            ldrNewRow["nombre"] = Convert.ToString(tdrAbonoRECC["nombre"]);
            ldrNewRow["nombre2"] = Convert.ToString(tdrAbonoRECC["nombre2"]);
            ldrNewRow["idfiscal"] = Convert.ToInt16(tdrAbonoRECC["idfiscal"]);
            ldrNewRow["cod_pais"] = Convert.ToString(tdrAbonoRECC["cod_pais"]);
            ldrNewRow["letra_pais"] = Convert.ToString(tdrAbonoRECC["letra_pais"]);
            ldrNewRow["pais"] = Convert.ToString(tdrAbonoRECC["pais"]);
            ldrNewRow["fecha"] = Convert.ToDateTime(tdrAbonoRECC["fecha"]);
            ldrNewRow["fecharecc"] = Convert.ToDateTime(tdrAbonoRECC["fecharecc"]);
            ldrNewRow["incidencia"] = Convert.ToString(tdrAbonoRECC["incidencia"]);
            if (tdrAbonoRECC.Table.Columns.Contains("concepto"))
                ldrNewRow["concepto"] = Convert.ToString(tdrAbonoRECC["concepto"]);
            // Zeroed so that sums of base, VAT and surcharge over the table are not changed by
            // cancellation rows.
            ldrNewRow["bimpo"] = 0;
            ldrNewRow["porcen_iva"] = 0;
            ldrNewRow["iva"] = 0;
            ldrNewRow["porcen_rec"] = 0;
            ldrNewRow["recargo"] = 0;
            ldrNewRow["importeRECC"] = Convert.ToDecimal(tdrAbonoRECC["importeRECC"]) * (tlBaja ? -1 : 1);
            int lnSIIEstado = Convert.ToInt16(tdrAbonoRECC["siiestado"]);
            int lnSIITipEnv = Convert.ToInt16(tdrAbonoRECC["siitipenv"]);
            // A row counts as not sent when siiestado is 0 or 3 and siitipenv is 0. For example,
            // estado 3 with tipenv 0 gives siitipenv 3 and siitesig 0, and estado 3 with tipenv 2
            // gives siitipenv 3 and siitesig 4. Estado 1 with tipenv 2 keeps siitipenv 2 and gives
            // siitesig 4.
            bool llNoEnviada = (lnSIIEstado == 0 || lnSIIEstado == 3) && lnSIITipEnv == 0;
            bool llBajaSII = (lnSIIEstado == 0 || lnSIIEstado == 3);
            ldrNewRow["siiestado"] = lnSIIEstado;
            ldrNewRow["siitipenv"] = (llBajaSII) ? 3 : lnSIITipEnv;
            // siinofact is forced to true whatever the source row holds.
            ldrNewRow["siinofact"] = true;
            ldrNewRow["siitesig"] = (llNoEnviada) ? 0 : 4;
            ldrNewRow["ejercicioRECC"] = Convert.ToString(tdrAbonoRECC["ejercicioRECC"]);
            ldrNewRow["medioRECC"] = Convert.ToString(tdrAbonoRECC["medioRECC"]);
            ldrNewRow["CuentaODescripcionMedioRECC"] = Convert.ToString(tdrAbonoRECC["CuentaODescripcionMedioRECC"]);
            // Abono mirrors tlBaja, so a call with the default false adds a positive row not
            // marked as abono.
            ldrNewRow["Abono"] = tlBaja;

            // The row is appended at the end; ConsultaBajasPagosRECC sets the final order
            // afterwards through OrdenarInformacionCobrosPagosRECC.
            tdtDataTableRECC.Rows.Add(ldrNewRow);
        }

        /// <summary>
        /// Función encargada de consultar los importes en metálico no computables para el período indicado
        /// </summary>
        /// <returns></returns>
        private bool ConsultaCobrosEnMetalico()
        {
            // Cash amounts are requested for the year _cAny rather than the date range. The
            // data-access call fills the local table by reference before it is copied into the
            // field.
            DataTable ldtDatosCobrosEnMetalico = new DataTable();
            _modeloFiscalLibrosBaseDA.ConsultaCobrosEnMetalico(ref ldtDatosCobrosEnMetalico, _cAny, _Pantalla);

            // Success here means only that the data-access layer left a table in place; the bool
            // returned by that call is not used.
            bool lbResult = (ldtDatosCobrosEnMetalico != null);

            // DataTable.Copy gives the field its own schema and rows, separate from the local
            // table.
            _dtCobrosEnMetalico = ldtDatosCobrosEnMetalico.Copy();

            // The snapshot is taken before the extra columns are added, so it shows the raw query
            // result.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtCobrosEnMetalico);

            if (lbResult)
            {
                // The seven added columns carry defaults for rows created after this point: zero
                // for the integer status columns and historicometalico, false for siihist.
                _dtCobrosEnMetalico.Columns.Add("siiestado", typeof(int)).DefaultValue = 0;
                _dtCobrosEnMetalico.Columns.Add("siitipenv", typeof(int)).DefaultValue = 0;
                _dtCobrosEnMetalico.Columns.Add("siinofact", typeof(int)).DefaultValue = 0;
                _dtCobrosEnMetalico.Columns.Add("siitesig", typeof(int)).DefaultValue = 0;
                _dtCobrosEnMetalico.Columns.Add("siihist", typeof(bool)).DefaultValue = false;
                _dtCobrosEnMetalico.Columns.Add("incidencia", typeof(string)).DefaultValue = false;
                _dtCobrosEnMetalico.Columns.Add("historicometalico", typeof(decimal)).DefaultValue = 0;
            }

            return lbResult;
        }

        /// <summary>
        /// Función encargada de consultar los datos del histórico en metálico no computables para el período indicado
        /// </summary>
        /// <returns></returns>
        private bool ConsultaDatosHistorialMetalico()
        {
            // A fresh table replaces any earlier history on each call. The SQL text comes from
            // _ConsultaDatosHistorialMetalico, the data-access layer fills the field by reference,
            // and its bool is the method's result.
            _dtDatosHistorialImportesEnMetalico = new DataTable();
            string lcSQL = _ConsultaDatosHistorialMetalico();

            return _modeloFiscalLibrosBaseDA.ConsultaDatosHistorialMetalico(lcSQL, ref _dtDatosHistorialImportesEnMetalico, _Pantalla);
        }

        /// <summary>
        /// Función encargada de consultar los registros de BAJA IVA Repercutido
        /// </summary>
        /// <returns></returns> 
        private bool ConsultaBajasIvaReper()
        {
            // Finds output VAT invoices that have history lines (ih, from the tables lcInnerJoins
            // places after FROM) in the date range with estado neither 3 nor 8, but no matching
            // line left in ivareper. Each such invoice becomes one row per company, invoice and
            // account in _dtBajasIVAReper.
            StringBuilder lcComandoSQL = new StringBuilder();
            bool lbResult = false;
            // Reset on every call so the field never keeps rows from an earlier call.
            _dtBajasIVAReper = new DataTable();

            // This overload of DatosCamposTablas returns no GROUP BY part; the grouping below is
            // fixed.
            DatosCamposTablas(InformacionModelos.BajasIvaRepercutido, out string lcCampos, out string lcInnerJoins, out string lcFiltrosAdicionales);

            FiltrosAdicionales("ih.factura", "ih.cuenta", out string lcFiltrosManuales);

            // The LEFT JOIN to ivareper with iva.numfra is null keeps only history lines with no
            // VAT book line of the same company and trimmed number; the account is not part of
            // that match. replicate pads the trimmed number to ten characters, so a
            // three-character number gets seven leading spaces. Client data wins over supplier
            // data through nested coalesce. When the highest tipoenvio is 3 and the highest estado
            // is 1, incidencia says the deletion was already notified and siitesig is 4; otherwise
            // it says the next send will notify it and siitesig is 3.
            lcComandoSQL.Append("\r\n                        SELECT ih.empresa, replicate(' ',10-datalength(ltrim(rtrim(ih.factura))))+ltrim(rtrim(ih.factura)) as factura, ih.cuenta, \r\n                        max(ih.fechafra) as fecha, \r\n                        max(ih.estado) as siiestado, \r\n                        max(ih.tipoenvio) as siitipenv, \r\n                        max(cast(ih.intracom as int)) as intracom, \r\n                        max(ih.siiframod) as siiframod, \r\n                        max(ih.siinumini) as siinumini, \r\n                        max(ih.siinumfin ) as siinumfin,                        \r\n                        max(coalesce(ih.mayus,0)) as siihistmayus,\r\n                        max(ih.fechaoper) AS fechaoper,\r\n                        max(ih.guid_id) AS guid_id,\r\n                        " + DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "'Factura eliminada del sistema. Ya se ha notificado la baja.'", "'Factura eliminada del sistema. En el próximo envío se notificará de la baja.'") + " as incidencia, \r\n                        cast(0 as bit) as ivaexen,                        \r\n                        max(coalesce(coalesce(cli.cif, pro.cif),'')) as cif,\r\n                        max(coalesce(coalesce(cli.nombre, pro.nombre),'')) as nombre,\r\n                        max(coalesce(coalesce(cli.nombre2, pro.nombre2),'')) as nombre2,\r\n                        max(coalesce(coalesce(cli.direccion, pro.direccion),'')) as direccion,\r\n                        max(coalesce(coalesce(cli.codpost, pro.codpost),'')) as codpost,\r\n                        max(coalesce(coalesce(cli.poblacion, pro.poblacion),'')) as poblacion,\r\n                        max(coalesce(coalesce(cli.provincia, pro.provincia),'')) as provincia,\r\n                        MAX(coalesce(coalesce(cli.pais,pro.pais),'')) as cod_pais, MAX(coalesce(coalesce(pais_cli.letra,pais_pro.letra),'')) as letra_pais, \r\n                        MAX(coalesce(coalesce(pais_cli.nombre,pais_pro.nombre),'')) as pais,\r\n                        MAX(coalesce(coalesce(cli.comunitari,pro.comunitari), 1)) as comunitario_c,  \r\n                        MAX(" + DB.SQLIif("cli.contado = 1", "1", "0") + ") AS contado,\r\n                        MAX(coalesce(pro.comunitari,1)) as comunitario_pro, \r\n                        MAX(cast(ih.intracom as int)) as comunitario,\r\n                        MAX(coalesce(coalesce(cliidfis.id_fiscal, proidfis.id_fiscal), 1)) as idfiscal,\r\n                        MAX(" + DB.SQLIif("coalesce(iva.siitercero, 0) = 1", "1", "0") + ") AS siitercero, max(iva.tbtercero) AS tbtercero,\r\n                        MAX(" + DB.SQLIif("coalesce(iva.siigas, 0) = 1", "1", "0") + ") AS siigas,\r\n                        cast(1 as bit) as siinofact,\r\n                        " + DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "4", "3") + " as siitesig,   \r\n                        cast(1 as int) as siidoidec, \r\n                        cast(1 as int) as siidoiope    \r\n                        " + lcCampos + " \r\n                        FROM \r\n                        " + lcInnerJoins + "  \r\n                        LEFT JOIN " + DB.SQLDatabase("gestion", "ivareper") + " iva on iva.empresa = ih.empresa and ltrim(rtrim(iva.numfra))=ltrim(rtrim(ih.factura))\r\n                        LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON ih.cuenta = cli.codigo\r\n                        LEFT JOIN " + DB.SQLDatabase("comunes", "paises") + " pais_cli ON pais_cli.codigo = cli.pais \r\n                        LEFT JOIN " + DB.SQLDatabase("gestion", "proveed") + " pro ON ih.cuenta = pro.codigo\r\n                        LEFT JOIN " + DB.SQLDatabase("comunes", "paises") + " pais_pro ON pais_pro.codigo = pro.pais \r\n                        LEFT JOIN " + DB.SQLDatabase("gestion", "modidfis") + " cliidfis on cli.codigo = cliidfis.cuenta  \r\n                        LEFT JOIN " + DB.SQLDatabase("gestion", "modidfis") + " proidfis on pro.codigo = proidfis.cuenta  \r\n                        WHERE " + EW_GLOBAL._Consolida("ih.Empresa") + "\r\n                        and ih.fechafra >= " + DB.SQLString(_ConfiguracionFiltros._FechaMin) + " AND ih.fechafra <= " + DB.SQLString(_ConfiguracionFiltros._FechaMax) + " \r\n                        and ih.estado != 3 and ih.estado != 8 and iva.numfra is null \r\n                        " + lcFiltrosAdicionales + " " + lcFiltrosManuales + " \r\n                        GROUP BY ih.empresa, ih.factura, ih.cuenta  \r\n                        ORDER BY empresa, factura, cuenta");

            if (lcComandoSQL.Length > 0)
            {
                // Uses the year set from _EjerciciosConsulta() rather than the RECC one.
                lbResult = _modeloFiscalLibrosBaseDA.ConsultaBajasIVAReper(lcComandoSQL.ToString(), ref _dtBajasIVAReper, _EjerciciosConsulta(), _Pantalla);
            }

            // The snapshot is taken whatever the query result was.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBajasIVAReper);

            return lbResult;
        }

        /// <summary>
        /// Función encargada de consultar los registros de BAJA IVA Soportado
        /// </summary>
        /// <returns></returns>
        private bool ConsultaBajasIvaSopor()
        {
            // Runs the same search as ConsultaBajasIvaReper for input VAT: history lines with no
            // ivasopor line that matches on company, trimmed number and account.
            StringBuilder lcComandoSQL = new StringBuilder();
            bool lbResult = false;
            _dtBajasIVASopor = new DataTable();

            DatosCamposTablas(InformacionModelos.BajasIvaSoportado, out string lcCampos, out string lcInnerJoins, out string lcFiltrosAdicionales);

            FiltrosAdicionales("ih.factura", "ih.cuenta", out string lcFiltrosManuales);

            // The padding width comes from the purchase-invoice field length instead of a fixed
            // ten; with a length of 12, "123" gets nine leading spaces.
            var lnDigitosFactura = Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

            // Names fall back from proveed to cuentas, nompro repeats the nombre expression, and
            // codpost defaults to fifteen spaces rather than an empty string. siidoidec and
            // siidoiope are 2 here, against 1 in the output VAT query. incidencia and siitesig
            // follow the same rule: tipoenvio 3 with estado 1 gives 4, anything else gives 3.
            lcComandoSQL.Append($"\r\n                        SELECT ih.empresa, replicate(' ',{lnDigitosFactura}-datalength(ltrim(rtrim(ih.factura))))+ltrim(rtrim(ih.factura)) as factura, ih.cuenta, \r\n                        max(ih.fechafra) as fecha, \r\n                        max(ih.estado) as siiestado, \r\n                        max(ih.tipoenvio) as siitipenv, \r\n                        max(cast(ih.intracom as int)) as intracom, \r\n                        max(ih.siiframod) as siiframod,\r\n                        max(ih.fechaoper) as fechaoper,\r\n                        max(coalesce(ih.mayus,0)) as siihistmayus,\r\n                        max(ih.guid_id) AS guid_id,\r\n                        cast(0 as bit) as ivaexen,\r\n                        {DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "'Factura eliminada del sistema. Ya se ha notificado la baja.'", "'Factura eliminada del sistema. En el próximo envío se notificará de la baja.'")} as incidencia, \r\n                        MAX(coalesce(idfis.id_fiscal, 1)) as idfiscal,\r\n                        max(coalesce(pro.comunitari,1)) as comuni_c,\r\n                        max(coalesce(coalesce(pro.cif, cue.cif),'')) as cif,                        \r\n                        max(coalesce(coalesce(pro.nombre, cue.nombre),'')) as nombre,\r\n                        max(coalesce(coalesce(pro.nombre, cue.nombre),'')) as nompro,\r\n                        max(coalesce(pro.nombre2,'')) as nombre2, \r\n                        max(coalesce(pro.direccion,'')) as direccion, \r\n                        max(coalesce(pro.codpost,space(15))) as codpost,\r\n                        max(coalesce(pro.poblacion,'')) as poblacion,\r\n                        max(coalesce(pro.provincia,'')) as provincia, \r\n                        max(coalesce(pro.comunitari,1)) as comunitario_pro,\r\n                        max(coalesce(p.letra,'')) AS letra_pais, \r\n                        max(coalesce(p.nombre,'')) AS pais, \r\n                        max(cast(ih.intracom as int)) as comunitario,\r\n                        cast(1 as bit) as siinofact,\r\n                        {DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "4", "3")} as siitesig, \r\n                        cast(2 as int) as siidoidec, \r\n                        cast(2 as int) as siidoiope\r\n                        {lcCampos} \r\n                        FROM \r\n                        {lcInnerJoins}  \r\n                        LEFT JOIN {DB.SQLDatabase("gestion", "ivasopor")} iva on iva.empresa = ih.empresa and ltrim(rtrim(iva.numfra))=ltrim(rtrim(ih.factura)) and iva.cuenta=ih.cuenta \r\n                        LEFT JOIN {DB.SQLDatabase("gestion", "proveed")} pro on pro.codigo = ih.cuenta   \r\n                        LEFT JOIN {DB.SQLDatabase("gestion", "cuentas")} cue on cue.codigo = ih.cuenta   \r\n                        LEFT JOIN {DB.SQLDatabase("comunes", "paises")} p on p.codigo = pro.pais \r\n                        LEFT JOIN {DB.SQLDatabase("gestion", "modidfis")} idfis on pro.codigo = idfis.cuenta \r\n                        WHERE {EW_GLOBAL._Consolida("ih.Empresa")}\r\n                        and ih.fechafra >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND ih.fechafra <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} \r\n                        and ih.estado != 3 and ih.estado != 8 and iva.numfra is null \r\n                        {lcFiltrosAdicionales} {lcFiltrosManuales} \r\n                        GROUP BY ih.empresa, ih.factura, ih.cuenta  \r\n                        ORDER BY empresa, factura, cuenta");

            if (lcComandoSQL.Length > 0)
            {
                // Runs with the year set from _EjerciciosConsulta(), like the output VAT query.
                lbResult = _modeloFiscalLibrosBaseDA.ConsultaBajasIVASopor(lcComandoSQL.ToString(), ref _dtBajasIVASopor, _EjerciciosConsulta(), _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBajasIVASopor);

            return lbResult;
        }

        /// <summary>
        /// Función encargada de consultar los registros de BAJA IVA Exento. Written from its caller
        /// (_DatosBajasIVAExen) on the model of ConsultaBajasIvaReper: an exempt invoice is reported
        /// as deleted when its latest history line (ivaexesii, joined as ih) falls in the date range,
        /// its state is neither 3 nor 8, and no exempt book entry (iva_exen) with the same trimmed
        /// number and account exists for the company. The dates go as parameters.
        /// </summary>
        private bool ConsultaBajasIvaExen()
        {
            // Follows the output VAT query's layout, with ivaexen fixed to 1 where the VAT
            // deletion queries give 0.
            StringBuilder lcComandoSQL = new StringBuilder();
            bool lbResult = false;
            _dtBajasIVAExen = new DataTable();

            // Uses the BajasIvaExento configuration, again without a GROUP BY part.
            DatosCamposTablas(InformacionModelos.BajasIvaExento, out string lcCampos, out string lcInnerJoins, out string lcFiltrosAdicionales);

            FiltrosAdicionales("ih.factura", "ih.cuenta", out string lcFiltrosManuales);

            // Only the two date bounds are parameters; the company filter, the extra pieces and
            // the padding width of ten are still written into the text. siitesig and incidencia
            // follow the same tipoenvio 3 and estado 1 rule as the other deletion queries.
            lcComandoSQL.Append($@"
                        SELECT ih.empresa, replicate(' ',10-datalength(ltrim(rtrim(ih.factura))))+ltrim(rtrim(ih.factura)) as factura, ih.cuenta, 
                        max(ih.fechafra) as fecha, 
                        max(ih.estado) as siiestado, 
                        max(ih.tipoenvio) as siitipenv, 
                        max(cast(ih.intracom as int)) as intracom, 
                        max(ih.siiframod) as siiframod, 
                        max(ih.siinumini) as siinumini, 
                        max(ih.siinumfin) as siinumfin, 
                        max(coalesce(ih.mayus,0)) as siihistmayus,
                        max(ih.fechaoper) AS fechaoper,
                        max(ih.guid_id) AS guid_id,
                        {DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "'Factura eliminada del sistema. Ya se ha notificado la baja.'", "'Factura eliminada del sistema. En el próximo envío se notificará de la baja.'")} as incidencia, 
                        cast(1 as bit) as ivaexen,
                        max(coalesce(coalesce(cli.cif, pro.cif),'')) as cif,
                        max(coalesce(coalesce(cli.nombre, pro.nombre),'')) as nombre,
                        max(coalesce(coalesce(cli.nombre2, pro.nombre2),'')) as nombre2,
                        max(coalesce(coalesce(cli.direccion, pro.direccion),'')) as direccion,
                        max(coalesce(coalesce(cli.codpost, pro.codpost),'')) as codpost,
                        max(coalesce(coalesce(cli.poblacion, pro.poblacion),'')) as poblacion,
                        max(coalesce(coalesce(cli.provincia, pro.provincia),'')) as provincia,
                        MAX(coalesce(coalesce(cli.pais,pro.pais),'')) as cod_pais, MAX(coalesce(coalesce(pais_cli.letra,pais_pro.letra),'')) as letra_pais, 
                        MAX(coalesce(coalesce(pais_cli.nombre,pais_pro.nombre),'')) as pais,
                        MAX(coalesce(coalesce(cli.comunitari,pro.comunitari), 1)) as comunitario_c,  
                        MAX({DB.SQLIif("cli.contado = 1", "1", "0")}) AS contado,
                        MAX(coalesce(pro.comunitari,1)) as comunitario_pro, 
                        MAX(cast(ih.intracom as int)) as comunitario,
                        MAX(coalesce(coalesce(cliidfis.id_fiscal, proidfis.id_fiscal), 1)) as idfiscal,
                        cast(1 as bit) as siinofact,
                        {DB.SQLIif("max(ih.tipoenvio)=3 and max(ih.estado)=1", "4", "3")} as siitesig,   
                        cast(1 as int) as siidoidec, 
                        cast(1 as int) as siidoiope    
                        {lcCampos} 
                        FROM 
                        {lcInnerJoins}  
                        LEFT JOIN {DB.SQLDatabase("gestion", "iva_exen")} iva on iva.empresa = ih.empresa and ltrim(rtrim(iva.factura))=ltrim(rtrim(ih.factura)) and iva.cuenta=ih.cuenta
                        LEFT JOIN {DB.SQLDatabase("gestion", "clientes")} cli ON ih.cuenta = cli.codigo
                        LEFT JOIN {DB.SQLDatabase("comunes", "paises")} pais_cli ON pais_cli.codigo = cli.pais 
                        LEFT JOIN {DB.SQLDatabase("gestion", "proveed")} pro ON ih.cuenta = pro.codigo
                        LEFT JOIN {DB.SQLDatabase("comunes", "paises")} pais_pro ON pais_pro.codigo = pro.pais 
                        LEFT JOIN {DB.SQLDatabase("gestion", "modidfis")} cliidfis on cli.codigo = cliidfis.cuenta  
                        LEFT JOIN {DB.SQLDatabase("gestion", "modidfis")} proidfis on pro.codigo = proidfis.cuenta  
                        WHERE {EW_GLOBAL._Consolida("ih.Empresa")}
                        and ih.fechafra >= @fechamin AND ih.fechafra <= @fechamax 
                        and ih.estado != 3 and ih.estado != 8 and iva.factura is null 
                        {lcFiltrosAdicionales} {lcFiltrosManuales} 
                        GROUP BY ih.empresa, ih.factura, ih.cuenta  
                        ORDER BY empresa, factura, cuenta");

            // Each bound is sent as text in the form yyyy-MM-dd HH:mm:ss with type DateTime, so
            // the time part of the filter values is kept in the comparison.
            var loParametros = new System.Collections.Generic.List<DB.QueryParams>
            {
                new DB.QueryParams("@fechamin", _ConfiguracionFiltros._FechaMin.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new DB.QueryParams("@fechamax", _ConfiguracionFiltros._FechaMax.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime)
            };
            // The parameter list goes to the data-access call together with the years from
            // _EjerciciosConsulta().
            lbResult = _modeloFiscalLibrosBaseDA.ConsultaBajasIVAExen(lcComandoSQL.ToString(), ref _dtBajasIVAExen, _EjerciciosConsulta(), _Pantalla, loParametros);

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBajasIVAExen);

            return lbResult;
        }

        /// <summary>
        /// Función encargada de consultar los estados ya enviados de las operaciones de seguros.
        /// Written from its caller (_DatosEstadosOperacionesSeguros, read by LibroOperacionesSeguros)
        /// on the model of ConsultaDatosHistorialMetalico: the latest line of the annual history
        /// (siianual, type SEG) of this year for each company, account and operation key. The
        /// columns operacion and siinofact are there for the book to fill. The year goes as a
        /// parameter.
        /// </summary>
        private bool ConsultarDatosOperacionesSeguros()
        {
            // A fresh table is created on each call and filled by reference by the data-access
            // layer.
            _dtDatosHistorialOperacionesSeguros = new DataTable();

            string lcSQL = $@"SELECT his.empresa, his.cuenta, his.claveop, coalesce(cli.cif, pro.cif) as cif, coalesce(cli.nombre, pro.nombre) as nombre, 
                            coalesce(cli.nombre2, pro.nombre2) as nombre2, his.fecha As fecha_envio, his.estado AS siiestado, his.tipoenv AS siitipenv, 
                            his.periodo AS ejercicio, his.motivo AS incidencia, his.importe, his.guid_id, cast(0 as int) as operacion, cast(0 as bit) as siinofact,
                            coalesce(idfis.id_fiscal,1) as idfiscal, coalesce(coalesce(cli.pais, pro.pais),'') as cod_pais, 
                            coalesce(coalesce(pais_cli.letra, pais_pro.letra),'') as letra_pais, coalesce(coalesce(pais_cli.nombre, pais_pro.nombre),'') as pais
                            FROM {DB.SQLDatabase("COMUNES", "siianual")} his 
                                INNER JOIN
                                (
                                    SELECT empresa, cuenta, claveop, MAX(periodo) AS periodo, MAX(linea) As linea
                                    FROM {DB.SQLDatabase("COMUNES", "siianual")} 
                                    WHERE {EW_GLOBAL._Consolida("empresa")} AND periodo = @periodo AND tipo = 'SEG'
                                    GROUP BY empresa, tipo, periodo, cuenta, claveop
                                ) AS linmax
                                ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.claveop = linmax.claveop AND his.linea = linmax.linea
                                LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli ON cli.codigo = his.cuenta
                                LEFT JOIN {DB.SQLDatabase("GESTION", "proveed")} pro ON pro.codigo = his.cuenta
                                LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} idfis On idfis.cuenta = his.cuenta
                                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} pais_cli ON pais_cli.codigo = cli.pais
                                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} pais_pro ON pais_pro.codigo = pro.pais
                                WHERE {EW_GLOBAL._Consolida("his.empresa")} AND his.periodo = @periodo AND his.tipo = 'SEG'";

            // @periodo is _cAny sent as NVarChar and is compared with periodo in both the subquery
            // and the outer filter.
            var loParametros = new System.Collections.Generic.List<DB.QueryParams>
            {
                new DB.QueryParams("@periodo", _cAny, SqlDbType.NVarChar)
            };
            // The data-access result is the method's result; no test snapshot is taken here.
            return _modeloFiscalLibrosBaseDA.ConsultaDatosHistorialOperacionesSeguros(lcSQL, ref _dtDatosHistorialOperacionesSeguros, _Pantalla, loParametros);
        }

        /// <summary>
        /// Función encargada de consultar los bienes de inversión del ejercicio. Written from its
        /// caller (_DatosBienesInversion, read by LibroBienesInversion) on the model of the
        /// capital-goods cancellations of the certified-invoice add-on: the goods (partinve, joined
        /// as ap) that have a regularisation entry (asicierre) for this year and no delivery
        /// before it, with the fields and the annual history (siianual, type BIE) that
        /// DatosCamposTablas adds for the book. The year and dates go as parameters.
        /// </summary>
        private bool ConsultaBienesInversion()
        {
            // Returns one row per match of partinve with asicierre for the year, ordered by
            // reference and account. Manual filters apply to ap.facturacom and ap.proveedor.
            StringBuilder lcComandoSQL = new StringBuilder();
            _dtBienesInversion = new DataTable();

            DatosCamposTablas(InformacionModelos.BienesInversion, out string lcCampos, out string lcInnerJoins, out string lcFiltrosAdicionales);

            FiltrosAdicionales("ap.facturacom", "ap.proveedor", out string lcFiltrosManuales);

            // reganuded is debe plus haber of the regularisation entry when facturaven is empty (0
            // if there is no entry), and 0 otherwise; for example, debe 0 and haber 250.00 gives
            // 250.00. regdedefe and porcen_pro_ini start at zero. letra_pais defaults to ES and is
            // trimmed, and idfiscal defaults to 1. Unlike the other queries, lcInnerJoins comes
            // after the fixed joins and there is no GROUP BY.
            lcComandoSQL.Append($@"
                    SELECT ap.empresa, aa.ejercicio as ejercicio, ap.referencia as referencia_partinve, ap.cuenta as cuenta_partinve, 
                        ap.fecha as fecha_partinve, ap.importe as importe, ap.inici_amor as fecha_inicio, ap.adquisicion as adquisicion, 
                        ap.operacion as fecha_operacion, ap.facturacom as factura, ap.proveedor as cuenta, ca.fecha as fecha_expe_com, 
                        ap.bimpocom as bimpocom, ap.cuota_sop as cuota_sop, ap.cuota_dedu as cuota_dedu, ap.porcen_pro as porcen_pro, 
                        ap.entrega as entrega, ap.bimpoven as bimpoven, ap.cuota_rep as cuota_rep, ap.sujexenta as sujexenta, 
                        ap.catastral as catastral, ap.asicompra as asicompra, ap.tipo_iva as tipo_iva, ap.siiautoriz as siiautoriz, 
                        ap.siinifsuc as siinifsuc, ap.siirazsuc as siirazsuc, ap.porcen_pro AS proanudef, ap.facturaven as identrega, 
                        ap.referencia as refbien, ap.guid_id as guid_id, ap.mot_baja as motivo_baja, 
                        re.referencia as refcatastral, 
                        CAST(0.0 as Decimal(13, 2)) as regdedefe, CAST(0.0 as Decimal(3, 0)) as porcen_pro_ini,
                        {DB.SQLIif("ap.FACTURAVEN=''", "coalesce(a.debe + a.haber, CAST(0.0 as Decimal(13, 2)))", "0")} as reganuded,
                        aa.asi AS asi, coalesce(a.numero, 0) AS asiento,
                        {DB.SQLAlltrim("coalesce(pa.letra,'ES')")} AS letra_pais, coalesce(m.id_fiscal, 1) AS idfiscal, ap.claveidbie AS idbien,
                        p.cif as cif, p.nombre as nombre, p.nombre2 as nombre2, p.comunitari as comunitario_pro, t.tipo AS iva_tipo
                        {lcCampos}
                    FROM {DB.SQLDatabase("AMORTIZA", "partinve")} ap 
                        INNER JOIN {DB.SQLDatabase("AMORTIZA", "asicierre")} aa ON ap.empresa = aa.empresa and ap.cuenta = aa.cuenta and ap.referencia = aa.referencia and aa.ejercicio = @ejercicio
                        LEFT JOIN {DB.SQLDatabase("GESTION", "asientos")} a on aa.empresa = a.empresa and aa.asi = a.asi   
                        LEFT JOIN {DB.SQLDatabase("GESTION", "c_albcom")} ca on ap.empresa = ca.empresa and ap.facturacom = ca.factura and ap.proveedor = ca.proveedor
                        LEFT JOIN {DB.SQLDatabase("GESTION", "tipo_iva")} t on ap.tipo_iva = t.codigo
                        LEFT JOIN {DB.SQLDatabase("GESTION", "proveed")} p on ap.proveedor = p.codigo
                        LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} m on p.codigo = m.cuenta
                        LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} pa on p.pais = pa.codigo       
                        LEFT JOIN {DB.SQLDatabase("COMUNES", "modrefec")} re on ap.catastral = re.codigo     
                        {lcInnerJoins}
                    WHERE {EW_GLOBAL._Consolida("ap.empresa", false, false, "")}
                        and (ap.facturaven = '' or ap.entrega is null or (ap.entrega >= @entregaini and ap.entrega <= @entregafin))
                        {lcFiltrosAdicionales} {lcFiltrosManuales}
                    ORDER BY ap.referencia, ap.cuenta
                    ");

            // The delivery window covers whole calendar years, from 1 January of _FechaMin's year
            // to 31 December of _FechaMax's year at midnight, whatever months the filter uses.
            // @ejercicio is _cAny as NVarChar.
            var loParametros = new System.Collections.Generic.List<DB.QueryParams>
            {
                new DB.QueryParams("@ejercicio", _cAny, SqlDbType.NVarChar),
                new DB.QueryParams("@entregaini", new DateTime(_ConfiguracionFiltros._FechaMin.Year, 1, 1).ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new DB.QueryParams("@entregafin", new DateTime(_ConfiguracionFiltros._FechaMax.Year, 12, 31).ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime)
            };
            // Unlike the VAT deletion queries, no year set is passed to the data-access call.
            bool lbResult = _modeloFiscalLibrosBaseDA.ConsultaBienesInversion(lcComandoSQL.ToString(), ref _dtBienesInversion, _Pantalla, loParametros);

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBienesInversion);

            return lbResult;
        }

        /// <summary>
        /// Función encargada de consultar las determinadas operaciones intracomunitarias. Written
        /// from its caller (_DatosDetOperIntracomunitarias): the book of those operations
        /// (LibroDetOperIntracomunitarias) draws on the input and output VAT records, so this takes
        /// the period's records of both that are community operations (comunitario = 1) from the
        /// queries of those tables (ConsultaIVASoportado, ConsultaIVARepercutido), in one table.
        /// </summary>
        private bool ConsultaDetOperIntracomunitarias()
        {
            // The table is rebuilt on each call from tables already loaded, without any database
            // access. Input VAT rows come first, then output VAT rows.
            _dtDetOperIntracomunitarias = new DataTable();
            // Becomes true once at least one of the two tables is usable, even if it has no rows;
            // it stays false when both are null or both lack the comunitario column.
            bool lbResult = false;

            foreach (DataTable ldtIVA in new[] { _DatosIVASopor, _DatosIVARepercutido })
            {
                if (ldtIVA == null || !ldtIVA.Columns.Contains("comunitario"))
                {
                    continue;
                }

                // The two queries give some columns of the same name in other types, so the
                // joined table holds its values as objects, read as the rows of each query are.
                foreach (DataColumn loCol in ldtIVA.Columns)
                {
                    // Columns are merged by name, and the first occurrence wins. A row from one
                    // source leaves the columns that only the other source has as DBNull.
                    if (!_dtDetOperIntracomunitarias.Columns.Contains(loCol.ColumnName))
                    {
                        _dtDetOperIntracomunitarias.Columns.Add(loCol.ColumnName, typeof(object));
                    }
                }
                foreach (DataRow loRow in ldtIVA.Rows)
                {
                    // A null comunitario is skipped before conversion; any other value must
                    // convert to an integer, and only 1 is kept, which includes a boolean true.
                    if (loRow["comunitario"] != DBNull.Value && Convert.ToInt32(loRow["comunitario"]) == 1)
                    {
                        DataRow loFila = _dtDetOperIntracomunitarias.NewRow();
                        foreach (DataColumn loCol in ldtIVA.Columns)
                        {
                            // Values are copied by column name into object columns, so each keeps
                            // the type its query gave it.
                            loFila[loCol.ColumnName] = loRow[loCol];
                        }
                        _dtDetOperIntracomunitarias.Rows.Add(loFila);
                    }
                }
                lbResult = true;
            }

            // The snapshot shows the merged table after both sources have been read.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDetOperIntracomunitarias);

            return lbResult;
        }

        #endregion Métodos
        #endregion Configuracion filtros
    }
}
