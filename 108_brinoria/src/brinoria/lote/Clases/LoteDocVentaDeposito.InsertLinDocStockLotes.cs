/*
 * Records lot and serial stock movements for a sale line in the LTDEPVE table of the LOTES
 * database. When the restrictions hold four entries, it finds the line's pending rows (TRASPAS 0)
 * and stamps them with the next transfer number and a newly generated ASI. It splits any surplus
 * units off into a new row, then inserts the usage line carrying that same number and ASI, which
 * links it to the stamped rows. Otherwise it inserts the usage line directly, using the ASI
 * already on the detail. In both inserts, the CREATED column is written only when _dOldCreated
 * differs from DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.lote.Clases;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Le documento de venta extendido con Lote/Serie.
    /// </summary>
    public partial class LoteDocVentaDeposito : Lote, interficies.IVentasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// toDetCodigo supplies the lot code, location, units, weight and expiry. Its units and
        /// weight are compared and written through Math.Abs, so they may carry either sign.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Only the entry count is checked. Each of the four filters below is added only if its
            // key exists, so a four-entry dictionary with other keys gets fewer filters.
            if (this._oRestricciones is IDictionary<string, string> && ((IDictionary<string, string>)this._oRestricciones).Count == 4)
            {
                // vWhereCampos collects the AND filters that both SELECTs and the UPDATE share.
                // vWhereArticulo collects extra SET clauses for the UPDATE.
                string vWhereCampos = string.Empty;
                string vWhereArticulo = string.Empty;

                #region SQL
                if (((IDictionary<string, string>)this._oRestricciones).ContainsKey("Empresa"))
                {
                    vWhereCampos += " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)this._oRestricciones)["Empresa"]);
                }
                if (((IDictionary<string, string>)this._oRestricciones).ContainsKey("Numero"))
                {
                    vWhereCampos += " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)this._oRestricciones)["Numero"]);
                }
                if (((IDictionary<string, string>)this._oRestricciones).ContainsKey("Letra"))
                {
                    vWhereCampos += " AND LETRA = " + DB.SQLString(((IDictionary<string, string>)this._oRestricciones)["Letra"]);
                }
                if (((IDictionary<string, string>)this._oRestricciones).ContainsKey("Linia"))
                {
                    vWhereCampos += " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)this._oRestricciones)["Linia"]);
                }
                DataTable dtLineaVenta = new DataTable();
                DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + vWhereCampos + " AND TALLA     = " + DB.SQLString(this._oDocLin._Talla) + " AND COLOR     = " + DB.SQLString(this._oDocLin._Color) + " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) + " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion), ref dtLineaVenta);
                // This is the highest TRASPAS among all matching rows, whatever their state. The
                // loop increments it, so if the highest value is 3, the rows are stamped with 4.
                int period = dtLineaVenta.AsEnumerable().Max(lin => lin.Field<int>("traspas"));
                // This re-reads only the pending rows (TRASPAS 0) into the same table. These rows
                // supply the totals and the row to copy.
                DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + vWhereCampos + " AND TALLA     = " + DB.SQLString(this._oDocLin._Talla) + " AND COLOR     = " + DB.SQLString(this._oDocLin._Color) + " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) + " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion) + " AND TRASPAS   = " + DB.SQLString(0), ref dtLineaVenta);
                // Units and weight are totalled across all pending rows to decide whether a split
                // is needed.
                decimal lineaV_Unidades = dtLineaVenta.AsEnumerable().Sum(lin => lin.Field<decimal>("unidades"));
                decimal lineaV_Peso = dtLineaVenta.AsEnumerable().Sum(lin => lin.Field<decimal>("peso"));
                if (dtLineaVenta.Rows.Count > 0)
                {
                    // The break at the end means only the first pending row is used as a template.
                    // The UPDATE inside still affects every matching pending row.
                    foreach (DataRow linV in dtLineaVenta.Rows)
                    {
                        period++;
                        vWhereArticulo = string.Empty;
                        string asi = FUNCTIONS._Random_Asi(); // GENERAMOS UN ASIENTO
                        // Example: the pending rows total 10 units and the detail has -4. Since 10
                        // > 4, the stamped rows are cut to 4 units, and the detail's absolute
                        // weight is written the same way.
                        if (lineaV_Unidades > Math.Abs(toDetCodigo._Unidades)) // TIENE UNIDADES LAS LINEAS DEL USO E/S
                            vWhereArticulo = " ,unidades = " + DB.SQLString(Math.Abs(toDetCodigo._Unidades)) + ", peso = " + DB.SQLString(Math.Abs(toDetCodigo._Peso)) + " ";
                        // tfecha is cleared whether or not the units are cut.
                        vWhereArticulo += " ,tfecha = null ";
                        // This filters talla and color from toDetCodigo, while the SELECTs above
                        // took them from _oDocLin.
                        DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  SET TRASPAS = " + DB.SQLString(period) + " , ASI = " + DB.SQLString(asi) + vWhereArticulo + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + vWhereCampos + " AND TALLA     = " + DB.SQLString(toDetCodigo._Talla) + " AND COLOR     = " + DB.SQLString(toDetCodigo._Color) + " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) + " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion) + " AND TRASPAS   = " + DB.SQLString(0));
                        // SI LA LINEA TIENE MAS UNIDADES DEL DISPONIBLE HAY QUE CREAR DOS LINAS
                        if (lineaV_Unidades > Math.Abs(toDetCodigo._Unidades)) // TIENE UNIDADES LAS LINEAS DEL USO E/S
                        {
                            // The remainder comes from the totals, not from this row alone. In the
                            // example above it is 10 - 4 = 6 units, and weight is reduced the same
                            // way.
                            linV["unidades"] = lineaV_Unidades - Math.Abs(toDetCodigo._Unidades);
                            linV["peso"] = lineaV_Peso - Math.Abs(toDetCodigo._Peso);
                            // This copies the template row with the remaining units and weight, an
                            // empty ASI and no TRASPAS value. The surplus thus stays apart from
                            // the stamped transfer.
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" + DB.SQLString(linV["Empresa"]) + ", " + DB.SQLString(linV["Letra"]) + ", " + DB.SQLString(linV["Numero"]) + ", " + DB.SQLString(linV["Fecha"]) + ", " + DB.SQLString(linV["Articulo"]) + ", " + DB.SQLString(linV["Linia"]) + ", " + DB.SQLString(linV["Lote"]) + ", " + DB.SQLString(linV["Unidades"]) + ", " + DB.SQLString(linV["Periodo"]) + ", " + DB.SQLString(linV["Almacen"]) + ", " + DB.SQLString(linV["Caducidad"]) + ", " + DB.SQLString(linV["Ubica"]) + ", " + DB.SQLString(linV["Fecha2"]) + ", " + DB.SQLString(linV["Peso"]) + ", " + DB.SQLString(linV["Talla"]) + ", " + DB.SQLString(linV["Color"]) + ", " + DB.SQLString(string.Empty) + ") ");
                        }
                        // INSERTAMOS NUESTRA LINEA DE USO 
                        string strQuery3 = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS" +
                        (this._dOldCreated == DateTime.MinValue ? "" : ",CREATED") +
                        ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Letra) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(this._cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(asi) + ", " + DB.SQLString(period) + " " + (this._dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(this._dOldCreated)) + ") ";
                        // The usage line stores the detail's signed units and weight. It also
                        // stores the document line's data, the current time as FECHA2, and the
                        // same period and ASI used in the UPDATE.
                        DB.SQLExec(strQuery3);
                        break;
                    }
                }
                #endregion SQL
            }
            else
            {
                // This is the path without four restrictions. There is no lookup, stamping or
                // split, no TRASPAS value is written, and the ASI comes from the detail itself.
                string strQuery2 = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" +
                (this._dOldCreated == DateTime.MinValue ? "" : ",CREATED") +
                ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Letra) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(this._cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(toDetCodigo._Asi) + " " + (this._dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(this._dOldCreated)) + ") ";
                DB.SQLExec(strQuery2);
            }
        }
    }
}
