/*
 * Looks up the lot numbers and serial numbers recorded against one document line or against a
 * whole document header. Each public method switches on the Documento kind and asks one private
 * builder for a SELECT text. The builder names its table through DB.SQLDatabase and passes every
 * filter value through DB.SQLString. The public method then runs that text with DB.SQLExec into a
 * new DataTable. Lots are read from tables in the LOTES database and series from tables in
 * GESTION, and a document kind with no case runs no query and gives back an empty DataTable with
 * no columns.
 */
using System;
using System.Data;

using brinoria.db;
using brinoria.ewbase.DataAccess;

namespace gardenix.offline.DataAccess
{
    /// <summary>
    /// Keeps no state of its own, and each call builds its SQL text afresh, so the public methods
    /// can be called in any order and any number of times.
    /// </summary>
    public class ExtensionDocLineaDA : BaseDA, IExtensionDocLineaDA
    {
        #region Constructor
        #endregion Constructor

        #region Métodos públicos

        /// <summary>
        /// Returns the LOTE column for one document line. numero identifies the document, lineaReal
        /// the line, and ejercicio the period, except for StockInicial, where ejercicio must hold a
        /// date text. codigo is only read for four kinds: it is the supplier for purchase delivery
        /// notes, and the LETRA filter for sales delivery notes, sales deposits and
        /// StockInventario.
        /// </summary>
        public DataTable GetLotes(string ejercicio, string empresa, string numero, string codigo, int lineaReal, Documento documento)
        {
            // Created before the switch so the method returns a non-null table even when no query
            // runs.
            DataTable loLotes = new DataTable();

            // Stays empty for any kind without a case, and that is what skips the query further
            // down.
            string lcSql = string.Empty;
            switch (documento)
            {
                case Documento.AlbaranProduccion:
                    lcSql = GetConsultaLotesProduccionAlbaran(ejercicio, empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranCompra:
                    // codigo fills the supplier filter, and the builder formats it with the
                    // two-argument DB.SQLString overload.
                    lcSql = GetConsultaLotesCompraAlbaran(ejercicio, empresa, numero, codigo, lineaReal);
                    break;
                case Documento.AlbaranVenta:
                    // codigo fills the LETRA filter, so a sales note is matched on period,
                    // company, number, letter and line.
                    lcSql = GetConsultaLotesVentaAlbaran(ejercicio, empresa, numero, codigo, lineaReal);
                    break;
                case Documento.AlbaranTraspaso:
                    lcSql = GetConsultaLotesTraspasoAlbaran(ejercicio, empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranTransformacion:
                    lcSql = GetConsultaLotesTransformacionAlbaran(ejercicio, empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranRegularizacion:
                    lcSql = GetConsultaLotesRegulariAlbaran(ejercicio, empresa, numero, lineaReal);
                    break;
                case Documento.DepositoCompra:
                    lcSql = GetConsultaLotesCompraDeposito(ejercicio, empresa, numero, lineaReal);
                    break;
                case Documento.DepositoVenta:
                    lcSql = GetConsultaLotesVentaDeposito(ejercicio, empresa, numero, codigo, lineaReal);
                    break;
                case Documento.StockInicial:
                    // Convert.ToDateTime parses ejercicio with the current culture, so a text that
                    // is not a date throws FormatException before any SQL is built, and a null
                    // ejercicio gives DateTime.MinValue. The builder matches numero against
                    // ALMACEN, not against a document number.
                    lcSql = GetConsultaLotesInicialInventario(Convert.ToDateTime(ejercicio), empresa, numero, lineaReal);
                    break;
                case Documento.StockInventario:
                    // Builds the same LTDEPVE query as the DepositoVenta case, with codigo as
                    // LETRA and ejercicio as PERIODO.
                    lcSql = GetConsultaLotesVentaDeposito(ejercicio, empresa, numero, codigo, lineaReal);
                    break;
                default:
                    break;
            }

            // An empty text means the kind matched no case, so no query is run and the empty table
            // from the start is returned.
            if (!string.IsNullOrEmpty(lcSql))
            {
                // Fills loLotes in place through the ref argument.
                DB.SQLExec(lcSql, ref loLotes);
            }
            return loLotes;
        }

        /// <summary>
        /// Returns the SERIE column for one document line. The series queries have no period
        /// filter, so ejercicio is only read for the two stock cases, where it is converted to a
        /// date. codigo is the supplier for purchase notes, the letter for sales notes and sales
        /// deposits, and the DOCUMENTO value for StockInventario.
        /// </summary>
        public DataTable GetSeries(string ejercicio, string empresa, string numero, string codigo, int lineaReal, Documento documento)
        {
            DataTable loSeries = new DataTable();

            string lcSql = string.Empty;
            switch (documento)
            {
                case Documento.AlbaranProduccion:
                        lcSql = GetConsultaSerieProduccionAlbaran(empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranCompra:
                    lcSql = GetConsultaSerieCompraAlbaran(empresa, numero, codigo, lineaReal);
                    break;
                case Documento.AlbaranVenta:
                    lcSql = GetConsultaSerieVentaAlbaran(empresa, numero, codigo, lineaReal);
                    break;
                case Documento.AlbaranTransformacion:
                    lcSql = GetConsultaSerieTransformacionAlbaran(empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranTraspaso:
                    lcSql = GetConsultaSerieTraspasoAlbaran(empresa, numero, lineaReal);
                    break;
                case Documento.AlbaranRegularizacion:
                        lcSql = GetConsultaSerieRegulariAlbaran(empresa, numero, lineaReal);
                    break;
                case Documento.DepositoCompra:
                        lcSql = GetConsultaSerieCompraDeposito(empresa, numero, lineaReal);
                    break;
                case Documento.DepositoVenta:
                        lcSql = GetConsultaSerieVentaDeposito(empresa, numero, codigo, lineaReal);
                    break;
                case Documento.StockInicial:
                    // Parses ejercicio as a date, so an unparseable text throws FormatException
                    // before any query is built. numero is matched against ALMACEN.
                    lcSql = GetConsultaSerieInicialInventario(empresa, numero, Convert.ToDateTime(ejercicio), lineaReal);
                    break;
                case Documento.StockInventario:
                    // codigo fills the builder's documento parameter, so the REGULARISER rows are
                    // narrowed by DOCUMENTO as well as by date, company, warehouse and line.
                    lcSql = GetConsultaSerieRegulariInventario(empresa, numero, codigo, Convert.ToDateTime(ejercicio), lineaReal);
                    break;
                default:
                    break;
            }
            // The same guard as in GetLotes: a kind without a case leaves the text empty and the
            // returned table empty.
            if (!string.IsNullOrEmpty(lcSql))
            {
                DB.SQLExec(lcSql, ref loSeries);
            }
            return loSeries;
        }

        /// <summary>
        /// Returns lots stored against a whole document rather than one line, so no line number is
        /// taken. Only production and transformation notes have a header lot query, and any other
        /// kind returns an empty table.
        /// </summary>
        public DataTable GetLotesCabecera(string ejercicio, string empresa, string numero, Documento documento)
        {
            DataTable loSeries = new DataTable();

            string lcSql = string.Empty;
            switch (documento)
            {
                case Documento.AlbaranProduccion:
                    lcSql = GetConsultaCabeceraLotesProcuccionAlbaran(ejercicio, empresa, numero);
                    break;
                case Documento.AlbaranTransformacion:
                    lcSql = GetConsultaCabeceraLotesTransformacionAlbaran(ejercicio, empresa, numero);
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(lcSql))
            {
                DB.SQLExec(lcSql, ref loSeries);
            }
            return loSeries;
        }

        /// <summary>
        /// Header-level series for production and transformation notes, filtered by company and
        /// note number only. No ejercicio is taken because neither header series query filters on a
        /// period.
        /// </summary>
        public DataTable GetSeriesCabecera(string empresa, string numero, Documento documento)
        {
            DataTable loSeries = new DataTable();

            string lcSql = string.Empty;
            switch (documento)
            {
                case Documento.AlbaranProduccion:
                    lcSql = GetConsultaCabeceraSeriesProcuccionAlbaran(empresa, numero);
                    break;
                case Documento.AlbaranTransformacion:
                    lcSql = GetConsultaCabeceraSeriesTransformacionAlbaran(empresa, numero);
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(lcSql))
            {
                DB.SQLExec(lcSql, ref loSeries);
            }
            return loSeries;
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Header lots of a production note come from LTCPROD, filtered by period, company and
        /// number, without the LINIA filter that the line query on LTDPROD adds.
        /// </summary>
        private string GetConsultaCabeceraLotesProcuccionAlbaran(string ejercicio, string empresa, string numero)
        {
            // The CRLF breaks and padding only lay out the SQL text and do not change what the
            // query selects.
            return "SELECT LOTE FROM  " + DB.SQLDatabase("LOTES", "LTCPROD") + "\r\n" +
                   "                      WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                      AND EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND NUMERO = " + DB.SQLString(numero);
        }
        /// <summary>
        /// The same header query as for production, run against LTCTRAN for transformation notes.
        /// </summary>
        private string GetConsultaCabeceraLotesTransformacionAlbaran(string ejercicio, string empresa, string numero)
        {
            return "SELECT LOTE FROM  " + DB.SQLDatabase("LOTES", "LTCTRAN") + "\r\n" +
                   "                      WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                      AND EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND NUMERO = " + DB.SQLString(numero);
        }
        /// <summary>
        /// Initial stock lots are keyed by date, not by period. numero fills the ALMACEN filter and
        /// lineaReal the LINIA filter, and the integer goes through DB.SQLString like the text
        /// values.
        /// </summary>
        private string GetConsultaLotesInicialInventario(DateTime fecha, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTSTINI") + "\r\n" +
                   "                             WHERE FECHA = " + DB.SQLString(fecha) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALMACEN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Builds an LTREGUL lot query keyed by date, company, warehouse, DOCUMENTO and line.
        /// </summary>
        private string GetConsultaLotesRegulariInventario(DateTime fecha, string empresa, string numero, string documento, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + "\r\n" +
                   "                             WHERE FECHA = " + DB.SQLString(fecha) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALMACEN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND DOCUMENTO = " + DB.SQLString(documento) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }

        /// <summary>
        /// Line lots of a production note come from LTDPROD, filtered by period, company, number
        /// and LINIA.
        /// </summary>
        private string GetConsultaLotesProduccionAlbaran(string ejercicio, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM  " + DB.SQLDatabase("LOTES", "LTDPROD") + "\r\n" +
                   "                      WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                      AND EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND NUMERO = " + DB.SQLString(numero) + " \r\n" +
                   "                      AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Transformation line lots use the same four filters as production, read from LTDTRAN.
        /// </summary>
        private string GetConsultaLotesTransformacionAlbaran(string ejercicio, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM  " + DB.SQLDatabase("LOTES", "LTDTRAN") + "\r\n" +
                   "                      WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                      AND EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND NUMERO = " + DB.SQLString(numero) + " \r\n" +
                   "                      AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Regularisation note lots come from LTALBRE, filtered by period, company, number and
        /// line.
        /// </summary>
        private string GetConsultaLotesRegulariAlbaran(string ejercicio, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Transfer note lots come from LTALBTR, with the same four filters as the regularisation
        /// query.
        /// </summary>
        private string GetConsultaLotesTraspasoAlbaran(string ejercicio, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Sales deposit lots come from LTDEPVE. letra adds a LETRA filter, so two documents that
        /// share a number but not a letter give separate results.
        /// </summary>
        private string GetConsultaLotesVentaDeposito(string ejercicio, string empresa, string numero, string letra, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LETRA = " + DB.SQLString(letra) + "    \r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Sales note lots come from LTALBVE, filtered like the sales deposit query, including
        /// LETRA.
        /// </summary>
        private string GetConsultaLotesVentaAlbaran(string ejercicio, string empresa, string numero, string letra, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LETRA = " + DB.SQLString(letra) + "    \r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Purchase note lots come from LTALBCO. The supplier goes through the two-argument
        /// DB.SQLString overload, which only the two purchase note queries use.
        /// </summary>
        private string GetConsultaLotesCompraAlbaran(string ejercicio, string empresa, string numero, string proveedor, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND PROVEEDOR = " + DB.SQLString(proveedor, 2) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Purchase deposit lots come from LTDEPCO, with no supplier or letter filter.
        /// </summary>
        private string GetConsultaLotesCompraDeposito(string ejercicio, string empresa, string numero, int lineaReal)
        {
            return "SELECT LOTE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + "\r\n" +
                   "                             WHERE PERIODO = " + DB.SQLString(ejercicio) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND NUMERO = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINIA = " + DB.SQLString(lineaReal);
        }

        /// <summary>
        /// Header series of a production note come from PRODUSERC, matched on EMPRESA and ALBARAN,
        /// with numero as the ALBARAN value.
        /// </summary>
        private string GetConsultaCabeceraSeriesProcuccionAlbaran(string empresa, string numero)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "PRODUSERC") + "\r\n" +
                   "                      WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                      AND ALBARAN = " + DB.SQLString(numero);
        }

        /// <summary>
        /// Header series of a transformation note come from TRANSSER, matched like the production
        /// header.
        /// </summary>
        private string GetConsultaCabeceraSeriesTransformacionAlbaran(string empresa, string numero)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + "\r\n" +
                   "                      WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                      AND ALBARAN = " + DB.SQLString(numero);
        }

        /// <summary>
        /// Series tables name the line column LINEA, while the lot tables use LINIA. The initial
        /// stock series row is matched on FECHA, EMPRESA, ALMACEN (numero) and LINEA.
        /// </summary>
        private string GetConsultaSerieInicialInventario(string empresa, string numero, DateTime fecha, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + "\r\n" +
                   "                              WHERE FECHA = " + DB.SQLString(fecha) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALMACEN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Stock regularisation series come from REGULARISER and are narrowed by DOCUMENTO on top
        /// of the date, company, warehouse and line filters.
        /// </summary>
        private string GetConsultaSerieRegulariInventario(string empresa, string numero, string documento, DateTime fecha, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "REGULARISER") + "\r\n" +
                   "                              WHERE FECHA = " + DB.SQLString(fecha) + "\r\n" +
                   "                             AND EMPRESA =  " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALMACEN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND DOCUMENTO = " + DB.SQLString(documento) + "\r\n" +
                   "                             AND LINEA = " + DB.SQLString(lineaReal);
        }

        /// <summary>
        /// Production line series come from PRODUSER, where numero is matched against ALBARAN and
        /// lineaReal against LINEA.
        /// </summary>
        private string GetConsultaSerieProduccionAlbaran(string empresa, string numero, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + "\r\n" +
                   "                      WHERE EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND ALBARAN = " + DB.SQLString(numero) + " \r\n" +
                   "                      AND LINEA = " + DB.SQLString(lineaReal);
        }

        /// <summary>
        /// Transformation line series come from TRANSER, while the header series for the same kind
        /// come from TRANSSER.
        /// </summary>
        private string GetConsultaSerieTransformacionAlbaran(string empresa, string numero, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "TRANSER") + "\r\n" +
                   "                      WHERE EMPRESA = " + DB.SQLString(empresa) + " \r\n" +
                   "                      AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                      AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Regularisation note series come from REGUSER, matched on company, note number and line.
        /// </summary>
        private string GetConsultaSerieRegulariAlbaran(string empresa, string numero, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "REGUSER") + "\r\n" +
                   "                              WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                              AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                              AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Transfer note series come from TRASPSER, with the same three filters as the
        /// regularisation query.
        /// </summary>
        private string GetConsultaSerieTraspasoAlbaran(string empresa, string numero, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + "\r\n" +
                   "                              WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                              AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                              AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Sales deposit series come from DEPSER, where the number column is DEPOSITO rather than
        /// ALBARAN, plus the LETRA filter.
        /// </summary>
        private string GetConsultaSerieVentaDeposito(string empresa, string numero, string letra, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "DEPSER") + "\r\n" +
                   "                              WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                              AND DEPOSITO = " + DB.SQLString(numero) + "\r\n" +
                   "                              AND LETRA = " + DB.SQLString(letra) + "\r\n" +
                   "                              AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Sales note series come from VENSER, matched on company, ALBARAN, LETRA and line.
        /// </summary>
        private string GetConsultaSerieVentaAlbaran(string empresa, string numero, string letra, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "VENSER") + "\r\n" +
                   "                              WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                              AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                              AND LETRA = " + DB.SQLString(letra) + "\r\n" +
                   "                              AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Purchase note series come from COMSER, and the supplier is formatted with
        /// DB.SQLString(proveedor, 2) as in the lot query.
        /// </summary>
        private string GetConsultaSerieCompraAlbaran(string empresa, string numero, string proveedor, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "COMSER") + "\r\n" +
                   "                             WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND PROVEEDOR = " + DB.SQLString(proveedor, 2) + " \r\n" +
                   "                             AND LINEA = " + DB.SQLString(lineaReal);
        }
        /// <summary>
        /// Purchase deposit series come from DEPCSER and are keyed on ALBARAN like the delivery
        /// note queries, even though the document is a deposit.
        /// </summary>
        private string GetConsultaSerieCompraDeposito(string empresa, string numero, int lineaReal)
        {
            return "SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "DEPCSER") + "\r\n" +
                   "                             WHERE EMPRESA = " + DB.SQLString(empresa) + "\r\n" +
                   "                             AND ALBARAN = " + DB.SQLString(numero) + "\r\n" +
                   "                             AND LINEA = " + DB.SQLString(lineaReal);
        }

        #endregion
    }
}
