/*
 * Stores a purchase line's extra expense and its costs on the matching referpro row, using the
 * document header's exchange rate and currency.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.db;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        /// <summary>
        /// tnGasto is written to gasto, tnCoste to c_base and tnCosteDiv to coste.
        /// </summary>
        private void SetGastoReferpro(ewDocCompraLinALBARAN toLinea, decimal tnGasto, decimal tnCoste, decimal tnCosteDiv)
        {
            string cArticulo = toLinea._Articulo;
            string cTalla = toLinea._Talla;
            string cColor = toLinea._Color;

            // The row is matched on supplier, article, size, colour and the header currency. If no
            // row matches, nothing changes, since this is only an UPDATE.
            DB.SQLExec((string)("UPDATE " + DB.SQLDatabase("gestion", "referpro") + "  Set gasto = " + DB.SQLString(tnGasto) + " , c_base = " + DB.SQLString(tnCoste) + " , cambio = " + DB.SQLString(_Documento._Cabecera._Cambio) + " , coste = " + DB.SQLString(tnCosteDiv) + " , modified = " + DB.SQLString(DateTime.Now) + " where proveedor = " + DB.SQLString(_cProveedor) + " AND articulo=" + DB.SQLString(cArticulo) + " AND talla=" + DB.SQLString(cTalla) + " AND color=" + DB.SQLString(cColor) + " AND moneda=" + DB.SQLString(_Documento._Cabecera._Divisa)));
        }
    }
}
