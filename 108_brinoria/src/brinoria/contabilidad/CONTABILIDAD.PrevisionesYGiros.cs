/*
 * Adds query and list helpers to CONTABILIDAD. One method builds SQL over previs in comunes,
 * left-joined to proveed in gestion, and returns the rows. Three methods ask a PrevisionCobro or
 * PrevisionPago object whether any forecast exists in a given state. Two convert between integer
 * giros and numbered LineaGiro lines, and the last returns a mandatos row. The methods share no
 * state, so they can be called in any order.
 */
#define CON_FACTURABLE
#define CON_TRACE
#define CON_EMPRESA_FISCAL
#define CON_RESOPERACIONES
#define CON_RELFAC

using System;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.docscompra;
namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        /// <summary>
        /// Returns the forecast rows for one supplier, invoice and order number. When
        /// tlSoloPendientes is left true, only rows with remesa 0, an empty asi and pagada other
        /// than 'S' are kept.
        /// </summary>
        static public DataTable _PrevisionesPagoFacturaOrden(string tcEmpresa, string tcProveedor, string tcFactura, int tnOrden, bool tlSoloPendientes = true)
        {

            // The left join keeps forecasts whose supplier has no proveed row. For those rows
            // nombre falls back to 30 spaces through SQLNvl, and left(...,30) cuts any name to 30
            // characters.
            string lcSQL = "select p.empresa, p.periodo, p.proveedor, left(" + DB.SQLNvl("prv.nombre", "'" + new string(' ', 30) + "'") + ",30) as nombre "
                            + ",p.emision, p.factura, p.numereb, p.pendiente, p.importe, p.importediv, p.vencim, p.remesa, p.asi, p.pagada, p.num_pag, p.refundir "
                            + "from " + DB.SQLDatabase("comunes", "previs") + " p "
                            + "left join " + DB.SQLDatabase("gestion", "proveed") + " prv on p.proveedor=prv.codigo "
                            + "where empresa=" + DB.SQLString(tcEmpresa) + " "
                            + "and proveedor=" + DB.SQLString(tcProveedor) + " "
                            + "and factura=" + DB.SQLString(tcFactura) + " "
                            + "and numereb=" + DB.SQLString(tnOrden) + " "
                            + ((tlSoloPendientes) ? " and remesa=0 and asi='' and pagada!='S' " : "");

            DataTable lDataTable = new DataTable();
            DB.SQLExec(lcSQL, ref lDataTable);

            return lDataTable;
        }

        /// <summary>
        /// True when the customer invoice has at least one Cobradas forecast. The using block
        /// disposes the PrevisionCobro object once the list has been counted.
        /// </summary>
        static public Boolean _PrevisionesCobradas(string tcEmpresa, string tcFactura, string tcCliente, Int32 tnPeriodo = 0)
        {
            Boolean lbPrevisiones = false; ;
            using (cliente.PrevisionCobro lPrevisionCobro = new cliente.PrevisionCobro())
            {
                lPrevisionCobro._Empresa = tcEmpresa;
                lPrevisionCobro._Factura = tcFactura;
                // A period of 0, the default, takes the year from the global variable wc_any
                // converted to Int32. Any other value is used as given.
                lPrevisionCobro._Ejercicio = (tnPeriodo == 0) ? Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) : tnPeriodo;
                lPrevisionCobro._Cliente = tcCliente;

                lbPrevisiones = (lPrevisionCobro._Lista_Previsiones(brinoria.cliente.PrevisionCobro.EstadoPrevisiones.Cobradas).Count > 0);
            }

            return lbPrevisiones;
        }

        /// <summary>
        /// Same lookup as _PrevisionesCobradas, but true when any forecast is still Pendientes.
        /// </summary>
        static public Boolean _PrevisionesPendientes(string tcEmpresa, string tcFactura, string tcCliente, Int32 tnPeriodo = 0)
        {
            Boolean lbPrevisiones = false; ;
            using (cliente.PrevisionCobro lPrevisionCobro = new cliente.PrevisionCobro())
            {
                lPrevisionCobro._Empresa = tcEmpresa;
                lPrevisionCobro._Factura = tcFactura;
                lPrevisionCobro._Ejercicio = (tnPeriodo == 0) ? Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) : tnPeriodo;
                lPrevisionCobro._Cliente = tcCliente;

                lbPrevisiones = (lPrevisionCobro._Lista_Previsiones(brinoria.cliente.PrevisionCobro.EstadoPrevisiones.Pendientes).Count > 0);
            }

            return lbPrevisiones;
        }

        /// <summary>
        /// Supplier counterpart that uses PrevisionPago with _Proveedor and is true when any
        /// forecast is Pagadas.
        /// </summary>
        static public Boolean _PrevisionesPagadas(string tcEmpresa, string tcFactura, string tcProveedor, Int32 tnPeriodo = 0)
        {
            Boolean lbPrevisiones = false; ;
            using (PrevisionPago lPrevisionPago = new PrevisionPago())
            {
                lPrevisionPago._Empresa = tcEmpresa;
                lPrevisionPago._Factura = tcFactura;
                lPrevisionPago._Ejercicio = (tnPeriodo == 0) ? Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) : tnPeriodo;
                lPrevisionPago._Proveedor = tcProveedor;

                lbPrevisiones = (lPrevisionPago._Lista_Previsiones(brinoria.docscompra.PrevisionPago.EstadoPrevisiones.Pagadas).Count > 0);

            }

            return lbPrevisiones;
        }

        /// <summary>
        /// Numbers the giros from 1 in list order, each with _Porcentaje 0. For example, {30, 60}
        /// gives lines (1, 30, 0) and (2, 60, 0). Null input returns null, and empty input returns
        /// an empty list.
        /// </summary>
        static public List<brinoria.ewbase.Clases.LineaGiro> _Giros2GirosPrc(List<Int32> tlstGiros)
        {
            List<brinoria.ewbase.Clases.LineaGiro> llstLineaGiros = null;
            if (tlstGiros == null) return llstLineaGiros;

            llstLineaGiros = new List<brinoria.ewbase.Clases.LineaGiro>();
            Int32 lnNumGiro = 0;

            foreach (Int32 tnGiro in tlstGiros)
            {
                lnNumGiro++;
                llstLineaGiros.Add(new brinoria.ewbase.Clases.LineaGiro() { _NumGiro = lnNumGiro, _Giro = tnGiro, _Porcentaje = 0 });
            }

            return llstLineaGiros;
        }

        /// <summary>
        /// Reverse of _Giros2GirosPrc: keeps each line's _Giro in order and drops _NumGiro and
        /// _Porcentaje. Null input returns null.
        /// </summary>
        static public List<Int32> _GirosPrc2Giros(List<brinoria.ewbase.Clases.LineaGiro> tlstGiros)
        {
            List<Int32> llstGiros = null;
            if (tlstGiros == null) return llstGiros;

            llstGiros = new List<int>();

            foreach (brinoria.ewbase.Clases.LineaGiro lLineaGiro in tlstGiros)
            {
                llstGiros.Add(lLineaGiro._Giro);
            }

            return llstGiros;
        }

        /// <summary>
        /// Returns the first mandatos row whose mandato matches, or null when none does. Any
        /// further matches are ignored.
        /// </summary>
        static public DataRow _DatosMandatoSepa(string tcMandato)
        {
            DataTable tt = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "mandatos") + " where mandato=" + DB.SQLString(tcMandato), ref tt);
            if (tt.Rows.Count > 0) return tt.Rows[0];
            return null;
        }


    }//end class
}//end namespace
