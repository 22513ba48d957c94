/*
 * Handles a sales line with a negative quantity as a return against a deposit line. The user picks
 * deposit rows in frmDevDep, and the first picked line is read back from the database. The
 * requested boxes and units are capped at what is still outstanding there. The line is then linked
 * to that deposit line and takes its prices and discounts, and the returned quantity goes through
 * series operations or delegated unit handling. Finally the origin line's served counts are
 * updated and the deposit header is marked traspasado once none of its lines have unidades above
 * servidas.
 */
using System.Data;

namespace brinoria.docsven
{
  public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
  {
    private bool Devolucion_Unidades_Cajas_Otros_Documentos(decimal tnUnidades = 0, decimal tnCajas = 0)
    {
      // The method sets _Doc to 2 itself when it links the line, so an already linked line skips
      // all of this and returns true.
      if (this._Doc != 2)
      {
        if (tnUnidades < 0M || tnCajas < 0M)
        {
          string str1 = "";
          string str2 = "";
          string cColor = "";
          string cTalla = "";
          int num = 0;
          string str3 = string.Empty;
          // The dialog is opened only for negative quantities and gets the requested units.
          brinoria.formul.Forms.frmDevDep frmDevDep = new brinoria.formul.Forms.frmDevDep(this, tnUnidades);
          frmDevDep._ShowDialog();
          if (frmDevDep.DialogResult == System.Windows.Forms.DialogResult.OK)
          {
            System.Collections.Generic.List<System.Data.DataRow> selectedRows = frmDevDep._SelectedRows;
            // Picked rows are grouped by numero, letra and linia, but only the first group is used
            // below. Several picked rows for one line differ only by SERIE, which is used later.
            var source = System.Linq.Enumerable.Select(System.Linq.Enumerable.GroupBy(selectedRows, loRow => new
            {
              _Numero = System.Convert.ToString(loRow["NUMERO"]),
              _Letra = System.Convert.ToString(loRow["LETRA"]),
              _Linia = System.Convert.ToInt32(loRow["LINIA"])
            }), loGrupo => new
            {
              _Numero = loGrupo.Key._Numero,
              _Letra = loGrupo.Key._Letra,
              _Linia = loGrupo.Key._Linia
            });
            str1 = System.Linq.Enumerable.First(source)._Numero;
            str2 = System.Linq.Enumerable.First(source)._Letra;
            num = System.Linq.Enumerable.First(source)._Linia;
            DataTable dataTable = new DataTable();
            // A failed query disposes the table and returns false. A query that finds no row skips
            // the whole link step and still returns true.
            if (!brinoria.db.DB.SQLExec("Select d.empresa,d.numero,d.letra,d.articulo,d.definicion,d.cajas-d.cajaserv as cajas,d.peso,d.talla,d.color,d.unidades, d.servidas,d.linia,d.precio,d.preciodiv,d.precioiva,d.dto1,d.dto2, c.fecha, d.escandal From " + brinoria.db.DB.SQLDatabase("gestion", "c_albdep") + " c  Inner Join " + brinoria.db.DB.SQLDatabase("gestion", "d_albdep") + " d On d.empresa = c.empresa and d.numero = c.numero and d.letra=c.letra Where c.empresa = " + brinoria.db.DB.SQLString((object) this._Empresa, 0, ' ', false) + " and c.numero = " + brinoria.db.DB.SQLString((object) str1, 0, ' ', false) + " and c.letra = " + brinoria.db.DB.SQLString((object) str2, 0, ' ', false) + " and d.linia = " + brinoria.db.DB.SQLString((object) num, 0, ' ', false), ref dataTable, 0, false))
            {
              brinoria.functions.FUNCTIONS._DisposeDatatable(ref dataTable);
              return false;
            }
            if (dataTable.Rows.Count > 0)
            {
              str3 = System.Convert.ToString(dataTable.Rows[0]["escandal"]).TrimEnd();
              decimal num1 = System.Convert.ToDecimal(dataTable.Rows[0]["cajas"]);
              decimal num2 = tnCajas;
              decimal num3 = tnUnidades;
              decimal num4 = new decimal();
              // Box path. Example: 5 boxes outstanding, tnCajas 0, tnUnidades -24, Unicaja 12.
              // This gives num2 = -2, which is not over the limit, so num3 = -2 * 12 = -24. With
              // tnCajas -8 instead, num2 is capped to -5 and matches the outstanding boxes. Units
              // then become all remaining units, negated.
              if (num2 != 0M || num1 != 0M)
              {
                if (num2 == 0M && this._oArticulo._Unicaja != 0M)
                  num2 = num3 / this._oArticulo._Unicaja;
                if (num1 < num2 * -1M)
                  num2 = num1 * -1M;
                if (num1 == num2 * -1M)
                  num3 = (System.Convert.ToDecimal(dataTable.Rows[0]["unidades"]) - System.Convert.ToDecimal(dataTable.Rows[0]["servidas"])) * -1M;
                else
                  num3 = num2 * this._oArticulo._Unicaja;
              }
              else
              {
                // Units only, when neither side has boxes. Example: unidades 10, servidas 4 and
                // tnUnidades -9 cap num3 at -6.
                num2 = new decimal();
                if (System.Convert.ToDecimal(dataTable.Rows[0]["unidades"]) - System.Convert.ToDecimal(dataTable.Rows[0]["servidas"]) < num3 * -1M)
                  num3 = (System.Convert.ToDecimal(dataTable.Rows[0]["unidades"]) - System.Convert.ToDecimal(dataTable.Rows[0]["servidas"])) * -1M;
              }
              // Weight is shared out in proportion to units. Example: peso 20, unidades 10 and
              // num3 -6 give num4 = -12. Without the weight flag, or with a zero weight or zero
              // units, the weight stays 0.
              if (this._oDocVentaRef._llPeso && System.Convert.ToDecimal(dataTable.Rows[0]["peso"]) > 0M && System.Convert.ToDecimal(dataTable.Rows[0]["unidades"]) != 0M)
              {
                num4 = num3 * (System.Convert.ToDecimal(dataTable.Rows[0]["peso"]) / System.Convert.ToDecimal(dataTable.Rows[0]["unidades"]));
              }
              if (this._llColor)
              {
                cTalla = System.Convert.ToString(dataTable.Rows[0]["talla"]);
                cColor = System.Convert.ToString(dataTable.Rows[0]["color"]);
              }
              // The deposit reference is stored before the escandallo articles are inserted, so
              // that call receives it along with the returned units.
              this._currentDepositoEnDevolucion = new obveVanLinDEPOSITO.DepositoEnDevolucion(str1, str2, num, str3);
              this._Insertar_Articulos_Escandallo_Ampliado(this._currentDepositoEnDevolucion, num3);
              // _Traspasando stays true while quantities, link fields, prices and discounts are
              // assigned and _Recalcular_Lineas runs. It is cleared afterwards.
              this._Traspasando = true;
              this._nCajas._NewVal = num2;
              this._nUnidades._NewVal = num3;
              if (this._llColor)
              {
                this._cTalla._NewVal = cTalla;
                this._cColor._NewVal = cColor;
              }
              object newVal;
              // New and old values are set equal for weight and for both discounts.
              this._nPeso._NewVal = newVal = num4;
              this._nPeso._OldVal = newVal;
              this._Doc = 2;
              this._Doc_Num = str1 + str2;
              this._Doc_Lin = num;
              // The link fields keep the returned boxes and units as positive numbers, the
              // negation of the line's negative quantities.
              this._Doc_Caja = num2 * -1M;
              this._Doc_Unid = num3 * -1M;
              // The price is copied from the deposit line: the VAT-inclusive one when the header
              // has IvaInc, otherwise the net one.
              if (this._oDocVentaRef._Cabecera._IvaInc)
              {
                this._PrecioIva = System.Convert.ToDecimal(dataTable.Rows[0]["precioiva"]);
              }
              else
              {
                this._Precio = System.Convert.ToDecimal(dataTable.Rows[0]["precio"]);
              }
              this._nDto1._NewVal = newVal = System.Convert.ToDecimal(dataTable.Rows[0]["dto1"]);
              this._nDto1._OldVal = newVal;
              this._nDto2._NewVal = newVal = System.Convert.ToDecimal(dataTable.Rows[0]["dto2"]);
              this._nDto2._OldVal = newVal;
              this._Recalcular_Lineas(false);
              this._Traspasando = false;
              // Series articles that are not assemblies run one AbonoDepositoVentaOp per picked
              // row's trimmed SERIE value. Other articles pass the units to delegated handling,
              // keyed by the origin line.
              if (this._UsaSeries & !this._oArticulo._EsMontaje)
              {
                foreach (string str4 in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(selectedRows, loRow => System.Convert.ToString(loRow["SERIE"]).Trim())))
                {
                  new brinoria.serie.AbonoDepositoVentaOp(new brinoria.serie.Serie(str4, null)
                  {
                    _Lineas = this
                  })._Execute();
                }
              }
              else
              {
                this.__Gestion_Delegada_Ext_Unidades_Abono(num3, new System.Collections.Generic.Dictionary<string, string>()
                {
                  {
                    "Empresa",
                    this._Empresa
                  },
                  {
                    "Numero",
                    str1
                  },
                  {
                    "Letra",
                    str2
                  },
                  {
                    "Linia",
                    num.ToString()
                  }
                });
                // If the delegated handling leaves the line with zero units, the quantities and
                // link fields are reset and the method returns false.
                if (this._Unidades == 0M)
                {
                  this._nCajas._NewVal = 0;
                  this._nUnidades._NewVal = 0;
                  this._nPeso._NewVal = 0;
                  this._Doc = 0;
                  this._Doc_Num = string.Empty;
                  this._Doc_Lin = 0;
                  this._Doc_Caja = 0M;
                  this._Doc_Unid = 0M;
                  return false;
                }
              }
              // Served units and boxes are set to the returned amounts before the document is
              // marked and the origin line is updated.
              this._nServidas._NewVal = num3;
              this._nCajaserv._NewVal = newVal = num2;
              this._nCajaserv._OldVal = newVal;
              this._oDocVentaRef._Marca_Documento_Traspasado(false);
              this.AcutalizarDevolucionesServidasEnDocumentoOrigen(str1, str2, num, num3, num2);
              // The header is marked only when the query succeeds and no line of that deposit
              // still has unidades above servidas.
              if (brinoria.db.DB.SQLExec("select linia From " + brinoria.db.DB.SQLDatabase("gestion", "d_albdep") + " WHERE empresa= " + brinoria.db.DB.SQLString((object) this._oDocVentaRef._Empresa, 0, ' ', false) + " and numero= " + brinoria.db.DB.SQLString(str1, 0, ' ', false) + " and letra= " + brinoria.db.DB.SQLString(str2, 0, ' ', false) + " and unidades>servidas ", ref dataTable, 0, false) && dataTable.Rows.Count == 0)
                brinoria.db.DB.SQLExec("Update " + brinoria.db.DB.SQLDatabase("gestion", "c_albdep") + " set traspasado =  " + brinoria.db.DB.SQLString(true, 0, ' ', false) + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now, 0, ' ', false) + " where empresa=" + brinoria.db.DB.SQLString((object) this._oDocVentaRef._Empresa, 0, ' ', false) + " and numero=" + brinoria.db.DB.SQLString(str1, 0, ' ', false) + " and letra = " + brinoria.db.DB.SQLString(str2, 0, ' ', false));
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref dataTable);
          }
          else
          {
            // A cancelled dialog zeroes boxes and units and returns false.
            this._nCajas._NewVal = 0;
            this._nUnidades._NewVal = 0;
            return false;
          }
        }
      }
      return true;
    }
  }
}
