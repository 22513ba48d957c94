/*
 * Loads and holds the pending certification records for one terminal and splits them into batches
 * for sending. The two query-based constructors store the terminal and the chaining type and then
 * call ObtenerDatos. That method picks the VeriFactu or TicketBAI query from the global
 * configuration flag, runs it and rebuilds _Items from the rows. The list-based constructor wraps
 * records already loaded, and GetItemsGrouped and GetItemsPendiendtesNotGrouped use it to return
 * their batches as new managers. RecargarDatos runs the load again, replacing any items added or
 * removed by hand.
 */
using brinoria.@global;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Entre todas las props y toda la lógica sobre los datos, (sacarlos o actualizarlos) hemos visto necesario acumular 
    /// mucha del código en una clase en vez de que quedase en el form principal
    /// </summary>
    internal class GestorEnviosPendientes
    { 
        public int Count => _Items.Count;

        /// <summary>
        /// Chaining mode; a value of 1 adds a series filter to the TicketBAI query, and managers
        /// built from a list leave it at 0.
        /// </summary>
        private readonly int _TipoEncadenamiento;

        #region Fields de clase

        private List<EnvioPendiente> _Items = new List<EnvioPendiente>();
        #endregion

        #region Funciones y propiedades

        /// <summary>
        /// Terminal code, trimmed and inserted into the SQL text with single quotes doubled.
        /// </summary>
        private readonly string _Terminal = "";

        #endregion

        
        #region Constructores

        private GestorEnviosPendientes()
        { }

        /// <summary>
        /// Constructor clásico, busca los envíos pendientes del terminal actual
        /// </summary>
        public GestorEnviosPendientes(int tipoEncadenamiento) : this()
        {
            _TipoEncadenamiento = tipoEncadenamiento;
            // Reads the session's terminal from the wc_terminal global; it must already be set,
            // because the query runs straight away.
            _Terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            ObtenerDatos();            
        }

        /// <summary>
        /// En el caso de poder enviar registros de otros terminales, hay que usar este constructor.
        /// Para como por ejemplo ver pendientes de todos los terminales.
        /// </summary>
        public GestorEnviosPendientes(int tipoEncadenamiento, string terminal) : this()
        {
            _TipoEncadenamiento = tipoEncadenamiento;
            // A null terminal throws here, before any query runs.
            _Terminal = terminal.Trim();
            ObtenerDatos();
        }
        
        /// <summary>
        /// Crea el gestor a partir de una lista de envíos ya obtenida
        /// </summary>
        /// <param name="envios"></param>
        public GestorEnviosPendientes(IEnumerable<EnvioPendiente> envios, string terminal) : this()
        {
            _Terminal = terminal.Trim();
            // ToList copies the sequence into a new list, but the EnvioPendiente objects
            // themselves are shared with the source.
            _Items = envios.ToList();
        }

        #endregion

        #region Funciones públicas

        /// <summary>
        /// EnvioPendiente doesn't override Equals, so Contains compares references: the same object
        /// is never added twice, but a separate object with equal data is added.
        /// </summary>
        public void Add(EnvioPendiente envio)
        {
            if(!_Items.Contains(envio)) _Items.Add(envio);
        }

        public void Remove(EnvioPendiente envio)
        {
            if (_Items.Contains(envio)) _Items.Remove(envio);
        }

        /// <summary>
        /// Returns the internal list, not a copy; ObtenerDatos replaces the list rather than
        /// clearing it, so a reference taken before a reload keeps the old items.
        /// </summary>
        public IEnumerable<EnvioPendiente> GetItems()
        {
            return _Items;
        }

        public IEnumerable<GestorEnviosPendientes> GetItemsPendiendtesNotGrouped()
        {
            var result = new List<GestorEnviosPendientes>();
            foreach (var item in this._Items)
            {
                // One batch per item, each holding every item with the same Numero not yet sent in
                // this session; with unsent items numbered 10, 10 and 11, the result has three
                // batches and the first two are alike.
                result.Add(new GestorEnviosPendientes(this._Items.Where(x => x.Numero == item.Numero && !x.EnviadoEnEstaSesión), _Terminal));
            }
            return result;
        }

        public IEnumerable<GestorEnviosPendientes> GetItemsGrouped()
        {
            var result = new List<GestorEnviosPendientes>();

            // Registros que no son autofactura agrupados en un mismo RegistroAlta
            IEnumerable<EnvioPendiente> envReg1 = this._Items.Where(x => x.TipoRegistro != 8);
            // All records whose TipoRegistro isn't 8 form one batch, which is added only when at
            // least one such record exists.
            if (envReg1.Any()) result.Add(new GestorEnviosPendientes(envReg1, _Terminal));

            // Inversión del sujeto pasivo factura recibida agrupadas en un mismo RegistroAlta por proveedor
            foreach (var grupo in this._Items.Where(x => x.TipoRegistro == 8).GroupBy(x => x.Proveedor))
            {
                // Records with TipoRegistro 8 are batched by Proveedor code, so records from three
                // suppliers add three managers; with no records at all the result is empty.
                result.Add(new GestorEnviosPendientes(grupo, _Terminal));
            }
            return result;
        }

        public void RecargarDatos()
        {
            ObtenerDatos();
        }
        #endregion
        
        #region funciones privadas 

        private void ObtenerDatos()
        {
            string sqlData;
            // The global VeriFactu flag decides which query text is used.
            if(FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                sqlData = ObtenerQueryDatosVerifactu();
            }
            else
            {
                sqlData = ObtenerQueryDatosTbai();
            }
            DataTable tblEnvios = new DataTable();
            // The list is replaced before the query runs, so a failed SQLExec leaves the manager
            // empty rather than holding the previous items.
            _Items = new List<EnvioPendiente>();
            // Rows are added only when DB.SQLExec returns true; each row goes through
            // EnvioPendiente's DataRow constructor, which throws if a required column is missing.
            if (DB.SQLExec(sqlData, ref tblEnvios, 0, false))
            {
                foreach (DataRow row in tblEnvios.Rows)
                {
                    _Items.Add(new EnvioPendiente(row));
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private string ObtenerQueryDatosTbai()
        {
            // Company and year are concatenated into the SQL text, so single quotes are doubled
            // first.
            string empresa = EW_GLOBAL._GetVariable(@"wc_empresa").ToString().TrimEnd().Replace("'", "''");
            string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim().Replace("'", "''");

            // Los valores de la tabla TIPOENVIO son: 1 => Preprodución | 2 => Producción. 
            int configEntorno = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;
            // The invoice half reads FCFACTUVEN with an empty LETRA and ESTICKET 0; the
            // interpolated {0} writes the literal 0 as TIPOREG, so the TipoRegistro checks in
            // EnvioPendiente return false for these rows. Rows need TIPO_CERT 2, ESTADO 1 or
            // ANULADO 1, the current environment, and either no FECHA_FAC or one not later than
            // today.
            string queryTBai = $@"SELECT '' AS LETRA, DATOS.NUMERO, DATOS.TERRITORIO, DATOS.HORA, DATOS.USUARIO, DATOS.BORRADOR, 0 AS ESTICKET, 
  DATOS.ANULADO, (CASE DATOS.ANULADO WHEN 0 THEN 0 ELSE 1 END) AS ESANULACION, COALESCE(DATOS.HUELLA,'') AS HUELLA, CAST(0 as BIT) AS INCIDENCIA,
  DATOS.GUID_ID AS ID_FC, '' AS SIIFRAMOD, '' AS SIINUMDER, FECHA_FAC AS FECHA, {0} AS TIPOREG 
,DATOS.EJERCICIO 
FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + @" DATOS 
LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + @" CONFIG on CONFIG.EMPRESA = DATOS.EMPRESA 
WHERE DATOS.EMPRESA = '" + empresa + @"' AND DATOS.EJERCICIO = '" + cEjercicio + @"' AND DATOS.TIPO_CERT = 2 " +
                $@"  AND (DATOS.ESTADO = 1 OR DATOS.ANULADO = 1) AND DATOS.TIPOENVIO = {configEntorno} " +
@"  AND (DATOS.FECHA_FAC is null OR DATOS.FECHA_FAC <= " + DB.SQLString(DateTime.Today) + @") ";

            // Chaining type 1 limits invoices to the terminal's series.
            if (_TipoEncadenamiento == 1) queryTBai += $@"AND DATOS.N_SERIE = '{ FunctionsFactuCert._SerieTerminal().Replace("'", "''") }'" + "\r\n";
            else queryTBai += "\r\n";

            // UNION ALL keeps duplicate rows; both halves list the same columns in the same order,
            // as the union requires.
            queryTBai += "\r\n" + @" UNION ALL " + "\r\n";

            // The ticket half reads FCTICKETS with its own LETRA and ESTICKET 1, under the same
            // filters as the invoice half.
            queryTBai += $@"SELECT DATOS.LETRA, DATOS.NUMERO, DATOS.TERRITORIO, DATOS.HORA, DATOS.USUARIO, DATOS.BORRADOR, 1 AS ESTICKET, 
 DATOS.ANULADO, (CASE DATOS.ANULADO WHEN 0 THEN 0 ELSE 1 END) AS ESANULACION, COALESCE(DATOS.HUELLA,'') AS HUELLA, CAST(0 as BIT) AS INCIDENCIA,
 DATOS.GUID_ID AS ID_FC, '' AS SIIFRAMOD, '' AS SIINUMDER, FECHA_FAC AS FECHA, {0} AS TIPOREG " +
"\r\n" + @",DATOS.EJERCICIO 
FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + @" DATOS 
LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + @" CONFIG on CONFIG.EMPRESA = DATOS.EMPRESA 
WHERE DATOS.EMPRESA = '" + empresa + @"' AND DATOS.EJERCICIO = '" + cEjercicio + @"' AND DATOS.TIPO_CERT = 2 " +
                $@"  AND (DATOS.ESTADO = 1 OR DATOS.ANULADO = 1) AND DATOS.TIPOENVIO = {configEntorno} " +
@"  AND (DATOS.FECHA_FAC is null OR DATOS.FECHA_FAC <= " + DB.SQLString(DateTime.Today) + @") ";

            // The ticket half is filtered by terminal when the VeriFactu flag is set, otherwise by
            // series when the chaining type is 1.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu) queryTBai += "AND DATOS.TERMINAL = '" + _Terminal.Replace("'", "''") + "'" + "\r\n";
            else if (_TipoEncadenamiento == 1) queryTBai += "AND DATOS.N_SERIE = '" + FunctionsFactuCert._SerieTerminal().Replace("'", "''") + "'" + "\r\n";
            else queryTBai += "\r\n";
            // ORDER BY applies to the whole union: rows with ANULADO 0 come before annulled ones,
            // and each group is sorted by HORA.
            queryTBai += " ORDER BY ANULADO ASC, HORA ASC";

            return queryTBai;
        }

        [ExcludeFromCodeCoverage]
        private string ObtenerQueryDatosVerifactu()
        {
            // The company code is concatenated into both the outer WHERE and the annulment join,
            // hence the doubled quotes.
            string empresa = EW_GLOBAL._GetVariable(@"wc_empresa").ToString().TrimEnd().Replace("'", "''");

            string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

            // Los valores de la tabla TIPOENVIO son: 1 => Preprodución | 2 => Producción.
            int configEntorno = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

            // Sí podemos limitar el número por defecto (top 1000 procesaria unos 250 paquetes en cada ciclo) y salvo que hubiese una fuerte caída
            // los pendientes de envío se irían enviando sin problemas, pero entonces no tenemos claro si hay que anular o no los envíos anteriores en
            // la cola del server, por lo que corremos el riesgo de enviar un paquete anterior en el tiempo encima del borrador actualizado
            string queryVF =
                $@"SELECT TOP 1000 COALESCE(ESTVERICER.LETRA,'') AS LETRA, ESTVERICER.NUMERO, ESTVERICER.TERRITORIO, ESTVERICER.FECHAREG AS HORA, DATOS.USUARIO, DATOS.BORRADOR, DATOS.ESTICKET, DATOS.ANULADO, DATOS.ESANULACION, COALESCE(DATOS.HUELLA,'') AS HUELLA, ESTVERICER.TIPOENVIO, ESTVERICER.SISTEMA AS TIPO_CERT, (CASE WHEN LEN(CAST(ESTVERICER.INCIDENCIA AS VARCHAR(MAX))) = 0 THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END) AS INCIDENCIA, 
 ESTVERICER.ID_FC, 
 COALESCE(ESTVERICER.SIIFRAMOD, '') AS SIIFRAMOD, COALESCE(ESTVERICER.SIINUMDER, '') AS SIINUMDER, ESTVERICER.FECHAREG AS FECHA,
 ESTVERICER.TIPOREG, "  +
"\r\n" + @"ESTVERICER.PROVEEDOR, "  +
"\r\n"+ @"PROVEEDOR.NOMBRE AS PROVEEDORNOMBRE, PROVEEDOR.CIF AS PROVEEDORNIF "  +
"\r\n" + @", ESTVERICER.EJERCICIO "  +
"\r\n" + "FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " ESTVERICER " + "\r\n" +
@"LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + @" PROVEEDOR ON ESTVERICER.PROVEEDOR = PROVEEDOR.CODIGO AND ESTVERICER.PROVEEDOR != '' 
LEFT JOIN (" + "\r\n" +
"SELECT FACTURA.EJERCICIO , FACTURA.EMPRESA, FACTURA.NUMERO, '' as LETRA, FACTURA.GUID_ID, FACTURA.USUARIO, FACTURA.BORRADOR, 0 AS ESTICKET, COALESCE(ANULACION.ESTADO, 0) AS ANULADO, (CASE COALESCE(ANULACION.FACTURA, '') WHEN '' THEN 0 ELSE 1 END) AS ESANULACION, COALESCE(ANULACION.HUELLA COLLATE Modern_Spanish_CS_AI, COALESCE(FACTURA.HUELLA, '')) AS HUELLA " + "\r\n" +
"FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + @" FACTURA " + "\r\n" +
"LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN") + @" ANULACION on ANULACION.FACTURA = FACTURA.NUMERO AND ANULACION.EMPRESA = '" + empresa + @"' " + "\r\n" +
"UNION ALL " + "\r\n" +
"SELECT TICKETS.EJERCICIO, TICKETS.EMPRESA, TICKETS.NUMERO, TICKETS.LETRA, TICKETS.GUID_ID, TICKETS.USUARIO, TICKETS.BORRADOR, 1 AS ESTICKET, TICKETS.ANULADO, (CASE TICKETS.ANULADO WHEN 0 THEN 0 ELSE 1 END) AS ESANULACION, TICKETS.HUELLA " + "\r\n" +
"FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + @" TICKETS " + "\r\n" +
"UNION ALL " + "\r\n" +
"SELECT AUTOFACTUR.EJERCICIO , AUTOFACTUR.EMPRESA, AUTOFACTUR.FACTURA AS NUMERO, '' as LETRA, AUTOFACTUR.GUID_ID, AUTOFACTUR.USUARIO, '' AS BORRADOR, 0 AS ESTICKET, 0 AS ANULADO,  0 AS ESANULACION, AUTOFACTUR.HUELLA FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "AUTOFACTUR") + " AUTOFACTUR " + "\r\n" +
$@") DATOS ON DATOS.EMPRESA = ESTVERICER.EMPRESA AND DATOS.NUMERO = ESTVERICER.NUMERO AND DATOS.LETRA = ESTVERICER.LETRA AND DATOS.EJERCICIO = ESTVERICER.EJERCICIO " + "\r\n" +
@"WHERE ESTVERICER.EMPRESA = '" + empresa + @"'  AND ESTVERICER.SISTEMA = 2 " +
$@" AND ESTVERICER.ESTADO = 0 AND ESTVERICER.TIPOENVIO = {configEntorno} " +
@" AND ESTVERICER.TERMINAL = '" + _Terminal.Replace("'", "''") + @"'  AND (ESTVERICER.FECHAEXPED is null OR ESTVERICER.FECHAEXPED <= " + DB.SQLString(DateTime.Today) + @") " + "\r\n" +
"ORDER BY ANULADO ASC, HORA ASC ";
            // Reads pending ESTVERICER rows (ESTADO 0, SISTEMA 2) for this company, environment
            // and terminal, with no FECHAEXPED or one not later than today, capped at 1000 per
            // load. Each row joins its invoice, ticket or self-billed source on company, number,
            // letter and year; an invoice counts as an annulment when ANFACTUVEN has a row for it,
            // and that row's fingerprint is preferred. INCIDENCIA is 1 when the incidence text is
            // non-empty, HORA and FECHA both come from FECHAREG, and the supplier's name and CIF
            // come from PROVEED.
            return queryVF;
        }

        #endregion
    }
}
