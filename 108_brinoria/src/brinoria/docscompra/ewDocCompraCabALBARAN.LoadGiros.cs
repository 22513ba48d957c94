/*
 * Rebuilds this delivery note's two giro lists, either from a table the caller passes in or by
 * reading the alb_fpa2 rows for the referenced document and this supplier. Each row adds its giro
 * value to _blGiros and a numbered LineaGiro with its prcreparto to _blGirosPrc.
 */
using brinoria.functions;
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase.Clases;
using brinoria.db;

using static brinoria.docscompra.DocsCompra;

using brinoria.interficies;

namespace brinoria.docscompra
{
    /// <summary>
    /// Documento de Albarán de Compra
    /// </summary>
    public partial class ewDocCompraCabALBARAN : ewDocCompraCab, IMarcaFacturable
    {

        protected internal void _Load_Giros(DataTable tdGiros = null)
        {
            // When tdGiros is given, dtTemp is replaced by it, so the disposal at the end also
            // disposes the caller's table.
            DataTable dtTemp = new DataTable();
            // Stays true when a table is passed in, so only a failed query leaves the previous
            // lists untouched.
            bool lbOk = true;

            if (tdGiros == null)
            {
                // SQL QUERY
                lbOk = DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "alb_fpa2")
                    + " where empresa =" + DB.SQLString(_oDocumentoRef._Empresa) + " "
                    + "and numero =" + DB.SQLString(_oDocumentoRef._Numero) + " "
                    + "and proveedor =" + DB.SQLString(_Proveedor), ref dtTemp);
            }
            else
                dtTemp = tdGiros;

            // SUCESS ----->
            if (lbOk)
            {
                // Both lists are cleared and filled together so the nth entry of each comes from
                // the same row.
                _blGiros.Clear();
                _blGirosPrc.Clear();
                int iLinea = 0;
                foreach (DataRow drRoWTemp in dtTemp.Rows)
                {
                    // Numbering starts at 1: three rows give _NumGiro 1, 2 and 3 in row order.
                    iLinea++;
                    // Asigna el Giro y lo carga en las líneas
                    _blGiros.Add(Convert.ToInt32(drRoWTemp["giro"]));
                    // A DBNull in giro or prcreparto makes Convert throw here.
                    _blGirosPrc.Add(new LineaGiro
                    {
                        _NumGiro = iLinea,
                        _Giro = Convert.ToInt32(drRoWTemp["giro"]),
                        _Porcentaje = Convert.ToDecimal(drRoWTemp["prcreparto"])
                    });
                }
            }

            // Out & Destroy
            FUNCTIONS._DisposeDatatable(ref dtTemp);
        }    // ---> _Load_Giros
    }  // ---> ewDocCompraCabALBARAN
}
