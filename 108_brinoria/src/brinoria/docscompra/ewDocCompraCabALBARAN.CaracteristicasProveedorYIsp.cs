/*
 * Handles a supplier change on a purchase delivery note, picks a date in a month that is not
 * closed, and reports whether the document counts as ISP. The supplier's payment method comes from
 * the proveed table. On an existing document, the alb_fpa2 rows and the additional costs are moved
 * from the old supplier to the new one. The ISP check looks at the document's own _Isp flag and
 * then at the articles on its lines.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using brinoria.db;
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;

using brinoria.interficies;


namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
    {

        public override bool _Cambiar_Caracteristicas_Proveedor(Proveedor toProveedorNuevo)
        {

            // A missing fpag value becomes an empty string instead of null.
            string vSql_FormaPago = (DB.SQLValor("proveed", "codigo", toProveedorNuevo._Codigo, "fpag", "GESTION") ?? "").ToString();


            if (string.IsNullOrWhiteSpace(_ewCampoProveedor._OldVal.ToString()) == false)  // Si es nuevo documento no actualiza ninguna linea de albarán
            {

                // Only rows for this company and number that still carry the old supplier code are
                // reassigned.
                DB.SQLExec(" update " + DB.SQLDatabase("gestion", "alb_fpa2") + "  set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo) + "  where empresa=" +
                     DB.SQLString(_oDocumentoRef._Empresa) + " " + " and numero=" + DB.SQLString(_oDocumentoRef._Numero) + " " + " and proveedor =" + DB.SQLString(_ewCampoProveedor._OldVal.ToString()));

                _FormaPago = vSql_FormaPago;

                _oGastosAdicionales._CambiarProveedorDocumento(_ewCampoProveedor._OldVal.ToString(), toProveedorNuevo._Codigo);
            }
            else
            {
                // Old and new values are set together, so the field holds the new supplier's
                // payment method with no difference between them.
                _ewCampoFormaPago._OldVal = _ewCampoFormaPago._NewVal = vSql_FormaPago;
            }
            return true;
        }

        public void Asignar_Mes_No_Cerrado(ref DateTime tdtFecha, DateTime? tdFechaAnterior)
        {
            // A null previous date converts to DateTime.MinValue, but that value is only used
            // after the null check passes.
            DateTime vdtFecha = Convert.ToDateTime(tdFechaAnterior);

            // Si el mes de la fecha anterior aún está abierto se mantiene la fecha anterior
            if (tdFechaAnterior != null && !_Control_Mes_Cerrado(vdtFecha, false))
            {
                tdtFecha = vdtFecha;
                return;
            }

            // When wl_albacom is true and the previous month is closed, tdtFecha is returned
            // unchanged.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albacom")))  //Si es un Albarán Normal Integramos
            {
                vdtFecha = new DateTime(tdtFecha.Year, tdtFecha.Month, 1);

                // The search always starts one month after tdtFecha. For example, 15 March with
                // April closed and May open gives 1 May.
                vdtFecha = vdtFecha.AddMonths(1);
                while (_Control_Mes_Cerrado(vdtFecha, false))  // Mes cerrado -> Busca el primer mes posterior sin cerrar
                {
                    vdtFecha = vdtFecha.AddMonths(1);
                }
                tdtFecha = vdtFecha;
            }
        }

        protected internal bool _Es_Documento_ISP()
        {
            bool _bActivadoSP = false;
           
            if (_Isp) return true;

            // Lines with a blank article are skipped. The loop stops at the first article marked
            // _Factura_Autorepercutida. An empty line list returns false.
            foreach (ewDocCompraLinALBARAN _olineaAbo in _oDocumentoRef._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(_olineaAbo._Articulo))
                {
                    _bActivadoSP = _olineaAbo._oArticulo._Factura_Autorepercutida;

                    if (_bActivadoSP) break;
                }

            }
            return _bActivadoSP;
        }


    }
}
