using brinoria.db;
using brinoria.@global;
using System;
using System.Data;
using System.CodeDom;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Extensiones para recuperar lotes.
    /// </summary>
    public static class ExtensionesLote
    {
        /// <summary>
        /// True when the TPV sale document has any batch row in LTALBVE for the current period
        /// (global variable "wc_any"), matched by company, number and letter; false when none exist
        /// or the query fails.
        /// </summary>
        public static Boolean __Contiene_Lotes(this docventatpv.obveVanTPV toDocVentaTPV)
        {
            DataTable loQuery = new DataTable();
            string cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //SELECT COUNT(EMPRESA) AS TOTAL FROM EW_EW01.dbo.LTALBVE WHERE PERIODO = '2014' AND EMPRESA = '01   ' AND NUMERO = '00000000' AND  LETRA = '   '

            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("LOTES", "LTALBVE") +
                " WHERE PERIODO = " + DB.SQLString(cPeriodo) +
                " AND  EMPRESA =" + DB.SQLString(toDocVentaTPV._Empresa) +
                " AND  NUMERO =" + DB.SQLString(toDocVentaTPV._Numero) +
                " AND  LETRA =" + DB.SQLString(toDocVentaTPV._Letra), ref loQuery) == true)
            {
                // COUNT always returns one row, so Rows[0] is present whenever SQLExec succeeded.
                if (Convert.ToInt32(loQuery.Rows[0]["TOTAL"]) > 0)
                    return true;
            }
            // A failed query is reported the same as "no batches", so callers cannot tell the two
            // apart.
            return false;
        }
        /// <summary>
        /// Convenience overload for callers that only need the yes/no answer and discard the batch
        /// rows.
        /// </summary>
        public static Boolean __Contiene_Lotes(this docventatpv.obveVanLinTPV toDocVentaLinTPV)
        {
            DataTable loQuery = new DataTable();
            return toDocVentaLinTPV.__Contiene_Lotes(ref loQuery);
        }
        //el parametro loQuery sera o los lotes originales o los lotes de la linea del documento de destino
        //si la linea de venta es de otro documento (envio de almacen), ya vienen sus lotes
        public static Boolean __Contiene_Lotes(this docventatpv.obveVanLinTPV toDocVentaLinTPV, ref DataTable toLtalbve)
        {
            // Batch rows are looked up by the line's real line number, not its display position,
            // so reordered lines still match their batches.
            Lote loLote = new Lote();
            string cEmpresa = toDocVentaLinTPV._Empresa;
            string cNumero = toDocVentaLinTPV._Numero;
            string cLetra = toDocVentaLinTPV._Letra;
            int nLinea = toDocVentaLinTPV._LineaReal;

            // The rows read are left in toLtalbve for the caller even when the method returns
            // false, so an empty table also means "no batches".
            if (loLote._Consultar_Ltalbve(cEmpresa, cNumero, cLetra, nLinea, ref toLtalbve))
            {
                if (toLtalbve.Rows.Count > 0)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Deposit-line counterpart of the TPV line check; the rows come from LTDEPVE instead of
        /// LTALBVE.
        /// </summary>
        public static Boolean __Contiene_Lotes(this docsven.obveVanLinDEPOSITO toDocVentaLinDeposito)
        {
            DataTable loQuery = new DataTable();
            return toDocVentaLinDeposito.__Contiene_Lotes(ref loQuery);
        }
        public static Boolean __Contiene_Lotes(this docsven.obveVanLinDEPOSITO toDocVentaLinDeposito, ref DataTable toLtdepve)
        {
            Lote loLote = new Lote();
            string cEmpresa = toDocVentaLinDeposito._Empresa;
            string cNumero = toDocVentaLinDeposito._Numero;
            string cLetra = toDocVentaLinDeposito._Letra;
            int nLinea = toDocVentaLinDeposito._LineaReal;

            // As with the sale line, the rows found stay in toLtdepve for the caller to reuse.
            if (loLote._Consultar_Ltdepve(cEmpresa, cNumero, cLetra, nLinea, ref toLtdepve))
            {
                if (toLtdepve.Rows.Count > 0)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Actualiza se reemplaza los lotes de los pedidos asignados al presupuesto
        /// </summary>
        /// <param name="toDocOrigen">Pedido original</param>
        /// <param name="tcNumero">Nuevo número asignado a las reservas (presupuesto)</param>
        /// <param name="tcNumero2">Numero usuario del documento Albarán/Pedido/Presupuesto para actualizar Referencias de los lotes</param>
        /// <returns>True si se actualizó correctamente</returns>
        public static Boolean __Modificar_Reserva_Lotes(this docventatpv.obveVanTPV toDocOrigen, string tcNumero, string tcNumero2)
        {
            bool lbRetVal = false;
            // Nothing to move when there is no document or it has no lines; false is returned
            // without touching the database.
            if (toDocOrigen == null || toDocOrigen._Lineas == null || toDocOrigen._Lineas.Count == 0) return lbRetVal;

            // Both the new reservation number and the user number are required; a blank one would
            // leave reservations or their references pointing nowhere.
            if (string.IsNullOrWhiteSpace(tcNumero) || string.IsNullOrWhiteSpace(tcNumero2)) return lbRetVal;

            Lote loLote = new Lote();
            return loLote._Modificar_Reserva_Venta(toDocOrigen, tcNumero, tcNumero2);
        }
        /// <summary>
        /// True when the sales deposit has batch rows in LTDEPVE for the current period and its
        /// company, number and letter.
        /// </summary>
        public static Boolean __Contiene_Lotes_Depoven(this docsven.obveVanDEPOSITO toDocDeposito)
        {
            DataTable loQuery = new DataTable();
            string cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //SELECT COUNT(EMPRESA) AS TOTAL FROM EW_EW01.dbo.LTDEPVE WHERE PERIODO = '2014' AND  EMPRESA = '01   ' AND NUMERO = '00000000' AND  LETRA = '   '

            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("LOTES", "LTDEPVE") +
                " WHERE PERIODO = " + DB.SQLString(cPeriodo) +
                " AND  EMPRESA =" + DB.SQLString(toDocDeposito._Empresa) +
                " AND  NUMERO =" + DB.SQLString(toDocDeposito._Numero) +
                " AND  LETRA =" + DB.SQLString(toDocDeposito._Letra), ref loQuery) == true)
            {
                if (Convert.ToInt32(loQuery.Rows[0]["TOTAL"]) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Purchase deposits are keyed without a letter, so only period, company and number filter
        /// LTDEPCO.
        /// </summary>
        public static Boolean __Contiene_Lotes_Depocom(this docscompra.ewDocCompraDEPOSITO toDocDeposito)
        {
            DataTable loQuery = new DataTable();
            string cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //SELECT COUNT(EMPRESA) AS TOTAL FROM EW_EW01.dbo.LTDEPCO WHERE PERIODO = '2014' AND  EMPRESA = '01   ' AND NUMERO = '00000000'

            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("LOTES", "LTDEPCO") +
                " WHERE PERIODO = " + DB.SQLString(cPeriodo) +
                " AND  EMPRESA =" + DB.SQLString(toDocDeposito._Empresa) +
                " AND  NUMERO =" + DB.SQLString(toDocDeposito._Numero), ref loQuery) == true)
            {
                if (Convert.ToInt32(loQuery.Rows[0]["TOTAL"]) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Purchase delivery notes are filtered by supplier too, since the number alone is not
        /// enough to find their rows in LTALBCO.
        /// </summary>
        public static Boolean __Contiene_Lotes_Albacom(this docscompra.ewDocCompraALBARAN toDocAlbaran)
        {
            DataTable loQuery = new DataTable();
            string cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //SELECT COUNT(EMPRESA) AS TOTAL FROM EW_EW01.dbo.LTALBCO WHERE PERIODO = '2020' AND  EMPRESA = '01   ' AND PROVEEDOR = '00000001' AND  NUMERO = '00000001'

            if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("LOTES", "LTALBCO") +
                " WHERE PERIODO = " + DB.SQLString(cPeriodo) +
                " AND  EMPRESA =" + DB.SQLString(toDocAlbaran._Empresa) +
                " AND  PROVEEDOR =" + DB.SQLString(toDocAlbaran._Cabecera._Proveedor) +
                " AND  NUMERO =" + DB.SQLString(toDocAlbaran._Numero), ref loQuery) == true)
            {
                if (Convert.ToInt32(loQuery.Rows[0]["TOTAL"]) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// An invoice holds no batches itself; it counts batch rows of the sales delivery notes
        /// whose FACTURA field equals letter followed by number, e.g. letter "A" and number "0001"
        /// match "A0001".
        /// </summary>
        public static Boolean __Contiene_Lotes_Factura(this docsven.obveVanFRA toDocVentaFRA)
        {
            DataTable loQuery = new DataTable();
            string cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //SELECT COUNT(C.EMPRESA) AS TOTAL FROM EW_EW01.dbo.LTALBVE V INNER JOIN EW_EW01.dbo.C_ALBVEN C ON V.EMPRESA = C.EMPRESA AND V.NUMERO = C.NUMERO AND V.LETRA=C.LETRA AND V.PERIODO = '2020'

            if (DB.SQLExec("SELECT COUNT(C.EMPRESA) AS TOTAL FROM" + DB.SQLDatabase("LOTES", "LTALBVE") + " V " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                " ON V.EMPRESA = C.EMPRESA AND V.NUMERO = C.NUMERO AND V.LETRA=C.LETRA AND V.PERIODO = " + DB.SQLString(cPeriodo) +

                " WHERE C.EMPRESA =" + DB.SQLString(toDocVentaFRA._Empresa) +
                " AND  C.FACTURA = " + DB.SQLString(string.Concat(toDocVentaFRA._Letra, toDocVentaFRA._Numero)), ref loQuery) == true)
            {
                // Any delivery note with batches under this invoice makes the result true.
                if (Convert.ToInt32(loQuery.Rows[0]["TOTAL"]) > 0)
                    return true;
            }
            return false;
        }
    }
}
