/*
 * Extension methods that answer series questions for purchase, sale, point-of-sale, quote and
 * deposit documents and their lines, and hand series operations on to Serie, Montaje and the
 * SerieDocCompra helpers. Header-level checks run a COUNT query on a GESTION table keyed by the
 * document's company, number and letter or supplier. Line-level checks call a consulting method
 * that fills a caller-supplied DataTable, and they succeed only when that table also has rows.
 * Facturability comes either from the header flag or from Serie, depending on the global variable
 * wl_facturaser. Methods that use Serie or Montaje create a new instance on each call, so these
 * methods keep no state of their own.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.serie
{    
    public static class ExtensionesSerie
    {
        /// <summary>
        /// Only lines that use series and have nonzero units are evaluated; any other line keeps
        /// its current _LineaFacturable value untouched.
        /// </summary>
        public static void __FozarComprobacionSeriesLineaFacturable(this obveVanLinTPV toLinea)
        {
            if (toLinea._UsaSeries && (toLinea._Unidades != 0.0M))
            {
                LinVenDet<LinVenDetSeries> lVentaSeries = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
                lVentaSeries._Load();
                // A line is facturable when the number of non-empty codes equals its units, and
                // the absolute value lets returns count too. For example, _Unidades -3 with three
                // filled codes gives 3 == 3, so true, while two filled codes gives false.
                bool lIsFactuable = (Math.Abs(toLinea._Unidades) == lVentaSeries._lisCodigos.Where(ele => !string.IsNullOrEmpty(ele._Codigo)).Count());
                toLinea._LineaFacturable = lIsFactuable;
                // Only a facturable line triggers evaluation of the whole document; a
                // non-facturable result just sets the line flag to false.
                if (lIsFactuable)
                {
                    toLinea._Evaluar_Documento_Facturable();
                }
            }
        }
        /// <summary>
        /// A COUNT over COMSER by company, ALBARAN and supplier runs first, and only if it finds
        /// rows does Serie fill toComser with the line's entries. The result is true only when that
        /// query succeeds and leaves rows in toComser.
        /// </summary>
        public static bool __Contiene_Series(this ewDocCompraLin toDocLinea, ref DataTable toComser)
        {
            string lcSql = string.Empty;
            DataTable lDtComTemp = new DataTable();
            // The && short-circuits, so Rows[0] is read only after SQLExec returns true.
            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "COMSER") +                          
                        " WHERE EMPRESA =" + DB.SQLString(toDocLinea._Empresa) +
                        " AND  ALBARAN =" + DB.SQLString(toDocLinea._Numero) +
                        " AND  PROVEEDOR =" + DB.SQLString(toDocLinea._Proveedor), ref lDtComTemp) && Convert.ToInt32(lDtComTemp.Rows[0]["TOTAL"]) > 0)
            {
                var loSerie = new Serie();

                string lcEmpresa = toDocLinea._Empresa;
                string lcAlbaran = toDocLinea._Numero;
                string lcLetra = toDocLinea._Letra;
                int lnLineaNumeroReal = toDocLinea._LineaReal;
                loSerie._Lineas = toDocLinea;
                // This lookup adds the letter and the real line number, which the COUNT above does
                // not filter by.
                if (loSerie._ConsultarComser(lcEmpresa, lcAlbaran, lcLetra, lnLineaNumeroReal, ref toComser) && toComser.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Header check on VENSER matching company, ALBARAN and letter; it fills no table for the
        /// caller.
        /// </summary>
        public static bool __Contiene_Series(this obveVanTPV toDocVentaTPV)
        {
            string lcSql = string.Empty;
            DataTable lDtVenTemp = new DataTable();
            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "VENSER") +
                        " WHERE EMPRESA =" + DB.SQLString(toDocVentaTPV._Empresa) +
                        " AND  ALBARAN =" + DB.SQLString(toDocVentaTPV._Numero) +
                        " AND  LETRA =" + DB.SQLString(toDocVentaTPV._Letra), ref lDtVenTemp) && Convert.ToInt32(lDtVenTemp.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Convenience overload that passes a local table, so the rows found are discarded.
        /// </summary>
        public static bool __Contiene_Series(this obveVanLinTPV toDocVentaLinTPV)
        {
            DataTable lDtVenSer = new DataTable();
            return __Contiene_Series(toDocVentaLinTPV, ref lDtVenSer);
        }
        /// <summary>
        /// Unlike the purchase overload there is no prior COUNT; the answer depends only on
        /// _ConsultarVenser succeeding and leaving at least one row in toVenser.
        /// </summary>
        public static bool __Contiene_Series(this obveVanLinTPV toDocVentaLinTPV, ref DataTable toVenser)
        {

            Serie loSerie = new Serie();

            var lcEmpresa = toDocVentaLinTPV._Empresa;
            var lcAlbaran = toDocVentaLinTPV._Numero;
            var lcLetra = toDocVentaLinTPV._Letra;
            int lnLineaNumeroReal = toDocVentaLinTPV._LineaReal;

            if (loSerie._ConsultarVenser(lcEmpresa, lcAlbaran, lcLetra, lnLineaNumeroReal, ref toVenser) && toVenser.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Quote lines are looked up through Montaje's quote query rather than Serie, using the
        /// same company, number, letter and real-line key.
        /// </summary>
        public static bool __Contiene_Series(this obveVanLinPRESUP toLin, ref DataTable toVenser)
        {
            Montaje loSerie = new Montaje();

            var lcEmpresa = toLin._Empresa;
            var lcAlbaran = toLin._Numero;
            var lcLetra = toLin._Letra;
            int lnLineaNumeroReal = toLin._LineaReal;

            if (loSerie._ConsultarMontajesPresupuesto(lcEmpresa, lcAlbaran, lcLetra, lnLineaNumeroReal, ref toVenser) && toVenser.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The count joins VENSER to C_ALBVEN on company, number and letter and keeps only headers
        /// whose FACTURA equals letter and number concatenated. For example, letter "A" and number
        /// "15" match FACTURA "A15".
        /// </summary>
        public static bool __Contiene_Series_Factura(this obveVanFRA toDocVentaFRA)
        {            
            string lcSql = string.Empty;
            DataTable lDtFraTemp = new DataTable();
            if (DB.SQLExec("SELECT COUNT(C.EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "VENSER") +
                        " V INNER JOIN "+ DB.SQLDatabase("GESTION", "C_ALBVEN")+" C ON V.EMPRESA = C.EMPRESA AND V.ALBARAN = C.NUMERO AND V.LETRA=C.LETRA "+
                        " WHERE C.EMPRESA =" + DB.SQLString(toDocVentaFRA._Empresa) +
                        " AND  C.FACTURA = " + DB.SQLString(toDocVentaFRA._Letra + toDocVentaFRA._Numero) , ref lDtFraTemp) && Convert.ToInt32(lDtFraTemp.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }
            return false;
        }
        public static bool __Documento_Facturable(this obveVanTPV toDocVentaTPV)
        {
            // When wl_facturaser is true the stored header flag is returned as is; otherwise Serie
            // works the answer out from the document.
            if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser")))
            {                
                return toDocVentaTPV._Cabecera._Facturable;
            }
            else
            {
                Serie loSerie = new Serie();
                return loSerie._Documento_Facturable(toDocVentaTPV);
            }
        }
        /// <summary>
        /// Returns false without touching Serie when the document is null or has no lines, or when
        /// the new company or number is blank; a blank letter is let through.
        /// </summary>
        public static bool __Cambio_Series_Documento_Venta(this obveVanTPV toDocOrigen, string tcNuevaEmpresa = "", string tcNuevoNumero = "", string tcNuevaLetra = "")
        {
            bool llCambioSeriesVenta = false;
            if (toDocOrigen == null || toDocOrigen._Lineas == null || toDocOrigen._Lineas.Count == 0)
            {
                return llCambioSeriesVenta;
            }
            if (string.IsNullOrWhiteSpace(tcNuevaEmpresa) || string.IsNullOrWhiteSpace(tcNuevoNumero))
            {
                return llCambioSeriesVenta;
            }
            Serie loSerie = new Serie();
            llCambioSeriesVenta = loSerie._Cambio_Documento_Venta(toDocOrigen, tcNuevaEmpresa, tcNuevoNumero, tcNuevaLetra);
            return llCambioSeriesVenta;
        }
        public static bool __Modificar_Reserva_Series(this obveVanTPV toDocOrigen, string tcNumero, string tcNumero2)
        {
            bool llCambioSeriesVenta = false;
            if (toDocOrigen == null || toDocOrigen._Lineas == null || toDocOrigen._Lineas.Count == 0)
            {
                return llCambioSeriesVenta;
            }
            // Both numbers must be non-blank, and the document must have lines, before Serie is
            // used; otherwise the result is false.
            if (string.IsNullOrWhiteSpace(tcNumero) || string.IsNullOrWhiteSpace(tcNumero2))
            {
                return llCambioSeriesVenta;
            }
            Serie loSerie = new Serie();
            llCambioSeriesVenta = loSerie._Modificar_Reserva_Venta(toDocOrigen, tcNumero, tcNumero2);
            return llCambioSeriesVenta;
        }
        /// <summary>
        /// Line variant of the header check: it reads the flag from, or passes to Serie, the line's
        /// parent DocVenta.
        /// </summary>
        public static bool __Documento_Facturable(this obveVanLinTPV toDocVentaLinTPV)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser")))
            {
                return toDocVentaLinTPV.DocVenta._Cabecera._Facturable;
            }
            else
            {
                Serie loSerie = new Serie();
                return  loSerie._Documento_Facturable(toDocVentaLinTPV.DocVenta);
            }
        }
        public static bool __Regularizar_Venta_VFP(this obveVanLinTPV toDocVentaLinTPV, string tcSerie)
        {
            Serie loSerie = new Serie(tcSerie, toDocVentaLinTPV);
            bool lbOk = false;

            // Positive units sell the series; zero or negative units go through _Abonar_Serie.
            if (toDocVentaLinTPV._Unidades > 0)
            {
                lbOk = loSerie._Vender_Serie(toDocVentaLinTPV);
            }
            else
            {
                lbOk = loSerie._Abonar_Serie(toDocVentaLinTPV);
            }
            return lbOk;
        }
        public static bool __Contiene_Series_Deposito(this obveVanLinDEPOSITO toDocVentaLinDeposito, ref DataTable toVenser)
        {
            bool lbContieneSeries = false;
            bool lbEsMontaje = false;

            // A line without _oArticulo is treated as non-montaje and goes to Serie's DEPSER
            // query.
            if (toDocVentaLinDeposito._oArticulo != null)
            {
                lbEsMontaje = toDocVentaLinDeposito._oArticulo._EsMontaje;
            }

            if (!lbEsMontaje)
            {
                Serie loSerie = new Serie();
                lbContieneSeries = loSerie._ConsultarDepser(toDocVentaLinDeposito, ref toVenser);
            }
            else
            {
                Montaje loMontaje = new Montaje();
                lbContieneSeries = loMontaje._ConsultarDepser(toDocVentaLinDeposito, ref toVenser );
            }

            // Both conditions are required: the query must succeed and must have returned at least
            // one row.
            if (lbContieneSeries && toVenser.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Header-level count on DEPSER by company, DEPOSITO and letter.
        /// </summary>
        public static bool __Contiene_Series_Deposito(this obveVanDEPOSITO toDocDeposito)
        {
            string lcSql = string.Empty;
            DataTable lDtDepserTemp = new DataTable();
            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "DEPSER") +
                        " WHERE EMPRESA =" + DB.SQLString(toDocDeposito._Empresa) +
                        " AND  DEPOSITO =" + DB.SQLString(toDocDeposito._Numero) +
                        " AND  LETRA =" + DB.SQLString(toDocDeposito._Letra), ref lDtDepserTemp) && Convert.ToInt32(lDtDepserTemp.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }
            return false;
        }
        public static bool __Comprobaciones_Borrado_Series_DepoVen(this obveVanDEPOSITO toDocDeposito)
        {            
            return true;
        }
        /// <summary>
        /// The supplier comes from _Cabecera here, while the line overload reads it from the line
        /// itself.
        /// </summary>
        public static bool __Contiene_Series_Compra(this ewDocCompraALBARAN toDocCompra)
        {
            string lcSql = string.Empty;
            DataTable lDtComTemp = new DataTable();
            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "COMSER") +
                        " WHERE EMPRESA =" + DB.SQLString(toDocCompra._Empresa) +
                        " AND  ALBARAN =" + DB.SQLString(toDocCompra._Numero) +
                        " AND  PROVEEDOR =" + DB.SQLString(toDocCompra._Cabecera._Proveedor), ref lDtComTemp) && Convert.ToInt32(lDtComTemp.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deposit purchases are counted in DEPCSER by company and ALBARAN only, with no supplier
        /// or letter filter.
        /// </summary>
        public static bool __Contiene_Series_Compra(this ewDocCompraDEPOSITO toDocCompra)
        {
            string lcSql = string.Empty;
            DataTable lDtComTemp = new DataTable();
            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("GESTION", "DEPCSER") +
                        " WHERE EMPRESA =" + DB.SQLString(toDocCompra._Empresa) +
                        " AND  ALBARAN =" + DB.SQLString(toDocCompra._Numero) , ref lDtComTemp) && Convert.ToInt32(lDtComTemp.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletion checks go to static helpers; tcMensaje is passed by ref so the helper can set
        /// the message.
        /// </summary>
        public static bool __Comprobaciones_Borrado_Series(this ewDocCompraDEPOSITO toDocCompra, ref string tcMensaje)
        {
            return SerieDocCompraDeposito._Comprobaciones_Borrado_Series(toDocCompra, ref tcMensaje);
        }

        public static bool __Comprobaciones_Borrado_Series(this ewDocCompraALBARAN toDocCompra, ref string tcMensaje)
        {
            return SerieDocCompra._Comprobaciones_Borrado_Series(toDocCompra, ref tcMensaje);
        }

        /// <summary>
        /// The three client queries pass only the client's _Codigo and the optional family filter,
        /// which defaults to empty, to Serie.
        /// </summary>
        public static DataTable __Series_Vendidas(this Cliente toCliente, string tcFamilia = "")
        {
            Serie loSerie = new Serie();
            return loSerie._Series_Vendidas(toCliente._Codigo, tcFamilia);            
        }
        public static DataTable __Series_Vendidas_con_Depositos(this Cliente toCliente, string tcFamilia = "") 
        {
            Serie loSerie = new Serie();
            return loSerie._Series_Vendidas_con_Depositos(toCliente._Codigo, tcFamilia);
        }
        public static DataTable __Series_Vendidas_Familia(this Cliente toCliente, string tcFamilia = "")
        {
            Serie loSerie = new Serie();            
            return loSerie._Series_Vendidas_Familia(toCliente._Codigo, tcFamilia);
        }
        /// <summary>
        /// Prepares a SQL fragment for appending further statements. Blank input gives "", trailing
        /// whitespace is trimmed, and "; " is added unless the text already ends with a semicolon.
        /// For example, "UPDATE X  " becomes "UPDATE X; " while "UPDATE X;  " becomes "UPDATE X;".
        /// </summary>
        public static string __ToConcatenableQuery(this string tcQuery)
        {
            if (string.IsNullOrWhiteSpace(tcQuery))
            {
                return "";
            }

            tcQuery = tcQuery.TrimEnd();

            if (!tcQuery.TrimEnd().EndsWith(";"))
            {
                tcQuery += "; ";
            }
            return tcQuery;
        }
        private static string __ToBDString(this string tcCampo)
        {
            return DB.SQLString(tcCampo);
        }

    }
}
