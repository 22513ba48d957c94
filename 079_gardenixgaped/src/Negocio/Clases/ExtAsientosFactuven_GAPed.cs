/*
 * Once the base invoice-finalising step has run, marks as invoiced the order lines behind the
 * invoice just generated. It reads the delivery-note lines attached to the invoice, keeps those
 * with doc 1 (the order type), and joins one condition per line with "or". A single UPDATE then
 * sets estado 'FA' on those rows of d_pedivees in the add-on database. If the update fails, an
 * error box is shown and nothing else is undone.
 */
using System;
using System.Data;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtAsientosFactuven_GAPed : _ExtensionAsientosFacturasVenta
    {
        public override void _Final_Factura()
        {
            base._Final_Factura();
            // The wc_any global is quoted once here and reused in every row condition.
            string _Ejercici = DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), 0, ' ', false);
            obveVanFRA loFactura = _Factura_Generada;
            // With no generated invoice there is nothing to update.
            if (loFactura == null)
                return;
            DataTable loAlbaranes = loFactura._Albaranes_Factura(false);
            if (loAlbaranes != null && loAlbaranes.Rows.Count > 0)
            {
                // Sorting by document and line makes the clauses come out in that order.
                loAlbaranes.DefaultView.Sort = "Doc_Num, Doc_Lin";
                string lcWhereGlobal = "";
                string lcOrGobal = "";
                foreach (DataRowView loRow in loAlbaranes.DefaultView)
                {
                    if (Convert.ToInt16(loRow["doc"]) == 1) // Pedido
                    {
                        lcWhereGlobal += lcOrGobal + "(ejercici = " + _Ejercici + " and empresa = " + DB.SQLString(loRow["empresa"], 0, ' ', false)
                            + " and numero + letra = " + DB.SQLString(loRow["doc_num"], 0, ' ', false)
                            + " and linia = " + DB.SQLString(loRow["doc_lin"], 0, ' ', false) + ")";
                        // The separator is empty for the first clause, so two order rows give
                        // "(...) or (...)" with no leading "or".
                        lcOrGobal = " or ";
                    }
                }
                // If no row had doc 1, the string stays empty and no SQL runs.
                if (!string.IsNullOrWhiteSpace(lcWhereGlobal))
                {
                    lcWhereGlobal = "Update " + DB.SQLDatabase(GAPED._NombreAddOn, "d_pedivees") + " Set estado = 'FA' " 
                        + " Where " + lcWhereGlobal;
                    if (!DB.SQLExec(lcWhereGlobal))
                        loFactura._MessageBox("Se han producido errores al poner el estado FA - Facturado a las líneas de pedidos de venta relacioandas."
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    
                }
            }
        }
    }
}
