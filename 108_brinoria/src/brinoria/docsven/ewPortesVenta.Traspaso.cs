/*
 * Copies a set of freight charges onto a sales document passed in the parameters and adjusts them
 * for that document. The charges are cloned onto the document's footer, given its table name,
 * converted to a tax-included amount when needed, and then recalculated.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using System.Windows.Forms;

using System.Drawing.Printing;
using System.Data.OleDb;
using System.Data.Common;
using doks = brinoria.docsven;
using brinoria.reports;


namespace brinoria.docsven
{
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        public virtual Boolean _Traspaso(Dictionary<string, Object> tdicParametros)
        {
            dynamic oDocVentaRef = null;
            String lcTablaDocVen = "";
            brinoria.interficies.IPortes oPortesRef = null;
            TraspasoParametros(tdicParametros, ref oDocVentaRef, ref lcTablaDocVen, ref oPortesRef);

            // Fails when the target document, its footer charges or the charges to copy are
            // missing.
            if (oDocVentaRef == null || oDocVentaRef._Pie._Portes == null || oPortesRef == null)
            {
                return false;
            }

            // Charges with no amount and no agency are not copied.
            if (oPortesRef._Importe == 0 && string.IsNullOrWhiteSpace(oPortesRef._Agencia))
            {
                return false;
            }

            ewPortesVenta loPies = (ewPortesVenta)oPortesRef._Clonar(oDocVentaRef);
            oDocVentaRef._Pie._Portes = loPies;
            oDocVentaRef._Pie._Portes._TablaPortes = lcTablaDocVen;

            // The foreign-currency amount is carried over only when the target's currency differs
            // from the company currency.
            if (_llDivisaVentas && !string.IsNullOrWhiteSpace(oDocVentaRef._Cabecera._Divisa) && oDocVentaRef._Cabecera._Divisa != _lcMoneda_Empresa)
            {
                oDocVentaRef._Pie._Portes._ImporteDivisa = oPortesRef._ImporteDivisa;
            }

            // Only when the target includes tax and this instance's document does not: 100 with 21
            // VAT and 5.2 surcharge becomes 100 * 126.2 / 100 = 126.2.
            if (oDocVentaRef._Cabecera._IvaInc && !_oDocVentaRef._Cabecera._IvaInc)
            {
                oDocVentaRef._Pie._Portes._Iva_Incluido = true;

                Dictionary<string, Object> tdicDatos = new Dictionary<string, dynamic>();
                tdicDatos = DB.SQLREGValor("TIPO_IVA", "CODIGO", loPies._cTipo_Iva, "GESTION");
                // The surcharge rate counts only when the customer's "recargo" field is true.
                Boolean llRE = Convert.ToBoolean(oDocVentaRef._Cabecera._oCliente._Campo("recargo"));
                decimal ldIva = Convert.ToDecimal(tdicDatos["iva"]);
                decimal ldRe = (llRE ? Convert.ToDecimal(tdicDatos["recarg"]) : 0);

                if (_oDocVentaRef._Multidivisa)
                {
                    oDocVentaRef._Pie._Portes._ImporteDivisa = brinoria.functions.FUNCTIONS._Round(loPies._ImporteDivisa * (100 + ldIva + ldRe) / 100, 6);
                }
                else
                {
                    oDocVentaRef._Pie._Portes._Importe = brinoria.functions.FUNCTIONS._Round(loPies._Importe * (100 + ldIva + ldRe) / 100, 6);
                }
            }

            // Recalculates the charges after their amount changes.
            oDocVentaRef._Pie._Portes._Recalcular_Portes();

            return true;
        }
    }
}
