/*
 * Handles sales invoice deletion in two passes on the same instance. The Before pass loads into
 * albaranesFactura the delivery-note lines of type doc 1 whose header points to this invoice. The
 * After pass uses that table to set estado 'SV' back on the matching d_pedivees rows with one
 * OR-joined UPDATE. The field carries state between the calls, so Before must run first. The class
 * also rejects unit changes on lines that came from another document.
 */
using System;
using System.Data;
using System.Runtime;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFactuven_GAPed : _ExtensionDocVentaDocumentoFactura
    {
        /// <summary>
        /// Starts empty, so an After pass with no prior Before pass finds zero rows and updates
        /// nothing.
        /// </summary>
        private DataTable albaranesFactura = new DataTable();

        public override bool _Delete()
        {
            // The base delete runs first in both passes, and its result is returned unchanged
            // whether or not the status update works.
            bool retorno = base._Delete();
            obveVanFRA loFactura = (obveVanFRA)_Documento;
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // The letter followed by the number is compared with c.factura to find the
                // delivery notes billed on this invoice.
                string lcNumFactura = loFactura._Letra + loFactura._Numero;
                // The query filters on d.doc = 1, so every row kept in albaranesFactura is an
                // order line and the After pass needs no further type check.
                DB.SQLExec("Select d.empresa, d.doc_num, d.doc_lin From " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                    "Inner Join " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c on d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra " +
                    "Where c.empresa=" + DB.SQLString(loFactura._Empresa, 0, ' ', false) + " and c.factura=" + DB.SQLString(lcNumFactura, 0, ' ', false) + " and d.doc = 1", ref albaranesFactura, 0, false);
            }
            else
            {
                string _Ejercici = DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), 0, ' ', false);
                if (albaranesFactura != null && albaranesFactura.Rows.Count > 0)
                {
                    albaranesFactura.DefaultView.Sort = "Doc_Num, Doc_Lin";
                    string lcWhereGlobal = "";
                    string lcOrGobal = "";
                    foreach (DataRowView loRow in albaranesFactura.DefaultView)
                    {
                        // Each row adds a clause matching exercise, company, numero + letra
                        // against doc_num, and line number.
                        lcWhereGlobal += lcOrGobal + "(ejercici = " + _Ejercici + " and empresa = " + DB.SQLString(loRow["empresa"], 0, ' ', false) 
                            + " and numero + letra = " + DB.SQLString(loRow["doc_num"], 0, ' ', false) 
                            + " and linia = " + DB.SQLString(loRow["doc_lin"], 0, ' ', false) + ")";
                        lcOrGobal = " or ";
                    }
                    if (!string.IsNullOrWhiteSpace(lcWhereGlobal))
                    {
                        lcWhereGlobal = "Update " + DB.SQLDatabase(GAPED._NombreAddOn, "d_pedivees") + " Set estado = 'SV' " 
                            + " Where " + lcWhereGlobal;
                        // A failed update only shows a message; the deletion result is unaffected.
                        if (!DB.SQLExec(lcWhereGlobal))
                            loFactura._MessageBox("Se han producido errores al poner el estado SV - Servido a las líneas de pedidos de venta relacioandas."
                            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    }
                }
            }
            return retorno;
        }
        public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
        {
            // As on purchase invoices, any origin rows block the change and return false.
            if (tlOrigenUnidades && toResultados.Rows.Count > 0)
            {
                _Mensaje_Error = "Esta línea proviene de otro documento, no se permite modificarla." +
                    " Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";
                _Documento._MessageBox(_Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return false;
            }
            return true;
        }
    }
}
